using UnityEngine;

/// <summary>
/// Follows the target from behind at a fixed distance, easing its turn and height toward the
/// target's.
/// </summary>
public class SmoothLookAt : MonoBehaviour
{

    public Transform target;   // Target to follow
    public float distance = 10.0f; // Distance from target
    public float height = 5.0f; // Height from target
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;

    /// <summary>
    /// Runs in LateUpdate so the target has already moved this frame before the camera follows it.
    /// </summary>
    void LateUpdate()
    {
        if (!target)
            return;

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        // LerpAngle takes the short way across 0/360, so 350 to 10 turns 20 degrees. With
        // rotationDamping 3 at 60 fps, each frame closes about 5% of the gap.
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // This offset is on the x-z plane only; the next step overwrites the height.
        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        // Always look at the target
        transform.LookAt(target);
    }
}
