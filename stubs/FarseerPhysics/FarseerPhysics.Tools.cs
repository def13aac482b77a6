// Stand-in for Farseer Physics' polygon tools and debug view (see FarseerPhysics.cs): tracing a
// texture's opaque pixels into an outline, splitting it into convex pieces, and drawing the
// fixtures' outlines. Written from the game's callers (Rink.cs, Game1.cs).
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics.Dynamics;

namespace FarseerPhysics.Common
{
    /// <summary>
    /// A polygon's points, in order.
    /// </summary>
    public class Vertices : List<Vector2>
    {
        public Vertices() { }
        public Vertices(IEnumerable<Vector2> points) : base(points) { }

        public void Scale(ref Vector2 value)
        {
            for (int i = 0; i < Count; i++)
                this[i] *= value;
        }

        /// <summary>
        /// Shoelace area; positive when the points run from +x towards +y.
        /// </summary>
        internal static float SignedArea(IList<Vector2> p)
        {
            float area = 0;
            for (int i = 0; i < p.Count; i++)
            {
                Vector2 a = p[i], b = p[(i + 1) % p.Count];
                area += a.X * b.Y - b.X * a.Y;
            }
            return area / 2;
        }

        internal static float Cross(Vector2 a, Vector2 b, Vector2 c)
        {
            return (b.X - a.X) * (c.Y - b.Y) - (b.Y - a.Y) * (c.X - b.X);
        }
    }

    public static class PolygonTools
    {
        /// <summary>
        /// Traces the outer outline of the first shape of opaque (non-zero alpha) pixels, found
        /// scanning rows from the top, in pixel coordinates. The pixel staircase is simplified to
        /// within one pixel. No opaque pixels gives an empty outline; holes are not traced.
        /// </summary>
        public static Vertices CreatePolygon(uint[] data, int width, bool holeDetection)
        {
            Vertices outline = new Vertices();
            int height = width > 0 ? data.Length / width : 0;
            Func<int, int, bool> solid = (x, y) => x >= 0 && y >= 0 && x < width && y < height && (data[y * width + x] >> 24) != 0;
            int start = Array.FindIndex(data, p => (p >> 24) != 0);
            if (start < 0 || width <= 0)
                return outline;

            // Walk the pixel corners along the edge with the opaque pixels on the right-hand
            // side (y down), keeping a point wherever the walk turns.
            Point origin = new Point(start % width, start / width), corner = origin;
            Point dir = new Point(1, 0);
            do
            {
                corner = new Point(corner.X + dir.X, corner.Y + dir.Y);
                Point right = new Point(-dir.Y, dir.X);
                Point next = dir;
                if (!solid(corner.X + (dir.X + right.X - 1) / 2, corner.Y + (dir.Y + right.Y - 1) / 2))
                    next = right;
                else if (solid(corner.X + (dir.X - right.X - 1) / 2, corner.Y + (dir.Y - right.Y - 1) / 2))
                    next = new Point(-right.X, -right.Y);
                if (next != dir)
                    outline.Add(new Vector2(corner.X, corner.Y));
                dir = next;
            }
            while (corner != origin || dir != new Point(1, 0));

            // Douglas-Peucker on the closed loop, split at the point farthest from the first.
            bool[] keep = new bool[outline.Count];
            int far = 0;
            for (int i = 1; i < outline.Count; i++)
            {
                if (Vector2.DistanceSquared(outline[i], outline[0]) > Vector2.DistanceSquared(outline[far], outline[0]))
                    far = i;
            }
            keep[0] = keep[far] = true;
            Simplify(outline, 0, far, keep);
            Simplify(outline, far, outline.Count, keep);
            Vertices result = new Vertices();
            for (int i = 0; i < outline.Count; i++)
            {
                if (keep[i])
                    result.Add(outline[i]);
            }
            return result;
        }

        private static void Simplify(Vertices p, int first, int last, bool[] keep)
        {
            Vector2 a = p[first], b = p[last % p.Count];
            int worst = -1;
            float worstDistance = 1f;
            for (int i = first + 1; i < last; i++)
            {
                float d = b == a ? Vector2.Distance(p[i], a)
                    : Math.Abs(Vertices.Cross(a, b, p[i])) / Vector2.Distance(a, b);
                if (d > worstDistance)
                {
                    worst = i;
                    worstDistance = d;
                }
            }
            if (worst < 0)
                return;
            keep[worst] = true;
            Simplify(p, first, worst, keep);
            Simplify(p, worst, last, keep);
        }
    }
}

namespace FarseerPhysics.Common.Decomposition
{
    using FarseerPhysics.Common;

    public enum TriangulationAlgorithm
    {
        Bayazit,
    }

    public static class Triangulate
    {
        /// <summary>
        /// Splits a simple polygon into convex pieces: ear-clipped triangles, then neighbours
        /// merged while the union stays convex. Points within tolerance of a straight line are
        /// dropped first. Fewer than three points give no pieces. Every algorithm is done this way.
        /// </summary>
        public static List<Vertices> ConvexPartition(Vertices vertices, TriangulationAlgorithm algorithm, bool discardAndFixInvalid, float tolerance)
        {
            List<Vector2> ring = new List<Vector2>(vertices);
            if (Vertices.SignedArea(ring) < 0)
                ring.Reverse();
            for (int i = 0; i < ring.Count && ring.Count >= 3; )
            {
                Vector2 a = ring[(i + ring.Count - 1) % ring.Count], b = ring[i], c = ring[(i + 1) % ring.Count];
                if (Math.Abs(Vertices.Cross(a, b, c)) <= tolerance)
                    ring.RemoveAt(i);
                else
                    i++;
            }

            List<List<Vector2>> pieces = new List<List<Vector2>>();
            while (ring.Count > 3)
            {
                int ear = -1;
                for (int i = 0; i < ring.Count && ear < 0; i++)
                {
                    Vector2 a = ring[(i + ring.Count - 1) % ring.Count], b = ring[i], c = ring[(i + 1) % ring.Count];
                    if (Vertices.Cross(a, b, c) <= 0)
                        continue;
                    ear = i;
                    foreach (Vector2 p in ring)
                    {
                        if (p != a && p != b && p != c && Vertices.Cross(a, b, p) >= 0 && Vertices.Cross(b, c, p) >= 0 && Vertices.Cross(c, a, p) >= 0)
                        {
                            ear = -1;
                            break;
                        }
                    }
                }
                if (ear < 0)
                    break;   // not a simple polygon: keep the pieces found so far
                pieces.Add(new List<Vector2> { ring[(ear + ring.Count - 1) % ring.Count], ring[ear], ring[(ear + 1) % ring.Count] });
                ring.RemoveAt(ear);
            }
            if (ring.Count == 3)
                pieces.Add(ring);

            // Merge two pieces sharing an edge when the result is still convex.
            for (bool merged = true; merged; )
            {
                merged = false;
                for (int i = 0; i < pieces.Count && !merged; i++)
                {
                    for (int j = i + 1; j < pieces.Count && !merged; j++)
                    {
                        List<Vector2> union = Merge(pieces[i], pieces[j]);
                        if (union != null)
                        {
                            pieces[i] = union;
                            pieces.RemoveAt(j);
                            merged = true;
                        }
                    }
                }
            }

            List<Vertices> result = new List<Vertices>();
            foreach (List<Vector2> piece in pieces)
                result.Add(new Vertices(piece));
            return result;
        }

        private static List<Vector2> Merge(List<Vector2> p, List<Vector2> q)
        {
            for (int a = 0; a < p.Count; a++)
            {
                for (int b = 0; b < q.Count; b++)
                {
                    // p has the edge p[a] -> p[a+1]; q runs the same edge the other way.
                    if (p[a] != q[(b + 1) % q.Count] || p[(a + 1) % p.Count] != q[b])
                        continue;
                    List<Vector2> union = new List<Vector2>();
                    for (int k = 1; k <= p.Count; k++)
                        union.Add(p[(a + k) % p.Count]);
                    for (int k = 2; k < q.Count; k++)
                        union.Add(q[(b + k) % q.Count]);
                    for (int k = 0; k < union.Count; k++)
                    {
                        if (Vertices.Cross(union[k], union[(k + 1) % union.Count], union[(k + 2) % union.Count]) < 0)
                            return null;
                    }
                    return union;
                }
            }
            return null;
        }
    }
}

namespace FarseerPhysics.DebugView
{
    /// <summary>
    /// Draws the outline of every fixture in a world as lines, in simulation units. No panel
    /// text is drawn: TextColor and the DebugPanel flag are kept but have no effect.
    /// </summary>
    public class DebugViewXNA
    {
        public Color DefaultShapeColor = Color.White;
        public Color TextColor = Color.White;

        private World world;
        private GraphicsDevice device;
        private BasicEffect effect;

        public DebugViewXNA(World world)
        {
            this.world = world;
        }

        public void AppendFlags(DebugViewFlags flags)
        {
        }

        public void LoadContent(GraphicsDevice device, ContentManager content)
        {
            this.device = device;
            effect = new BasicEffect(device);
            effect.VertexColorEnabled = true;
        }

        public void RenderDebugData(ref Matrix projection, ref Matrix view)
        {
            List<VertexPositionColor> lines = new List<VertexPositionColor>();
            foreach (Body body in world.Bodies)
            {
                foreach (Fixture fixture in body.Fixtures)
                {
                    List<Vector2> outline = new List<Vector2>();
                    if (fixture.Local != null)
                    {
                        fixture.PlaceVertices();
                        outline.AddRange(fixture.Placed);
                    }
                    else
                    {
                        for (int i = 0; i < 16; i++)
                            outline.Add(fixture.WorldCenter + fixture.Radius * new Vector2((float)Math.Cos(i * MathHelper.TwoPi / 16), (float)Math.Sin(i * MathHelper.TwoPi / 16)));
                    }
                    for (int i = 0; i < outline.Count; i++)
                    {
                        lines.Add(new VertexPositionColor(new Vector3(outline[i], 0), DefaultShapeColor));
                        lines.Add(new VertexPositionColor(new Vector3(outline[(i + 1) % outline.Count], 0), DefaultShapeColor));
                    }
                }
            }
            if (lines.Count == 0)
                return;
            effect.Projection = projection;
            effect.View = view;
            effect.World = Matrix.Identity;
            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Apply();
                device.DrawUserPrimitives(PrimitiveType.LineList, lines.ToArray(), 0, lines.Count / 2);
            }
        }
    }
}
