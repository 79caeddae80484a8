// Plain stand-in for Spine's runtime (Spine, Spine.Unity): skeletons keep the animation set on them; nothing is drawn or played.
using UnityEngine;

namespace Spine
{
    public class AnimationState
    {
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public string AnimationName;
        public bool loop;
        public Spine.AnimationState AnimationState = new Spine.AnimationState();
    }

    public class SkeletonGraphic : MonoBehaviour
    {
        public Spine.AnimationState AnimationState = new Spine.AnimationState();
    }
}
