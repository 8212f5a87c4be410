// Stand-in for VectorDraw's geometry types, not VectorDraw's code: written from the calls that
// VisioConverter makes, with only what those calls and a caller that builds a drawing need.
using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdCollections;

namespace VectorDraw.Geometry
{
    public class gPoint
    {
        public double x;
        public double y;
        public double z;

        public gPoint() { }

        public gPoint(double x, double y) : this(x, y, 0.0) { }

        public gPoint(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public double Distance2D(gPoint other)
        {
            double dx = other.x - x;
            double dy = other.y - y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// True when every coordinate is within the tolerance of the other point's.
        /// </summary>
        public bool AreEqual(gPoint other, double tolerance)
        {
            return Math.Abs(other.x - x) <= tolerance && Math.Abs(other.y - y) <= tolerance && Math.Abs(other.z - z) <= tolerance;
        }
    }

    public class gPoints : vdCollection<gPoint>
    {
        public void Add(gPoint point) { Items.Add(point); }

        public void Add(double x, double y) { Items.Add(new gPoint(x, y)); }

        public void Add(double x, double y, double z) { Items.Add(new gPoint(x, y, z)); }

        public void RemoveAll() { Items.Clear(); }
    }

    /// <summary>
    /// A polyline's vertex: a point of its own.
    /// </summary>
    public class Vertex : gPoint
    {
        public Vertex(double x, double y) : base(x, y) { }

        public gPoint VertexPoint { get { return this; } }
    }

    public class Vertexes : vdCollection<Vertex>
    {
        public void Add(Vertex vertex) { Items.Add(vertex); }
    }

    /// <summary>
    /// The axis-aligned extent of a set of points.
    /// </summary>
    public class Box
    {
        internal Box(IEnumerable<gPoint> points)
        {
            double left = double.MaxValue, bottom = double.MaxValue, right = double.MinValue, top = double.MinValue;
            foreach (gPoint p in points)
            {
                left = Math.Min(left, p.x);
                right = Math.Max(right, p.x);
                bottom = Math.Min(bottom, p.y);
                top = Math.Max(top, p.y);
            }
            UpperLeft = new gPoint(left, top);
            LowerRight = new gPoint(right, bottom);
        }

        public gPoint UpperLeft { get; private set; }

        public gPoint LowerRight { get; private set; }

        internal bool Overlaps(Box other)
        {
            return UpperLeft.x <= other.LowerRight.x && other.UpperLeft.x <= LowerRight.x
                && LowerRight.y <= other.UpperLeft.y && other.LowerRight.y <= UpperLeft.y;
        }
    }

    /// <summary>
    /// Rendering is not rebuilt: one drawing unit is one pixel.
    /// </summary>
    public class Matrix
    {
        public gPoint Transform(gPoint point) { return new gPoint(point.x, point.y, point.z); }
    }
}
