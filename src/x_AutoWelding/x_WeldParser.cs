/*
 * Turns one Tekla weld into a list of x_Weld segments, each with end points, a type, a mark text,
 * a size and direction vectors. The constructor walks every edge of every weld polygon, maps it to
 * global coordinates, builds its type and mark, and drops edges that are too small or too short.
 * WeldLocation then probes the two welded parts with lines built on one part and cut against the
 * other part's solid. It tries a fixed sequence of connection tests (simple, half-T,
 * corner-to-corner) and uses the ray test in Default as a fallback. The fields fld_checkLength and
 * fld_checkedPart carry state from the side-line step to the end-trim in CheckWeldLength, and they
 * stay set between segments of the same parser.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using SelviNix.EvdaRo.DrawWeldPlugins.Utilities;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Model.Welding;
using Tekla.Structures.Model.Operations;




namespace x_AutoWelding
{
    /// <summary>
    /// All parsing happens in the constructor. Afterwards WeldList holds the results, and
    /// CalcNormalSite can be called per segment with the owning assembly.
    /// </summary>
    class x_WeldParser
    {
        /// <summary>
        /// Filled only by the constructor, with at most one entry per polygon edge. Edges are
        /// skipped for small size or short length, so the list may be empty.
        /// </summary>
        public List<x_Weld> WeldList; 



        #region Parser
        public x_WeldParser(BaseWeld weld)
        {
            
            WeldList = new List<x_Weld>();
            // Holds the AroundWeld value of the previous kept segment. It only becomes true after
            // a segment has been kept, so an around weld keeps its mark on the first segment and
            // every later segment gets an empty mark.
            bool isRound = false;
            ArrayList geometries = weld.GetWeldGeometries();
            CoordinateSystem wCS = weld.GetCoordinateSystem();
            // MatrixFactory.FromCoordinateSystem gives the transform from the weld's local
            // coordinates to global ones. Each polygon point goes through it before any geometry
            // test.
            Matrix i2w = MatrixFactory.FromCoordinateSystem(wCS);


            foreach (WeldGeometry geom in geometries)
            {
                foreach (Polygon polygon in geom.Polygons)
                {
                    // Only consecutive point pairs become segments, so a polygon with n points
                    // yields n-1 edges. No closing edge from the last point back to the first is
                    // made, and a polygon with fewer than two points yields none.
                    for (int i = 0; i < polygon.Points.Count - 1; i++)
                    {
                        Point p1 = i2w.Transform(polygon.Points[i] as Point);
                        Point p2 = i2w.Transform(polygon.Points[i + 1] as Point);
                        x_Weld w = new x_Weld();
                        w.StartPoint = p1;
                        w.EndPoint = p2;
                        // Site, Type and Mark are filled before the size check because SetMark is
                        // what sets w.Size.
                        w.Site = GetWeldPlace(weld);
                        SetType(weld, geom, w);
                        SetMark(weld, geom, w);
                        // Size is rounded to two decimals in SetMark before this test. For
                        // example, 0.999 rounds to 1 and is dropped. A dropped edge does not
                        // update isRound.
                        if (w.Size <= 1) continue;
                        if (isRound)
                        {
                            w.Mark = "";
                        }
                        w.isRound = weld.AroundWeld;

                        // Assigned after the mark check, so it only affects the segments that
                        // follow this one.
                        isRound = weld.AroundWeld;

                        x_Profile.Type main = x_Profile.GetProfileType(weld.MainObject as Part);
                        x_Profile.Type sec = x_Profile.GetProfileType(weld.SecondaryObject as Part);
                        // Edges shorter than 20 are dropped only when neither part is CHS or D.
                        // For example, a 15-long edge between two plates is skipped but is kept if
                        // either part is a CHS.
                        if (main != x_Profile.Type.CHS && main != x_Profile.Type.D &&
                            sec != x_Profile.Type.CHS && sec != x_Profile.Type.D)
                        {

                            if (Distance.PointToPoint(p1, p2) >= 20)
                            {
                                CalcWeldDir(weld, p1, p2, w);
                                WeldList.Add(w);
                            }
                        }
                        else
                        {
                            CalcWeldDir(weld, p1, p2, w);
                            WeldList.Add(w);
                        }
                    }
                }   
            }
        }

        /// <summary>
        /// Defaults to Shop and switches to Site only when ShopWeld is false.
        /// </summary>
        private x_Weld.Place GetWeldPlace(BaseWeld weldRef)
        {
            x_Weld.Place type = x_Weld.Place.Shop;
            if (!weldRef.ShopWeld)
            {
                type = x_Weld.Place.Site;
            }
            return type;
        }

        /// <summary>
        /// Only the Above and Below positions set Type. Any other position leaves Type at whatever
        /// x_Weld starts with.
        /// </summary>
        private void SetType(BaseWeld weld, WeldGeometry geom, x_Weld w)
        {
            if (geom.Position == WeldSeamPositionEnum.Above)
            {
                w.Type = WeldTypeByTekla(weld.TypeAbove);

            }
            if (geom.Position == WeldSeamPositionEnum.Below)
            {
                w.Type = WeldTypeByTekla(weld.TypeBelow);

            }
            // Butt welds never get the triangle symbol. Other types keep their current Triangle
            // value.
            if (w.Type == x_Weld.TypeW.Butt)
            {
                w.Triangle = false;
            }
        }
        /// <summary>
        /// Builds the mark text from the same side (Above or Below) as the geometry, in a fixed
        /// order: prefix, custom prefix, size, length, postfix. Example: size 6, no prefix flags,
        /// isLength on, side length 0 and report LENGTH 123.7 give "6-123".
        /// </summary>
        private void SetMark(BaseWeld weld, WeldGeometry geom, x_Weld w)
        {
            string prefix = "";
            double l = 0;
            if (geom.Position == WeldSeamPositionEnum.Above)
            {
                prefix = weld.PrefixAboveLine;
                // Rounding to two decimals fixes both the size shown in the mark and the size<=1
                // cut in the constructor. For example, 5.678 becomes 5.68.
                w.Size = Math.Round(weld.SizeAbove, 2);
                l = weld.LengthAbove;
            }
            if (geom.Position == WeldSeamPositionEnum.Below)
            {
                prefix = weld.PrefixBelowLine;
                w.Size = Math.Round(weld.SizeBelow, 2);
                l = weld.LengthBelow;
            }






            // This is an assignment, not an append. When isPrefixMod is on, the model prefix
            // replaces any earlier Mark; when it is off, the mark grows from x_Weld's starting
            // Mark.
            if (x_AutoWeldParams.Mark.isPrefixMod)
            {

                w.Mark = prefix;
            }

            if (x_AutoWeldParams.Mark.isPrefixCustom)
            {
                w.Mark += x_AutoWeldParams.Mark.Prefix;
            }


            if (x_AutoWeldParams.Mark.isSize)
            {
                // Uses the rounded size, so 6.0 prints as "6". CalcAutoSize may replace the text
                // with a table value, with the weld's own value, or with "".
                string size = w.Size.ToString();
                if (x_AutoWeldParams.Mark.isAutoSize)
                {
                    size = CalcAutoSize(weld, size);
                }
                w.Mark += size;
            }

            if (x_AutoWeldParams.Mark.isLength)
            {
                double length = 0;
                // The report LENGTH is used only when the side's own length l is 0 or less. It is
                // truncated by the int cast (123.7 gives "-123"), while a positive l is printed as
                // is (50 gives "-50").
                weld.GetReportProperty("LENGTH", ref length);
                int intLength = (int)length;
                if (l > 0)
                    w.Mark += "-" + l.ToString();
                else
                    w.Mark += "-" + intLength.ToString();

            }
            if (x_AutoWeldParams.Mark.isPostfix)
            {
                w.Mark += x_AutoWeldParams.Mark.Postfix;
            }

        }


        /// <summary>
        /// Locates the segment first. The length trim runs next, on the unshifted midpoint, and
        /// only then is MiddlePoint moved for the triangle symbol.
        /// </summary>
        private void CalcWeldDir(BaseWeld weld, Point p1, Point p2, x_Weld w)
        {
            WeldLocation(weld, p1, p2, w);
            // fld_checkLength is set true by WeldSideLine_Part and false by Default. Its value can
            // therefore come from an earlier segment when neither of them ran for this one.
            if (fld_checkLength)
                CheckWeldLength(w);
            //----------  triangle point  ---------------------------------------
            if (w.MiddlePoint != null)
            {
                Vector v = x_New.Vector(w.StartPoint, w.EndPoint);
                // The shift is 15% of the segment length along start-to-end. For example, a
                // 200-long weld gives 30, which moves the triangle point off the exact centre
                // toward the end.
                double length = Distance.PointToPoint(w.StartPoint, w.EndPoint) * 0.15;
                x_Math.Translate.Point(w.MiddlePoint, v, length);
            }
        }

        /// <summary>
        /// Maps each Tekla weld type to one of four symbol kinds. Fillet and any unlisted type map
        /// to L. Single-V, broad-root V, U and flare-V map to W. Single-bevel, broad-root bevel, J
        /// and flare-bevel map to V. Square butt maps to Butt.
        /// </summary>
        private x_Weld.TypeW WeldTypeByTekla(BaseWeld.WeldTypeEnum type)
        {
            switch (type)
            {

                case BaseWeld.WeldTypeEnum.WELD_TYPE_FILLET:
                    return x_Weld.TypeW.L;
                case BaseWeld.WeldTypeEnum.WELD_TYPE_BEVEL_GROOVE_SINGLE_V_BUTT:
                    return x_Weld.TypeW.W;
                case BaseWeld.WeldTypeEnum.WELD_TYPE_BEVEL_GROOVE_SINGLE_BEVEL_BUTT:
                    return x_Weld.TypeW.V;
                case BaseWeld.WeldTypeEnum.WELD_TYPE_SQUARE_GROOVE_SQUARE_BUTT:
                    return x_Weld.TypeW.Butt;
                case BaseWeld.WeldTypeEnum.WELD_TYPE_SINGLE_V_BUTT_WITH_BROAD_ROOT_FACE:
                    return x_Weld.TypeW.W;
                case BaseWeld.WeldTypeEnum.WELD_TYPE_SINGLE_BEVEL_BUTT_WITH_BROAD_ROOT_FACE:
                    return x_Weld.TypeW.V;
                case BaseWeld.WeldTypeEnum.WELD_TYPE_U_GROOVE_SINGLE_U_BUTT:
                    return x_Weld.TypeW.W;
                case BaseWeld.WeldTypeEnum.WELD_TYPE_J_GROOVE_J_BUTT:
                    return x_Weld.TypeW.V;
                case BaseWeld.WeldTypeEnum.WELD_TYPE_FLARE_V_GROOVE:
                    return x_Weld.TypeW.W;
                case BaseWeld.WeldTypeEnum.WELD_TYPE_FLARE_BEVEL_GROOVE:
                    return x_Weld.TypeW.V;
                default:
                    return x_Weld.TypeW.L;
            }
        }

        #endregion
        #region  Auto sizeWeld
        /// <summary>
        /// Chooses a weld size from x_AutoWeldParams.Table using the thickness of the governing
        /// part: the thicker one for tMax, the thinner one for tMin. It returns "" when that part's
        /// profile type is not in ProfileList.
        /// </summary>
        public static string CalcAutoSize(BaseWeld weld, string wsize)
        {
            Part part1 = weld.MainObject as Part;
            Part part2 = weld.SecondaryObject as Part;
            x_Profile.Type type1 = x_Profile.GetProfileType(part1);
            x_Profile.Type type2 = x_Profile.GetProfileType(part2);
            double thickness1 = x_Profile.GetThickness(part1, type1);
            double thickness2 = x_Profile.GetThickness(part2, type2);
            int index = 0;
            if (x_AutoWeldParams.TableType == x_TableType.tMax)
            {
                // With equal thicknesses neither check applies, so the profile list is not
                // consulted and the table lookup goes ahead.
                if (thickness1 > thickness2 && !x_AutoWeldParams.ProfileList.Contains(type1))
                {
                    return "";
                }
                if (thickness2 > thickness1 && !x_AutoWeldParams.ProfileList.Contains(type2))
                {
                    return "";
                }
                // The cast cuts off the fraction, e.g. 11.8 and 16.4 give index 16.
                index = (int)Math.Max(thickness1, thickness2);

            }
            if (x_AutoWeldParams.TableType == x_TableType.tMin)
            {
                if (thickness1 < thickness2 && !x_AutoWeldParams.ProfileList.Contains(type1))
                {
                    return "";
                }
                if (thickness2 < thickness1 && !x_AutoWeldParams.ProfileList.Contains(type2))
                {
                    return "";
                }
                // If TableType is neither tMax nor tMin, index stays 0 and Table[0] is used.
                index = (int)Math.Min(thickness1, thickness2);

            }
            // A part thicker than the table reaches uses the table's last size.
            index = Math.Min(index, x_AutoWeldParams.Table.Length - 1);

            // The table is indexed by whole thickness. For example, thicknesses 10 and 12 under
            // tMax read Table[12], or the last entry if the table is shorter.
            string resultSize = x_AutoWeldParams.Table[index].ToString();
            // In Value mode a size typed on the weld that differs from AutoSizeText wins over
            // the table value. Only a weld still carrying AutoSizeText gets the table size.
            if (x_AutoWeldParams.AutoSizeType == x_AutoSizeType.Value && x_AutoWeldParams.AutoSizeText.ToString() != wsize)
            {
                resultSize = wsize;
            }

            return resultSize;
        }
        #endregion

        #region Process
        /// <summary>
        /// Builds side-line probes on each part against the other part and runs the connection
        /// tests in a fixed order. The first test that returns true decides the segment's points,
        /// directions and PartPos. Default runs only when all tests fail.
        /// </summary>
        private void WeldLocation(BaseWeld weldRef, Point p1, Point p2, x_Weld w)
        {
            
            List<Part> parts = new List<Part>();

            Part main = weldRef.MainObject as Part;
            Part sec = weldRef.SecondaryObject as Part;
            ContourPlate main_cp = weldRef.MainObject as ContourPlate;
            ContourPlate sec_cp = weldRef.SecondaryObject as ContourPlate;


            // A contour plate is placed first so that its plate-based side lines are tried first.
            // The secondary plate wins when both parts are plates. With no plate, the secondary
            // part still goes first.
            if (sec_cp != null)
            {
                parts.Add(sec);
                parts.Add(main);
            }
            else if (main_cp != null)
            {
                parts.Add(main);
                parts.Add(sec);
            }
            else
            {
                parts.Add(sec);
                parts.Add(main);
            }

            SideLines lines1 = WeldSideLine(parts[0], parts[1], weldRef, p1, p2);
            if (SimplConnection(lines1, w, p1, p2))
                return;

            // lines2 is built only when the first simple test fails. Each WeldSideLine call that
            // yields lines also overwrites fld_checkedPart with the part being probed.
            SideLines lines2 = WeldSideLine(parts[1], parts[0], weldRef, p1, p2);
            if (SimplConnection(lines2, w, p1, p2))
                return;




            // The half-T test is run both ways with the parts and their side lines swapped. The
            // corner test and Default run only in one orientation.
            if (Connection_Half_T(parts[0], parts[1], lines1, lines2, w, p1, p2))
                return;
            if (Connection_Half_T(parts[1], parts[0], lines2, lines1, w, p1, p2))
                return;

            if (Connection_ConerToConer(parts[0], parts[1], lines1, lines2, w, p1, p2))
                return;
            

            Default(parts[0], parts[1], weldRef, w, p1, p2);

        }
        /// <summary>
        /// Calculates the sidelines of a weld on the specified part.
        /// </summary>
        /// <param name="part1">The part to calculate weld sidelines on.</param>
        /// <param name="part2">The other part, whose solid is intersected with the sidelines.</param>
        /// <param name="weldRef">The reference object for the weld.</param>
        /// <param name="p1">Координаты первой точки сварки</param>
        /// <param name="p2">Координаты второй точки сварки</param>
        private SideLines WeldSideLine(Part part1, Part part2, BaseWeld weldRef, Point p1, Point p2)
        {
            SideLines lines = null;
            ContourPlate cp = part1 as ContourPlate;
            if (cp != null)
                lines = WeldSideLine_ContourPlate(cp, weldRef, p1, p2);
            else
                lines = WeldSideLine_Part(part1, weldRef, p1, p2);

            // lines is null when WeldSideLine_Part finds no wall on part1, and all later tests
            // then treat that side as absent.
            if (lines == null) return lines;
            // Search radius for accepting an intersection with the other part. Hits farther than
            // 30 from the probe origin count as no contact.
            double step = 30;
            //-------  Intersect above line with other plate  ------
            Solid floor = part2.GetSolid();
            ArrayList IntList = x_Math.Intersection.SolidAndLine(floor, lines.Above, lines.Above.Origin);
            // PA_0 is the hit on the other part nearest the Above line's origin within the step.
            // PA_1 is a second hit returned through the out parameter, and the pair later gives
            // the outward direction.
            lines.PA_0 = x_Algorithm.PointList.NearestPoint(IntList, lines.Above.Origin, step, out lines.PA_1);

            IntList = x_Math.Intersection.SolidAndLine(floor, lines.AboveEdge, lines.AboveEdge.Origin);
            lines.PA_corner = x_Algorithm.PointList.NearestPoint(IntList, lines.AboveEdge.Origin, step);

            //----------- adjust middle above line  -------------
            if (lines.PA_0 != null && lines.PA_corner != null)
            {
                // When both the Above line and the Above edge touch the other part, the line
                // through those two hits lies along that part's face. Middle, BelowEdge and Below
                // are re-originated on it, so their later probes start at the face.
                Line line = x_New.Line(lines.PA_0, lines.PA_corner);
                lines.Middle.Origin = Intersection.LineToLine(line, lines.Middle).Point1;
                lines.BelowEdge.Origin = Intersection.LineToLine(line, lines.BelowEdge).Point1;
                lines.Below.Origin = Intersection.LineToLine(line, lines.Below).Point1;
            }


            //-------  Intersect middle line with other plate  ------
            IntList = x_Math.Intersection.SolidAndLine(floor, lines.Middle, lines.Middle.Origin);
            lines.PM = x_Algorithm.PointList.NearestPoint(IntList, lines.Middle.Origin, step);

            //-------  Intersect below line with other plate  ------
            IntList = x_Math.Intersection.SolidAndLine(floor, lines.Below, lines.Below.Origin);
            lines.PB_0 = x_Algorithm.PointList.NearestPoint(IntList, lines.Below.Origin, step, out lines.PB_1);

            IntList = x_Math.Intersection.SolidAndLine(floor, lines.BelowEdge, lines.BelowEdge.Origin);
            lines.PB_corner = x_Algorithm.PointList.NearestPoint(IntList, lines.BelowEdge.Origin, step);


            //-------  Intersect floor plane with middle line   ------
            double wlength = Distance.PointToPoint(p1, p2);
            Vector v_dir = x_New.Vector(p1, p2);
            Point pcentr = x_Math.Middel.Point(p1, p2);
            x_Math.Translate.Point(pcentr, v_dir, wlength / 4);                 // point translate in side

            Vector v1 = x_New.Vector(lines.Above.Origin, lines.Below.Origin);
            Line cross = x_New.Line(pcentr, v1);
            IntList = x_Math.Intersection.SolidAndLine(floor, cross, cross.Origin);
            // The search radius grows by half the plate thickness, for example 30 + 5 = 35 for a
            // 10-thick plate, because the probe starts mid-thickness.
            lines.P_Cros_0 = x_Algorithm.PointList.NearestPoint(IntList, pcentr, step + lines.Thickness / 2);

            //------------  Intersect cross line with back plane ------------
            Vector v_out = null;
            // The outward vector comes from the Above hits when both exist, and otherwise from the
            // Below hits. Without either pair, P_Cros_1 stays null.
            if (lines.PA_0 != null && lines.PA_1 != null)
                v_out = x_New.Vector(lines.PA_1, lines.PA_0);
            else if (lines.PB_0 != null && lines.PB_1 != null)
                v_out = x_New.Vector(lines.PB_1, lines.PB_0);
            if (v_out != null)
            {
                // The cross probe is shifted one step out along that vector to look for a back
                // plate beyond the first contact. P_Cros_1 then rules out the half-T and corner
                // tests.
                x_Math.Translate.Line(ref cross, v_out, step);
                IntList = x_Math.Intersection.SolidAndLine(floor, cross, cross.Origin);
                lines.P_Cros_1 = x_Algorithm.PointList.NearestPoint(IntList,
                                    cross.Origin, step + lines.Thickness / 2);
            }

            // Records which part these side lines were built on. The third simple test and
            // CheckWeldLength read it.
            fld_checkedPart = part1;



            //---------  Reconstructing floor plate lines  ------------
            if (lines.PA_0 != null && lines.PB_0 != null &&
                lines.PA_corner == null && lines.PB_corner == null && lines.PM == null)

            {
                // When only the outer Above and Below probes hit the other part, the corners are
                // rebuilt. They are the points where the line through PA_0 and PB_0 meets the two
                // edges, so the first simple test can then match.
                Line connect_Floor_Plate = x_New.Line(lines.PA_0, lines.PB_0);
                lines.PA_corner = Intersection.LineToLine(connect_Floor_Plate, lines.AboveEdge).Point1;
                lines.PB_corner = Intersection.LineToLine(connect_Floor_Plate, lines.BelowEdge).Point1;
            }





            return lines;
        }

        /// <summary>
        /// Calculates the sidelines of a contour plate for a weld.
        /// </summary>
        /// <param name="plate"></param>
        /// <param name="weldRef"></param>
        /// <param name="p1">Координаты первой точки сварки</param>
        /// <param name="p2">Координаты второй точки сварки</param>
        private SideLines WeldSideLine_ContourPlate(ContourPlate plate, BaseWeld weldRef, Point p1, Point p2)
        {
            // Treats the plane through the plate's coordinate origin, normal to its OZ axis, as
            // the mid-plane. The weld midpoint's offset from that plane decides which face is
            // "above".
            Point w1 = x_Math.Middel.Point(p1, p2);             //weld middle point
            Vector v1 = x_New.Vector(p1, p2);                   //weld direction vector
            x_CoordinateSystem pCS = new x_CoordinateSystem(plate);
            double thickness = x_Profile.GetPlateThickness(plate);
            GeometricPlane pPlane = x_New.GeometricPlane(pCS.Origin, pCS.AxisOZ);
            Point w = Projection.PointToPlane(w1, pPlane);
            Vector wV = x_New.Vector(w, w1);
            // A weld midpoint lying exactly on the mid-plane gives a zero vector, so the plate's
            // OZ axis is used as the above side instead.
            if (x_Math.Vector.IsZero(wV)) wV = pCS.AxisOZ;
            double correction = 3;

            SideLines lines = new SideLines();
            lines.Thickness = thickness;
            // Middle runs in the plate plane perpendicular to the weld. For a 10-thick plate the
            // edges sit at ±5 from it and the probe lines Above and Below at ±8, 3 outside each
            // face.
            lines.Middle = x_New.Line(w, v1.Cross(pCS.AxisOZ));
            lines.AboveEdge = x_Math.Translate.LineNew(lines.Middle, wV, thickness / 2);
            lines.Above = x_Math.Translate.LineNew(lines.AboveEdge, wV, correction);

            lines.BelowEdge = x_Math.Translate.LineNew(lines.Middle, wV, -thickness / 2);
            lines.Below = x_Math.Translate.LineNew(lines.BelowEdge, wV, -correction);

            return lines;
        }

        /// <summary>
        /// Calculates the weld sidelines for a given part.
        /// </summary>
        /// <param name="part">The part for which weld sidelines need to be calculated.</param>
        /// <param name="weldRef">The reference object for the weld.</param>
        /// <param name="w1">The first weld point.</param>
        /// <param name="w2">The second weld point.</param> 
        private SideLines WeldSideLine_Part(Part part, BaseWeld weldRef, Point w1, Point w2)
        {
            // When the weld's X axis is not along this segment, the frame is rebuilt with X along
            // the segment, Y along the old X and Z as their cross product. The probe lines below
            // then stay perpendicular to the segment.
            x_CoordinateSystem CS = new x_CoordinateSystem(weldRef.GetCoordinateSystem());
            Vector dir = x_New.Vector(w1, w2);
            if (!x_Math.Vector.IsParallel(CS.AxisOX, dir))
            {
                CS.AxisOY = x_New.Vector(CS.AxisOX);
                CS.AxisOX = x_New.Vector(w1, w2);
                CS.AxisOZ = CS.AxisOX.Cross(CS.AxisOY);
            }

            double correction = 3;
            double length = 30;
            double step = 15;
            double maxLength = 30;
            double minStep = 3;


            x_Profile.Type type = x_Profile.GetProfileType(part);

            Point center = x_Math.Middel.Point(w1, w2);

            switch (type)
            {
                case x_Profile.Type.I:
                //------------  translate on flange  -----------------
                double lenButt = Distance.PointToPoint(w1, w2);
                x_Math.Translate.Point(center, CS.AxisOX, lenButt * 0.25);  //weld center translate to flange
                break;
                case x_Profile.Type.RHS:
                break;
                case x_Profile.Type.CHS:
                break;
            }



            //-----------  Block of creating cross lines  -------------------------------
            List<Line> crossLines = new List<Line>();
            // Four probe lines are built at distance 30 from the centre. Two are offset along ±Y
            // and run along ±Z; two are offset along ±Z and run along ±Y. Together they surround
            // the segment on four sides.
            Point c0 = x_Math.Translate.PointNew(center, CS.AxisOY, length);
            Point c1 = x_Math.Translate.PointNew(c0, CS.AxisOZ, length);

            crossLines.Add(x_New.Line(c0, c1));

            c0 = x_Math.Translate.PointNew(center, CS.AxisOY, -length);
            c1 = x_Math.Translate.PointNew(c0, CS.AxisOZ, -length);
            crossLines.Add(x_New.Line(c0, c1));

            c0 = x_Math.Translate.PointNew(center, CS.AxisOZ, length);
            c1 = x_Math.Translate.PointNew(c0, CS.AxisOY, length);

            crossLines.Add(x_New.Line(c0, c1));

            c0 = x_Math.Translate.PointNew(center, CS.AxisOZ, -length);
            c1 = x_Math.Translate.PointNew(c0, CS.AxisOY, -length);
            crossLines.Add(x_New.Line(c0, c1));
            //------------------- end block --------------------------------------------



            //------  Calculate triangle -----------------------
            Solid partSolid = part.GetSolid();
            foreach (Line lcross in crossLines)
            {
                Point p0 = Projection.PointToLine(center, lcross);
                Vector centerToP0 = x_New.Vector(center, p0);
                ArrayList intersect0List = x_Math.Intersection.SolidAndLine(partSolid, lcross, p0);
                // Only a line that enters and leaves the solid (a non-zero, even number of hits)
                // is used. A line with no hits or a grazing odd count is skipped.
                if (intersect0List.Count != 0 && intersect0List.Count % 2 == 0)
                {
                    // Two copies of the probe, moved by 1 outward and by 1 along the segment, give
                    // three nearby surface points. Their cross product approximates the wall's
                    // normal.
                    Line d0 = x_Math.Translate.LineNew(lcross, centerToP0, 1);
                    Line d1 = x_Math.Translate.LineNew(lcross, CS.AxisOX, 1);

                    ArrayList intersectd0List = x_Math.Intersection.SolidAndLine(partSolid, d0, d0.Origin);
                    ArrayList intersectd1List = x_Math.Intersection.SolidAndLine(partSolid, d1, d1.Origin);




                    Point pc0 = x_Algorithm.PointList.NearestPoint(intersect0List, p0);
                    Point pd0 = x_Algorithm.PointList.NearestPoint(intersectd0List, p0);
                    Point pd1 = x_Algorithm.PointList.NearestPoint(intersectd1List, p0);

                    if (pc0 != null && pd0 != null && pd1 != null)
                    {

                        Vector vc_d0 = x_New.Vector(pc0, pd0);
                        Vector vc_d1 = x_New.Vector(pc0, pd1);

                        Vector vv = vc_d0.Cross(vc_d1);

                        // The plane through the centre with that normal is used to pick the hits
                        // lying on the wall face, the ones nearest the plane.
                        GeometricPlane plane = x_New.GeometricPlane(center, vv);

                        // A second probe 3 farther out must also cross the solid. Its hits give a
                        // second point on each face, so each face line gets a direction.
                        Line checkLine = x_Math.Translate.LineNew(lcross, centerToP0, correction);
                        Point checkP0 = Projection.PointToLine(center, checkLine);

                        ArrayList checkList = x_Math.Intersection.SolidAndLine(partSolid, checkLine, checkP0);

                        if (checkList.Count != 0)
                        {

                            // p_0 is the hit nearest the plane within 15. p_1 is the next one
                            // found with p_0 passed in, so the pair spans the wall thickness.
                            Point p_0 = x_Algorithm.PointList.NearestPointToPlane(intersect0List, plane, step);
                            if (p_0 != null)
                            {

                                Point p_1 = x_Algorithm.PointList.NearestPointToPlane(intersect0List, plane, p_0);
                                if (p_1 != null)
                                {


                                    Point checkp_0 = x_Algorithm.PointList.NearestPointToPlane(checkList, plane, step);
                                    if (checkp_0 != null)
                                    {

                                        Point checkp_1 = x_Algorithm.PointList.NearestPointToPlane(checkList, plane, checkp_0);
                                        if (checkp_1 != null)
                                        {

                                            // Walls thicker than 30 at either probe are rejected.
                                            // For example, a 12-thick flange gives Thickness 12
                                            // and is accepted.
                                            if (Distance.PointToPoint(p_0, p_1) <= maxLength &&
                                                Distance.PointToPoint(checkp_0, checkp_1) <= maxLength)

                                            {
                                                SideLines lines = new SideLines();
                                                lines.Thickness = Distance.PointToPoint(p_0, p_1);
                                                centerToP0 = x_New.Vector(p_1, p_0);
                                                lines.AboveEdge = x_New.Line(p_0, checkp_0);
                                                //------------  correction  -------
                                                lines.Above = x_Math.Translate.LineNew(lines.AboveEdge, centerToP0, correction);
                                                // All origins are projected from the probe centre so
                                                // that later intersection searches start level with
                                                // the weld.
                                                lines.AboveEdge.Origin = Projection.PointToLine(center, lines.AboveEdge);
                                                lines.Above.Origin = Projection.PointToLine(center, lines.Above);
                                                //--  yellow lines
                                                lines.BelowEdge = x_New.Line(p_1, checkp_1);
                                                lines.Below = x_Math.Translate.LineNew(lines.BelowEdge, centerToP0, -correction);
                                                lines.BelowEdge.Origin = Projection.PointToLine(center, lines.BelowEdge);
                                                lines.Below.Origin = Projection.PointToLine(center, lines.Below);

                                                // Middle runs mid-way between the two faces,
                                                // parallel to Above.
                                                lines.Middle = x_New.Line(x_Math.Middel.Point(p_0, p_1), lines.Above.Direction);
                                                lines.Middle.Origin = Projection.PointToLine(center, lines.Middle);

                                                //--------------------------------------------------

                                                GeometricPlane centroidOffsetPlane = x_New.GeometricPlane(center, x_New.Vector(center, p0));
                                                ////////////////// cross lines  //////////////////
                                                if (type == x_Profile.Type.U  ||
                                                    type == x_Profile.Type.I)
                                                {
                                                    Line butt_line = x_Math.Translate.LineNew(lcross, CS.AxisOX, minStep);

                                                    Point pBackSidePoint = GetBackPoint(partSolid, butt_line, center);

                
                                                    if (pBackSidePoint != null)
                                                    {

                                                        fld_edge2 = x_New.Line(p_1, pBackSidePoint);
                                                        x_Math.Projection.Line(fld_edge2, centroidOffsetPlane);
                                                    }

                                                }
                                                //--------------------------------------//

                                                if (type == x_Profile.Type.I)
                                                {
                                                    double lenButt = Distance.PointToPoint(w1, w2);
                                                    Line centerLine = x_Math.Translate.LineNew(lcross, CS.AxisOX, -lenButt * 500 / 1000);
                                                    Line centerLine_1 = x_Math.Translate.LineNew(centerLine, CS.AxisOX, -minStep);

                                                    Point pCenter = GetBackPoint(partSolid, centerLine, center);
                                                    Point pCenter1 = GetBackPoint(partSolid, centerLine_1, center);
                                                    if (pCenter != null && pCenter1 != null)
                                                    {
                                                        fld_edge3 = x_New.Line(pCenter, pCenter1);
                                                        x_Math.Projection.Line(fld_edge3, centroidOffsetPlane);
                                                    }


                                                }
                                                //--------------------------------------//
                                                fld_checkLength = true;
                                                // fld_checkLength was just set, so CalcWeldDir will
                                                // trim this segment's ends. The first probe line
                                                // that passes every check wins.
                                                return lines;

                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
            // null means no wall was found from any of the four sides.
            return null;
        }

        /// <summary>
        /// Получает конечную точку на противоположной стороне фланца заготовки.
        /// </summary>
        /// <param name="solid">Солид, по которому вычисляется пересечение</param>
        /// <param name="line">Линия, участвующая в вычислении пересечения</param>
        /// <param name="wm">Точка, проецируемая на линию для поиска ближайших пересечений</param>
        /// <returns>Конечную точку пересечения</returns>
        private Point GetBackPoint(Solid solid, Line line, Point wm)
        {
            Point point = Projection.PointToLine(wm, line);
            ArrayList intersect2List = x_Math.Intersection.SolidAndLine(solid, line, point);
            // Returns null on no hits. Otherwise it returns the point found after the hit nearest
            // the projected weld point, which is the far side of that wall.
            if (intersect2List.Count == 0)
                return null;
            Point back = x_Algorithm.PointList.NearestPoint(intersect2List, point);
            if (back == null) return null;
            return x_Algorithm.PointList.NearestPoint(intersect2List, point, back);
        }

        /// <summary>
        /// Tests the connection shapes that a single side-line set can show. Returns true when one
        /// matches, even when the weld has no size or type and so keeps its points and directions.
        /// Returns false only when no branch applies.
        /// </summary>
        private bool SimplConnection(SideLines lines, x_Weld w, Point p1, Point p2)
        {
            if (lines == null) return false;
            Vector dir = x_New.Vector(p1, p2);
            Point c = x_Math.Middel.Point(p1, p2);

            // The Above and Below probes and both edges all touch the other part, so it is a T
            // joint. Dir1 runs along PA_1 to PA_0, Dir2 from PB_0 toward PA_0, and the weld line
            // is moved onto the Above corner.
            if (lines.PA_0 != null && lines.PB_0 != null &&
                lines.PA_corner != null && lines.PB_corner != null)
            {
                Vector v1 = x_New.Vector(lines.PA_1, lines.PA_0);
                Vector v2 = x_New.Vector(lines.PB_0, lines.PA_0);
                v1.Normalize();
                v2.Normalize();
                if (w.Size > 0 && w.Type != x_Weld.TypeW.None)
                {
                    w.Dir1 = x_New.Vector(v1);
                    w.Dir2 = x_New.Vector(v2);
                    Line correctionLine = x_New.Line(lines.PA_corner, dir);
                    w.StartPoint = Projection.PointToLine(p1, correctionLine);
                    w.EndPoint = Projection.PointToLine(p2, correctionLine);
                    w.MiddlePoint = x_Math.Middel.Point(w.StartPoint, w.EndPoint);
                    w.DirOut = x_Math.Vector.Summ(w.Dir1, w.Dir2);
                    w.PartPos = x_Weld.RelativePosition.T_conn;
                }

                return true;
            }

            // No side probe touches the other part but the middle probe does, so that part
            // continues the plate edge-on and it is a butt joint. DirOut points from the Below
            // edge back to the weld midpoint.
            if (lines.PA_0 == null && lines.PB_0 == null && lines.PM != null)
            {

                Point wOut = Projection.PointToLine(c, lines.BelowEdge);

                if (w.Size > 0 && w.Type != x_Weld.TypeW.None)
                {
                    w.StartPoint = x_New.Point(p1);
                    w.EndPoint = x_New.Point(p2);
                    w.MiddlePoint = x_New.Point(c);
                    w.Dir1 = x_New.Vector(lines.Above.Direction);
                    w.Dir2 = x_Math.Opposite.VectorNew(w.Dir1);
                    w.DirOut = x_New.Vector(wOut, c);
                    w.Dir1.Normalize();
                    w.Dir2.Normalize();
                    w.DirOut.Normalize();
                    w.PartPos = x_Weld.RelativePosition.Butt;

                }
                return true;
            }
            // When called from WeldLocation with non-null lines, fld_checkedPart is the part these
            // lines were built on. Here no probe touches the other part, so the directions come
            // from the checked part's own cross-section centroid.
            if (fld_checkedPart != null &&
                lines.P_Cros_0 == null && lines.P_Cros_1 == null &&
                lines.PM == null && lines.PA_0 == null && lines.PB_0 == null)
            {
                GeometricPlane plane = new GeometricPlane(c, dir);
                ArrayList tlist = x_Math.Intersection.SolidAndPlaneArray(fld_checkedPart.GetSolid(), plane);
                Point tp = Projection.PointToLine(p1, lines.Above);
                // The centroid of the section points, projected onto Above, shows along which way
                // the part extends from the weld. Dir2 points from the weld's start toward it.
                Point pc = x_Algorithm.PointList.PointListCOG(tlist);
                pc = Projection.PointToLine(pc, lines.Above);
                Vector ln = x_New.Vector(lines.Below.Origin, lines.Above.Origin);
                Vector vnv = x_New.Vector(tp, pc);
                if (w.Size > 0 && w.Type != x_Weld.TypeW.None)
                {
                    w.StartPoint = x_New.Point(p1);
                    w.EndPoint = x_New.Point(p2);
                    w.MiddlePoint = x_Math.Middel.Point(w.StartPoint, w.EndPoint);
                    w.Dir1 = x_New.Vector(ln);
                    w.Dir2 = x_New.Vector(vnv);
                    w.Dir1.Normalize();
                    w.Dir2.Normalize();
                    w.DirOut = x_Math.Vector.Summ(w.Dir1, w.Dir2);
                    w.PartPos = x_Weld.RelativePosition.T_conn;
                }
                return true;
            }



            return false;
        }

        /// <summary>
        /// Matches a plate (part1) whose edge meets a face of part2 at 80° or more. Both probe sets
        /// must exist, lines2's middle must touch part1, and neither side may show a back plate.
        /// </summary>
        private bool Connection_Half_T(Part part1, Part part2, SideLines lines1, SideLines lines2,
                                                        x_Weld w, Point p1, Point p2)
        {

            if (lines1 == null) return false;
            if (lines2 == null) return false;
            if (lines2.PM == null) return false;

            if (lines1.P_Cros_1 != null) return false;
            if (lines2.P_Cros_1 != null) return false;

            if (lines2.PA_0 == null && lines2.PB_0 == null) return false;

            // The result of Angle_90 is converted from radians to degrees. For example, a 90 angle
            // between middles passes and 75 returns false.
            double angle = x_Math.Vector.Angle_90(lines1.Middle.Direction, lines2.Middle.Direction) * 180 / Math.PI;
            if (angle < 80) return false;

            Vector dir = x_New.Vector(p1, p2);
            Point c = x_Math.Middel.Point(p1, p2);

            LineSegment IL_r = Intersection.LineToLine(lines1.Middle, lines2.Middle);

            GeometricPlane r_plane = new GeometricPlane();
            // The test section is taken at the point where the two middle lines meet, in the plane
            // normal to the weld.
            r_plane.Origin = Projection.PointToLine(IL_r.Point1, lines2.Middle);
            r_plane.Normal = x_New.Vector(p1, p2);

            c = Projection.PointToPlane(c, r_plane);
            ArrayList t_list = x_Math.Intersection.SolidAndPlaneArray(part1.GetSolid(), r_plane);
            // The section point of part1 nearest the weld must lie within the sum of the
            // thicknesses. For example, plates of 10 and 12 give a radius of 22.
            Point tp = x_Algorithm.PointList.NearestPoint(t_list, c, lines1.Thickness + lines2.Thickness);

            if (tp == null) return false;

            double DistA = Distance.PointToLine(tp, lines2.AboveEdge);
            double DistB = Distance.PointToLine(tp, lines2.BelowEdge);

            // part1's nearest section point must be within 0.5 of one of part2's faces. Otherwise
            // the parts do not touch face to face and the test fails.
            if (DistA > 0.5 && DistB > 0.5) return false;

            // t_list is narrowed to the section points near the weld. More than two of them flips
            // Dir2 for groove types below.
            t_list = x_Algorithm.PointList.NearestPointList(t_list, c, lines1.Thickness + lines2.Thickness);

            bool butt = true;

            Vector ln = x_New.Vector(lines2.BelowEdge.Origin, lines2.AboveEdge.Origin);
            Vector vnv;



            // A hit on the Above side gives a T joint. When only the Below side hits, the segment
            // is treated as a butt joint and its directions are replaced after the T set-up.
            if (lines2.PA_0 != null)
            {
                vnv = x_New.Vector(lines2.PA_1, lines2.PA_0);
                butt = false;

            }
            else
            {
                vnv = x_New.Vector(lines2.PB_1, lines2.PB_0);
                butt = true;
            }


            Point wc = lines2.PA_0;
            if (wc == null) wc = lines2.PB_0;

            if (w.Size > 0 && w.Type != x_Weld.TypeW.None)
            {

                // The weld line is moved onto part2's Above face, through the contact point
                // projected there, keeping the segment's direction.
                Line cr = new Line(Projection.PointToLine(wc, lines2.AboveEdge), dir);

                w.StartPoint = Projection.PointToLine(p1, cr);
                w.EndPoint = Projection.PointToLine(p2, cr);
                w.MiddlePoint = x_Math.Middel.Point(w.StartPoint, w.EndPoint);
                w.Dir1 = x_New.Vector(ln);
                w.Dir2 = x_New.Vector(vnv);

                // Groove types V, K, W and X point Dir1 the other way. Dir2 is also flipped when
                // part1 shows more than two section points near the weld.
                if (w.Type == x_Weld.TypeW.V || w.Type == x_Weld.TypeW.K ||
                    w.Type == x_Weld.TypeW.W || w.Type == x_Weld.TypeW.X)
                {
                    x_Math.Opposite.Vector(w.Dir1);
                    if (t_list.Count > 2)
                        x_Math.Opposite.Vector(w.Dir2);
                }
                w.Dir1.Normalize();
                w.Dir2.Normalize();
                w.DirOut = x_Math.Vector.Summ(w.Dir1, w.Dir2);
                w.PartPos = x_Weld.RelativePosition.T_conn;
                // For the butt case Dir1 and Dir2 lie along the face, opposite each other, and
                // DirOut points off the face.
                if (butt)
                {
                    w.Dir1 = x_New.Vector(vnv);
                    w.Dir2 = x_Math.Opposite.VectorNew(w.Dir1);
                    w.DirOut = x_New.Vector(ln);
                    w.Dir1.Normalize();
                    w.Dir2.Normalize();
                    w.DirOut.Normalize();
                    w.PartPos = x_Weld.RelativePosition.Butt;
                }
            }
            return true;
        }

        /// <summary>
        /// Matches two parts whose cross-sections meet corner to corner. Each section must show a
        /// pair of points no farther apart than twice its thickness, and the lines through the
        /// pairs must meet within 1 of one of those points.
        /// </summary>
        private bool Connection_ConerToConer(Part part1, Part part2, SideLines lines1, SideLines lines2,
                                                                    x_Weld w, Point p1, Point p2)
        {
            if (lines1 == null) return false;
            if (lines2 == null) return false;

            // At least one cross probe must hit, no back plate may be seen, and each side must
            // touch the other part with an Above or Below probe.
            if (lines1.P_Cros_0 == null && lines2.P_Cros_0 == null) return false;
            if (lines1.P_Cros_1 != null) return false;
            if (lines2.P_Cros_1 != null) return false;

            if (lines1.PA_0 == null && lines1.PB_0 == null) return false;
            if (lines2.PA_0 == null && lines2.PB_0 == null) return false;


            Vector dir = x_New.Vector(p1, p2);
            Point c1 = x_Math.Middel.Point(p1, p2);
            // The section is taken a quarter of the segment length from the midpoint, like the
            // cross probe in WeldSideLine.
            x_Math.Translate.Point(c1, dir, 0.25 * Distance.PointToPoint(p1, p2));

            GeometricPlane iplane = new GeometricPlane(c1, dir);

            ArrayList t_list = IntersectSolid(part1, iplane, lines1);
            ArrayList f_list = IntersectSolid(part2, iplane, lines2);
            // Twice the thickness bounds both the search radius and the pair spacing. For example,
            // a 10-thick part needs its two points within 20.
            double correction1 = lines1.Thickness * 2;
            double correction2 = lines2.Thickness * 2;

            Point tp0 = x_Algorithm.PointList.NearestPoint(t_list, c1, correction1);
            if (tp0 == null) return false;

            Point tp1 = x_Algorithm.PointList.NearestPoint(t_list, c1, tp0);
            if (tp1 == null) return false;

            if (Distance.PointToPoint(tp0, tp1) > correction1) return false;

            Point fp0 = x_Algorithm.PointList.NearestPoint(f_list, c1, correction2);
            if (fp0 == null) return false;

            Point fp1 = x_Algorithm.PointList.NearestPoint(f_list, c1, fp0);
            if (fp1 == null) return false;

            if (Distance.PointToPoint(fp0, fp1) > correction2) return false;

            Line line1 = x_New.Line(tp0, tp1);
            Line line2 = x_New.Line(fp0, fp1);
            LineSegment intList = Intersection.LineToLine(line1, line2);

            if (intList == null) return false;

            Point cp = intList.Point1;
            // The corner test fails only when the meeting point is more than 1 from all four
            // points.
            if (Distance.PointToPoint(cp, tp0) > 1 && Distance.PointToPoint(cp, tp1) > 1 &&
                Distance.PointToPoint(cp, fp0) > 1 && Distance.PointToPoint(cp, fp1) > 1)
                return false;

            // Each section's centroid, projected onto its part's middle line, gives the direction
            // from the weld into that part. Dir1 and Dir2 are set opposite to these directions.
            Point gtp = x_Algorithm.PointList.PointListCOG(t_list);
            Point gfp = x_Algorithm.PointList.PointListCOG(f_list);
            Point tcp = Projection.PointToLine(c1, lines1.Middle);
            Point fcp = Projection.PointToLine(c1, lines2.Middle);

            gtp = Projection.PointToLine(gtp, lines1.Middle);
            gfp = Projection.PointToLine(gfp, lines2.Middle);

            Vector vt = x_New.Vector(tcp, gtp);
            Vector vf = x_New.Vector(fcp, gfp);

            Point tp2 = tp0;
            Point fp2 = fp0;

            // Of each pair, the point nearer the other part's centroid is taken as the corner
            // point.
            if (Distance.PointToPoint(tp1, gfp) < Distance.PointToPoint(tp0, gfp))
                tp2 = tp1;
            if (Distance.PointToPoint(fp1, gtp) < Distance.PointToPoint(fp0, gtp))
                fp2 = fp1;

            // If the chosen point of the second part lies on the first part's segment, the chosen
            // points are swapped. For example, with tp0 to tp1 = 10 and fp2 at 4 and 6 from its
            // ends, the sums match within 1.
            double dist0 = Distance.PointToPoint(tp0, tp1);
            double dist1 = Distance.PointToPoint(fp2, tp0) + Distance.PointToPoint(fp2, tp1);
            if (Math.Abs(dist0 - dist1) < 1)
            {
                Point temp = tp2;
                tp2 = fp2;
                fp2 = temp;
            }

            if (w.Size > 0 && w.Type != x_Weld.TypeW.None)
            {

                // The weld line runs through the chosen corner point, along the segment direction.
                Line resLine = new Line(tp2, dir);
                w.StartPoint = Projection.PointToLine(p1, resLine);
                w.EndPoint = Projection.PointToLine(p2, resLine);
                w.MiddlePoint = x_Math.Middel.Point(w.StartPoint, w.EndPoint);
                w.Dir1 = x_Math.Opposite.VectorNew(vt);
                w.Dir2 = x_Math.Opposite.VectorNew(vf);
                w.Dir1.Normalize();
                w.Dir2.Normalize();
                w.DirOut = x_Math.Vector.Summ(w.Dir1, w.Dir2);
                w.PartPos = x_Weld.RelativePosition.T_conn;
            }

            return true;
        }

        /// <summary>
        /// For CHS and RHS parts each section point is replaced by its projections onto both face
        /// lines. The list then has twice as many points, all on the two faces.
        /// </summary>
        private ArrayList IntersectSolid(Part part, GeometricPlane plane, SideLines lines)
        {
            ArrayList list = x_Math.Intersection.SolidAndPlaneArray(part.GetSolid(), plane);
            x_Profile.Type type = x_Profile.GetProfileType(part);

            if (type == x_Profile.Type.CHS || type == x_Profile.Type.RHS)
            {
                ArrayList correctList = new ArrayList();
                foreach (Point p in list)
                {
                    correctList.Add(Projection.PointToLine(p, lines.AboveEdge));
                    correctList.Add(Projection.PointToLine(p, lines.BelowEdge));
                }
                list = correctList;
            }
            return list;
        }

        /// <summary>
        /// Fallback used when no connection test matched. It resets the trim state, so
        /// CheckWeldLength does not run. It always sets the points and directions, even for welds
        /// with no size or type.
        /// </summary>
        private void Default(Part part1, Part part2, BaseWeld weldRef, x_Weld w, Point p1, Point p2)
        {
            fld_checkLength = false;
            fld_checkedPart = null;
            x_CoordinateSystem CS = new x_CoordinateSystem(weldRef.GetCoordinateSystem());
            Vector dir = x_New.Vector(p1, p2);
            // The frame is rebuilt the same way as in WeldSideLine_Part, with X along the segment.
            if (!x_Math.Vector.IsParallel(CS.AxisOX, dir))
            {
                CS.AxisOY = x_New.Vector(CS.AxisOX);
                CS.AxisOX = x_New.Vector(p1, p2);
                CS.AxisOZ = CS.AxisOX.Cross(CS.AxisOY);
            }


            Solid solid1 = part1.GetSolid();
            Solid solid2 = part2.GetSolid();

            


            CS.AxisOY.Normalize(1);
            CS.AxisOZ.Normalize(1);

            // The two diagonals of the YZ plane, v0 = Y+Z and v1 = Y-Z, give four rays from the
            // weld midpoint.
            Vector v0 = x_Math.Vector.Summ(CS.AxisOY, CS.AxisOZ);
            Vector v1 = x_Math.Vector.Summ(CS.AxisOY, x_Math.Opposite.VectorNew(CS.AxisOZ));
            Point wm = x_Math.Middel.Point(p1, p2);

            double correction = 5;
            // Each ray starts 5 off the midpoint and reaches 50000, far enough to cross any part.
            double infinity = 50000;

            List<LineSegment> List = new List<LineSegment>();

            LineSegment l0 = new LineSegment();
            l0.Point1 = x_Math.Translate.PointNew(wm, v0, correction);
            l0.Point2 = x_Math.Translate.PointNew(wm, v0, infinity);

            LineSegment l1 = new LineSegment();
            l1.Point1 = x_Math.Translate.PointNew(wm, v0, -correction);
            l1.Point2 = x_Math.Translate.PointNew(wm, v0, -infinity);

            LineSegment l2 = new LineSegment();
            l2.Point1 = x_Math.Translate.PointNew(wm, v1, correction);
            l2.Point2 = x_Math.Translate.PointNew(wm, v1, infinity);

            LineSegment l3 = new LineSegment();
            l3.Point1 = x_Math.Translate.PointNew(wm, v1, -correction);
            l3.Point2 = x_Math.Translate.PointNew(wm, v1, -infinity);

            List.Add(l0);
            List.Add(l1);
            List.Add(l2);
            List.Add(l3);

            List<Vector> dir_list = new List<Vector>();



            // A ray counts as free when a copy moved 1 sideways and 1 along the weld crosses both
            // solids the same even number of times. A ray that grazes an edge or vertex is
            // rejected.
            foreach (LineSegment lxx in List)
            {
                ArrayList s1 = solid1.Intersect(lxx.Point1, lxx.Point2);
                ArrayList s2 = solid2.Intersect(lxx.Point1, lxx.Point2);

                Vector va = CS.AxisOX.Cross(lxx.GetDirectionVector());
                LineSegment lxb = x_Math.Translate.SegmentNew(lxx, va, 1);
                lxb = x_Math.Translate.SegmentNew(lxb, CS.AxisOX, 1);
                ArrayList shift1 = solid1.Intersect(lxb.Point1, lxb.Point2);
                ArrayList shift2 = solid2.Intersect(lxb.Point1, lxb.Point2);

                if (s1.Count == shift1.Count && s2.Count == shift2.Count && s1.Count % 2 == 0 && s2.Count % 2 == 0)
                {
                    dir_list.Add(x_New.Vector(lxx.Point1, lxx.Point2));
                }
            }






            // With no free ray, v0 is used, so every later branch has at least one direction.
            if (dir_list.Count == 0) dir_list.Add(v0);
            w.StartPoint = x_New.Point(p1);
            w.EndPoint = x_New.Point(p2);
            w.MiddlePoint = x_Math.Middel.Point(w.StartPoint, w.EndPoint);
            
            

            
            // With one free ray, DirOut follows it. Dir1 and Dir2 are its projections onto the
            // planes normal to Y and Z.
            if (dir_list.Count == 1)
            {
                GeometricPlane normalY = x_New.GeometricPlane(w.MiddlePoint, CS.AxisOY);
                GeometricPlane normalZ = x_New.GeometricPlane(w.MiddlePoint, CS.AxisOZ);
                w.DirOut = x_New.Vector(dir_list[0]);
                w.Dir1 = x_Math.Projection.VectorNew(w.DirOut, normalY);
                w.Dir2 = x_Math.Projection.VectorNew(w.DirOut, normalZ);
                w.PartPos = x_Weld.RelativePosition.T_conn;


            }
            else if (x_Math.Vector.IsParallel(dir_list[0], dir_list[1]))
            {
                // With two parallel directions, PartPos is set only for welds with a size and a
                // type. For other welds it keeps its earlier value.
                if (w.Size > 0 && w.Type != x_Weld.TypeW.None)
                    w.PartPos = x_Weld.RelativePosition.T_conn;


                w.DirOut = x_New.Vector(dir_list[0]);
                GeometricPlane normalY = x_New.GeometricPlane(w.MiddlePoint, CS.AxisOY);
                GeometricPlane normalZ = x_New.GeometricPlane(w.MiddlePoint, CS.AxisOZ);

                w.Dir1 = x_Math.Projection.VectorNew(w.DirOut, normalY);
                w.Dir2 = x_Math.Projection.VectorNew(w.DirOut, normalZ);







            }
            else
            {
                // With two non-parallel free rays, only the first two are used. DirOut is their
                // sum, Dir1 and Dir2 are each ray projected onto the plane normal to that sum, and
                // the joint is treated as butt.
                w.DirOut = x_Math.Vector.Summ(dir_list[0], dir_list[1]);
                GeometricPlane wDir = x_New.GeometricPlane(w.MiddlePoint, w.DirOut);
                w.Dir1 = x_Math.Projection.VectorNew(dir_list[0], wDir);
                w.Dir2 = x_Math.Projection.VectorNew(dir_list[1], wDir);
                w.PartPos = x_Weld.RelativePosition.Butt;

            }
            // All three vectors are normalised here, whichever branch set them.
            w.Dir1.Normalize();
            w.Dir2.Normalize();
            w.DirOut.Normalize();



           
            
        }

        #endregion
        #region Class SideLines
        /// <summary>
        /// Probe lines built on one part and the points where they meet the other part. A null
        /// point means that probe found nothing within its search radius.
        /// </summary>
        private class SideLines
        {
            /// <summary>
            /// Wall thickness of the probed part, used to widen search radii in the connection
            /// tests.
            /// </summary>
            public double Thickness;
            /// <summary>
            /// Line at mid-thickness, perpendicular to the weld, parallel to the face lines.
            /// </summary>
            public Line Middle;
            /// <summary>
            /// Where Middle meets the other part. When set, the other part sits against the wall's
            /// end or edge.
            /// </summary>
            public Point PM;

            
            //------------  above  ---------------
            public Line Above;                          // second above line
            public Line AboveEdge;                      // basic above line
            public Point PA_0;                          // intersection point of reference line with other plate
            public Point PA_1;                          // second intersection point of for PA_0
            /// <summary>
            /// Where AboveEdge meets the other part.
            /// </summary>
            public Point PA_corner;

            //------------  below  ---------------
            public Line Below;                          // second below line
            public Line BelowEdge;                      // basic below line
            public Point PB_0;                          // intersection point of reference line with other plate
            public Point PB_1;                          // second intersection point of for PB_0
            /// <summary>
            /// Where BelowEdge meets the other part.
            /// </summary>
            public Point PB_corner;
                

            public Point P_Cros_0;                      // intersection cross line with floor plate
            public Point P_Cros_1;                      // intersection cross line with back plate

        }
        #endregion



        /// <summary>
        /// Set by WeldSideLine_Part on success and cleared by Default. CalcWeldDir reads it to
        /// decide whether to trim the ends.
        /// </summary>
        bool fld_checkLength;
        /// <summary>
        /// Last part probed by WeldSideLine, or null after Default.
        /// </summary>
        private Part fld_checkedPart;
        Line fld_edge2;
        Line fld_edge3;

        



        private string PrefixByIndex(int index, BaseWeld weld, string mark, string size)
        {
            string prefix = "";
            switch (index)
            {
                case 0:
                    prefix = size;
                    break;
                case 1:
                    prefix = mark + size;
                    break;
                case 2:
                    prefix = "Kf" + size;
                    break;
                case 3:
                    if (weld.ReferenceText != "")
                        prefix = weld.ReferenceText;
                    else
                        prefix = size;
                    break;
            }
            return prefix;
        }



        /// <summary>
        /// Sets NormalSite to the plate's Z axis when the weld part in the given assembly is a
        /// contour plate. The main part is used unless its assembly ID differs, and then the
        /// secondary part is used.
        /// </summary>
        public void CalcNormalSite(BaseWeld weldRef, x_Weld w, Assembly assembly)
        {


            Part part = weldRef.MainObject as Part;
            if (part.GetAssembly().Identifier.ID != assembly.Identifier.ID) part = weldRef.SecondaryObject as Part;

            Vector siteNormal = w.DirOut;
            {
                // A segment without DirOut is left unchanged. Beyond this null check, the value is
                // not used.
                if (siteNormal == null) return;
            }


            // For a non-plate part, NormalSite keeps its earlier value.
            ContourPlate cp = part as ContourPlate;
            if (cp != null)
            {
                x_CoordinateSystem contourCS = new x_CoordinateSystem(cp.GetCoordinateSystem());
                w.NormalSite = x_New.Vector(contourCS.AxisOZ);
            }
        }

        /// <summary>
        /// Shortens a non-T segment to where the checked part's solid lies beside it. Each half
        /// from an end to the middle, moved 0.1 along DirOut, is cut with the solid.
        /// </summary>
        private void CheckWeldLength(x_Weld w)
        {
            if (fld_checkedPart == null) return;
            Solid floor = fld_checkedPart.GetSolid(Solid.SolidCreationTypeEnum.NORMAL);
            // T-connected segments are not trimmed.
            if (w.PartPos == x_Weld.RelativePosition.T_conn)
                return;

            Point p1 = w.StartPoint;
            Point p2 = w.EndPoint;

            LineSegment l1 = x_New.LineSegment(p1, w.MiddlePoint);
            x_Math.Translate.Segment(l1, w.DirOut, 0.1);
            ArrayList cp1 = floor.Intersect(l1.Point1, l1.Point2);
            if (cp1.Count != 0)
            {
                // The original end is added to the hits, and the point nearest the middle wins. So
                // an end moves inward only to the innermost solid hit.
                cp1.Add(p1);
                p1 = x_Algorithm.PointList.NearestPoint(cp1, w.MiddlePoint);
            }

            LineSegment l2 = x_New.LineSegment(p2, w.MiddlePoint);
            x_Math.Translate.Segment(l2, w.DirOut, 0.1);
            ArrayList cp2 = floor.Intersect(l2.Point1, l2.Point2);
            if (cp2.Count != 0)
            {
                cp2.Add(p2);
                p2 = x_Algorithm.PointList.NearestPoint(cp2, w.MiddlePoint);
            }
            // The new ends are projected back onto the original line, and the middle is recomputed
            // from them.
            Line line = x_New.Line(w.StartPoint, w.EndPoint);
            w.StartPoint = Projection.PointToLine(p1, line);
            w.EndPoint = Projection.PointToLine(p2, line);
            w.MiddlePoint = x_Math.Middel.Point(w.StartPoint, w.EndPoint);
        }




    }
}
