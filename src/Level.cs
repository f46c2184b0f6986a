using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One level of the editor data: its pieces and the score it takes to pass.
/// </summary>
[System.Serializable]
public class Level
{
    public string Name;
    public int MinScoreToPass;
    public List<TalreliaLevelEditorPieceCache> Pieces = new List<TalreliaLevelEditorPieceCache>();

    public Level(string name)
    {
        Name = name;
    }

    /// <summary>
    /// Removes the pieces in the scene and places a copy of the map prefab of each piece's name.
    /// </summary>
    public void Load(TalreliaLevelEditorData data)
    {
        foreach (TalreliaMapEditorPiece piece in Object.FindObjectsOfType<TalreliaMapEditorPiece>())
        {
            // Hidden now, as Destroy waits for the end of the frame: old pickups are not counted.
            piece.gameObject.SetActive(false);
            Object.Destroy(piece.gameObject);
        }

        foreach (TalreliaLevelEditorPieceCache piece in Pieces)
        {
            GameObject prefab = data.MapPrefabs.Find(p => p.name == piece.Name);
            GameObject placed = (GameObject)Object.Instantiate(prefab, piece.LocalPos, Quaternion.Euler(piece.LocalEuler));
            placed.transform.localScale = piece.LocalScale;
        }
    }
}
