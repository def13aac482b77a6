// Stand-in for Farseer Physics (the 2D physics engine the game was built on), which no registry
// here serves. Written from the game's callers, not from the library: only the types and members
// src/ uses. A small engine: bodies with circle and convex polygon fixtures, forces, impulses,
// damping, contacts pushed apart and bounced with restitution, category filtering and
// OnCollision callbacks. No angular dynamics, friction, joints, sleeping or broadphase tree.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using FarseerPhysics.Common;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Contacts;

namespace FarseerPhysics
{
    /// <summary>
    /// Converts between display units (pixels) and simulation units (metres).
    /// </summary>
    public static class ConvertUnits
    {
        private static float displayUnitsToSimUnitsRatio = 100f;
        private static float simUnitsToDisplayUnitsRatio = 1f / displayUnitsToSimUnitsRatio;

        public static void SetDisplayUnitToSimUnitRatio(float displayUnitsPerSimUnit)
        {
            displayUnitsToSimUnitsRatio = displayUnitsPerSimUnit;
            simUnitsToDisplayUnitsRatio = 1f / displayUnitsPerSimUnit;
        }

        public static float ToDisplayUnits(float simUnits) { return simUnits * displayUnitsToSimUnitsRatio; }
        public static Vector2 ToDisplayUnits(Vector2 simUnits) { return simUnits * displayUnitsToSimUnitsRatio; }
        public static float ToSimUnits(float displayUnits) { return displayUnits * simUnitsToDisplayUnitsRatio; }
        public static float ToSimUnits(double displayUnits) { return (float)displayUnits * simUnitsToDisplayUnitsRatio; }
        public static Vector2 ToSimUnits(Vector2 displayUnits) { return displayUnits * simUnitsToDisplayUnitsRatio; }
    }

    [Flags]
    public enum DebugViewFlags
    {
        DebugPanel = 2,
    }
}

namespace FarseerPhysics.Dynamics.Contacts
{
    /// <summary>
    /// Handed to OnCollision handlers; the game reads nothing from it.
    /// </summary>
    public class Contact
    {
        /// <summary>
        /// Each new touching pair gets a fresh, empty Contact here, unlike Farseer's Contact, which
        /// exposes the two fixtures, the manifold and an Enabled flag.
        /// </summary>
        internal Contact() { }
    }
}

namespace FarseerPhysics.Dynamics
{
    public enum BodyType
    {
        Static,
        Kinematic,
        Dynamic,
    }

    [Flags]
    public enum Category
    {
        None = 0,
        All = int.MaxValue,
        Cat1 = 1, Cat2 = 2,
    }

    /// <summary>
    /// Runs when a fixture of the body begins to touch another: fixtureA is the body's own
    /// fixture, fixtureB the other one. Returning false cancels that contact.
    /// </summary>
    public delegate bool OnCollisionEventHandler(Fixture fixtureA, Fixture fixtureB, Contact contact);

    /// <summary>
    /// A shape attached to a body: a circle (Radius > 0) or a convex polygon, in body coordinates.
    /// </summary>
    public class Fixture
    {
        public object UserData;

        internal Body Body;
        internal float Radius;
        internal Vector2[] Local;      // polygon vertices, counter-clockwise (positive area)
        internal Vector2[] Placed;     // polygon vertices placed by the body, refreshed on use
        internal Vector2 Center;       // circle centre or polygon centroid, body coordinates
        internal float Bound;          // radius of a circle round Center holding the shape
        internal int Id;
        private static int nextId;

        internal Fixture(Body body, Vector2[] vertices, float radius, float density, object userData)
        {
            Body = body;
            UserData = userData;
            Id = nextId++;
            float area;
            if (vertices == null)
            {
                Radius = radius;
                Bound = radius;
                area = MathHelper.Pi * radius * radius;
            }
            else
            {
                area = Vertices.SignedArea(vertices);
                Local = (Vector2[])vertices.Clone();
                if (area < 0)
                {
                    Array.Reverse(Local);
                    area = -area;
                }
                Placed = new Vector2[Local.Length];
                foreach (Vector2 v in Local)
                    Center += v / Local.Length;
                foreach (Vector2 v in Local)
                    Bound = Math.Max(Bound, Vector2.Distance(v, Center));
            }
            body.AddFixture(this, density * area);
        }

        internal Vector2 WorldCenter { get { return Body.ToWorld(Center); } }

        internal void PlaceVertices()
        {
            for (int i = 0; i < Local.Length; i++)
                Placed[i] = Body.ToWorld(Local[i]);
        }
    }

    public class Body : IDisposable
    {
        public object UserData;
        public OnCollisionEventHandler OnCollision;
        public BodyType BodyType = BodyType.Static;
        public Vector2 Position;
        public float Rotation;
        public Vector2 LinearVelocity;
        public float AngularVelocity;
        public float LinearDamping;
        public float Restitution;
        public float Mass;
        public bool FixedRotation;
        public bool SleepingAllowed = true;   // kept for callers; bodies never sleep here
        public Category CollisionCategories = Category.Cat1;
        public Category CollidesWith = Category.All;

        internal World World;
        internal List<Fixture> Fixtures = new List<Fixture>();
        internal Vector2 Force;
        internal float Bound;
        private float densityMass;

        internal Body(World world, object userData)
        {
            World = world;
            UserData = userData;
            world.Bodies.Add(this);
        }

        public bool IsStatic
        {
            get { return BodyType == BodyType.Static; }
            set { BodyType = value ? BodyType.Static : BodyType.Dynamic; }
        }

        internal float InvMass
        {
            get { return BodyType == BodyType.Dynamic && Mass > 0 ? 1f / Mass : 0f; }
        }

        public void ApplyForce(Vector2 force)
        {
            if (BodyType == BodyType.Dynamic)
                Force += force;
        }

        public void ApplyLinearImpulse(Vector2 impulse)
        {
            LinearVelocity += impulse * InvMass;
        }

        /// <summary>
        /// Takes the body out of its world; it no longer moves or collides.
        /// </summary>
        public void Dispose()
        {
            if (World != null)
                World.Bodies.Remove(this);
            World = null;
        }

        internal void AddFixture(Fixture f, float mass)
        {
            Fixtures.Add(f);
            Bound = Math.Max(Bound, f.Center.Length() + f.Bound);
            densityMass += mass;
            // A static or kinematic body still gets density times area (or 1) as Mass here, while
            // Farseer reports a mass of 0 for bodies that are not dynamic. InvMass still treats
            // such a body as immovable.
            Mass = densityMass > 0 ? densityMass : 1f;
        }

        internal Vector2 ToWorld(Vector2 local)
        {
            float c = (float)Math.Cos(Rotation), s = (float)Math.Sin(Rotation);
            return Position + new Vector2(c * local.X - s * local.Y, s * local.X + c * local.Y);
        }
    }

    public class World
    {
        // Largest distance a body may travel in one Step, as in Farseer's settings.
        private const float MaxTranslation = 2f;
        // Longest move per sub-step, so a fast puck cannot pass through a thin goal post.
        private const float MaxSubStepMove = 0.1f;
        private const float VelocityThreshold = 1f;
        private const float LinearSlop = 0.005f;
        private const float Baumgarte = 0.2f;
        private const float MaxCorrection = 0.2f;

        internal List<Body> Bodies = new List<Body>();
        private Vector2 gravity;
        private HashSet<long> touching = new HashSet<long>();

        private class ContactPoint
        {
            public Fixture A, B;
            public Vector2 Normal;   // from A towards B
            public float Bias, Impulse;
        }

        public World(Vector2 gravity)
        {
            this.gravity = gravity;
        }

        /// <summary>
        /// Advances the world by dt seconds: forces and damping change dynamic velocities,
        /// dynamic and kinematic bodies move, and touching dynamic bodies are pushed apart.
        /// </summary>
        public void Step(float dt)
        {
            if (dt <= 0)
                return;
            List<Body> bodies = new List<Body>(Bodies);
            float longest = 0;
            foreach (Body b in bodies)
            {
                if (b.BodyType == BodyType.Dynamic)
                {
                    b.LinearVelocity += dt * (gravity + b.Force * b.InvMass);
                    b.LinearVelocity *= 1f / (1f + dt * b.LinearDamping);
                }
                b.Force = Vector2.Zero;
                if (b.BodyType == BodyType.Static)
                    continue;
                float move = b.LinearVelocity.Length() * dt;
                if (move > MaxTranslation)
                {
                    b.LinearVelocity *= MaxTranslation / move;
                    move = MaxTranslation;
                }
                longest = Math.Max(longest, move);
            }

            // Farseer takes one step and catches fast bodies with time-of-impact collision; this
            // stub splits the step into sub-steps instead, at most 20. For example, a longest move
            // of 0.25 per step gives ceil(0.25 / 0.1) = 3 sub-steps, each a third of dt.
            int steps = (int)MathHelper.Clamp((float)Math.Ceiling(longest / MaxSubStepMove), 1, 20);
            float h = dt / steps;
            for (int s = 0; s < steps; s++)
            {
                List<ContactPoint> contacts = FindContacts(bodies);
                SolveVelocities(contacts);
                foreach (Body b in bodies)
                {
                    if (b.BodyType == BodyType.Static || b.World != this)
                        continue;
                    b.Position += h * b.LinearVelocity;
                    if (!b.FixedRotation)
                        b.Rotation += h * b.AngularVelocity;
                }
                SolvePositions(contacts);
            }
        }

        private static bool ShouldCollide(Body a, Body b)
        {
            return a != b && a.World != null && b.World != null
                && (a.BodyType == BodyType.Dynamic || b.BodyType == BodyType.Dynamic)
                && (a.CollidesWith & b.CollisionCategories) != 0
                && (a.CollisionCategories & b.CollidesWith) != 0
                && Vector2.DistanceSquared(a.Position, b.Position) < (a.Bound + b.Bound) * (a.Bound + b.Bound);
        }

        /// <summary>
        /// Finds every touching pair of fixtures. A pair that has just begun to touch runs both
        /// bodies' OnCollision handlers, and is dropped if either returns false.
        /// </summary>
        private List<ContactPoint> FindContacts(List<Body> bodies)
        {
            List<ContactPoint> contacts = new List<ContactPoint>();
            HashSet<long> now = new HashSet<long>();
            for (int i = 0; i < bodies.Count; i++)
            {
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    Body ba = bodies[i], bb = bodies[j];
                    if (!ShouldCollide(ba, bb))
                        continue;
                    foreach (Fixture fa in ba.Fixtures)
                    {
                        foreach (Fixture fb in bb.Fixtures)
                        {
                            Vector2 normal;
                            float depth;
                            if (!Collide(fa, fb, out normal, out depth))
                                continue;
                            long key = fa.Id < fb.Id ? ((long)fa.Id << 32) | (uint)fb.Id : ((long)fb.Id << 32) | (uint)fa.Id;
                            if (!touching.Contains(key))
                            {
                                Contact contact = new Contact();
                                bool enabled = true;
                                if (ba.OnCollision != null)
                                    enabled &= ba.OnCollision(fa, fb, contact);
                                if (bb.OnCollision != null)
                                    enabled &= bb.OnCollision(fb, fa, contact);
                                if (!enabled || ba.World == null || bb.World == null)
                                    continue;
                            }
                            now.Add(key);
                            ContactPoint c = new ContactPoint();
                            c.A = fa;
                            c.B = fb;
                            c.Normal = normal;
                            contacts.Add(c);
                        }
                    }
                }
            }
            touching = now;
            return contacts;
        }

        private static void SolveVelocities(List<ContactPoint> contacts)
        {
            foreach (ContactPoint c in contacts)
            {
                Body a = c.A.Body, b = c.B.Body;
                float vn = Vector2.Dot(b.LinearVelocity - a.LinearVelocity, c.Normal);
                float restitution = Math.Max(a.Restitution, b.Restitution);
                c.Bias = vn < -VelocityThreshold ? -restitution * vn : 0f;
            }
            // Unlike Farseer, impulses are not warm-started from the previous step. Each
            // ContactPoint is rebuilt on every sub-step and starts at zero impulse.
            for (int iteration = 0; iteration < 8; iteration++)
            {
                foreach (ContactPoint c in contacts)
                {
                    Body a = c.A.Body, b = c.B.Body;
                    float k = a.InvMass + b.InvMass;
                    if (k == 0)
                        continue;
                    float vn = Vector2.Dot(b.LinearVelocity - a.LinearVelocity, c.Normal);
                    float total = Math.Max(c.Impulse - (vn - c.Bias) / k, 0f);
                    Vector2 p = (total - c.Impulse) * c.Normal;
                    c.Impulse = total;
                    a.LinearVelocity -= a.InvMass * p;
                    b.LinearVelocity += b.InvMass * p;
                }
            }
        }

        private static void SolvePositions(List<ContactPoint> contacts)
        {
            for (int iteration = 0; iteration < 3; iteration++)
            {
                foreach (ContactPoint c in contacts)
                {
                    Body a = c.A.Body, b = c.B.Body;
                    Vector2 normal;
                    float depth;
                    float k = a.InvMass + b.InvMass;
                    if (k == 0 || !Collide(c.A, c.B, out normal, out depth))
                        continue;
                    float correction = MathHelper.Clamp(Baumgarte * (depth - LinearSlop), 0f, MaxCorrection);
                    Vector2 p = correction / k * normal;
                    a.Position -= a.InvMass * p;
                    b.Position += b.InvMass * p;
                }
            }
        }

        /// <summary>
        /// Tests two fixtures for overlap; normal points from a to b, depth is the overlap.
        /// </summary>
        private static bool Collide(Fixture a, Fixture b, out Vector2 normal, out float depth)
        {
            normal = Vector2.Zero;
            depth = 0;
            Vector2 ca = a.WorldCenter, cb = b.WorldCenter;
            if (Vector2.DistanceSquared(ca, cb) >= (a.Bound + b.Bound) * (a.Bound + b.Bound))
                return false;
            if (a.Local == null && b.Local == null)
            {
                Vector2 d = cb - ca;
                float distance = d.Length();
                depth = a.Radius + b.Radius - distance;
                normal = distance > 1e-6f ? d / distance : Vector2.UnitX;
                return depth > 0;
            }
            if (a.Local == null)
            {
                bool hit = Collide(b, a, out normal, out depth);
                normal = -normal;
                return hit;
            }
            a.PlaceVertices();
            if (b.Local == null)
                return PolygonCircle(a.Placed, cb, b.Radius, out normal, out depth);
            b.PlaceVertices();
            depth = float.MaxValue;
            if (!LeastOverlap(a.Placed, b.Placed, ref normal, ref depth, false)
                || !LeastOverlap(b.Placed, a.Placed, ref normal, ref depth, true))
                return false;
            return true;
        }

        private static Vector2 EdgeNormal(Vector2[] poly, int i)
        {
            Vector2 e = poly[(i + 1) % poly.Length] - poly[i];
            Vector2 n = new Vector2(e.Y, -e.X);
            return n == Vector2.Zero ? n : Vector2.Normalize(n);
        }

        /// <summary>
        /// Separating-axis test over the edge normals of p; keeps the axis of least overlap.
        /// </summary>
        private static bool LeastOverlap(Vector2[] p, Vector2[] q, ref Vector2 normal, ref float depth, bool flip)
        {
            for (int i = 0; i < p.Length; i++)
            {
                Vector2 n = EdgeNormal(p, i);
                if (n == Vector2.Zero)
                    continue;
                float deepest = float.MaxValue;
                foreach (Vector2 v in q)
                    deepest = Math.Min(deepest, Vector2.Dot(v - p[i], n));
                if (deepest >= 0)
                    return false;
                if (-deepest < depth)
                {
                    depth = -deepest;
                    normal = flip ? -n : n;
                }
            }
            return true;
        }

        private static bool PolygonCircle(Vector2[] poly, Vector2 center, float radius, out Vector2 normal, out float depth)
        {
            normal = Vector2.Zero;
            depth = 0;
            float separation = float.MinValue;
            for (int i = 0; i < poly.Length; i++)
            {
                Vector2 n = EdgeNormal(poly, i);
                float s = Vector2.Dot(center - poly[i], n);
                if (s > radius)
                    return false;
                if (s > separation)
                {
                    separation = s;
                    normal = n;
                }
            }
            if (separation <= 0)
            {
                // Centre inside the polygon: push out through the nearest face.
                depth = radius - separation;
                return true;
            }
            float best = float.MaxValue;
            Vector2 closest = center;
            for (int i = 0; i < poly.Length; i++)
            {
                Vector2 a = poly[i], e = poly[(i + 1) % poly.Length] - a;
                float t = e.LengthSquared() > 0 ? MathHelper.Clamp(Vector2.Dot(center - a, e) / e.LengthSquared(), 0, 1) : 0;
                Vector2 point = a + t * e;
                float d = Vector2.DistanceSquared(center, point);
                if (d < best)
                {
                    best = d;
                    closest = point;
                }
            }
            float distance = (float)Math.Sqrt(best);
            if (distance >= radius)
                return false;
            if (distance > 1e-6f)
                normal = (center - closest) / distance;
            depth = radius - distance;
            return true;
        }
    }
}

namespace FarseerPhysics.Factories
{
    /// <summary>
    /// Makes bodies with one or more fixtures. New bodies are static until told otherwise, and
    /// their mass is density times area.
    /// </summary>
    public static class BodyFactory
    {
        public static Body CreateCircle(World world, float radius, float density, object userData = null)
        {
            Body body = new Body(world, userData);
            new Fixture(body, null, radius, density, userData);
            return body;
        }

        public static Body CreateRectangle(World world, float width, float height, float density, object userData = null)
        {
            return CreateRectangle(world, width, height, density, Vector2.Zero, userData);
        }

        public static Body CreateRectangle(World world, float width, float height, float density, Vector2 position, object userData)
        {
            Body body = new Body(world, userData);
            body.Position = position;
            float x = width / 2, y = height / 2;
            new Fixture(body, new Vector2[] { new Vector2(-x, -y), new Vector2(x, -y), new Vector2(x, y), new Vector2(-x, y) }, 0, density, userData);
            return body;
        }

        public static Body CreateRoundedRectangle(World world, float width, float height, float xRadius, float yRadius, int segments, float density, object userData = null)
        {
            // One convex polygon: each corner is a quarter ellipse of segments + 1 points.
            List<Vector2> points = new List<Vector2>();
            float x = width / 2 - xRadius, y = height / 2 - yRadius;
            Vector2[] corners = { new Vector2(x, y), new Vector2(-x, y), new Vector2(-x, -y), new Vector2(x, -y) };
            for (int c = 0; c < 4; c++)
            {
                for (int i = 0; i <= segments; i++)
                {
                    float angle = MathHelper.PiOver2 * (c + (float)i / Math.Max(segments, 1));
                    points.Add(corners[c] + new Vector2(xRadius * (float)Math.Cos(angle), yRadius * (float)Math.Sin(angle)));
                }
            }
            Body body = new Body(world, userData);
            new Fixture(body, points.ToArray(), 0, density, userData);
            return body;
        }

        public static Body CreateCompoundPolygon(World world, List<Vertices> list, float density)
        {
            Body body = new Body(world, null);
            foreach (Vertices vertices in list)
            {
                if (vertices.Count >= 3)
                    new Fixture(body, vertices.ToArray(), 0, density, null);
            }
            return body;
        }
    }
}

// Namespaces the game names only in using directives.
namespace FarseerPhysics.Collision { internal class Unused { } }
namespace FarseerPhysics.Collision.Shapes { internal class Unused { } }
namespace FarseerPhysics.Common.PhysicsLogic { internal class Unused { } }
namespace FarseerPhysics.Controllers { internal class Unused { } }
namespace FarseerPhysics.Dynamics.Joints { internal class Unused { } }
namespace FarseerPhysics.DebugViews { internal class Unused { } }
namespace FarseerPhysics.DebugViewXNA { internal class Unused { } }
namespace FarseerPhysics.SamplesFramework { internal class Unused { } }
