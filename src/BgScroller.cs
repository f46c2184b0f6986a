/*
 * Scrolls this renderer's texture horizontally by the main camera's x position divided by
 * slowfactor.
 */
using UnityEngine;

public class BgScroller : MonoBehaviour {

    public float slowfactor;

    void LateUpdate()
    {
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GameObject.FindGameObjectWithTag("MainCamera").transform.position.x / this.slowfactor, 0);
	}
}
