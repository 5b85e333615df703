// Stand-in for the engine's UIVertex, VertexHelper, Mesh and CanvasRenderer: what a Graphic builds is kept
// as plain arrays and can be read back (CanvasRenderer.mesh, .texture); nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; }
        public Vector2[] uv { get; set; }
        public Color32[] colors32 { get; set; }
        public int[] triangles { get; set; }

        public void Clear() { vertices = null; uv = null; colors32 = null; triangles = null; }
    }

    public class CanvasRenderer : Component
    {
        /// <summary>The mesh SetMesh was last given.</summary>
        public Mesh mesh { get; private set; }
        /// <summary>The graphic's mainTexture at its last material update.</summary>
        public Texture texture { get; internal set; }

        public void SetMesh(Mesh mesh) { this.mesh = mesh; }
    }
}

namespace UnityEngine.UI
{
    /// <summary>Vertices and triangles of one mesh build; a quad is two triangles 0,1,2 and 2,3,0.</summary>
    public class VertexHelper
    {
        readonly List<UIVertex> m_Verts = new List<UIVertex>();
        readonly List<int> m_Indices = new List<int>();

        public int currentVertCount { get { return m_Verts.Count; } }

        public void Clear() { m_Verts.Clear(); m_Indices.Clear(); }

        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = m_Verts[i]; }

        public void AddUIVertexQuad(UIVertex[] verts)
        {
            int start = m_Verts.Count;
            m_Verts.AddRange(verts);
            m_Indices.AddRange(new[] { start, start + 1, start + 2, start + 2, start + 3, start });
        }

        public void FillMesh(Mesh mesh)
        {
            mesh.vertices = m_Verts.ConvertAll(v => v.position).ToArray();
            mesh.uv = m_Verts.ConvertAll(v => v.uv0).ToArray();
            mesh.colors32 = m_Verts.ConvertAll(v => v.color).ToArray();
            mesh.triangles = m_Indices.ToArray();
        }
    }
}
