/*
 * Models a weld as a flat strip in the XY plane (center segment, width and two end planes
 * perpendicular to its direction) and compares such strips. The constructor builds the strip from
 * the weld's end points; for T-connection welds it moves the center outward along the weld's
 * outward direction and keeps the unmultiplied width. Intersection returns the parts of a
 * parallel, nearby strip that stick out past this strip's ends, projected back onto that weld's 3D
 * line. IntersectionSegment tests whether a segment crosses or lies inside the strip.
 */
using System.Collections.Generic;

using Tekla.Structures.Geometry3d;

namespace x_AutoWelding
{
    class x_WeldArea
    {
        public x_Weld Weld;
        public double Z;
        public Line CenterLine;
        public LineSegment CenterSegment;
        public double Width;
        public GeometricPlane StartBorder;
        public GeometricPlane EndBorder;
        public Vector Dir;

        public Line WeldLine;

        public x_WeldArea (x_Weld w, double width)
        {
            Weld = w;
            // Z keeps the weld's height because all center geometry below is flattened to z = 0.
            Z = w.MiddlePoint.Z;

            // The strip is twice the given width, e.g. 6 gives 12.
            Width = 2 * width;
            WeldLine = x_New.Line (w.StartPoint, w.EndPoint);

            Point startCenterPoint = new Point (w.StartPoint.X, w.StartPoint.Y, 0);
            Point endCenterPoint = new Point (w.EndPoint.X, w.EndPoint.Y, 0);
            CenterSegment = x_New.LineSegment (startCenterPoint, endCenterPoint);
            CenterLine = x_New.Line (startCenterPoint, endCenterPoint);

            Dir = x_New.Vector (startCenterPoint, endCenterPoint);
            // Both border normals point away from the strip (start against Dir, end along it),
            // which IsOutSide and Intersection rely on.
            StartBorder = new GeometricPlane (startCenterPoint, x_Math.Opposite.VectorNew (Dir));
            EndBorder = new GeometricPlane (endCenterPoint, Dir);

            if (w.PartPos == x_Weld.RelativePosition.T_conn)
            {
                GeometricPlane oxyPlane = new GeometricPlane (new Point (0, 0, 0), new Vector (0, 0, 1));
                Vector translVector = x_Math.Projection.VectorNew (w.DirOut, oxyPlane);
                // The center is shifted by half the width plus 0.1 along DirOut with its Z
                // removed, so the strip sits beside the weld line instead of around it.
                x_Math.Translate.Segment (CenterSegment, translVector, width / 2 + 0.1);
                x_Math.Translate.Line (ref CenterLine, translVector, width / 2 + 0.1);

                Width = width;
            }
        }

        /// <summary>
        /// Returns null when the strips are not parallel, too far apart, or wholly beyond one end;
        /// otherwise a list that may be empty.
        /// </summary>
        public List<LineSegment> Intersection (x_WeldArea rec, x_View view)
        {
            List<LineSegment> intersectionSegmentList = new List<LineSegment> ();

            if (!x_Math.Vector.IsParallel (Dir, rec.Dir))
                return null;

            // Since the lines are parallel, this point-to-line distance is their spacing; two
            // 12-wide strips overlap only if it is at most 12.
            double dis = Distance.PointToLine (CenterSegment.Point1, rec.CenterLine);
            if (dis > (Width + rec.Width) / 2)
                return null;

            if (IsOutSide (StartBorder, rec.CenterSegment.Point1) &&
                IsOutSide (StartBorder, rec.CenterSegment.Point2))
                return null;
            if (IsOutSide (EndBorder, rec.CenterSegment.Point1) &&
                IsOutSide (EndBorder, rec.CenterSegment.Point2))
                return null;

            // Where rec crosses the start plane, the piece kept runs from the crossing to
            // whichever rec end lies past the border.
            Point inter = 
                Tekla.Structures.Geometry3d.Intersection.LineSegmentToPlane (rec.CenterSegment, StartBorder);
            if (inter != null)
            {
                LineSegment interSegment = new LineSegment ();
                interSegment.Point1 = inter;
                Vector tempVec = x_New.Vector (inter, rec.CenterSegment.Point1);
                if (x_Math.Vector.CoDirectionalStrong (tempVec, StartBorder.Normal))
                    interSegment.Point2 = rec.CenterSegment.Point1;
                else
                    interSegment.Point2 = rec.CenterSegment.Point2;

                // Short pieces are dropped; at scale 20 a piece must exceed 100.
                if (interSegment.Length () > 5 * view.Ref.Attributes.Scale)
                    intersectionSegmentList.Add (interSegment);
            }
            
            Point inter2 =
                Tekla.Structures.Geometry3d.Intersection.LineSegmentToPlane (rec.CenterSegment, EndBorder);
            if (inter2 != null)
            {
                LineSegment interSegment = new LineSegment ();
                interSegment.Point1 = inter2;
                Vector tempVec = x_New.Vector (inter2, rec.CenterSegment.Point1);
                if (x_Math.Vector.CoDirectionalStrong (tempVec, EndBorder.Normal))
                    interSegment.Point2 = rec.CenterSegment.Point1;
                else
                    interSegment.Point2 = rec.CenterSegment.Point2;

                if (interSegment.Length () > 5 * view.Ref.Attributes.Scale)
                    intersectionSegmentList.Add (interSegment);
            }

            foreach (LineSegment seg in intersectionSegmentList)
            {
                // Projecting onto rec's 3D weld line gives the results real heights again.
                seg.Point1 = Projection.PointToLine (seg.Point1, rec.WeldLine);
                seg.Point2 = Projection.PointToLine (seg.Point2, rec.WeldLine);
            }

            return intersectionSegmentList;
            
        }

        public bool IntersectionSegment (LineSegment segment)
        {
            // Perpendicular to Dir in the XY plane, used to offset the two strip edges.
            Vector pvector = new Vector (Dir.Y, -Dir.X, 0);
            LineSegment center1 = x_Math.Translate.SegmentNew (CenterSegment, pvector, 0.5 * Width);
            LineSegment center2 = x_Math.Translate.SegmentNew (CenterSegment, pvector, -0.5 * Width);

            if (x_Math.Intersection.SegmentAndSegment (segment, center1) != null)
                return true;
            if (x_Math.Intersection.SegmentAndSegment (segment, CenterSegment) != null)
                return true;
            if (x_Math.Intersection.SegmentAndSegment (segment, center2) != null)
                return true;

            Point midPoint = x_Math.Middel.Point (segment.Point1, segment.Point2);
            double dis = Distance.PointToLine (midPoint, CenterLine);
            double dis1 = Distance.PointToPlane (midPoint, StartBorder) +
                Distance.PointToPlane (midPoint, EndBorder);
            // For a midpoint between the end planes the two plane distances sum to the segment
            // length, so this allows 10 of slack; 0.6 of the width is a little beyond the
            // half-width edge.
            if (dis < Width * 0.6 && dis1 < CenterSegment.Length () + 10)
                return true;

            return false;
        }

        /// <summary>
        /// True when the point is on the plane or on its normal side, within Eps, so points on the
        /// border count as outside.
        /// </summary>
        private bool IsOutSide (GeometricPlane plane, Point p1)
        {
            Point p0 = plane.Origin;
            Vector n0 = plane.Normal;

            double flg = n0.X * (p1.X - p0.X) + n0.Y * (p1.Y - p0.Y) + n0.Z * (p1.Z - p0.Z);
            if (flg > -x_Const.Eps)
                return true;

            return false;
        }
    }
}
