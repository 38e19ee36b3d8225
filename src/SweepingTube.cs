/*
 * Generates a hollow tube or tube sector around the Y axis, from y=0 to height. It builds outer
 * and inner walls, flat end plates when the sweep is under 360 degrees, and optional annular caps
 * at the bottom and top. Vertex, normal and UV arrays are sized up front from the parameters. They
 * are filled in a fixed order by a write cursor v that the local functions share: outer wall grid,
 * inner wall grid, end plates, then caps. The mesh is rebuilt on Awake and on every inspector
 * change, in edit mode too.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class SweepingTube : MonoBehaviour
{
    /* ------------ inspector parameters ------------ */
    [Header("Dimensions")]
    [Min(0.01f)] public float outerRadius = .5f;
    [Min(0.001f)] public float thickness   = .1f;
    [Min(0.01f)] public float height       = 2f;

    [Header("Sweep & Subdivisions")]
    [Range(1f, 360f)] public float sweepAngle     = 360f;   // degrees
    [Range(3, 256)]  public int   sides           = 24;     // angular divisions
    [Min(1)]         public int   heightSegments  = 1;      // vertical divs
    public bool      generateCaps = true;

    /* ------------ hooks ------------ */
    void OnValidate() => Generate();
    void Awake()      => Generate();

    /* ------------ mesh generation ------------ */
    public void Generate()
    {
        /* polar helper */
        Vector3 Polar(float a, float dy, float ex) =>
            new Vector3(Mathf.Cos(a) * dy, ex, Mathf.Sin(a) * dy);

        // Keeps the inner wall at a radius of at least 0.001: outerRadius 0.5 with thickness 0.6
        // gives 0.001 instead of -0.1.
        float   innerRadius = Mathf.Max(outerRadius - thickness, .001f);
        float   sweepRad    = Mathf.Deg2Rad * Mathf.Clamp(sweepAngle, 1f, 360f);
        // Only a sweep of about 360 counts as closed; a sweep of 359.9, for example, still gets
        // end plates.
        bool    isClosed    = Mathf.Approximately(sweepAngle, 360f);

        Mesh m = new Mesh { name = "ProceduralTubeSweep" };

        /* ---------- vertex / index counts ---------- */
        int ringVerts   = sides + 1;                                   // UV seam
        int sideRowVtx  = ringVerts * (heightSegments + 1);
        int perRadiusV  = sideRowVtx * 2;                              // outer + inner

        int capVtx      = generateCaps ? ringVerts * 4 : 0;
        int plateVtx    = isClosed ? 0 : heightSegments * 4 * 2;       // 4 verts per quad, 2 plates (one at each end)

        int totalVtx    = perRadiusV + capVtx + plateVtx;

        Vector3[] verts   = new Vector3[totalVtx];
        Vector3[] normals = new Vector3[totalVtx];
        Vector2[] uvs     = new Vector2[totalVtx];
        List<int> tris    = new List<int>(totalVtx * 6);
        // The shared write cursor: the walls must be written first, starting at 0, for the fixed
        // offsets i and j to be correct. Plates and caps append after them.
        int v = 0;
        // ---------- BUILD CLOSED QUAD PLATES (only when !isClosed) ----------
        void BuildQuadPlate(bool isStart)
        {
            // Plate UVs keep u at 0 or 1, matching the walls' u at the start and end of the sweep.
            float u      = isStart ? 0f : 1f;                          // UV.x constant
            float angle  = isStart ? 0f : sweepRad;
            Vector3 radial = new Vector3(Mathf.Cos(angle), 0f, Mathf.Sin(angle));
            // The end plate's normal is flipped so each plate faces away from the swept body.
            Vector3 normal = isStart
                           ?  Vector3.Cross(Vector3.up, radial).normalized
                           : -Vector3.Cross(Vector3.up, radial).normalized;

            for (int h = 0; h < heightSegments; ++h)
            {
                /* four corners */
                float y0 = (float)h      / heightSegments;
                float y1 = (float)(h+1)  / heightSegments;
                float Y0 = y0 * height;
                float Y1 = y1 * height;

                // The index of the quad's first vertex is captured before the cursor advances, so
                // the triangles below can address all four corners.
                int baseVtx = v;

                // order: outer-low, inner-low, outer-high, inner-high
                verts[v  ] = radial * outerRadius + Vector3.up * Y0;
                normals[v] = normal;
                uvs[v++]   = new Vector2(u, y0);

                verts[v  ] = radial * innerRadius + Vector3.up * Y0;
                normals[v] = normal;
                uvs[v++]   = new Vector2(u, y0);

                verts[v  ] = radial * outerRadius + Vector3.up * Y1;
                normals[v] = normal;
                uvs[v++]   = new Vector2(u, y1);

                verts[v  ] = radial * innerRadius + Vector3.up * Y1;
                normals[v] = normal;
                uvs[v++]   = new Vector2(u, y1);

                /* both windings, so the plate is visible from either side */
                tris.Add(baseVtx + 0);
                tris.Add(baseVtx + 2);
                tris.Add(baseVtx + 1);
                tris.Add(baseVtx + 1);
                tris.Add(baseVtx + 2);
                tris.Add(baseVtx + 3);

                tris.Add(baseVtx + 0);
                tris.Add(baseVtx + 1);
                tris.Add(baseVtx + 2);
                tris.Add(baseVtx + 1);
                tris.Add(baseVtx + 3);
                tris.Add(baseVtx + 2);
            }
        }
        // ---------- BUILD A CLOSED DISC (CAP) WITH A HOLE ----------
        void BuildCap(float yPos, bool top)
        {
            int start = v;                      // remember where this cap begins
            Vector3 normal = top ? Vector3.up : Vector3.down;

            // 1) create ring + inner-ring vertices
            for (int s = 0; s <= sides; ++s)    // s == sides duplicates angle 0 for clean seam
            {
                // Cap vertices are separate from the wall vertices at the same positions, so caps
                // keep a ±Y normal while walls keep radial normals, giving a hard edge.
                float angle = (s / (float)sides) * sweepRad;
                float cx = Mathf.Cos(angle);
                float sx = Mathf.Sin(angle);

                /* outer ring */
                verts[v]   = new Vector3(cx * outerRadius, yPos, sx * outerRadius);
                normals[v] = normal;                                   // faces ±Y
                // Planar mapping centred at (0.5, 0.5): the outer ring covers a circle of radius
                // 0.5, and the inner ring is scaled by inner/outer. Outer 0.5 with inner 0.4 gives
                // an inner UV radius of 0.4.
                uvs[v]     = new Vector2(cx * 0.5f + 0.5f,
                                         sx * 0.5f + 0.5f);            // circular mapping
                v++;

                /* inner ring */
                verts[v]   = new Vector3(cx * innerRadius, yPos, sx * innerRadius);
                normals[v] = normal;
                float innerScale = innerRadius / outerRadius * 0.5f;
                uvs[v]     = new Vector2(cx * innerScale + 0.5f,
                                         sx * innerScale + 0.5f);
                v++;
            }

            /* 2) triangulate the strip between outer & inner circles */
            for (int s = 0; s < sides; ++s)
            {
                // Cap vertices alternate outer, inner at each step, so step s starts at start+2s
                // and the next step is two vertices further on.
                int oCur = start + s * 2;        // current outer
                int iCur = oCur  + 1;            // current inner
                int oNxt = oCur  + 2;            // next outer
                int iNxt = iCur  + 2;            // next inner

                if (top)   // wind CCW when viewed from above
                {
                    tris.Add(oCur); tris.Add(iCur); tris.Add(oNxt);
                    tris.Add(oNxt); tris.Add(iCur); tris.Add(iNxt);
                }
                else       // bottom face, wind CW when viewed from above
                {
                    tris.Add(oCur); tris.Add(oNxt); tris.Add(iCur);
                    tris.Add(iCur); tris.Add(oNxt); tris.Add(iNxt);
                }
            }
        }
        /* ---------- TUBE WALLS ---------- */
        int i = 0;                 // outer ring base
        // The inner wall grid begins right after the outer grid, at sideRowVtx.
        int j = perRadiusV / 2;    // inner ring base

        /* outer wall vertices */
        for (int hIdx = 0; hIdx <= heightSegments; hIdx++)
        {
            // V goes from 0 at the bottom row to 1 at the top; heightSegments has a minimum of 1,
            // so the divisor is never zero.
            float vFrac = hIdx / (float)heightSegments;
            float yPos  = vFrac * height;

            for (int s = 0; s <= sides; s++)
            {
                Vector3 dir = Polar((s / (float)sides) * sweepRad, outerRadius, yPos);
                verts[v]   = dir;
                // Outer normals point away from the axis in the XZ plane, with height dropped;
                // inner normals below are negated to face the axis.
                normals[v] = new Vector3(dir.x, 0f, dir.z).normalized;
                uvs[v]     = new Vector2(s / (float)sides, vFrac);
                v++;
            }
        }

        /* inner wall vertices */
        for (int hIdx = 0; hIdx <= heightSegments; hIdx++)
        {
            float vFrac = hIdx / (float)heightSegments;
            float yPos  = vFrac * height;

            for (int s = 0; s <= sides; s++)
            {
                Vector3 dir = Polar((s / (float)sides) * sweepRad, innerRadius, yPos);
                verts[v]   = dir;
                normals[v] = -new Vector3(dir.x, 0f, dir.z).normalized;
                uvs[v]     = new Vector2(s / (float)sides, vFrac);
                v++;
            }
        }

        /* wall triangles */
        for (int hIdx = 0; hIdx < heightSegments; hIdx++)
        {
            // Rows are ringVerts apart. With ringVerts 25 and hIdx 1, the outer row starts at 25
            // and the inner row at j+25.
            int baseOuterRow  = i + hIdx * ringVerts;
            int nextOuterRow  = i + (hIdx + 1) * ringVerts;
            int baseInnerRow  = j + hIdx * ringVerts;
            int nextInnerRow  = j + (hIdx + 1) * ringVerts;

            for (int s = 0; s < sides; s++)
            {
                int o0 = baseOuterRow + s,     o1 = baseOuterRow + s + 1;
                int o2 = nextOuterRow + s,     o3 = nextOuterRow + s + 1;

                // outer surface
                tris.Add(o0); tris.Add(o2); tris.Add(o1);
                tris.Add(o1); tris.Add(o2); tris.Add(o3);

                int i0 = baseInnerRow + s,     i1 = baseInnerRow + s + 1;
                int i2 = nextInnerRow + s,     i3 = nextInnerRow + s + 1;

                // inner surface (wind reversed)
                tris.Add(i0); tris.Add(i1); tris.Add(i2);
                tris.Add(i1); tris.Add(i3); tris.Add(i2);
            }
        }

        // A closed sweep meets itself at the duplicated seam column, so it needs no end plates.
        if (!isClosed)
        {
            BuildQuadPlate(true); 
            BuildQuadPlate(false);
        }

        /* ---------- caps (optional) ---------- */
        if (generateCaps)
        {
            // The bottom cap is built before the top, so the bottom cap's vertices come first in
            // the layout.
            BuildCap(0f,       top:false);
            BuildCap(height, top:true);
        }

        m.SetVertices(verts);
        m.SetNormals(normals);
        m.SetUVs(0, uvs);
        m.SetTriangles(tris, 0);
        m.RecalculateBounds();

        // Each call assigns a newly created Mesh.
        GetComponent<MeshFilter>().sharedMesh = m;
    }
}
