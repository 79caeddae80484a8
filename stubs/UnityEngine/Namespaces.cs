// Plain stand-in for the engine namespaces that the game's files name in using lines but call nothing from
// (Playables, Rendering, Events, Android): one plain type each, doing nothing.
namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour { }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.Android
{
    public struct Permission { }
}
