using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Game data manager: holds one instance of each save class, keyed by SAVE_DATA_TYPE. Each save is
/// read once from its XML file under Application.persistentDataPath (created with OnCreate when
/// there is no file), then kept in memory; Save writes it back with XmlSerializer.
/// </summary>
public class GDM
{
    private static Dictionary<SAVE_DATA_TYPE, SaveAble> m_kSaveDataDic = new Dictionary<SAVE_DATA_TYPE, SaveAble>();

    public static T getSaveAbleData<T>() where T : SaveAble, new()
    {
        SAVE_DATA_TYPE eType = GetSaveDataType(typeof(T));
        SaveAble kData = null;
        if (m_kSaveDataDic.TryGetValue(eType, out kData))
        {
            return (T)kData;
        }

        // Kept before the file is read and before OnCreate/OnLoadFinish run: the setters that
        // reading calls dispatch events (GameData.GoldNum...) whose handlers, like OnLoadFinish,
        // ask GDM for this save again. While the file is read they get a new blank save.
        T kSaveData = new T();
        m_kSaveDataDic[eType] = kSaveData;
        string strPath = GetSavePath(eType);
        bool bCreated = !File.Exists(strPath);
        if (!bCreated)
        {
            using (FileStream kStream = File.OpenRead(strPath))
            {
                kSaveData = (T)new XmlSerializer(typeof(T)).Deserialize(kStream);
            }
            m_kSaveDataDic[eType] = kSaveData;
        }
        else
        {
            kSaveData.OnCreate();
        }
        kSaveData.OnLoadFinish();
        return kSaveData;
    }

    /// <summary>
    /// Writes the save of this type; a type never read has nothing to write.
    /// </summary>
    public static void Save(SAVE_DATA_TYPE eType)
    {
        SaveAble kData = null;
        if (!m_kSaveDataDic.TryGetValue(eType, out kData))
        {
            return;
        }
        using (FileStream kStream = File.Create(GetSavePath(eType)))
        {
            new XmlSerializer(kData.GetType()).Serialize(kStream, kData);
        }
    }

    public static SAVE_DATA_TYPE GetSaveDataType(Type kType)
    {
        return (SAVE_DATA_TYPE)Enum.Parse(typeof(SAVE_DATA_TYPE), kType.Name);
    }

    private static string GetSavePath(SAVE_DATA_TYPE eType)
    {
        return Path.Combine(Application.persistentDataPath, eType.ToString() + ".xml");
    }
}
