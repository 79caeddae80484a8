// Plain stand-in for Unity's animation and particles (Animator, AnimationClip, AnimatorStateInfo, ParticleSystem): keeps what is set and the states played, animates nothing.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public float normalizedTime { get; internal set; }
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        /// <summary>The states played on it, in order (the stand-in's record; Unity has no such list).</summary>
        public readonly System.Collections.Generic.List<string> played = new System.Collections.Generic.List<string>();
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { played.Add(stateName); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => default;
    }

    public class ParticleSystem : Component
    {
        public void Play(bool withChildren = true) { }
    }
}
