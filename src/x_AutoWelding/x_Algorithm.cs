using System;
using System.Collections;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace x_AutoWelding
{
    /// <summary>
    /// Searches in lists of points (as solid intersections return them). A search that finds
    /// nothing returns null.
    /// </summary>
    static class x_Algorithm
    {
        public static class PointList
        {
            /// <summary>
            /// The point with the least distance, not farther than radius, other than exclude.
            /// </summary>
            static Point Nearest(ArrayList list, Func<Point, double> distance, double radius, Point exclude)
            {
                Point nearest = null;
                foreach (Point point in list)
                {
                    if (point != exclude && distance(point) <= radius && (nearest == null || distance(point) < distance(nearest)))
                        nearest = point;
                }
                return nearest;
            }

            public static Point NearestPoint(ArrayList list, Point p)
            {
                return Nearest(list, q => Distance.PointToPoint(p, q), double.MaxValue, null);
            }

            public static Point NearestPoint(ArrayList list, Point p, double radius)
            {
                return Nearest(list, q => Distance.PointToPoint(p, q), radius, null);
            }

            /// <summary>
            /// Also gives the next point after the nearest one (the other crossing of the same
            /// pass through a part), whatever its distance.
            /// </summary>
            public static Point NearestPoint(ArrayList list, Point p, double radius, out Point second)
            {
                Point nearest = NearestPoint(list, p, radius);
                second = nearest == null ? null : NearestPoint(list, p, nearest);
                return nearest;
            }

            public static Point NearestPoint(ArrayList list, Point p, Point exclude)
            {
                return Nearest(list, q => Distance.PointToPoint(p, q), double.MaxValue, exclude);
            }

            public static Point NearestPointToPlane(ArrayList list, GeometricPlane plane, double radius)
            {
                return Nearest(list, q => Distance.PointToPlane(q, plane), radius, null);
            }

            public static Point NearestPointToPlane(ArrayList list, GeometricPlane plane, Point exclude)
            {
                return Nearest(list, q => Distance.PointToPlane(q, plane), double.MaxValue, exclude);
            }

            public static ArrayList NearestPointList(ArrayList list, Point p, double radius)
            {
                return new ArrayList(list.Cast<Point>().Where(q => Distance.PointToPoint(p, q) <= radius).ToArray());
            }

            /// <summary>
            /// The centre of gravity of the points.
            /// </summary>
            public static Point PointListCOG(ArrayList list)
            {
                if (list.Count == 0) return null;
                Point[] points = list.Cast<Point>().ToArray();
                return new Point(points.Average(q => q.X), points.Average(q => q.Y), points.Average(q => q.Z));
            }
        }
    }
}
