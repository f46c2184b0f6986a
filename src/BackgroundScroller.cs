/*
 * Each frame, sets this renderer's horizontal texture offset to the main camera's x divided by
 * slowfactor.
 */
using UnityEngine;

public class BackgroundScroller : MonoBehaviour
{
	public float slowfactor = 1000;

	void Update()
	{
		GetComponent<Renderer>().material.mainTextureOffset = 
			new Vector2(GameObject.FindGameObjectWithTag("MainCamera").transform.position.x / slowfactor, 0);

	}
}
