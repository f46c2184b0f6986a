// Stand-in for the endless 2D terrain package: the rules that shape the hills, with no mesh built.
using System.Collections.Generic;
using UnityEngine;

public class TerrainDisplayer : MonoBehaviour
{
    public List<Endless2DTerrain.TerrainRule> Rules = new List<Endless2DTerrain.TerrainRule>();
}

namespace Endless2DTerrain
{
    [System.Serializable]
    public class TerrainRule
    {
        public float MinimumKeyVertexHeight;
        public float MaximumKeyVertexHeight;
        public float MinimumKeyVertexSpacing;
        public float MaximumKeyVertexSpacing;
    }
}
