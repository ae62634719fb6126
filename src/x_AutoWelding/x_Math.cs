using System;
using System.Collections;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using T3D = Tekla.Structures.Geometry3d;

namespace x_AutoWelding
{
    /// <summary>
    /// Tolerance for lengths (and, in radians, for angles).
    /// </summary>
    static class x_Const
    {
        public const double Eps = 0.001;
    }

    /// <summary>
    /// Geometry helpers in groups. Every translation moves along the unit direction of the vector
    /// by the given distance, whatever the vector's length.
    /// </summary>
    static class x_Math
    {
        #region Middel
        public static class Middel
        {
            public static Point Point(Point p1, Point p2)
            {
                return new Point((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2, (p1.Z + p2.Z) / 2);
            }
        }
        #endregion

        #region Translate
        public static class Translate
        {
            /// <summary>
            /// Moves the point itself; a zero vector leaves it where it is.
            /// </summary>
            public static void Point(Point p, T3D.Vector v, double distance)
            {
                double length = Vector.Length(v);
                if (length == 0) return;
                p.Translate(v.X * distance / length, v.Y * distance / length, v.Z * distance / length);
            }

            public static Point PointNew(Point p, T3D.Vector v, double distance)
            {
                Point result = x_New.Point(p);
                Point(result, v, distance);
                return result;
            }

            public static void Segment(LineSegment segment, T3D.Vector v, double distance)
            {
                Point(segment.Point1, v, distance);
                Point(segment.Point2, v, distance);
            }

            public static LineSegment SegmentNew(LineSegment segment, T3D.Vector v, double distance)
            {
                LineSegment result = x_New.LineSegment(segment);
                Segment(result, v, distance);
                return result;
            }

            public static void Line(ref Line line, T3D.Vector v, double distance)
            {
                line = LineNew(line, v, distance);
            }

            public static Line LineNew(Line line, T3D.Vector v, double distance)
            {
                return new Line(PointNew(line.Origin, v, distance), x_New.Vector(line.Direction));
            }
        }
        #endregion

        #region Opposite
        public static class Opposite
        {
            public static T3D.Vector VectorNew(T3D.Vector v)
            {
                return new T3D.Vector(-v.X, -v.Y, -v.Z);
            }

            public static void Vector(T3D.Vector v)
            {
                v.X = -v.X;
                v.Y = -v.Y;
                v.Z = -v.Z;
            }
        }
        #endregion

        #region Projection
        public static class Projection
        {
            /// <summary>
            /// The part of v lying in the plane; the plane's normal need not be a unit vector.
            /// </summary>
            public static T3D.Vector VectorNew(T3D.Vector v, GeometricPlane plane)
            {
                T3D.Vector n = plane.Normal;
                double k = Vector.Dot(v, n) / Vector.Dot(n, n);
                return new T3D.Vector(v.X - k * n.X, v.Y - k * n.Y, v.Z - k * n.Z);
            }

            public static void Line(Line line, GeometricPlane plane)
            {
                line.Origin = T3D.Projection.PointToPlane(line.Origin, plane);
                line.Direction = VectorNew(line.Direction, plane);
            }
        }
        #endregion

        #region Transform
        public static class Transform
        {
            /// <summary>
            /// A direction through the matrix, without its translation.
            /// </summary>
            public static T3D.Vector VectorNew(T3D.Vector v, Matrix matrix)
            {
                return x_New.Vector(matrix.Transform(new Point()), matrix.Transform(x_New.Point(v)));
            }
        }
        #endregion

        #region Vector
        public static class Vector
        {
            public static double Dot(T3D.Vector v1, T3D.Vector v2)
            {
                return v1.X * v2.X + v1.Y * v2.Y + v1.Z * v2.Z;
            }

            public static double Length(T3D.Vector v)
            {
                return Math.Sqrt(Dot(v, v));
            }

            public static bool IsZero(T3D.Vector v)
            {
                return Length(v) < x_Const.Eps;
            }

            /// <summary>
            /// The angle between the vectors in radians, 0..PI.
            /// </summary>
            public static double Angle_180(T3D.Vector v1, T3D.Vector v2)
            {
                return Math.Acos(Math.Max(-1, Math.Min(1, Dot(v1, v2) / (Length(v1) * Length(v2)))));
            }

            /// <summary>
            /// The angle between the lines of the vectors in radians, 0..PI/2.
            /// </summary>
            public static double Angle_90(T3D.Vector v1, T3D.Vector v2)
            {
                double angle = Angle_180(v1, v2);
                return Math.Min(angle, Math.PI - angle);
            }

            /// <summary>
            /// True for vectors along one line, of the same or of opposite direction.
            /// </summary>
            public static bool IsParallel(T3D.Vector v1, T3D.Vector v2)
            {
                return Angle_90(v1, v2) < x_Const.Eps;
            }

            public static bool IsOrtogonal(T3D.Vector v1, T3D.Vector v2)
            {
                return Angle_90(v1, v2) > Math.PI / 2 - x_Const.Eps;
            }

            public static bool CoDirectionalStrong(T3D.Vector v1, T3D.Vector v2)
            {
                return Angle_180(v1, v2) < x_Const.Eps;
            }

            public static T3D.Vector Summ(T3D.Vector v1, T3D.Vector v2)
            {
                return new T3D.Vector(v1.X + v2.X, v1.Y + v2.Y, v1.Z + v2.Z);
            }
        }
        #endregion

        #region Intersection
        public static class Intersection
        {
            /// <summary>
            /// Far enough to reach through any part from a point of the line.
            /// </summary>
            const double Far = 100000;

            /// <summary>
            /// Every crossing of the line with the solid, on both sides of p (a point of the line).
            /// </summary>
            public static ArrayList SolidAndLine(Solid solid, Line line, Point p)
            {
                return solid.Intersect(Translate.PointNew(p, line.Direction, -Far), Translate.PointNew(p, line.Direction, Far));
            }

            /// <summary>
            /// The points of the solid's section by the plane.
            /// </summary>
            public static ArrayList SolidAndPlaneArray(Solid solid, GeometricPlane plane)
            {
                T3D.Vector u = plane.Normal.Cross(new T3D.Vector(1, 0, 0));
                if (Vector.IsZero(u))
                    u = plane.Normal.Cross(new T3D.Vector(0, 1, 0));
                T3D.Vector w = plane.Normal.Cross(u);
                return solid.Intersect(plane.Origin, Translate.PointNew(plane.Origin, u, 1), Translate.PointNew(plane.Origin, w, 1));
            }

            /// <summary>
            /// The crossing of two segments in the XY plane, or null when they do not cross.
            /// </summary>
            public static object SegmentAndSegment(LineSegment s1, LineSegment s2)
            {
                double dx1 = s1.Point2.X - s1.Point1.X, dy1 = s1.Point2.Y - s1.Point1.Y;
                double dx2 = s2.Point2.X - s2.Point1.X, dy2 = s2.Point2.Y - s2.Point1.Y;
                double det = dx1 * dy2 - dy1 * dx2;
                if (det == 0) return null;
                double ex = s2.Point1.X - s1.Point1.X, ey = s2.Point1.Y - s1.Point1.Y;
                double t = (ex * dy2 - ey * dx2) / det, u = (ex * dy1 - ey * dx1) / det;
                if (t < 0 || t > 1 || u < 0 || u > 1) return null;
                return new Point(s1.Point1.X + t * dx1, s1.Point1.Y + t * dy1, 0);
            }
        }
        #endregion

        #region Compare
        public static class Compare
        {
            public static bool Points(Point p1, Point p2)
            {
                return Distance.PointToPoint(p1, p2) < x_Const.Eps;
            }
        }
        #endregion

        #region Convert
        public static class Convert
        {
            /// <summary>
            /// The value rounded to a whole unit, the same text in every culture.
            /// </summary>
            public static string RoundToString(double value)
            {
                return ((long)Math.Round(value)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }
        #endregion
    }
}
