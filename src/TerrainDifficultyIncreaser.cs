using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// <para>ALT Difficulty system: </para>
/// <para>Alters Terrain values but not the TerrainRule system</para>
/// </summary>
public class TerrainDifficultyIncreaser : ALRORIOSingleton<TerrainDifficultyIncreaser>
{
    private TerrainDisplayer terrainDisplayer;
    private List<Endless2DTerrain.TerrainRule> terrainRules;

    [Header("Terrain Height Data (0.0-0.2)")]
    public float maxHeightAddon = 0.1f;
    public float minHeightAddon = 0.05f;
    [Header("Terrain Lenght Data (1.0-3.0)")]
    public float maxLenghtAddon = 3.0f;
    public float minLenghtAddon = 1.0f;

	// Use this for initialization
	void Start () {
        // Start must run before UpdateTerrainRules, which reads terrainRules.
        terrainDisplayer = this.gameObject.GetComponent<TerrainDisplayer>();
        terrainRules = terrainDisplayer.Rules;
	}

    /// <summary>
    /// Each call adds on top of earlier calls. A maximum height of 0.5 becomes 0.6, then 0.7 after
    /// a second call with maxHeightAddon 0.1. Nothing here resets the values.
    /// </summary>
    public void UpdateTerrainRules()
    {
        foreach (Endless2DTerrain.TerrainRule rule in terrainRules)
        {
            rule.MaximumKeyVertexHeight += maxHeightAddon;
            rule.MinimumKeyVertexHeight += minHeightAddon;
            rule.MinimumKeyVertexSpacing += minLenghtAddon;
            rule.MaximumKeyVertexSpacing += maxLenghtAddon;
        }
    }
}
