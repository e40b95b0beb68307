/*
 * Acts as a preloader that reports completion at once, and offers path helpers plus a coroutine
 * that copies a file from StreamingAssets into the persistent data folder. Awake publishes the
 * static Instance.
 */
using System.Collections;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System;

public class ResourceLoader : PreLoadBase
{
    private static ResourceLoader instance;

    private void Awake()
    {
        instance = this;
    }

    public static ResourceLoader Instance
    {

        get { return instance; }

    }
    /// <summary>
    /// 加载本地资源包
    /// </summary>
    public override IEnumerator LoadData()
    {

        m_dProgress = 1;

        yield return null;

    }
    /// <summary>
    /// Reads the file through WWW while mirroring its progress into m_dProgress; on success any
    /// existing copy under persistentDataPath is replaced, on error only the message is logged, and
    /// progress ends at 1 either way.
    /// </summary>
    IEnumerator copy(string fileName)
    {

        String src = getStreamingPath_for_www() + fileName;
        String des = Application.persistentDataPath + "/" + fileName;
        Debug.Log("des:" + des);
        Debug.Log("src:" + src);
        WWW www = new WWW(src);
        while (!www.isDone)
        {
            m_dProgress = www.progress;
            yield return null;
        }
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("www.error:" + www.error);
        }
        else
        {
            if (File.Exists(des))
            {
                File.Delete(des);
            }
            FileStream fsDes = File.Create(des);
            fsDes.Write(www.bytes, 0, www.bytes.Length);
            fsDes.Flush();
            fsDes.Close();
        }
        www.Dispose();
        m_dProgress = 1;
    }
    public static string getStreamingPath_for_www()
    {
        string uri = "file://";

        uri = "";

        uri = uri + Application.streamingAssetsPath + "/";

        return uri;

    }


    public static string getPersistentPath_for_www()
    {

        string uri = "file://";
        uri = "file://";


        uri = uri + Application.persistentDataPath + "/";
        return uri;

    }

}
