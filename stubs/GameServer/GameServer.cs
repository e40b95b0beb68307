// Stand-in for the game's server. It reads each request the way the client's BaseDataController
// writes it (form field "data" = Base64 of XXTEA of the sorted "key=value&..." text), hands it to
// GameState, and answers with Base64 of XXTEA of the JSON. The phone SDK's sign-in (sdk/login)
// and the resource files (Config/AssetBundleVersionConfig.txt, pictures) are served plain.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using MyXXTEA;

namespace GameServerStandIn
{
    public class GameServer : IDisposable
    {
        /// <summary>
        /// The key BaseDataController encrypts with.
        /// </summary>
        const string MSG_KEY = "XXTEA_KEY_PLHDR";

        static readonly JsonSerializerOptions s_kJsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        readonly HttpListener m_kListener = new HttpListener();
        readonly GameState m_kState = new GameState();
        Thread m_kThread;

        public int Port { get; private set; }

        /// <summary>
        /// "http://127.0.0.1:port/": what the client's GlobalConfig.server_base_url must be.
        /// </summary>
        public string BaseUrl
        {
            get { return "http://127.0.0.1:" + Port + "/"; }
        }

        public GameState State
        {
            get { return m_kState; }
        }

        /// <summary>
        /// port 0 takes a free port.
        /// </summary>
        public GameServer(int port)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            m_kListener.Prefixes.Add(BaseUrl);
        }

        public void Start()
        {
            m_kListener.Start();
            m_kThread = new Thread(Listen);
            m_kThread.IsBackground = true;
            m_kThread.Start();
        }

        public void Dispose()
        {
            if (m_kListener.IsListening)
            {
                m_kListener.Stop();
            }
            m_kListener.Close();
        }

        void Listen()
        {
            while (m_kListener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = m_kListener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("game server stand-in: " + context.Request.Url + ": " + ex);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.TrimStart('/');
            byte[] body;
            string contentType = "text/plain; charset=utf-8";
            if (path == "sdk/login")
            {
                body = Encoding.UTF8.GetBytes(m_kState.Login(context.Request.QueryString["deviceid"]));
            }
            else if (path == "Config/AssetBundleVersionConfig.txt")
            {
                body = Encoding.UTF8.GetBytes(GameState.AssetBundleVersionConfig);
            }
            else if (path.EndsWith(".png"))
            {
                body = GameState.Picture;
                contentType = "image/png";
            }
            else
            {
                Dictionary<string, string> request = ReadRequest(context.Request);
                Dictionary<string, object> answer = m_kState.Handle(path, request);
                if (answer == null)
                {
                    context.Response.StatusCode = 404;
                    return;
                }
                string json = JsonSerializer.Serialize(answer, s_kJsonOptions);
                byte[] encrypted = XXTEA.Encrypt(Encoding.UTF8.GetBytes(json), Encoding.UTF8.GetBytes(MSG_KEY));
                body = Encoding.UTF8.GetBytes(Convert.ToBase64String(encrypted));
            }
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        /// <summary>
        /// The parameters of a request: its form field "data" decrypted and split at '&' and the
        /// first '=' (the client does not escape the values).
        /// </summary>
        static Dictionary<string, string> ReadRequest(HttpListenerRequest request)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            string form;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                form = reader.ReadToEnd();
            }
            string data = null;
            foreach (string field in form.Split('&'))
            {
                if (field.StartsWith("data="))
                {
                    data = Uri.UnescapeDataString(field.Substring(5)).Replace(' ', '+');
                }
            }
            if (data == null)
            {
                return result;
            }
            byte[] plain = XXTEA.Decrypt(Convert.FromBase64String(data), Encoding.UTF8.GetBytes(MSG_KEY));
            if (plain == null)
            {
                return result;
            }
            foreach (string pair in Encoding.UTF8.GetString(plain).Split('&'))
            {
                int index = pair.IndexOf('=');
                if (index > 0)
                {
                    result[pair.Substring(0, index)] = pair.Substring(index + 1);
                }
            }
            return result;
        }
    }
}
