/*
 * Each frame, places this object at the player's x, the player's y plus yoffset, and a fixed world
 * z of zoffset.
 */
using UnityEngine;

public class Follow : MonoBehaviour {
	public float yoffset;
	public float zoffset;
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(GameObject.FindGameObjectWithTag("Player").transform.position.x, GameObject.FindGameObjectWithTag("Player").transform.position.y+yoffset,zoffset);
	}
}
