// Stand-in for the Spine runtime (Spine, Spine.Unity): an animation's state and its Complete event, which is raised
// when the host says the animation ended (SkeletonAnimation.EndAnimation, the stand-in's own).
using UnityEngine;

namespace Spine
{
    public class TrackEntry
    {
        public string animationName;
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public event TrackEntryDelegate Complete;
        internal void RaiseComplete(TrackEntry entry) => Complete?.Invoke(entry);
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public bool loop;
        public string AnimationName;
        public Spine.AnimationState state { get; } = new Spine.AnimationState();

        public void EndAnimation() => state.RaiseComplete(new TrackEntry { animationName = AnimationName });
    }
}
