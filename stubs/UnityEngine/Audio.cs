// Plain stand-in for Unity's audio (AudioSource, AudioClip, AudioListener): keeps what is set, plays nothing.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool loop { get; set; }
        public bool isPlaying => false;
        public void Play() { }
        public void Stop() { }
    }

    public class AudioListener : Behaviour
    {
    }
}
