// Stand-in for the host CAD system's API (Tekla.Structures.Geometry3d): vector math, lines, planes,
// coordinate systems, boxes and matrices, as src/ calls them. A coordinate system's axes need not be
// unit or at right angles: a matrix built on one uses X, the part of Y across X, and X x Y.
using System;

namespace Tekla.Structures.Geometry3d
{
    public partial class Point
    {
        /// <summary>The vector from this point to p.</summary>
        internal Vector To(Point p)
        {
            return new Vector(p.X - X, p.Y - Y, p.Z - Z);
        }

        internal Point Plus(Vector v, double k)
        {
            return new Point(X + k * v.X, Y + k * v.Y, Z + k * v.Z);
        }
    }

    public partial class Vector
    {
        public Vector Cross(Vector v)
        {
            return new Vector(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
        }

        /// <summary>
        /// Dot and Length are internal here, so callers outside this assembly cannot use them; the
        /// host API's Vector has a public Dot and gives its length through GetLength.
        /// </summary>
        internal double Dot(Vector v)
        {
            return X * v.X + Y * v.Y + Z * v.Z;
        }

        internal double Length
        {
            get { return Math.Sqrt(Dot(this)); }
        }

        public double Normalize()
        {
            return Normalize(1);
        }

        /// <summary>Scales the vector in place to the given length; a zero vector stays zero.</summary>
        public double Normalize(double length)
        {
            double k = Length == 0 ? 0 : length / Length;
            X *= k;
            Y *= k;
            Z *= k;
            return Length;
        }
    }

    public class Line
    {
        public Line(Point origin, Vector direction)
        {
            Origin = origin;
            Direction = direction;
        }

        public Line(Point p1, Point p2) : this(p1, p1.To(p2)) { }

        public Point Origin { get; set; }
        public Vector Direction { get; set; }
    }

    public class LineSegment
    {
        public LineSegment() { }

        public LineSegment(Point point1, Point point2)
        {
            Point1 = point1;
            Point2 = point2;
        }

        public Point Point1 { get; set; }
        public Point Point2 { get; set; }

        public double Length()
        {
            return Point1.To(Point2).Length;
        }

        public Vector GetDirectionVector()
        {
            Vector v = Point1.To(Point2);
            v.Normalize();
            return v;
        }
    }

    public class GeometricPlane
    {
        public GeometricPlane() : this(new Point(), new Vector(0, 0, 1)) { }

        public GeometricPlane(Point origin, Vector normal)
        {
            Origin = origin;
            Normal = normal;
        }

        public Point Origin { get; set; }
        public Vector Normal { get; set; }
    }

    public class CoordinateSystem
    {
        public CoordinateSystem() : this(new Point(), new Vector(1, 0, 0), new Vector(0, 1, 0)) { }

        public CoordinateSystem(Point origin, Vector axisX, Vector axisY)
        {
            Origin = origin;
            AxisX = axisX;
            AxisY = axisY;
        }

        public Point Origin { get; set; }
        public Vector AxisX { get; set; }
        public Vector AxisY { get; set; }
    }

    /// <summary>An axis-aligned box.</summary>
    public class AABB
    {
        public AABB() : this(new Point(), new Point()) { }

        public AABB(Point min, Point max)
        {
            MinPoint = min;
            MaxPoint = max;
        }

        public Point MinPoint { get; set; }
        public Point MaxPoint { get; set; }

        /// <summary>True when the boxes overlap or touch.</summary>
        public bool Collide(AABB other)
        {
            return MinPoint.X <= other.MaxPoint.X && other.MinPoint.X <= MaxPoint.X
                && MinPoint.Y <= other.MaxPoint.Y && other.MinPoint.Y <= MaxPoint.Y
                && MinPoint.Z <= other.MaxPoint.Z && other.MinPoint.Z <= MaxPoint.Z;
        }
    }

    /// <summary>An affine transform: p' = T + R p, R's rows or columns being unit axes.</summary>
    public class Matrix
    {
        /// <summary>
        /// R and T are internal fields here with no public indexer, whereas the host API's Matrix
        /// exposes its elements through an indexer.
        /// </summary>
        internal readonly double[,] R = new double[3, 3];
        internal Point T = new Point();

        public Point Transform(Point p)
        {
            return new Point(T.X + R[0, 0] * p.X + R[0, 1] * p.Y + R[0, 2] * p.Z,
                T.Y + R[1, 0] * p.X + R[1, 1] * p.Y + R[1, 2] * p.Z,
                T.Z + R[2, 0] * p.X + R[2, 1] * p.Y + R[2, 2] * p.Z);
        }
    }

    public static class MatrixFactory
    {
        static Vector[] Axes(CoordinateSystem cs)
        {
            Vector x = new Vector(cs.AxisX.X, cs.AxisX.Y, cs.AxisX.Z);
            x.Normalize();
            double k = cs.AxisY.Dot(x);
            Vector y = new Vector(cs.AxisY.X - k * x.X, cs.AxisY.Y - k * x.Y, cs.AxisY.Z - k * x.Z);
            y.Normalize();
            return new[] { x, y, x.Cross(y) };
        }

        /// <summary>Local coordinates of the system to the coordinates it is given in.</summary>
        public static Matrix FromCoordinateSystem(CoordinateSystem cs)
        {
            Vector[] a = Axes(cs);
            Matrix m = new Matrix() { T = new Point(cs.Origin.X, cs.Origin.Y, cs.Origin.Z) };
            for (int i = 0; i < 3; i++)
            {
                m.R[0, i] = a[i].X;
                m.R[1, i] = a[i].Y;
                m.R[2, i] = a[i].Z;
            }
            return m;
        }

        /// <summary>The coordinates the system is given in to its local coordinates.</summary>
        public static Matrix ToCoordinateSystem(CoordinateSystem cs)
        {
            Vector[] a = Axes(cs);
            Matrix m = new Matrix();
            for (int i = 0; i < 3; i++)
            {
                m.R[i, 0] = a[i].X;
                m.R[i, 1] = a[i].Y;
                m.R[i, 2] = a[i].Z;
            }
            Point t = m.Transform(cs.Origin);
            m.T = new Point(-t.X, -t.Y, -t.Z);
            return m;
        }
    }

    public static class Distance
    {
        public static double PointToPoint(Point p1, Point p2)
        {
            return p1.To(p2).Length;
        }

        public static double PointToLine(Point p, Line line)
        {
            return PointToPoint(p, Projection.PointToLine(p, line));
        }

        /// <summary>Unsigned.</summary>
        public static double PointToPlane(Point p, GeometricPlane plane)
        {
            return PointToPoint(p, Projection.PointToPlane(p, plane));
        }
    }

    public static class Projection
    {
        public static Point PointToLine(Point p, Line line)
        {
            Vector d = line.Direction;
            return line.Origin.Plus(d, line.Origin.To(p).Dot(d) / d.Dot(d));
        }

        public static Point PointToPlane(Point p, GeometricPlane plane)
        {
            Vector n = plane.Normal;
            return p.Plus(n, -plane.Origin.To(p).Dot(n) / n.Dot(n));
        }
    }

    public static class Intersection
    {
        /// <summary>The shortest segment between two lines, Point1 on the first; null when they are parallel.</summary>
        public static LineSegment LineToLine(Line line1, Line line2)
        {
            Vector d1 = line1.Direction, d2 = line2.Direction, w = line2.Origin.To(line1.Origin);
            double a = d1.Dot(d1), b = d1.Dot(d2), c = d2.Dot(d2), det = a * c - b * b;
            if (det <= 1e-12 * a * c) return null;
            double s = (b * d2.Dot(w) - c * d1.Dot(w)) / det, t = (a * d2.Dot(w) - b * d1.Dot(w)) / det;
            return new LineSegment(line1.Origin.Plus(d1, s), line2.Origin.Plus(d2, t));
        }

        /// <summary>Null when the line is parallel to the plane.</summary>
        public static Point LineToPlane(Line line, GeometricPlane plane)
        {
            double dn = line.Direction.Dot(plane.Normal);
            if (Math.Abs(dn) <= 1e-12 * line.Direction.Length * plane.Normal.Length) return null;
            return line.Origin.Plus(line.Direction, line.Origin.To(plane.Origin).Dot(plane.Normal) / dn);
        }

        /// <summary>Null when the segment does not reach the plane.</summary>
        public static Point LineSegmentToPlane(LineSegment segment, GeometricPlane plane)
        {
            Point p = LineToPlane(new Line(segment.Point1, segment.Point2), plane);
            if (p == null) return null;
            double t = segment.Point1.To(p).Dot(segment.Point1.To(segment.Point2)) / segment.Point1.To(segment.Point2).Dot(segment.Point1.To(segment.Point2));
            return t < -1e-9 || t > 1 + 1e-9 ? null : p;
        }
    }
}
