// Stand-in for the Unity engine: legacy Animation, clips and events, and the Animator family. Plain:
// they keep what is set on them; a clip counts as playing for its length (or until stopped if it loops),
// and an Animator playing the state of one of its controller's clips sends the clip's events.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Once = 1,
        Loop = 2,
        PingPong = 4,
        Default = 0,
        ClampForever = 8,
        Clamp = 1
    }

    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }

    public sealed class AnimationEvent
    {
        public string functionName { get; set; }
        public float time { get; set; }
        public string stringParameter { get; set; }
    }

    public sealed class AnimationClip : Object
    {
        readonly List<AnimationEvent> m_kEvents = new List<AnimationEvent>();

        public float length { get; set; }
        public WrapMode wrapMode { get; set; }

        public AnimationEvent[] events
        {
            get { return m_kEvents.ToArray(); }
            set
            {
                m_kEvents.Clear();
                if (value != null) m_kEvents.AddRange(value);
            }
        }

        public void AddEvent(AnimationEvent evt) { m_kEvents.Add(evt); }
    }

    public sealed class AnimationState
    {
        internal AnimationClip m_kClip;
        internal float m_fStart = -1f;

        public float speed { get; set; }
        public float time { get { return m_fStart < 0f ? 0f : (Time.time - m_fStart) * speed; } set { m_fStart = Time.time - value; } }
        public float length { get { return m_kClip.length; } }
        public string name { get { return m_kClip.name; } }
        public AnimationClip clip { get { return m_kClip; } }
        public WrapMode wrapMode { get; set; }

        internal bool Playing(WrapMode owner)
        {
            if (m_fStart < 0f) return false;
            WrapMode mode = wrapMode != WrapMode.Default ? wrapMode : (owner != WrapMode.Default ? owner : m_kClip.wrapMode);
            return mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever || time < length;
        }
    }

    public sealed class Animation : Behaviour, IEnumerable<AnimationState>
    {
        readonly List<AnimationState> m_kStates = new List<AnimationState>();
        AnimationClip m_kClip;

        /// <summary>The default clip. With no art, an Animation that has none gets a blank clip of
        /// length 0 named after its object, as the prefabs give each one a clip.</summary>
        public AnimationClip clip
        {
            get
            {
                if (m_kClip == null)
                {
                    AnimationClip blank = new AnimationClip();
                    blank.name = name;
                    clip = blank;
                }
                return m_kClip;
            }
            set { m_kClip = value; if (value != null) State(value.name, value); }
        }
        public WrapMode wrapMode { get; set; }

        AnimationState State(string name, AnimationClip clip)
        {
            foreach (AnimationState s in m_kStates)
                if (s.m_kClip.name == name) return s;
            if (clip == null) return null;
            AnimationState state = new AnimationState();
            state.m_kClip = clip;
            state.speed = 1f;
            m_kStates.Add(state);
            return state;
        }

        /// <summary>The state of a clip by name. With no art, a name the code asks for gets a blank
        /// clip of length 0.</summary>
        public AnimationState this[string name]
        {
            get
            {
                AnimationState s = State(name, null);
                if (s != null) return s;
                AnimationClip blank = new AnimationClip();
                blank.name = name;
                return State(name, blank);
            }
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = State(name, null);
            return s == null ? null : s.m_kClip;
        }


        public bool isPlaying
        {
            get
            {
                foreach (AnimationState s in m_kStates)
                    if (s.Playing(wrapMode)) return true;
                return false;
            }
        }

        public bool IsPlaying(string name)
        {
            AnimationState s = State(name, null);
            return s != null && s.Playing(wrapMode);
        }

        public bool Play() { return Play(clip.name); }

        public bool Play(PlayMode mode) { return Play(); }

        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = State(animation, null);
            if (s == null) return false;
            Stop();
            s.m_fStart = Time.time;
            return true;
        }


        public AnimationState PlayQueued(string animation)
        {
            AnimationState s = State(animation, null);
            if (s == null) return null;
            float start = Time.time;
            foreach (AnimationState other in m_kStates)
                if (other != s && other.Playing(wrapMode)) start = Math.Max(start, other.m_fStart + other.length / Math.Max(other.speed, 1e-5f));
            s.m_fStart = start;
            return s;
        }

        public void Stop()
        {
            foreach (AnimationState s in m_kStates) s.m_fStart = -1f;
        }

        public void Stop(string name)
        {
            AnimationState s = State(name, null);
            if (s != null) s.m_fStart = -1f;
        }

        /// <summary>Would pose the model at the current times; there is no model.</summary>
        public void Sample() { }

        public IEnumerator<AnimationState> GetEnumerator() { return m_kStates.GetEnumerator(); }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return m_kStates.GetEnumerator(); }
    }

    public class RuntimeAnimatorController : Object
    {
        /// <summary>The clips that the placeholder model gives it (its field values); none with no art.</summary>
        public AnimationClip[] animationClips { get; set; }

        public RuntimeAnimatorController()
        {
            animationClips = new AnimationClip[0];
        }
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> m_kClips = new Dictionary<string, AnimationClip>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public AnimationClip this[string name]
        {
            get
            {
                AnimationClip c;
                return m_kClips.TryGetValue(name, out c) ? c : null;
            }
            set { m_kClips[name] = value; }
        }
    }

    public struct AnimatorStateInfo
    {
        internal string m_sName;

        public float length { get; internal set; }

        public bool IsName(string name) { return m_sName == name; }
    }

    /// <summary>Keeps its parameters; it has no state machine to run. A state played by name is
    /// the controller's clip of that name.</summary>
    public class Animator : Behaviour
    {
        static readonly List<Animator> s_kPlaying = new List<Animator>();

        readonly Dictionary<string, object> m_kParameters = new Dictionary<string, object>();
        AnimationClip m_kClip;
        float m_fClipTime;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; }

        /// <summary>With no art, the controller is a blank one with no clips.</summary>
        public Animator()
        {
            speed = 1f;
            runtimeAnimatorController = new RuntimeAnimatorController();
        }

        T Get<T>(string name)
        {
            object v;
            return m_kParameters.TryGetValue(name, out v) && v is T ? (T)v : default(T);
        }

        public void SetBool(string name, bool value) { m_kParameters[name] = value; }
        public void SetFloat(string name, float value) { m_kParameters[name] = value; }
        public float GetFloat(string name) { return Get<float>(name); }
        public void SetInteger(string name, int value) { m_kParameters[name] = value; }
        public int GetInteger(string name) { return Get<int>(name); }
        public void SetTrigger(string name) { m_kParameters[name] = true; }

        /// <summary>Plays the clip named stateName from its start; a state with no clip plays nothing.</summary>
        public void Play(string stateName)
        {
            m_kClip = Array.Find(runtimeAnimatorController.animationClips, c => c.name == stateName);
            m_fClipTime = 0f;
            if (m_kClip != null && !s_kPlaying.Contains(this)) s_kPlaying.Add(this);
        }

        /// <summary>Each frame after Update: a playing clip advances, and each of its events whose time
        /// it passes is sent to the scripts on the animator's object; the clip ends at its length, or
        /// when the animator is disabled or its object inactive.</summary>
        internal static void SendEvents()
        {
            foreach (Animator a in s_kPlaying.ToArray())
            {
                if (a.m_bDestroyed || a.m_kClip == null || !a.isActiveAndEnabled)
                {
                    a.m_kClip = null;
                    s_kPlaying.Remove(a);
                    continue;
                }
                AnimationClip clip = a.m_kClip;
                float from = a.m_fClipTime;
                a.m_fClipTime += Time.deltaTime * a.speed;
                foreach (AnimationEvent e in clip.events)
                    if (e.time >= from && e.time < a.m_fClipTime)
                        Engine.SendMessage(a.gameObject, e.functionName, null, false, false);
                if (a.m_kClip == clip && a.m_fClipTime >= clip.length) a.m_kClip = null;
            }
        }

    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
    }
}
