// Stand-in for UnityEngine.Mesh (Unity engine): vertex, normal, UV and triangle arrays with real normal and bounds recalculation.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Triangle mesh data (a single submesh).</summary>
    public class Mesh : Object
    {
        private Vector3[] _vertices = new Vector3[0];
        private Vector3[] _normals = new Vector3[0];
        private Vector2[] _uv = new Vector2[0];
        private int[] _triangles = new int[0];

        public Vector3[] vertices { get => (Vector3[])_vertices.Clone(); set => _vertices = value?.ToArray() ?? new Vector3[0]; }
        public Vector3[] normals { get => (Vector3[])_normals.Clone(); set => _normals = value?.ToArray() ?? new Vector3[0]; }
        public Vector2[] uv { get => (Vector2[])_uv.Clone(); set => _uv = value?.ToArray() ?? new Vector2[0]; }

        /// <summary>Vertex indices, three per triangle; each must name an existing vertex.</summary>
        public int[] triangles
        {
            get => (int[])_triangles.Clone();
            set
            {
                int[] t = value?.ToArray() ?? new int[0];
                if (t.Length % 3 != 0 || t.Any(i => i < 0 || i >= _vertices.Length))
                {
                    Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices, or the count is not a multiple of 3.");
                    return;
                }
                _triangles = t;
            }
        }

        public Bounds bounds { get; set; }

        public void SetVertices(IList<Vector3> inVertices) => vertices = inVertices.ToArray();
        public void SetNormals(IList<Vector3> inNormals) => normals = inNormals.ToArray();
        public void SetUVs(int channel, IList<Vector2> uvs) { if (channel == 0) uv = uvs.ToArray(); }
        public void SetTriangles(IList<int> inTriangles, int submesh) => triangles = inTriangles.ToArray();

        /// <summary>Each vertex normal becomes the normalised sum of the area-weighted normals of its triangles.</summary>
        public void RecalculateNormals()
        {
            var n = new Vector3[_vertices.Length];
            for (int i = 0; i + 2 < _triangles.Length; i += 3)
            {
                int a = _triangles[i], b = _triangles[i + 1], c = _triangles[i + 2];
                Vector3 face = Vector3.Cross(_vertices[b] - _vertices[a], _vertices[c] - _vertices[a]);
                n[a] += face; n[b] += face; n[c] += face;
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            _normals = n;
        }

        /// <summary>Bounds become the smallest box holding every vertex.</summary>
        public void RecalculateBounds()
        {
            if (_vertices.Length == 0) { bounds = new Bounds(Vector3.zero, Vector3.zero); return; }
            var b = new Bounds(_vertices[0], Vector3.zero);
            foreach (Vector3 v in _vertices) b.Encapsulate(v);
            bounds = b;
        }
    }
}
