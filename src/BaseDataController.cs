/*
 * Builds the encrypted POST body for server requests and decrypts their replies. A subclass sets
 * m_paramHt and calls getForm, which sorts the parameters into a key=value string, XXTEA-encrypts
 * it with the constant key, Base64-encodes it and puts it in one "data" form field.
 * GetJsonFormXXTea reverses the steps for a reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using SimpleJSON;
using MyXXTEA;

public class BaseDataController : MonoBehaviour
{

    const string IDS_MSG_KEY = "XXTEA_KEY_PLHDR";

    Encoding encoderUTF8;

    /// <summary>
    /// Parameters for the next getForm call; the subclass sets this first, and getForm may add an
    /// Authorization entry to this same table.
    /// </summary>
    protected Hashtable m_paramHt;
    //是否要进行用户认证
    protected bool mNeedAuthor;

    #region 引用,变量

    public Dictionary<string, string> GetHeader(WWWForm wwwform)
    {
        return wwwform.headers;
    }


    protected WWWForm getForm(string url)
    {
        WWWForm wwwform = new WWWForm();
        Hashtable ht = m_paramHt;
        // With no parameters the form comes back with no fields at all, not even "data".
        if (ht == null) return wwwform;

        if (mNeedAuthor)
            addAuthor(ht);

        // Passing true joins the pairs with "&", so {b:2, a:1} becomes "a=1&b=2" before
        // encryption.
        string _postString = normalizeParameters(ht, true);
        DebugController.LogError(DebugType.GameData, "url=" + url + "; postString == " + _postString);

        if (encoderUTF8 == null)
        {
            encoderUTF8 = Encoding.UTF8;
        }

        byte[] xxteasByte = XXTEA.Encrypt(encoderUTF8.GetBytes(_postString), encoderUTF8.GetBytes(IDS_MSG_KEY));
        if (xxteasByte == null)
        {
            Debug.LogError(" get the xxxteas is null ");
        }

        string xxtea = Convert.ToBase64String(xxteasByte);

        wwwform.AddField("data", xxtea);
        return wwwform;
    }

    void addAuthor(Hashtable param)
    {
        try
        {
            string timestamp = WWW.EscapeURL(getAuthorString());
            // Hashtable.Add throws if the key is already present, for example when the same table
            // is passed in twice; the catch only logs, so the earlier value stays.
            param.Add("Authorization", timestamp);
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    string getAuthorString()
    {
        string result = string.Empty;
        return result;
    }

    /// <summary>
    /// Keys are sorted ordinally, so the same table always gives the same string, and a null value
    /// gives "key=". Without isPost the pairs run together, so {a:1, b:2} gives "a=1b=2".
    /// </summary>
    public static string normalizeParameters(Hashtable param, bool isPost = false)
    {
        if (param == null) return string.Empty;

        StringComparer comparer = StringComparer.Ordinal;
        ArrayList keys = new ArrayList(param.Keys);
        keys.Sort(comparer);
        StringBuilder paramBuilder = new StringBuilder();
        string key = null;
        for (int i = 0; i < keys.Count; i++)
        {
            key = keys[i].ToString();
            paramBuilder.Append(key);
            paramBuilder.Append("=");
            paramBuilder.Append(Convert.ToString(param[key]));
            if (isPost && i < keys.Count - 1)
                paramBuilder.Append("&");
        }
        return paramBuilder.ToString();
    }

    /// <summary>
    /// 解密原始加密数据拿到Json
    /// </summary>
    /// <param name="xxteaString"></param>
    protected string GetJsonFormXXTea(string xxteaString, string url)
    {
        if (encoderUTF8 == null)
        {
            encoderUTF8 = Encoding.UTF8;
        }

        // Each failing step leaves json empty instead of throwing: bad Base64 is logged, a null
        // decrypt result skips decoding, and a decoding error is logged.
        string json = string.Empty;

        byte[] _originalData = null;
        try
        {
            _originalData = Convert.FromBase64String(xxteaString);
        }
        catch (Exception e)
        {
            Debug.LogError("Error reading " + url + ", Convert.FromBase64String with exception : " + e.ToString());
        }

        if (_originalData != null)
        {
            byte[] _data = XXTEA.Decrypt(_originalData, encoderUTF8.GetBytes(IDS_MSG_KEY));
            if (_data != null)
            {
                try
                {
                    json = encoderUTF8.GetString(_data);
                }
                catch (Exception e)
                {
                    Debug.LogError("Error reading " + url + ", encoderUTF8.GetString with Exception : " + e.ToString());
                }
            }
        }

        return json;
    }

    #endregion
}
