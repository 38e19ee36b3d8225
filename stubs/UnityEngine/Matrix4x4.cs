// Stand-in for UnityEngine.Matrix4x4 (Unity engine): a 4x4 float matrix (row, column indexing) with the projections the project builds.
using System;

namespace UnityEngine
{
    /// <summary>4x4 matrix stored as 16 floats, row-major through the [row, column] indexer.</summary>
    [Serializable]
    public struct Matrix4x4
    {
        [System.Runtime.CompilerServices.InlineArray(16)]
        private struct Cells { private float _first; }

        private Cells _cells;

        public float this[int row, int column]
        {
            get => _cells[row * 4 + column];
            set => _cells[row * 4 + column] = value;
        }

        public static Matrix4x4 identity
        {
            get { var m = new Matrix4x4(); m[0, 0] = m[1, 1] = m[2, 2] = m[3, 3] = 1f; return m; }
        }

        /// <summary>Orthographic projection mapping the box to clip space -1..1 (OpenGL convention).</summary>
        public static Matrix4x4 Ortho(float left, float right, float bottom, float top, float zNear, float zFar)
        {
            var m = identity;
            m[0, 0] = 2f / (right - left);
            m[1, 1] = 2f / (top - bottom);
            m[2, 2] = -2f / (zFar - zNear);
            m[0, 3] = -(right + left) / (right - left);
            m[1, 3] = -(top + bottom) / (top - bottom);
            m[2, 3] = -(zFar + zNear) / (zFar - zNear);
            return m;
        }
    }
}
