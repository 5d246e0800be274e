// Stand-in for the Unity engine's sound, animation and sprites, not the engine. There is no speaker
// and no screen: clips, sprites and animations are names, and what changes is printed.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Nothing sounds: a source counts as playing until Time.time reaches its start plus the clip's
    /// length, unless looping, and it logs each change.
    /// </summary>
    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        private bool looping, playing;
        private float startTime;

        public bool loop
        {
            get => looping;
            set
            {
                if (value != looping && isPlaying) Engine.Log(name + (value ? " loops " : " stops looping ") + clip.name);
                looping = value;
            }
        }

        /// <summary>True from Play until the clip ends, is stopped or paused.</summary>
        public bool isPlaying => playing && (looping || Time.time < startTime + clip.length);

        public void Play()
        {
            if (clip == null) return;
            playing = true;
            startTime = Time.time;
            Engine.Log(name + " plays " + clip.name + (looping ? ", looping" : ""));
        }

        public void Stop()
        {
            if (isPlaying) Engine.Log(name + " stops");
            playing = false;
        }

        public void Pause()
        {
            if (isPlaying) Engine.Log(name + " pauses");
            playing = false;
        }
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        /// <summary>
        /// Unset names read false and SetBool creates them, whereas Unity's Animator warns that the
        /// parameter does not exist.
        /// </summary>
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) != value) Engine.Log(this.name + ": " + name + (value ? " on" : " off"));
            bools[name] = value;
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
