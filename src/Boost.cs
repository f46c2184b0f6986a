/*
 * Acts as a boost trigger zone. When a Player enters, it plays this object's AudioSource. Every
 * physics step a Player stays inside, it accelerates the Player's Rigidbody along this object's
 * right axis, scaled by Force.
 */
using UnityEngine;

public class Boost : MonoBehaviour {

    public float Force;
    AudioSource source;
    // Use this for initialization
	void Start () 
    {
        this.source = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnTriggerEnter(Collider other)
    {
        Player player = other.GetComponentInParent<Player>();
        if (player != null && source != null)
        {
            this.source.Play();
        }
    }

    void OnTriggerStay(Collider other)
    {
        Player player = other.GetComponentInParent<Player>();
        if(player != null)
        {
            Rigidbody playerRigidbody = player.GetComponent<Rigidbody>();
            // ForceMode.Acceleration ignores mass, so every vehicle gets the same speed-up.
            playerRigidbody.AddForce((transform.right * Force),ForceMode.Acceleration);
        }
    }
}
