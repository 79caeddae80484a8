// Plain stand-in for Unity's animation and particles (Animator, AnimationClip, AnimatorStateInfo, ParticleSystem): keeps what is set, animates nothing.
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
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => default;
    }

    public class ParticleSystem : Component
    {
        public void Play(bool withChildren = true) { }
    }
}
