using UnityEngine;

public class RotateObject : MonoBehaviour
{

    public float rotateSpeed = 25f;

    // Use this for initialization
    void Start()
    {
        // Overrides any value set in the Inspector, so the speed is always 25 at start.
        rotateSpeed = 25f;
    }

    // Update is called once per frame
    public void Update()
    {
        // Scaling by deltaTime makes this 25 degrees per second around Y whatever the frame rate.
        transform.Rotate(0, rotateSpeed * Time.deltaTime, 0);
    }
}
