// Stand-in for the DragonBones plug-in: an armature whose animations report their names and
// lengths (one second each unless set); nothing is drawn.
using System.Collections.Generic;

namespace DragonBones
{
    public class AnimationState
    {
        public string name { get; internal set; }
        public float totalTime { get; internal set; }
        public int playTimes { get; internal set; }
    }

    public class Animation
    {
        /// <summary>Length in seconds of each named animation; unnamed ones last one second.</summary>
        public readonly Dictionary<string, float> Lengths = new Dictionary<string, float>();
        public AnimationState lastAnimationState { get; private set; }
        public string lastAnimationName { get { return lastAnimationState?.name; } }
        public List<string> animationNames { get { return new List<string>(Lengths.Keys); } }
        public bool isPlaying { get { return lastAnimationState != null; } }
        public AnimationState Play(string name = null, int playTimes = -1)
        {
            string n = name ?? lastAnimationState?.name ?? (Lengths.Count > 0 ? animationNames[0] : "default");
            lastAnimationState = new AnimationState { name = n, playTimes = playTimes, totalTime = Lengths.TryGetValue(n, out float l) ? l : 1f };
            return lastAnimationState;
        }
        public void Stop(string name = null) { lastAnimationState = null; }
        public bool HasAnimation(string name) { return Lengths.ContainsKey(name); }
    }

    public class UnityArmatureComponent : UnityEngine.MonoBehaviour
    {
        private readonly Animation m_animation = new Animation();
        public Animation animation { get { return m_animation; } }
        public string armatureName { get; set; }
    }
}
