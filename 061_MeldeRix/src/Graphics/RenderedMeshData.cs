using System;
using System.Collections.Generic;
using MeldeRix.Util;

namespace MeldeRix
{
    /// <summary>
    /// A mesh laid out for drawing. TriangleVertices holds 9 floats per vertex: the normal, the
    /// inverted normal and the position; TriangleIndices indexes those vertices, three per
    /// triangle; LineVertices holds 3 floats per line end point, two points per edge line.
    /// </summary>
    public class RenderedMeshData
    {
        private readonly FastList<float> triangleVertices = new FastList<float>();
        private readonly FastList<uint> triangleIndices = new FastList<uint>();
        private readonly FastList<float> lineVertices = new FastList<float>();

        public FastList<float> TriangleVertices
        {
            get { return triangleVertices; }
        }

        public FastList<uint> TriangleIndices
        {
            get { return triangleIndices; }
        }

        public FastList<float> LineVertices
        {
            get { return lineVertices; }
        }

        /// <summary>Number of line end points (LineVertices holds three floats each).</summary>
        public int LineVertexCount
        {
            get { return lineVertices.Count / 3; }
        }
    }

    /// <summary>
    /// Turns a <see cref="Meshf"/> into <see cref="RenderedMeshData"/>.
    /// </summary>
    public static class RenderedMeshConverter
    {
        /// <summary>
        /// Every triangle gets its own three vertices with the face normal (flat shading). With
        /// createEdges, the outline is added as lines: every edge that belongs to one triangle
        /// only, and every edge whose two triangles meet at more than edgeAngle degrees.
        /// </summary>
        public static RenderedMeshData Convert(Meshf mesh, bool createEdges, float edgeAngle)
        {
            RenderedMeshData data = new RenderedMeshData();
            List<Vectorf> points = mesh.Points;
            List<int> indices = mesh.TriangleIndices;
            int triangleCount = indices.Count / 3;
            Vectorf[] normals = new Vectorf[triangleCount];

            for (int t = 0; t < triangleCount; t++)
            {
                Vectorf p0 = points[indices[3 * t]];
                Vectorf p1 = points[indices[3 * t + 1]];
                Vectorf p2 = points[indices[3 * t + 2]];
                Vectorf normal = Vectorf.CrossProduct(p1 - p0, p2 - p0).Normalized();
                normals[t] = normal;

                foreach (Vectorf p in new Vectorf[] { p0, p1, p2 })
                {
                    data.TriangleVertices.Add(normal.X);
                    data.TriangleVertices.Add(normal.Y);
                    data.TriangleVertices.Add(normal.Z);
                    data.TriangleVertices.Add(-normal.X);
                    data.TriangleVertices.Add(-normal.Y);
                    data.TriangleVertices.Add(-normal.Z);
                    data.TriangleVertices.Add(p.X);
                    data.TriangleVertices.Add(p.Y);
                    data.TriangleVertices.Add(p.Z);
                    data.TriangleIndices.Add((uint)data.TriangleIndices.Count);
                }
            }

            if (!createEdges)
                return data;

            // Each undirected edge (smaller point index first) maps to the triangles holding it.
            Dictionary<long, List<int>> edges = new Dictionary<long, List<int>>();
            for (int t = 0; t < triangleCount; t++)
            {
                for (int e = 0; e < 3; e++)
                {
                    int a = indices[3 * t + e];
                    int b = indices[3 * t + (e + 1) % 3];
                    long key = ((long)Math.Min(a, b) << 32) | (uint)Math.Max(a, b);
                    List<int> triangles;
                    if (!edges.TryGetValue(key, out triangles))
                    {
                        triangles = new List<int>();
                        edges.Add(key, triangles);
                    }
                    triangles.Add(t);
                }
            }

            float cosLimit = (float)Math.Cos(edgeAngle * Math.PI / 180.0);
            foreach (KeyValuePair<long, List<int>> edge in edges)
            {
                List<int> triangles = edge.Value;
                bool outline = triangles.Count != 2 || normals[triangles[0]] * normals[triangles[1]] < cosLimit;
                if (!outline)
                    continue;
                foreach (int index in new int[] { (int)(edge.Key >> 32), (int)(edge.Key & 0xFFFFFFFF) })
                {
                    Vectorf p = points[index];
                    data.LineVertices.Add(p.X);
                    data.LineVertices.Add(p.Y);
                    data.LineVertices.Add(p.Z);
                }
            }
            return data;
        }
    }
}
