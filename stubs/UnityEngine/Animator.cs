// Stand-in for the engine's Animator and AnimationClip; the project only keeps references to them.
namespace UnityEngine
{
    public class Animator : Behaviour { }

    public class AnimationClip : Object { }
}
