/*
 * Exposes the last-awoken instance through Instance, so any code can play its coin or whoosh
 * AudioSource.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public static SoundManager Instance;

    public AudioSource CoinSound;
    public AudioSource WooshSound;

    void Awake() {
        Instance = this;
    }

    public void PlayCoin()
    {
        CoinSound.Play();
    }

    public void PlayWoosh()
    {
        WooshSound.Play();
    }
}
