// Stand-in for the vehicle physics package: its components hold the values that the game's upgrades
// change; no driving is simulated.
using UnityEngine;

public class VehicleParent : MonoBehaviour
{
    public Vector3 centerOfMassOffset;
    public Wheel[] wheels;
}

public class Wheel : MonoBehaviour
{
    public float forwardFriction;
}

public class FlipControl : MonoBehaviour
{
    public Vector3 flipPower;
}

public class GasMotor : MonoBehaviour
{
    public float power;
}

public class Suspension : MonoBehaviour
{
    public float springDampening;
}
