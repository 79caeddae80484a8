using UnityEngine;

/// <summary>
/// The engine sound and the damage effects of an airplane or truck: the engine runs while it moves,
/// the "HalfBlood" child (smoke) shows at half health, the "Die" child (fire) when it is destroyed.
/// </summary>
public class AirPlane_Copter : MonoBehaviour
{
    private AudioSource Engine()
    {
        return GetComponentInChildren<AudioSource>();
    }

    private void ShowChild(string childName)
    {
        Transform child = transform.Find(childName);
        if (child != null)
        {
            child.gameObject.SetActive(true);
        }
    }

    public void Play()
    {
        AudioSource engine = Engine();
        if (engine != null && !engine.isPlaying)
        {
            engine.loop = true;
            engine.Play();
        }
    }

    public void Stop()
    {
        AudioSource engine = Engine();
        if (engine != null)
        {
            engine.Stop();
        }
    }

    public void HalfBlood()
    {
        ShowChild("HalfBlood");
    }

    public void Die()
    {
        Stop();
        ShowChild("Die");
    }
}
