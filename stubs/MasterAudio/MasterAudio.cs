// Plain stand-in for DarkTonic.MasterAudio: the namespace the files name; no member of it is called.
namespace DarkTonic.MasterAudio
{
    public class MasterAudio : UnityEngine.MonoBehaviour
    {
    }
}
