/*
 * Serializable record of a piece's local position, Euler rotation, scale, name and target-spot
 * parking time. Vector3Serializable stores three floats and converts implicitly to and from
 * Vector3, so these fields can be assigned from and read as ordinary vectors.
 */
using UnityEngine;

[System.Serializable]
public class TalreliaLevelEditorPieceCache
{
    public Vector3Serializable LocalPos;
    public Vector3Serializable LocalEuler;
    public Vector3Serializable LocalScale;
    public string Name;

    // Target spot
    public float TargetSpotTimeToPark;
}


// Unfortunatly, this class is needed,
// because serialization in a ScriptableObject
// doesn't support nested Vector3's
[System.Serializable]
public class Vector3Serializable
{
    public Vector3Serializable(float x, float y, float z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    /// <summary>
    /// The private parameterless constructor passes to the three-float constructor and produces (0,
    /// 0, 0).
    /// </summary>
    private Vector3Serializable() : this(0, 0, 0) { }

    public float X;
    public float Y;
    public float Z;

    public static implicit operator Vector3(Vector3Serializable v3S)
    {
        return new Vector3(v3S.X, v3S.Y, v3S.Z);
    }
    public static implicit operator Vector3Serializable(Vector3 v3)
    {
        return new Vector3Serializable(v3.x, v3.y, v3.z);
    }
}
