/*
 * Static factory helpers that build new Tekla geometry and model objects from the coordinates of
 * existing ones: points, contour points with chamfers, vectors, lines, segments, planes and
 * coordinate systems. Each helper copies X, Y and Z into newly constructed objects and never hands
 * back an argument, so later edits to a result do not reach the input's coordinate objects.
 */
using System;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;

namespace x_AutoWelding
{
    // Расширения для некоторых классов Model и Geometry
    static class x_New
    {
        public static Point Point(ContourPoint point)
        {
            return new Point(point.X, point.Y, point.Z);
        }
        public static Point Point(Point point)
        {
            return new Point(point.X, point.Y, point.Z);
        }

        public static Point Point(Vector vector)
        {
            return new Point(vector.X, vector.Y, vector.Z);
        }

        /// <summary>
        /// A null chamfer gives a default-constructed Chamfer. Otherwise type, X, Y, DZ1 and DZ2
        /// are copied into a new one, so the contour point never shares the caller's chamfer.
        /// </summary>
        public static ContourPoint ContourPoint(Point p, Chamfer ch)
        {
            Chamfer chamfer = new Chamfer();
            if (ch != null)
            {
                chamfer.Type = ch.Type;
                chamfer.X = ch.X;
                chamfer.Y = ch.Y;
                chamfer.DZ1 = ch.DZ1;
                chamfer.DZ2 = ch.DZ2;
            }

            // Point(p) here calls this class's own Point overload, not the type constructor, which
            // gives the contour point its own copy of the coordinates.
            return new ContourPoint(Point(p), chamfer);
        }

        /// <summary>
        /// Clones a contour point, chamfer included, by routing through the overload above.
        /// </summary>
        public static ContourPoint ContourPoint(ContourPoint cp)
        {
            return ContourPoint(new Point(cp.X, cp.Y, cp.Z), cp.Chamfer);
        }

        /// <summary>
        /// Returns a chamfer set to CHAMFER_NONE with all four sizes at zero.
        /// </summary>
        public static Chamfer Chamfer()
        {
            return new Chamfer()
            {
                Type = Tekla.Structures.Model.Chamfer.ChamferTypeEnum.CHAMFER_NONE,
                X = 0,
                Y = 0,
                DZ1 = 0,
                DZ2 = 0
            };
        }

        /// <summary>
        /// Origin and normal are copied component by component, so the new plane shares no Point or
        /// Vector with the input.
        /// </summary>
        public static GeometricPlane GeometricPlane(GeometricPlane plane)
        {
            return new GeometricPlane(new Point(plane.Origin.X, plane.Origin.Y, plane.Origin.Z), new Vector(plane.Normal.X, plane.Normal.Y, plane.Normal.Z));
        }

        public static GeometricPlane GeometricPlane(Point origin, Vector normal)
        {
            return new GeometricPlane(new Point(origin.X, origin.Y, origin.Z), new Vector(normal.X, normal.Y, normal.Z));
        }

        public static Vector Vector(Point point)
        {
            return new Vector(point.X, point.Y, point.Z);
        }

        public static Vector Vector(Vector vector)
        {
            return new Vector(vector.X, vector.Y, vector.Z);
        }

        /// <summary>
        /// The direction is end minus begin, so begin (1,2,0) and end (4,6,0) give (3,4,0).
        /// </summary>
        public static Vector Vector(Point begin, Point end)
        {
            return new Vector(end.X - begin.X, end.Y - begin.Y, end.Z - begin.Z);
        }

        public static Vector Vector(Point begin, ContourPoint end)
        {
            return new Vector(end.X - begin.X, end.Y - begin.Y, end.Z - begin.Z);
        }

        public static Vector Vector(ContourPoint begin, ContourPoint end)
        {
            return new Vector(end.X - begin.X, end.Y - begin.Y, end.Z - begin.Z);
        }

        public static Line Line(Line line)
        {
            return new Line(new Point(line.Origin.X, line.Origin.Y, line.Origin.Z), new Vector(line.Direction.X, line.Direction.Y, line.Direction.Z));
        }

        public static Line Line(Point origin, Vector dir)
        {
            return new Line(new Point(origin.X, origin.Y, origin.Z), new Vector(dir.X, dir.Y, dir.Z));
        }

        /// <summary>
        /// The line is built from copies of the segment's two endpoints, so it passes through both
        /// of them.
        /// </summary>
        public static Line Line(LineSegment segment)
        {
            return new Line(new Point(segment.Point1.X, segment.Point1.Y, segment.Point1.Z), new Point(segment.Point2.X, segment.Point2.Y, segment.Point2.Z));
        }

        public static Line Line(Point p1, Point p2)
        {
            return new Line(new Point(p1.X, p1.Y, p1.Z), new Point(p2.X, p2.Y, p2.Z));
        }

        public static Line Line(ContourPoint cp1, ContourPoint cp2)
        {
            return new Line(new Point(cp1.X, cp1.Y, cp1.Z), new Point(cp2.X, cp2.Y, cp2.Z));
        }

        /// <summary>
        /// Endpoints go through Point(...), so the segment holds copies and not the caller's
        /// points.
        /// </summary>
        public static LineSegment LineSegment(Point p1, Point p2)
        {
            return new LineSegment(Point(p1), Point(p2));
        }

        public static LineSegment LineSegment(LineSegment segment)
        {
            return new LineSegment(Point(segment.Point1), Point(segment.Point2));
        }

        public static LineSegment LineSegment(ContourPoint cp1, ContourPoint cp2)
        {
            return new LineSegment(new Point(cp1.X, cp1.Y, cp1.Z), new Point(cp2.X, cp2.Y, cp2.Z));
        }
        // Конструкторы
        public static CoordinateSystem CoordinateSystem(Point origin, Vector axisX, Vector axisY)
        {
            // Origin and both axes are copied as given, with no normalization or orthogonality
            // check on the axes.
            return new CoordinateSystem()
            {
                Origin = Point(origin),
                AxisX = Vector(axisX),
                AxisY = Vector(axisY)
            };
        }

    }
}
