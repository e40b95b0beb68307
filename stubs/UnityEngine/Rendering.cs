// Stand-in for the Unity engine: cameras, renderers, materials, shaders, textures and gizmos. Nothing
// is drawn; each keeps the values set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    public enum TextureFormat
    {
        ARGB32 = 5,
        RGB24 = 3,
        RGBA32 = 4
    }

    public class Camera : Behaviour
    {
        public Camera()
        {
            fieldOfView = 60f;
            nearClipPlane = 0.3f;
            farClipPlane = 1000f;
            orthographicSize = 5f;
            cullingMask = -1;
        }

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Object o in Engine.FindActive(typeof(Camera)))
                {
                    Camera c = (Camera)o;
                    if (c.enabled && c.tag == "MainCamera") return c;
                }
                return null;
            }
        }

        public Color backgroundColor { get; set; }
        public CameraClearFlags clearFlags { get; set; }
        public int cullingMask { get; set; }
        public float depth { get; set; }
        public float farClipPlane { get; set; }
        public float nearClipPlane { get; set; }
        public float fieldOfView { get; set; }
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; }
        public RenderTexture targetTexture { get; set; }
        public float[] layerCullDistances { get; set; }

        /// <summary>A screen point (pixels, z = distance in front of the camera) in world space.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float nx = position.x / Screen.width * 2f - 1f, ny = position.y / Screen.height * 2f - 1f;
            float halfH = orthographic ? orthographicSize : position.z * (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float halfW = halfH * Screen.width / Screen.height;
            return transform.position + transform.rotation * new Vector3(nx * halfW, ny * halfH, position.z);
        }

        /// <summary>A world point in screen pixels, z = its distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfH = orthographic ? orthographicSize : Mathf.Abs(local.z) * (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float halfW = halfH * Screen.width / Screen.height;
            float nx = halfW == 0f ? 0f : local.x / halfW, ny = halfH == 0f ? 0f : local.y / halfH;
            return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, local.z);
        }

        public void Render() { }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_kShaders = new Dictionary<string, Shader>();

        /// <summary>
        /// Always true here; Unity asks the graphics device.
        /// </summary>
        public bool isSupported { get { return true; } }

        public static Shader Find(string name)
        {
            Shader s;
            // Any name yields a shader, cached by name; Unity gives null for a name it cannot
            // find.
            if (!s_kShaders.TryGetValue(name, out s))
            {
                s = new Shader();
                s.name = name;
                s_kShaders[name] = s;
            }
            return s;
        }

        /// <summary>
        /// The value is dropped; Unity keeps it for every shader.
        /// </summary>
        public static void SetGlobalFloat(string name, float value) { }

        public static void SetGlobalInt(string name, int value) { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_kValues = new Dictionary<string, object>();

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            shader = source.shader;
            foreach (KeyValuePair<string, object> pair in source.m_kValues) m_kValues[pair.Key] = pair.Value;
        }

        public Shader shader { get; set; }

        public Vector2 mainTextureOffset { get { return Get<Vector2>("_MainTex_Offset"); } set { SetTextureOffset("_MainTex", value); } }

        public Color color { get { return Get<Color>("_Color"); } set { SetColor("_Color", value); } }

        T Get<T>(string name)
        {
            object v;
            return m_kValues.TryGetValue(name, out v) && v is T ? (T)v : default(T);
        }

        public void SetFloat(string name, float value) { m_kValues[name] = value; }
        public float GetFloat(string name) { return Get<float>(name); }
        public void SetInt(string name, int value) { m_kValues[name] = (float)value; }
        public void SetColor(string name, Color value) { m_kValues[name] = value; }
        public void SetVector(string name, Vector4 value) { m_kValues[name] = value; }
        public void SetTextureOffset(string name, Vector2 value) { m_kValues[name + "_Offset"] = value; }
    }

    public class Renderer : Component
    {
        /// <summary>With no art, a renderer starts with one blank material.</summary>
        Material[] m_kSharedMaterials = new Material[] { new Material((Shader)null) };
        Material[] m_kMaterials;
        bool m_bEnabled = true;

        public bool enabled { get { return m_bEnabled; } set { m_bEnabled = value; } }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_kSharedMaterials.Clone(); }
            set { m_kSharedMaterials = value == null ? new Material[0] : (Material[])value.Clone(); m_kMaterials = null; }
        }

        public Material sharedMaterial
        {
            get { return m_kSharedMaterials.Length > 0 ? m_kSharedMaterials[0] : null; }
            set { sharedMaterials = new Material[] { value }; }
        }

        /// <summary>The renderer's own copies of its shared materials, made on first use.</summary>
        public Material[] materials
        {
            get
            {
                if (m_kMaterials == null)
                {
                    m_kMaterials = new Material[m_kSharedMaterials.Length];
                    for (int i = 0; i < m_kMaterials.Length; i++)
                        m_kMaterials[i] = m_kSharedMaterials[i] == null ? null : new Material(m_kSharedMaterials[i]);
                    m_kSharedMaterials = (Material[])m_kMaterials.Clone();
                }
                return (Material[])m_kMaterials.Clone();
            }
            set { sharedMaterials = value; }
        }

        public Material material
        {
            get
            {
                Material[] m = materials;
                return m.Length > 0 ? m[0] : null;
            }
            set { sharedMaterial = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        readonly Dictionary<int, Vector3> m_kPositions = new Dictionary<int, Vector3>();

        Color m_kStartColor;
        Color m_kEndColor;
        float m_fStartWidth;
        float m_fEndWidth;

        public void SetColors(Color start, Color end) { m_kStartColor = start; m_kEndColor = end; }

        public void SetWidth(float start, float end) { m_fStartWidth = start; m_fEndWidth = end; }

        /// <summary>
        /// Any index is kept; Unity rejects one outside the position count.
        /// </summary>
        public void SetPosition(int index, Vector3 position) { m_kPositions[index] = position; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        byte[] m_kData = new byte[0];

        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

        /// <summary>Keeps the bytes; no image is decoded.</summary>
        public bool LoadImage(byte[] data)
        {
            // Width and height stay as constructed; Unity resizes to the decoded image.
            m_kData = data ?? new byte[0];
            return true;
        }

        /// <summary>
        /// Copies nothing; Unity reads from the active render target.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        public void Apply() { }

        /// <summary>
        /// Gives back the loaded bytes, as EncodeToJPG does; Unity encodes the pixels.
        /// </summary>
        public byte[] EncodeToPNG() { return m_kData; }

        public byte[] EncodeToJPG() { return m_kData; }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }

        public static RenderTexture active { get; set; }

        public int antiAliasing { get; set; }

        /// <summary>
        /// Always a new texture; Unity reuses released ones from a pool.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }

        public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }

        public static void ReleaseTemporary(RenderTexture temp) { }

        public bool Create() { return true; }

        public void Release() { }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }

        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to) { }

        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public sealed class ParticleSystem : Component
    {
        bool m_bPlaying;

        public float startSpeed { get; set; }
        public bool isPlaying { get { return m_bPlaying; } }

        public void Play() { m_bPlaying = true; }

        public void Play(bool withChildren) { m_bPlaying = true; }

        public void Stop() { m_bPlaying = false; }

        public void Stop(bool withChildren) { m_bPlaying = false; }

        public void Clear() { }

        public void Clear(bool withChildren) { }
    }
}
