// Stand-in for Unity's engine: the legacy Animation component. A clip has a length and events; a
// playing clip sends each event's function to its GameObject when its time passes, and stops at its
// end. A state without a clip plays on and sends nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Component
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        string playing;
        float playedTime;

        public AnimationState this[string name]
        {
            get
            {
                if (!states.ContainsKey(name)) states[name] = new AnimationState();
                return states[name];
            }
        }

        public void AddClip(AnimationClip clip, string newName) => clips[newName] = clip;
        public bool IsPlaying(string name) => playing == name;

        /// <summary>A clip that is already playing goes on without rewinding, as in Unity.</summary>
        public bool Play(string animation)
        {
            if (playing != animation) (playing, playedTime) = (animation, 0);
            return true;
        }

        internal void Advance(float deltaTime)
        {
            if (playing == null || !clips.TryGetValue(playing, out var clip)) return;
            float before = playedTime;
            playedTime += deltaTime * this[playing].speed;
            foreach (var animationEvent in clip.events)
                if (animationEvent.time > before && animationEvent.time <= playedTime) gameObject.SendMessage(animationEvent.functionName);
            if (playedTime >= clip.length) playing = null;
        }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class AnimationClip
    {
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public float length;
        public void AddEvent(AnimationEvent evt) => events.Add(evt);
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }
}
