/*
 * Keeps a spawned end-of-screen collider trailing the selected vehicle. Start instantiates the
 * collider prefab, and each LateUpdate, while the vehicle moves forward and is at least 20 units
 * from it, moves the collider to the vehicle's position with x reduced by 20.
 */
using UnityEngine;

public class EndOfScreen : MonoBehaviour {
    public GameObject endOfScreenCollider;
    GameObject ingameEndCollider;
    public GameObject playerObject;

	// Use this for initialization
	void Start () {
        playerObject = ALRORIOSingleton<VehicleSelection>.I.SelectedVehicle;
		ingameEndCollider = Instantiate(endOfScreenCollider) as GameObject;
	}
	
	// Update is called once per frame
	void LateUpdate () {
        // Projects the rigidbody velocity onto the vehicle's facing, so reversing or standing
        // still gives zero or less and leaves the collider in place.
        float forwardSpeed = Vector3.Dot(playerObject.GetComponent<Rigidbody>().velocity, playerObject.transform.forward);

        if (forwardSpeed > 0 && (Vector3.Distance(ingameEndCollider.transform.position, playerObject.transform.position) >= 20 ))
        { 
            // has moved end of screen
            ingameEndCollider.transform.position = new Vector3(playerObject.transform.position.x - 20, playerObject.transform.position.y, playerObject.transform.position.z);
        }
	}
}
