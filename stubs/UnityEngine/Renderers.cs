// Stand-in for UnityEngine.Renderer, MeshRenderer, SpriteRenderer, LineRenderer, SpriteMask and MeshFilter (Unity engine): draw settings kept as state; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Base of the renderers: on/off and the material.</summary>
    public class Renderer : Component
    {
        private Material _shared;
        private bool _instanced;

        public bool enabled { get; set; } = true;

        /// <summary>The material asset, shared with other renderers.</summary>
        public Material sharedMaterial { get => _shared; set { _shared = value; _instanced = false; } }

        /// <summary>This renderer's own material: on first read a copy of the shared one (or a new default one) replaces it.</summary>
        public Material material
        {
            get
            {
                if (!_instanced)
                {
                    _shared = _shared != null ? new Material(_shared) : new Material(Shader.Find("Standard"));
                    _instanced = true;
                }
                return _shared;
            }
            set => sharedMaterial = value;
        }
    }

    /// <summary>Draws the mesh of the MeshFilter beside it.</summary>
    public class MeshRenderer : Renderer
    {
    }

    /// <summary>Holds the mesh that a MeshRenderer draws.</summary>
    public class MeshFilter : Component
    {
        private Mesh _mesh;

        public Mesh sharedMesh { get => _mesh; set => _mesh = value; }
        public Mesh mesh { get => _mesh ??= new Mesh(); set => _mesh = value; }
    }

    /// <summary>Draws a sprite tinted by a colour.</summary>
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    /// <summary>Masks sprites by the alpha of its sprite above a cutoff.</summary>
    public class SpriteMask : Renderer
    {
        public Sprite sprite { get; set; }
        public float alphaCutoff { get; set; } = 0.2f;
    }

    /// <summary>A polyline through a list of points with a width and a colour gradient.</summary>
    public class LineRenderer : Renderer
    {
        private readonly List<Vector3> _positions = new List<Vector3> { Vector3.zero, new Vector3(0f, 0f, 1f) };

        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public Gradient colorGradient { get; set; } = new Gradient();

        /// <summary>Number of points; growing adds points at the origin, shrinking drops the last ones.</summary>
        public int positionCount
        {
            get => _positions.Count;
            set
            {
                if (value < 0) value = 0;
                while (_positions.Count > value) _positions.RemoveAt(_positions.Count - 1);
                while (_positions.Count < value) _positions.Add(Vector3.zero);
            }
        }

        public Vector3 GetPosition(int index) => _positions[index];

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= _positions.Count) throw new ArgumentOutOfRangeException(nameof(index));
            _positions[index] = position;
        }

        /// <summary>Copies up to positionCount points into the array; returns how many were copied.</summary>
        public int GetPositions(Vector3[] positions)
        {
            int n = Math.Min(positions.Length, _positions.Count);
            _positions.CopyTo(0, positions, 0, n);
            return n;
        }

        /// <summary>Sets the first points from the array (at most positionCount of them).</summary>
        public void SetPositions(Vector3[] positions)
        {
            for (int i = 0; i < Math.Min(positions.Length, _positions.Count); i++) _positions[i] = positions[i];
        }
    }
}
