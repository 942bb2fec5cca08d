using UnityEngine;

/// <summary>
/// A car's sounds: the engine, running from the start, and the coin sound.
/// </summary>
public class CarAudio : MonoBehaviour {

    private AudioSource _engine;
    private AudioSource _gold;

    void Awake()
    {
        _engine = gameObject.AddComponent<AudioSource>();
        _gold = gameObject.AddComponent<AudioSource>();
    }

    void Start()
    {
        _engine.Play();
    }

    public void StopEngine()
    {
        _engine.Stop();
    }

    public void PlayGold(float volume_)
    {
        _gold.volume = volume_;
        _gold.Play();
    }
}
