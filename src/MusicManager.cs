/*
 * Publishes itself as the static instance on Awake and applies Volume to its AudioSource.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

    #region singleton pattern
    public static MusicManager Instance;

    public float Volume = 1.0f;

    void Awake() {
        Instance = this;

        GetComponent<AudioSource>().volume = Volume;
    }
#endregion
}
