using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Keeps downloaded images in a cache folder under Application.persistentDataPath, one file per
/// full URL (named by the URL's MD5), so a picture is downloaded once.
/// </summary>
public class ImageCacheMgr
{
    private const string CACHE_FOLDER = "ImageCache";

    private static string GetCachePath(string strUrl)
    {
        StringBuilder sb = new StringBuilder();
        using (MD5 kMd5 = MD5.Create())
        {
            byte[] arrHash = kMd5.ComputeHash(Encoding.UTF8.GetBytes(strUrl));
            for (int i = 0; i < arrHash.Length; i++)
            {
                sb.Append(arrHash[i].ToString("x2"));
            }
        }
        return Path.Combine(Path.Combine(Application.persistentDataPath, CACHE_FOLDER), sb.ToString());
    }

    /// <summary>
    /// Stores the image bytes (PNG or JPG) of the URL, replacing any earlier copy.
    /// </summary>
    public static void saveImageToLocal(byte[] arrBytes, string strUrl)
    {
        string strPath = GetCachePath(strUrl);
        Directory.CreateDirectory(Path.GetDirectoryName(strPath));
        File.WriteAllBytes(strPath, arrBytes);
    }

    /// <summary>
    /// The cached image of the URL as a texture of the given size, or null when it is not cached.
    /// </summary>
    public static Texture2D getImageFromLocal(string strUrl, int iWidth, int iHeight)
    {
        string strPath = GetCachePath(strUrl);
        if (!File.Exists(strPath))
        {
            return null;
        }
        Texture2D kTexture = new Texture2D(iWidth, iHeight);
        kTexture.LoadImage(File.ReadAllBytes(strPath));
        return kTexture;
    }

    public static bool IsImageReadyFromFullURL(string strUrl)
    {
        return File.Exists(GetCachePath(strUrl));
    }
}
