// Plain stand-in for Spine's runtime (Spine, Spine.Unity): skeletons keep the animation set on them; nothing is drawn or played.
using UnityEngine;

namespace Spine
{
    public class TrackEntry
    {
        public int TrackIndex;
        public string AnimationName;
        public bool Loop;
    }

    public class AnimationState
    {
        public readonly System.Collections.Generic.Dictionary<int, TrackEntry> Tracks = new System.Collections.Generic.Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            return Tracks[trackIndex] = new TrackEntry { TrackIndex = trackIndex, AnimationName = animationName, Loop = loop };
        }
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
        public string startingAnimation;
        public bool startingLoop;
        public Spine.AnimationState AnimationState = new Spine.AnimationState();
    }
}
