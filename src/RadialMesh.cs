/*
 * Builds a flat ring or arc mesh in the XY plane from an outer radius, a thickness, a sweep angle
 * and a segment count. The mesh is rebuilt on Awake and on every inspector change, in edit mode
 * too. Each angular step adds an outer and an inner vertex. Consecutive pairs are joined by two
 * triangles, and the UV u coordinate runs along the sweep.
 */
using UnityEngine;

[ExecuteAlways]                       // preview inside editor without play
public class RadialMesh : MonoBehaviour
{
    [Header("Shape Settings")]
    public float outerRadius = 1f;
    public float thickness   = 0.2f;
    [Range(0,360)] public float sweepAngle = 360f;
    public int   segments   = 60;      // 1 segment = 4 verts, 2 tris

    MeshFilter    mf;
    MeshRenderer  mr;

    void OnValidate()
    {
        outerRadius = Mathf.Max(0, outerRadius);
        // Thickness can't exceed outerRadius, so the inner radius is never negative. At equality
        // every inner vertex sits at the centre and the shape becomes a filled sector.
        thickness   = Mathf.Clamp(thickness, 0, outerRadius);
        segments    = Mathf.Max(1, segments);
        BuildMesh();
    }

    void Awake()
    {
        mf = GetOrAddComponent<MeshFilter>();
        mr = GetOrAddComponent<MeshRenderer>();
        if (mr.sharedMaterial == null)
            mr.sharedMaterial = new Material(Shader.Find("Sprites/Default"));
        BuildMesh();
    }

    T GetOrAddComponent<T>() where T : Component
    {
        T comp = GetComponent<T>();
        return comp != null ? comp : gameObject.AddComponent<T>();
    }

    void BuildMesh()
    {
        // OnValidate may run before Awake has cached the MeshFilter, so it is fetched here if
        // needed.
        if (mf == null) mf = GetOrAddComponent<MeshFilter>();

        float inner = outerRadius - thickness;
        // With a 360 sweep and 60 segments, each step is 6 degrees and 61 vertex pairs are made.
        // The last pair repeats the first angle so that u can reach exactly 1.
        float step  = sweepAngle / segments * Mathf.Deg2Rad;

        Vector3[] verts = new Vector3[(segments + 1) * 2];
        Vector2[] uvs   = new Vector2[verts.Length];
        int[]     tris  = new int[segments * 6];

        for (int i = 0; i <= segments; i++)
        {
            float a = i * step;
            Vector3 p0 = new Vector3(Mathf.Cos(a), Mathf.Sin(a), 0) * outerRadius;
            Vector3 p1 = new Vector3(Mathf.Cos(a), Mathf.Sin(a), 0) * inner;

            int vi = i * 2;
            verts[vi]     = p0;
            verts[vi + 1] = p1;

            uvs[vi]     = new Vector2(i / (float)segments, 1f);
            uvs[vi + 1] = new Vector2(i / (float)segments, 0f);

            // two triangles per segment
            if (i < segments)
            {
                int ti = i * 6;
                // Quad between step i and step i+1: outer(i), outer(i+1), inner(i), then inner(i),
                // outer(i+1), inner(i+1).
                tris[ti]     = vi;
                tris[ti + 1] = vi + 2;
                tris[ti + 2] = vi + 1;

                tris[ti + 3] = vi + 1;
                tris[ti + 4] = vi + 2;
                tris[ti + 5] = vi + 3;
            }
        }

        Mesh m = new Mesh
        {
            name  = "RadialMesh",
            vertices  = verts,
            triangles = tris,
            uv        = uvs
        };
        m.RecalculateNormals();
        m.RecalculateBounds();

        // Each build assigns a newly created Mesh.
        mf.sharedMesh = m;
    }
}
