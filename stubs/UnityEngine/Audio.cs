// Stand-in for the Unity engine: AudioSource and AudioClip. Nothing sounds; a clip counts as playing
// for its length (or until stopped when it loops).
namespace UnityEngine
{
    public enum AudioRolloffMode
    {
        Logarithmic = 0,
        Linear = 1,
        Custom = 2
    }

    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }

    public sealed class AudioSource : Behaviour
    {
        float m_fStart = -1f;

        public AudioSource()
        {
            volume = 1f;
            pitch = 1f;
            playOnAwake = true;
        }

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float pitch { get; set; }
        public float volume { get; set; }
        public bool playOnAwake { get; set; }
        public AudioRolloffMode rolloffMode { get; set; }

        public bool isPlaying
        {
            get { return m_fStart >= 0f && clip != null && (loop || Time.time - m_fStart < clip.length); }
        }

        public void Play() { m_fStart = Time.time; }

        public void Stop() { m_fStart = -1f; }

        public void Pause() { m_fStart = -1f; }

    }
}
