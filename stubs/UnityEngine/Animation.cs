// Stand-in for Unity's legacy Animation component, AnimationState, AnimationClip (named clips with lengths, played on the frame clock), AudioSource and AudioListener (its volume). Nothing moves.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PlayMode { StopSameLayer = 0 }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class TrackedReference
    {
        public static implicit operator bool(TrackedReference exists) => (object)exists != null;
    }

    public sealed class AnimationState : TrackedReference
    {
        public string name { get; internal set; }
        public AnimationClip clip { get; internal set; }
        public float length => clip == null ? 0f : clip.length;
    }

    public sealed class Animation : Behaviour
    {
        [NonSerialized] readonly List<AnimationState> states = new List<AnimationState>();
        [NonSerialized] AnimationState playing;
        [NonSerialized] double playStart;
        AnimationClip defaultClip;
        public bool playAutomatically = true;

        public AnimationClip clip { get { return defaultClip; } set { defaultClip = value; } }

        public AnimationState this[string name]
        {
            get { foreach (AnimationState s in states) if (s.name == name) return s; return null; }
        }
        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState { name = newName, clip = clip });
        }
        public AnimationClip GetClip(string name) => this[name]?.clip;

        public bool Play()
        {
            if (defaultClip == null) return false;
            if (this[defaultClip.name] == null) AddClip(defaultClip, defaultClip.name);
            return Play(defaultClip.name);
        }
        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = this[animation];
            if (s == null)
            {
                Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            playing = s;
            playStart = Engine.time;
            return true;
        }
        /// <summary>
        /// The named clip becomes the playing one at once and fadeLength is ignored; Unity blends
        /// the weights over fadeLength seconds instead.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) => Play(animation);
        public void Stop() { playing = null; }
        public bool isPlaying => playing != null && Engine.time < playStart + playing.length;

        internal override void EngineAwake() { if (playAutomatically && enabled) Play(); }
        internal override void CopyFrom(Component original)
        {
            foreach (AnimationState s in ((Animation)original).states) states.Add(new AnimationState { name = s.name, clip = s.clip });
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// Plays nothing, whereas Unity starts playing the clip on this source.
        /// </summary>
        public void Play() { }
    }

    public class AudioListener : Behaviour
    {
        /// <summary>The volume of all sound, 0..1.</summary>
        public static float volume = 1f;
    }
}
