/*
 * Fills a UITexture on this GameObject with an image, either from Resources or from a web URL.
 * SetImage attaches or reuses the component, and the caller then calls InitWithLocal or Init. Init
 * first checks a local image cache keyed by URL. On a miss it downloads with WWW in a coroutine
 * while a child slider shows progress, then shows the texture and saves it to the cache as PNG.
 */
using UnityEngine;
using System.Collections;
using System;

public class WebTextureSet : MonoBehaviour {

    public static WebTextureSet SetImage(GameObject go)
    {
        // Returns the existing component when there is one, so repeated calls on one object share
        // a single progress bar.
        WebTextureSet com = NGUIUtils.GetOrAddComponent<WebTextureSet>(go);
        return com;
    }

    /// <summary>
    /// Created once by the first Init call and reused by later ones.
    /// </summary>
    GameObject progressBarObj;

    UITexture MainTexture;//this obj
    UISlider ProgressBar;


    public void InitWithLocal(string path)
    {
        this.MainTexture = this.GetComponent<UITexture>();

        if (MainTexture == null)
        {
            Debug.LogError("can not find UITexture compnent in " + gameObject.name);
            return;
        }
        // Resources paths are relative to a Resources folder and have no extension. A missing
        // asset or a non-texture leaves the current image unchanged.
        Texture2D onlyTex = Resources.Load(path) as Texture2D;
        if (onlyTex != null)
        {
            MainTexture.mainTexture = onlyTex;
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="url">图片URL</param>
    /// <param name="ProgressBarPath">进度条预制体路径，留空为默认样式</param>
    /// <param name="progressWidth">进度条宽度，两值均为0时默认为贴图宽度的四分之三</param>
    /// <param name="progressHeight">进度条高度，两值均为0时保持默认高度</param>
    public void Init(string url, string ProgressBarPath = "", int progressWidth = 0, int progressHeight = 0)
    {
        // A null or empty URL returns before any progress bar is created.
        if (string.IsNullOrEmpty(url))
        {
            return;
        }
        string progress = "Prefabs/LoadingProgressBar";
        if (!string.IsNullOrEmpty(ProgressBarPath))
        {
            progress = ProgressBarPath;
        }
        if (progressBarObj == null)
        {
            progressBarObj = NGUIUtils.AddChild(gameObject, progress);
        }
        progressBarObj.transform.localPosition = Vector3.zero;
        ProgressBar = progressBarObj.GetComponent<UISlider>();
        ProgressBar.gameObject.SetActive(false);
        this.MainTexture = this.GetComponent<UITexture>();

        if (MainTexture == null)
        {
            Debug.LogError("can not find UITexture compnent in " + gameObject.name);
            return;
        }
        // When the two sizes add up to 0, as with the defaults, the bar and its background both
        // get three quarters of the texture width; a 200-wide texture gives 150. The variable
        // named height holds that width. Otherwise only the foreground is resized.
        if (progressWidth + progressHeight == 0)
        {
            UIWidget bar = ProgressBar.foregroundWidget;
            int height = (int)(MainTexture.width * 0.75f);
            ProgressBar.backgroundWidget.width = height;
            bar.width = height;
        }
        else
        {
            ProgressBar.foregroundWidget.width = progressWidth;
            ProgressBar.foregroundWidget.height = progressHeight;
        }
        // Shifts the bar left by half its foreground width, so a 150-wide bar moves 75 units. The
        // reset to zero above keeps this shift from adding up across repeated Init calls.
        ProgressBar.transform.localPosition = new Vector3(ProgressBar.transform.localPosition.x - ProgressBar.foregroundWidget.width / 2, ProgressBar.transform.localPosition.y, 0);
        // Depths one and two above the texture draw the background and then the fill on top of the
        // image.
        ProgressBar.backgroundWidget.depth = MainTexture.depth + 1;
        ProgressBar.foregroundWidget.depth = MainTexture.depth + 2;

        // Passes the URL and the texture's size. A non-null result skips the download entirely.
        Texture2D web = ImageCacheMgr.getImageFromLocal(url, MainTexture.width, MainTexture.height);
        if (web == null)
        {
            ProgressBar.gameObject.SetActive(true);
            StartCoroutine(downLoadPicture(url, delegate(Texture2D texture)
            {
                ProgressBar.gameObject.SetActive(false);
                OnLoadImageFinish(texture);
                // Reached only on a successful download. The texture is shown first, then encoded
                // to PNG and written to the cache for the next Init with this URL.
                ImageCacheMgr.saveImageToLocal(texture.EncodeToPNG(), url);
            }));
        }
        else
        {
            OnLoadImageFinish(web);
        }
    }

    void OnLoadImageFinish(Texture2D tex)
    {
        MainTexture.mainTexture = tex;
    }

    IEnumerator downLoadPicture(string url, Action<Texture2D> cb)
    {
        WWW www = new WWW(url);

        //www.isDone判断是否下载完
        while (!www.isDone)
        {
            ProgressBar.value = www.progress;
            yield return 1;
        }
        Debug.Log("www.error = " + www.error);
        if (String.IsNullOrEmpty(www.error))
        {
            //none null
            cb(www.texture);
            www.Dispose();
        }
        else
        {
            // On error the callback is never invoked, so the texture keeps its previous image and
            // only the bar is hidden.
            ProgressBar.gameObject.SetActive(false);
            www.Dispose();
        }
    }


}
