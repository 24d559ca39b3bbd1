// Stand-in for the Unity engine: animation clips are timelines with events; nothing is animated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationEvent
    {
        public float time;
        public string functionName;
        public int intParameter;
    }

    public class AnimationClip : Object
    {
        /// <summary>
        /// Every clip here lasts one second unless this field is set, whereas Unity derives a
        /// clip's read-only length from its curves.
        /// </summary>
        public float length = 1f;
        internal List<AnimationEvent> _events = new List<AnimationEvent>();

        public void AddEvent(AnimationEvent animationEvent)
        {
            this._events.Add(animationEvent);
        }
    }

    /// <summary>Each clip plays on its own, as if on a layer of its own.</summary>
    public class Animation : Behaviour
    {
        private static List<Animation> _all = new List<Animation>();

        private Dictionary<string, AnimationClip> _clips = new Dictionary<string, AnimationClip>();
        private Dictionary<string, float> _playingTimes = new Dictionary<string, float>();

        public Animation()
        {
            _all.Add(this);
        }

        /// <summary>A blank one-second clip where the prefab has none.</summary>
        public AnimationClip GetClip(string name)
        {
            if (!this._clips.ContainsKey(name))
            {
                AnimationClip clip = new AnimationClip();
                clip.name = name;
                this._clips[name] = clip;
            }
            return this._clips[name];
        }

        public void Play(string name)
        {
            this.GetClip(name);
            // Unity's Play returns a bool telling whether it started; this one returns nothing.
            this._playingTimes[name] = 0f;
        }

        public void Stop()
        {
            this._playingTimes.Clear();
        }

        public bool IsPlaying(string name)
        {
            return this._playingTimes.ContainsKey(name);
        }

        /// <summary>One engine frame: clips move on, stop at their end and send the events passed.</summary>
        public static void PlayFrame(float deltaTime)
        {
            foreach (Animation anim in _all.ToArray())
            {
                foreach (string name in new List<string>(anim._playingTimes.Keys))
                {
                    float from;
                    if (!anim._playingTimes.TryGetValue(name, out from))
                    {
                        continue;
                    }
                    float to = from + deltaTime;
                    AnimationClip clip = anim._clips[name];
                    if (to >= clip.length)
                    {
                        anim._playingTimes.Remove(name);
                    }
                    else
                    {
                        anim._playingTimes[name] = to;
                    }
                    foreach (AnimationEvent animationEvent in clip._events.ToArray())
                    {
                        if ((animationEvent.time > from || from == 0f) && animationEvent.time <= to)
                        {
                            anim.gameObject.SendMessage(animationEvent.functionName, animationEvent.intParameter);
                        }
                    }
                }
            }
        }
    }
}
