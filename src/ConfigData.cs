/*
 * Loads every game table on the first use of Instance and keeps them for the rest of the run. The
 * constructor loads the tables one after another with LoadTable, which parses a text asset into
 * JSON and hands it to ReadValue. ReadValue walks the JSON and the target type together by
 * reflection, calling itself for each element, dictionary entry and member. ToDic then indexes the
 * finished rows by the key each table uses. An exception anywhere in this chain leaves m_kInstance
 * null, so the next access to Instance starts the whole load again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using LitJson;
using UnityEngine;

/// <summary>
/// The game's tables, read once on first use. Each table is the text asset Config/&lt;Name&gt;
/// under Resources: a JSON array with one object per row, whose keys are the names of the row
/// class's public fields and properties. Numbers go through the properties, so the masked rows
/// mask them as they load. Enums are written by name, LIntArr as its ";" list, lists as arrays,
/// dictionaries as objects keyed by the key's name or number, nested rows as objects.
/// </summary>
public class ConfigData
{
    private static ConfigData m_kInstance;

    public static ConfigData Instance
    {
        get
        {
            // All tables are parsed here, on the first read of Instance, so that first access pays
            // for every table at once.
            if (m_kInstance == null)
            {
                m_kInstance = new ConfigData();
            }
            return m_kInstance;
        }
    }

    public List<Cfg_ItemConfig> ItemConfigList;
    public Dictionary<int, Cfg_ItemConfig> ItemConfigDic;
    public List<Cfg_CharacterConfig> CharacterConfigList;
    public Dictionary<int, Cfg_CharacterConfig> CharacterConfigDic;
    public List<Cfg_PetConfig> PetConfigList;
    public Dictionary<int, Cfg_PetConfig> PetConfigDic;
    public Dictionary<int, Cfg_PetSkillConfig> PetSkillConfigDic;
    public Dictionary<int, Cfg_PlayerSkillConfig> PlayerSkillConfigDic;
    public List<Cfg_PropConfig> PropConfigList;
    public Dictionary<int, Cfg_PropConfig> PropConfigDic;
    public List<Cfg_ProductInfoConfig> ProductInfoConfigList;
    public Dictionary<int, Cfg_ProductInfoConfig> ProductInfoConfigDic;
    public Dictionary<int, Cfg_RewardConfig> RewardConfigDic;
    public List<Cfg_ShopConfig> ShopConfigList;
    public Dictionary<int, Cfg_ShopConfig> ShopConfigDic;
    public List<Cfg_LotteryConfig> LotteryConfigList;
    public Dictionary<int, Cfg_LotteryConfig> LotteryConfigDic;
    public List<Cfg_BoxConfig> BoxConfigList;
    public Dictionary<int, Cfg_BoxConfig> BoxConfigDic;
    public List<Cfg_SceneConfig> SceneConfigList;
    public Dictionary<int, Cfg_SceneConfig> SceneConfigDic;
    public Dictionary<int, Cfg_BuildingConfig> BuildingConfigDic;
    public List<Cfg_ChengHaoConfig> ChengHaoConfigList;
    public List<Cfg_DailyQuestConfig> DailyQuestConfigList;
    public Dictionary<int, Cfg_DailyQuestConfig> DailyQuestConfigDic;
    public List<Cfg_GamingItemConfig> GamingItemConfigList;
    public Dictionary<int, Cfg_GamingItemConfig> GamingItemConfigDic;
    public List<Cfg_GamingTaskConfig> GamingTaskConfigList;
    public List<Cfg_FriendNumRewardConfig> FriendNumRewardConfigList;
    public List<Cfg_PvpShopConfig> PvpShopConfigList;
    public Dictionary<int, Cfg_PvpShopConfig> PvpShopConfigDic;
    public List<Cfg_PointShopConfig> PointShopConfigList;
    public List<Cfg_MonsterConfig> MonsterConfigList;
    public Dictionary<int, Cfg_MonsterConfig> MonsterConfigDic;
    public Dictionary<int, Cfg_AchievementConfig> AchvConfigDic;
    public List<Cfg_TipsConfig> TipsConfigList;
    public Dictionary<int, Cfg_GuideConfig> GuideConfigDic;
    public List<Cfg_ExchangeRangeConfig> ExchangeRangeConfigList;
    public List<Cfg_ExchangeGenerateConfig> ExchangeGenerateConfigList;

    /// <summary>
    /// Each Dic is built from the rows of the list just loaded before the next table starts, so
    /// both hold the same objects.
    /// </summary>
    private ConfigData()
    {
        ItemConfigList = LoadTable<Cfg_ItemConfig>("ItemConfig");
        ItemConfigDic = ToDic(ItemConfigList, c => c.ID);
        CharacterConfigList = LoadTable<Cfg_CharacterConfig>("CharacterConfig");
        CharacterConfigDic = ToDic(CharacterConfigList, c => c.ID);
        PetConfigList = LoadTable<Cfg_PetConfig>("PetConfig");
        PetConfigDic = ToDic(PetConfigList, c => c.ID);
        PetSkillConfigDic = ToDic(LoadTable<Cfg_PetSkillConfig>("PetSkillConfig"), c => c.ID);
        PlayerSkillConfigDic = ToDic(LoadTable<Cfg_PlayerSkillConfig>("PlayerSkillConfig"), c => c.ID);
        PropConfigList = LoadTable<Cfg_PropConfig>("PropConfig");
        PropConfigDic = ToDic(PropConfigList, c => c.ID);
        ProductInfoConfigList = LoadTable<Cfg_ProductInfoConfig>("ProductInfoConfig");
        ProductInfoConfigDic = ToDic(ProductInfoConfigList, c => c.ID);
        RewardConfigDic = ToDic(LoadTable<Cfg_RewardConfig>("RewardConfig"), c => c.ID);
        ShopConfigList = LoadTable<Cfg_ShopConfig>("ShopConfig");
        ShopConfigDic = ToDic(ShopConfigList, c => c.ID);
        LotteryConfigList = LoadTable<Cfg_LotteryConfig>("LotteryConfig");
        // Not every table is keyed by ID: lottery rows use LotteryID, daily quests TaskID,
        // monsters Id and achievements AchvID.
        LotteryConfigDic = ToDic(LotteryConfigList, c => c.LotteryID);
        BoxConfigList = LoadTable<Cfg_BoxConfig>("BoxConfig");
        BoxConfigDic = ToDic(BoxConfigList, c => c.ID);
        SceneConfigList = LoadTable<Cfg_SceneConfig>("SceneConfig");
        SceneConfigDic = ToDic(SceneConfigList, c => c.ID);
        BuildingConfigDic = ToDic(LoadTable<Cfg_BuildingConfig>("BuildingConfig"), c => c.ID);
        ChengHaoConfigList = LoadTable<Cfg_ChengHaoConfig>("ChengHaoConfig");
        DailyQuestConfigList = LoadTable<Cfg_DailyQuestConfig>("DailyQuestConfig");
        DailyQuestConfigDic = ToDic(DailyQuestConfigList, c => c.TaskID);
        GamingItemConfigList = LoadTable<Cfg_GamingItemConfig>("GamingItemConfig");
        GamingItemConfigDic = ToDic(GamingItemConfigList, c => c.ID);
        GamingTaskConfigList = LoadTable<Cfg_GamingTaskConfig>("GamingTaskConfig");
        FriendNumRewardConfigList = LoadTable<Cfg_FriendNumRewardConfig>("FriendNumRewardConfig");
        PvpShopConfigList = LoadTable<Cfg_PvpShopConfig>("PvpShopConfig");
        PvpShopConfigDic = ToDic(PvpShopConfigList, c => c.ID);
        PointShopConfigList = LoadTable<Cfg_PointShopConfig>("PointShopConfig");
        MonsterConfigList = LoadTable<Cfg_MonsterConfig>("MonsterConfig");
        MonsterConfigDic = ToDic(MonsterConfigList, c => c.Id);
        AchvConfigDic = ToDic(LoadTable<Cfg_AchievementConfig>("AchievementConfig"), c => c.AchvID);
        TipsConfigList = LoadTable<Cfg_TipsConfig>("TipsConfig");
        GuideConfigDic = ToDic(LoadTable<Cfg_GuideConfig>("GuideConfig"), c => c.ID);
        ExchangeRangeConfigList = LoadTable<Cfg_ExchangeRangeConfig>("ExchangeRangeConfig");
        ExchangeGenerateConfigList = LoadTable<Cfg_ExchangeGenerateConfig>("ExchangeGenerateConfig");
    }

    /// <summary>
    /// The dictionary holds the same row instances as the list (callers look rows up in one and
    /// take their IndexOf in the other).
    /// </summary>
    private static Dictionary<int, T> ToDic<T>(List<T> list, Func<T, int> key)
    {
        Dictionary<int, T> dic = new Dictionary<int, T>();
        for (int i = 0; i < list.Count; i++)
        {
            // Dictionary.Add throws on a repeated key, so two rows with the same key stop the
            // load. An empty table gives an empty dictionary.
            dic.Add(key(list[i]), list[i]);
        }
        return dic;
    }

    private static List<T> LoadTable<T>(string name)
    {
        // Resources.Load returns null for a missing asset, and the .text read then throws.
        TextAsset kAsset = Resources.Load<TextAsset>("Config/" + name);
        // The top level must be a JSON array, because it is read as List<T>.
        return (List<T>)ReadValue(typeof(List<T>), JsonMapper.ToObject(kAsset.text));
    }

    private static object ReadValue(Type type, JsonData data)
    {
        // A JSON null is read as null whatever the target type.
        if (data == null)
        {
            return null;
        }
        if (type == typeof(string))
        {
            // A non-string value keeps its JSON text, so the number 12 becomes "12".
            return data.IsString ? (string)data : data.ToJson();
        }
        if (type == typeof(LIntArr))
        {
            // A value written as a bare number goes to LIntArr as its JSON text, for example "7".
            return new LIntArr(data.IsString ? (string)data : data.ToJson());
        }
        if (type.IsEnum)
        {
            // Enum.Parse throws on a name the enum does not have. A number maps to the member with
            // that value.
            return data.IsString ? Enum.Parse(type, (string)data) : Enum.ToObject(type, (int)data);
        }
        if (type == typeof(bool))
        {
            // Besides true and false, a number is accepted, and any value other than 0 means true:
            // 0 gives false, 2 gives true.
            return data.IsBoolean ? (bool)data : (int)data != 0;
        }
        if (type.IsPrimitive)
        {
            string text = data.IsString ? (string)data : data.ToJson();
            // The value goes through text with the invariant culture, so "1.5" reads as 1.5 on any
            // device locale. Convert throws on values that do not fit, such as 300 for a byte.
            return Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
        }
        if (data.IsArray)
        {
            // T[] takes its element type from the array type and List<T> from its first generic
            // argument. The values are gathered in a List first and copied into an array of the
            // same length only when an array was asked for.
            Type elemType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
            IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elemType));
            for (int i = 0; i < data.Count; i++)
            {
                list.Add(ReadValue(elemType, data[i]));
            }
            if (type.IsArray)
            {
                Array array = Array.CreateInstance(elemType, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            return list;
        }
        // Any other type needs a public parameterless constructor for Activator.CreateInstance.
        object obj = Activator.CreateInstance(type);
        if (obj is IDictionary)
        {
            // JSON object keys are always strings. Each key is wrapped in JsonData and read as the
            // dictionary's key type, so "3" becomes int 3 through the primitive branch and "Gold"
            // becomes an enum through Enum.Parse.
            Type[] args = type.GetGenericArguments();
            foreach (string key in data.Keys)
            {
                ((IDictionary)obj).Add(ReadValue(args[0], new JsonData(key)), ReadValue(args[1], data[key]));
            }
            return obj;
        }
        foreach (string key in data.Keys)
        {
            // GetProperty matches the exact case of the key. A property is tried before a field
            // with the same name, so its setter runs on load.
            PropertyInfo property = type.GetProperty(key);
            if (property != null)
            {
                property.SetValue(obj, ReadValue(property.PropertyType, data[key]), null);
                continue;
            }
            FieldInfo field = type.GetField(key);
            if (field == null)
            {
                // A JSON key with no public member of that name stops the whole load instead of
                // being skipped, so the row classes must have every column the JSON has.
                throw new Exception("ConfigData: " + type.Name + " has no member " + key);
            }
            field.SetValue(obj, ReadValue(field.FieldType, data[key]));
        }
        // Members that the JSON object leaves out keep the values the row class's constructor gave
        // them.
        return obj;
    }
}
