/*
 * Holds a car's health and gas values and, at Start, records the position and rotation it began
 * with as startingPos and startingRot.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    [Header("Health")]
    public int PlayerHealth = 100;
    public int MPlayerHealth = 100;

    [Header("Gas")]
    public int playerGas;
    public int currentPlayerGas;

    [HideInInspector]
    public Vector3 startingPos;
    [HideInInspector]
    public Quaternion startingRot;

    void Start()
    {
        startingPos = transform.position;
        startingRot = transform.rotation;
    }
}
