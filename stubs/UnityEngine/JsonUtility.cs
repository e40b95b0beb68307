// Stand-in for the Unity engine: JsonUtility, through LitJson.
namespace UnityEngine
{
    public static class JsonUtility
    {
        public static T FromJson<T>(string json) { return LitJson.JsonMapper.ToObject<T>(json); }
    }
}
