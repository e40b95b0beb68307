/*
 * Fetches images by URL, answering from the local cache when possible and otherwise queuing the
 * URL with its callbacks for download. CheckImage records the request in a shared dictionary and
 * calls CheckStartLoad, which starts the single DownLoadImages coroutine only when none is
 * running. The coroutine downloads one queued URL at a time, caches the bytes and passes the
 * texture to every callback waiting on that URL.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

public class ImagePreLoader : SingletonOnAwake<ImagePreLoader>
{
    private string m_strCurrentURL = string.Empty;
    /// <summary>
    /// Maps each pending URL to its combined callbacks; a URL stays here until it loads or gives
    /// up, and the coroutine loops while any remain.
    /// </summary>
    private Dictionary<string, Action<string, Texture2D>> m_dicImageLoader;

    private IEnumerator m_kDownLoadThread=null;
    /// <summary>
    /// Counts repeat attempts on m_strCurrentURL: reset to 0 when a different URL is tried,
    /// incremented each time the same URL is tried again.
    /// </summary>
    private int m_strCurrentURLAddiveFailCount = 0;
    public override void Awake()
    {
        base.Awake();
        m_dicImageLoader = new Dictionary<string, Action<string, Texture2D>>();
    }
    public void CheckImage(string url, Action<string, Texture2D> callBack, int width, int height, bool bForceUseNetImage = false)
    {
        Texture2D textTure = ImageCacheMgr.getImageFromLocal(url, width, height);
        if (bForceUseNetImage || textTure == null)
        {
            if (m_dicImageLoader.ContainsKey(url))
            {
                Debug.LogError("已经在加载url：" + url + "的图片..");
                // The extra callback is combined into the existing delegate, so one download
                // answers every caller of that URL.
                m_dicImageLoader[url] += callBack;
            }else{
                m_dicImageLoader.Add(url, callBack);
            }
            CheckStartLoad();
        }
        else if (callBack != null)
        {
            callBack(url, textTure);
        }
    }

    public void CheckStartLoad()
    {
        if (m_kDownLoadThread == null && m_dicImageLoader.Count>0)
        {
            m_kDownLoadThread = DownLoadImages();
            StartCoroutine(m_kDownLoadThread);
        }
    }
    IEnumerator DownLoadImages()
    {

        while (m_dicImageLoader.Count > 0)
        {
            string url = m_dicImageLoader.Keys.First();
            if (m_strCurrentURL.Equals(url))
                m_strCurrentURLAddiveFailCount++;
            else
            {
                m_strCurrentURL = url;
                m_strCurrentURLAddiveFailCount = 0;
            }

            WWW www = new WWW(url);
            while (!www.isDone)
            {
                yield return null;
            }
            if (string.IsNullOrEmpty(www.error))
            {
                ImageCacheMgr.saveImageToLocal(www.bytes, url);
                if (m_dicImageLoader.ContainsKey(url))
                {
                    Action<string, Texture2D>  callBack=m_dicImageLoader[url];
                    if (callBack != null)
                    {
                        callBack(url, www.texture);
                    }
                    m_dicImageLoader.Remove(url);
                }
              

                DebugController.Log(DebugType.ServiceData, "成功加载图片：" + url, this);
              
            }
            else
            {
                // The count is 0 on the first try, so a URL that keeps failing is tried four times
                // in a row; then its callbacks receive null and it is dropped, while earlier
                // failures leave it queued for retry.
                if (m_strCurrentURLAddiveFailCount >= 3)
                {

                    if (m_dicImageLoader.ContainsKey(url))
                    {
                        Action<string, Texture2D> callBack = m_dicImageLoader[url];
                        if (callBack != null)
                        {
                            callBack(url, null);
                        }
                        m_dicImageLoader.Remove(url);
                    }
                  
                }
                Debug.LogError("downLoadPicture error " + url + " ,www.error = " + www.error);
            }
            www.Dispose();
            yield return null;
        }

        Resources.UnloadUnusedAssets();
        // Cleared last so a later CheckStartLoad can start a fresh coroutine once the queue has
        // emptied.
        m_kDownLoadThread = null;
    }
}
