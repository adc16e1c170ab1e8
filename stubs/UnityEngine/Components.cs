// Stand-in for the Unity engine: the animator, sprite, audio and UI components, as plain state.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Animator, which runs a controller's states, this one only sends the named
    /// methods at fixed times after a bool turns true or the object is activated.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly List<(string trigger, float time, string method)> events = new List<(string, float, string)>();
        Dictionary<string, float> parameters = new Dictionary<string, float>();
        List<(string trigger, float elapsed)> playing = new List<(string, float)>();

        public void AddClip(string trigger, params (float time, string method)[] clipEvents)
        {
            foreach (var (time, method) in clipEvents)
            {
                events.Add((trigger, time, method));
            }
        }

        public void SetBool(string name, bool value)
        {
            bool wasTrue = parameters.TryGetValue(name, out float old) && old != 0f;
            parameters[name] = value ? 1f : 0f;
            if (value && !wasTrue)
            {
                Play(name);
            }
        }

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        internal void Play(string trigger)
        {
            playing.RemoveAll(clip => clip.trigger == trigger);
            playing.Add((trigger, 0f));
        }

        internal void Step(float deltaTime)
        {
            foreach (var clip in playing.ToArray())
            {
                float next = clip.elapsed + deltaTime;
                bool more = false;
                foreach (var (trigger, time, method) in events)
                {
                    if (trigger != clip.trigger)
                    {
                        continue;
                    }
                    if (time >= clip.elapsed && time < next)
                    {
                        Engine.Send(gameObject, method);
                    }
                    more |= time >= next;
                }
                int index = playing.IndexOf(clip);
                if (index >= 0 && more)
                {
                    playing[index] = (clip.trigger, next);
                }
                else if (index >= 0)
                {
                    playing.RemoveAt(index);
                }
            }
        }

        internal override Object Copy()
        {
            var copy = (Animator)base.Copy();
            copy.parameters = new Dictionary<string, float>(parameters);
            copy.playing = new List<(string, float)>(playing);
            return copy;
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public bool flipX;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        /// <summary>
        /// Does nothing here and leaves isPlaying unchanged, whereas Unity plays the clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class Canvas : Behaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Button : Behaviour
    {
    }

    public class Image : Behaviour
    {
    }
}
