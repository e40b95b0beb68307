// Stand-in for the Unity engine: WWW and WWWForm, real HTTP through System.Net.Http (POST when a form
// body is given). The request runs when the WWW is made; a coroutine that yields it goes on once done.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Web;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly StringBuilder m_kData = new StringBuilder();

        public void AddField(string fieldName, string value)
        {
            if (m_kData.Length > 0) m_kData.Append('&');
            m_kData.Append(HttpUtility.UrlEncode(fieldName)).Append('=').Append(HttpUtility.UrlEncode(value));
        }

        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        public byte[] data { get { return Encoding.UTF8.GetBytes(m_kData.ToString()); } }

        public Dictionary<string, string> headers
        {
            get
            {
                Dictionary<string, string> h = new Dictionary<string, string>();
                h["Content-Type"] = "application/x-www-form-urlencoded";
                return h;
            }
        }
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient s_kClient = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        byte[] m_kBytes = new byte[0];
        Texture2D m_kTexture;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }

        public WWW(string url, byte[] postData) : this(url, postData, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                }
                if (headers != null)
                {
                    foreach (KeyValuePair<string, string> h in headers)
                    {
                        if (request.Content != null && h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                        {
                            request.Content.Headers.Remove(h.Key);
                            request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                        else
                        {
                            request.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                    }
                }
                // The constructor blocks until the whole response has arrived, unlike Unity, whose
                // WWW returns at once and downloads in the background.
                using (HttpResponseMessage response = s_kClient.SendAsync(request).GetAwaiter().GetResult())
                {
                    m_kBytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode)
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }

        public string url { get; private set; }

        /// <summary>
        /// Always true here because the download ended in the constructor, unlike Unity, where it
        /// stays false until the download finishes.
        /// </summary>
        public bool isDone { get { return true; } }

        public float progress { get { return 1f; } }

        /// <summary>Null when the request succeeded.</summary>
        public string error { get; private set; }

        public byte[] bytes { get { return m_kBytes; } }

        public string text { get { return Encoding.UTF8.GetString(m_kBytes); } }

        /// <summary>A texture that keeps the downloaded bytes; no image is decoded.</summary>
        public Texture2D texture
        {
            get
            {
                if (m_kTexture == null)
                {
                    m_kTexture = new Texture2D(2, 2);
                    m_kTexture.LoadImage(m_kBytes);
                }
                return m_kTexture;
            }
        }

        public static string EscapeURL(string s) { return HttpUtility.UrlEncode(s); }

        public static string UnEscapeURL(string s) { return HttpUtility.UrlDecode(s); }

        /// <summary>
        /// Does nothing in this stub, unlike Unity, whose Dispose aborts a running download and
        /// frees its resources.
        /// </summary>
        public void Dispose() { }
    }
}
