/*
 * Draws weld marks into the active Tekla drawing, or models welds instead when no drawing is open.
 * Run picks the assemblies either from an assembly drawing or from the parts shown in the selected
 * views of a general arrangement drawing, and clears old weld marks in each usable view. It then
 * builds the weld list once in global coordinates. View by view, it clips the welds to the view,
 * splits them into line marks and end-on marks, thins overlapping ones and tests visibility
 * against the assembly solids. The static model and drawing-type flag are set by Run and read
 * while the weld list is built, so Run must come first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using SelviNix.EvdaRo.DrawWeldPlugins.Utilities;

namespace x_AutoWelding
{
    public static class x_Drawer
    {
        /// <summary>
        /// Set by Run: true for an assembly drawing, false for a general arrangement drawing.
        /// GetWeldsFromAssambly reads it to decide whether site-weld normals are calculated against
        /// the assembly.
        /// </summary>
        private static bool isAssemblyDrawing;
        /// <summary>
        /// Model opened by Run and reused by GetWeldsFromAssambly when welds are generated
        /// programmatically.
        /// </summary>
        private static Model currentModel;

        /// <summary>
        /// Returns an empty string on success or when nothing is done, and a user message when the
        /// drawing type or view selection doesn't allow drawing. Progress is reported in four
        /// quarter-shares of progressMax: old-weld deletion and drawing are split per view, and the
        /// other two quarters follow building the assembly and the weld list. Example: progressMax
        /// 100 and 4 views give viewStep 6, since 6.25 is truncated.
        /// </summary>
        public static string Run(BackgroundWorker worker, int progressMax)
        {
            currentModel = new Model();
            Tekla.Structures.Drawing.DrawingHandler drawingHandler = new Tekla.Structures.Drawing.DrawingHandler();
            // Without a connection to both the model and the drawing editor, nothing is done and
            // no message is returned.
            if (!currentModel.GetConnectionStatus() || !drawingHandler.GetConnectionStatus())
            {
                return "";
            }

            Tekla.Structures.Drawing.Drawing drawing = drawingHandler.GetActiveDrawing();
            // With no open drawing, the work switches to modelling welds for the model selection
            // and every drawing step below is skipped.
            if (drawing == null)
            {
                x_Modeller.Run(currentModel, worker, progressMax);
                return "";
            }

            List<Assembly> assemblyList = new List<Assembly>();
            Tekla.Structures.Drawing.DrawingObjectEnumerator viewEnum = null;

            Tekla.Structures.Drawing.AssemblyDrawing assemblyDrawing = drawing as Tekla.Structures.Drawing.AssemblyDrawing;
            if (assemblyDrawing != null)
            {
                Assembly assembly = currentModel.SelectModelObject(assemblyDrawing.AssemblyIdentifier) as Assembly;
                assemblyList.Add(assembly);
                // Selected views limit the drawing; with no selection, every view on the sheet is
                // used.
                viewEnum = drawingHandler.GetDrawingObjectSelector().GetSelected();
                if (viewEnum.GetSize() == 0)
                {
                    viewEnum = drawing.GetSheet().GetViews();
                }
                isAssemblyDrawing = true;
            }

            Tekla.Structures.Drawing.GADrawing gaDrawing = drawing as Tekla.Structures.Drawing.GADrawing;
            if (gaDrawing != null)
            {
                // For a general arrangement drawing the views must be selected, because the
                // assemblies are taken from the parts shown in them.
                viewEnum = drawingHandler.GetDrawingObjectSelector().GetSelected();
                if (viewEnum.GetSize() == 0)
                {
                    return SelviNix.MessageComm.Для_чертежей_общего_вида_перед_запуском_необходимо_выделить_виды_в_которых_будет_нарисована_сварка.Get();
                }
                assemblyList = GetAssemblyFromG(currentModel, viewEnum);
                isAssemblyDrawing = false;
            }

            // Also reached when the drawing is neither an assembly nor a general arrangement
            // drawing, since then no assembly was added.
            if (assemblyList.Count == 0)
            {
                return SelviNix.MessageComm.Программа_работает_только_для_сборочных_чертежей_и_чертежей_общего_вида.Get();
            }

            // The global work plane is set so the weld and solid coordinates built next are
            // global; the saved plane is put back once every view is drawn.
            TransformationPlane savedPlane = currentModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            currentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());

            List<x_View> viewList = GetViewList(viewEnum);
            int viewStep = (int)(0.25 * progressMax / viewList.Count);
            // Old weld marks are cleared in every view before any new weld is drawn.
            foreach (x_View view in viewList)
            {
                view.DeleteOldWeld();
                worker.ReportProgress(viewStep);
            }

            x_Assembly xAssembly = new x_Assembly(assemblyList);
            worker.ReportProgress((int)(0.25 * progressMax));

            // The weld list is built once and shared by all views; each view transforms and clips
            // its own copies.
            List<x_Weld> weldList = GetWeldsFromAssambly(xAssembly);
            worker.ReportProgress((int)(0.25 * progressMax));

            foreach (x_View view in viewList)
            {
                worker.ReportProgress(viewStep);
                DrawWeldsToView(currentModel, xAssembly, view, weldList);
            }

            currentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(savedPlane);

            // With the programmatic source, the welds in x_WeldSource.ListDel are deleted from the
            // model only after every view has been drawn from them.
            if (x_AutoWeldParams.Source == x_WeldSourceType.Prog)
            {
                foreach (BaseWeld weld in x_WeldSource.ListDel)
                {
                    weld.Delete();
                }
            }
            return "";
        }

        /// <summary>
        /// Collects the distinct assemblies owning the parts shown in the selected views, in
        /// first-seen order. The Hashtable of assembly IDs keeps an assembly shown in several
        /// views, or by several parts, from being added twice. The enumerator is advanced to its
        /// end here, and GetViewList rewinds it before reading it again.
        /// </summary>
        private static List<Assembly> GetAssemblyFromG(Model model, Tekla.Structures.Drawing.DrawingObjectEnumerator viewEnum)
        {
            List<Assembly> returnList = new List<Assembly>();
            Hashtable assemblyID = new Hashtable();
            while (viewEnum.MoveNext())
            {
                Tekla.Structures.Drawing.ViewBase view = viewEnum.Current as Tekla.Structures.Drawing.ViewBase;
                if (view == null)
                    continue;

                Tekla.Structures.Drawing.DrawingObjectEnumerator partEnum = view.GetAllObjects(typeof(Tekla.Structures.Drawing.Part));
                while (partEnum.MoveNext())
                {
                    Tekla.Structures.Drawing.Part drawingPart = partEnum.Current as Tekla.Structures.Drawing.Part;
                    Tekla.Structures.Model.Part part = model.SelectModelObject(drawingPart.ModelIdentifier) as Tekla.Structures.Model.Part;
                    Assembly assem = part.GetAssembly();
                    if (!assemblyID.Contains(assem.Identifier.ID))
                    {
                        assemblyID.Add(assem.Identifier.ID, null);
                        returnList.Add(assem);
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// Builds the drawable weld pieces for the assembly set. Welds come from the model or from
        /// programmatic generation, according to x_AutoWeldParams.Source. Shop or site welds are
        /// skipped as a group when none of their four symbol settings (fillet, hidden fillet, butt,
        /// hidden butt) is on. Each distinct weld ID is parsed once into pieces, and only pieces
        /// whose relative position is not None are kept.
        /// </summary>
        private static List<x_Weld> GetWeldsFromAssambly(x_Assembly assembly)
        {
            List<x_Weld> returnList = new List<x_Weld>();
            Hashtable weldId = new Hashtable();

            ArrayList sourceList;
            if (x_AutoWeldParams.Source == x_WeldSourceType.Model)
            {
                sourceList = x_WeldSource.FromModel(assembly);
            }
            else
            {
                // No worker and a zero progress share are passed here; Run reports the progress
                // for this step itself.
                sourceList = x_WeldSource.FromProg(currentModel, assembly.AssemblyList, null, 0);
            }

            bool drawShop = true;
            bool drawSite = true;
            if (!x_AutoWeldParams.Shop.Fillet.isSymbol && !x_AutoWeldParams.Shop.FilletHide.isSymbol && !x_AutoWeldParams.Shop.Butt.isSymbol && !x_AutoWeldParams.Shop.ButtHide.isSymbol)
            {
                drawShop = false;
            }
            if (!x_AutoWeldParams.Site.Fillet.isSymbol && !x_AutoWeldParams.Site.FilletHide.isSymbol && !x_AutoWeldParams.Site.Butt.isSymbol && !x_AutoWeldParams.Site.ButtHide.isSymbol)
            {
                drawSite = false;
            }

            foreach (BaseWeld weld in sourceList)
            {
                if (weld.ShopWeld && !drawShop)
                    continue;
                if (!weld.ShopWeld && !drawSite)
                    continue;
                if (weldId.Contains(weld.Identifier.ID))
                    continue;

                x_WeldParser parser = new x_WeldParser(weld);
                foreach (x_Weld xWeld in parser.WeldList)
                {
                    // Site normals are calculated only for assembly drawings, relative to the
                    // assembly reference.
                    if (isAssemblyDrawing)
                    {
                        parser.CalcNormalSite(weld, xWeld, assembly.Ref);
                    }
                    if (xWeld.PartPos != x_Weld.RelativePosition.None)
                    {
                        returnList.Add(xWeld);
                    }
                }
                weldId.Add(weld.Identifier.ID, null);
            }
            return returnList;
        }

        /// <summary>
        /// Rewinds the enumerator, which GetAssemblyFromG or the size check may already have
        /// advanced. It keeps only views whose view X and Y axes are both orthogonal to the display
        /// normal built from the display X and Y axes, so the view lies in the display plane.
        /// </summary>
        private static List<x_View> GetViewList(Tekla.Structures.Drawing.DrawingObjectEnumerator viewEnum)
        {
            viewEnum.Reset();
            List<x_View> returnList = new List<x_View>();
            while (viewEnum.MoveNext())
            {
                Tekla.Structures.Drawing.View view = viewEnum.Current as Tekla.Structures.Drawing.View;
                if (view == null)
                    continue;

                Vector normal = view.DisplayCoordinateSystem.AxisX.Cross(view.DisplayCoordinateSystem.AxisY);
                if (x_Math.Vector.IsOrtogonal(view.ViewCoordinateSystem.AxisX, normal) && x_Math.Vector.IsOrtogonal(view.ViewCoordinateSystem.AxisY, normal))
                {
                    returnList.Add(new x_View(view));
                }
            }
            return returnList;
        }

        /// <summary>
        /// Draws the welds that fall inside one view. Welds are transformed into the view's display
        /// coordinates, where (0,0,1) is the viewing direction, then clipped by the view and split.
        /// Welds within minAngle of that direction are seen end-on and get a triangle mark;
        /// T-connection welds and suitably oriented butt welds get a line. After overlaps are
        /// removed, each mark is drawn only if its check point isn't covered by too many assembly
        /// solids.
        /// </summary>
        private static void DrawWeldsToView(Model model, x_Assembly assemly, x_View view, List<x_Weld> weldList)
        {
            TransformationPlane savedPlane = model.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            // The work plane follows the view's display system while marks are inserted, and the
            // caller's plane is restored at the end.
            model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(view.Ref.DisplayCoordinateSystem));

            List<x_Weld> lineWelds = new List<x_Weld>();
            List<x_Weld> ortoWelds = new List<x_Weld>();
            Matrix toView = MatrixFactory.ToCoordinateSystem(view.Ref.DisplayCoordinateSystem);
            Vector viewDir = new Vector(0, 0, 1);
            // About 5 degrees, expressed in radians; a weld closer than this to the view's Z axis
            // is treated as seen end-on.
            double minAngle = 0.08726646259971647;

            foreach (x_Weld weld in weldList)
            {
                Point start = toView.Transform(weld.StartPoint);
                Point end = toView.Transform(weld.EndPoint);
                LineSegment segment = view.Intersection(start, end);
                if (segment == null)
                    continue;

                x_Weld viewWeld = new x_Weld(weld);
                viewWeld.Transform(toView);
                viewWeld.StartPoint = segment.Point1;
                viewWeld.EndPoint = segment.Point2;
                Vector weldDir = x_New.Vector(viewWeld.StartPoint, viewWeld.EndPoint);
                double angle = x_Math.Vector.Angle_90(viewDir, weldDir);
                if (angle < minAngle)
                {
                    ortoWelds.Add(viewWeld);
                    continue;
                }

                // A site weld whose site normal is more than 40 degrees from the viewing direction
                // is not drawn in this view; the Angle_90 result is converted to degrees by 180/PI
                // for this comparison.
                if (viewWeld.Site == x_Weld.Place.Site && viewWeld.NormalSite != null)
                {
                    angle = x_Math.Vector.Angle_90(viewDir, viewWeld.NormalSite) * 180 / Math.PI;
                    if (angle > 40)
                        continue;
                }

                // Only T-connection and butt pieces become lines. A butt weld is kept only while
                // its DirOut is under 80 degrees from the viewing direction, and pieces in any
                // other position are dropped.
                if (viewWeld.PartPos == x_Weld.RelativePosition.T_conn)
                {
                    lineWelds.Add(viewWeld);
                }
                else if (viewWeld.PartPos == x_Weld.RelativePosition.Butt)
                {
                    angle = x_Math.Vector.Angle_90(viewWeld.DirOut, viewDir) * 180 / Math.PI;
                    if (angle < 80)
                    {
                        lineWelds.Add(viewWeld);
                    }
                }
            }

            lineWelds = DelColladeWeld_Line(lineWelds, view);
            ortoWelds = DelColladeWeld_Orto(ortoWelds, view);

            List<Solid> solidList = assemly.GetSolidList();
            foreach (x_Weld weld in lineWelds)
            {
                // The visibility probe starts 2 units outside the weld along DirOut (for butt
                // welds, 1 more along Dir1) and runs up to the top Z of the view's restriction
                // box. If it crosses no solid, a visible line is drawn; if it crosses one, a
                // hidden line is drawn; two or more trigger a second probe.
                Point checkPoint = x_Math.Translate.PointNew(weld.MiddlePoint, weld.DirOut, 2);
                if (weld.PartPos == x_Weld.RelativePosition.Butt)
                {
                    x_Math.Translate.Point(checkPoint, weld.Dir1, 1);
                }
                Point topPoint = new Point(checkPoint.X, checkPoint.Y, view.Ref.RestrictionBox.MaxPoint.Z);
                int hideCount = CalcHideParts(solidList, checkPoint, topPoint, 2);
                if (hideCount == 0)
                {
                    weld.InsertLine_Visible(view);
                }
                else if (hideCount == 1)
                {
                    weld.InsertLine_Invisible(view);
                }
                else
                {
                    // The second probe is shifted by a quarter of the weld length along the weld,
                    // for example 50 for a weld 200 long. If it still crosses two or more solids,
                    // the weld gets no line.
                    Vector weldDir = x_New.Vector(weld.StartPoint, weld.EndPoint);
                    double length = Distance.PointToPoint(weld.StartPoint, weld.EndPoint);
                    x_Math.Translate.Point(checkPoint, weldDir, length * 0.25);
                    topPoint = new Point(checkPoint.X, checkPoint.Y, view.Ref.RestrictionBox.MaxPoint.Z);
                    hideCount = CalcHideParts(solidList, checkPoint, topPoint, 2);
                    if (hideCount == 0)
                    {
                        weld.InsertLine_Visible(view);
                    }
                    else if (hideCount == 1)
                    {
                        weld.InsertLine_Invisible(view);
                    }
                }
            }

            foreach (x_Weld weld in ortoWelds)
            {
                // End-on welds are probed from their higher end, so the weld's own depth doesn't
                // count as cover; any crossed solid suppresses the triangle.
                Point checkPoint = x_Math.Translate.PointNew(weld.MiddlePoint, weld.DirOut, 2);
                checkPoint.Z = Math.Max(weld.StartPoint.Z, weld.EndPoint.Z);
                Point topPoint = new Point(checkPoint.X, checkPoint.Y, view.Ref.RestrictionBox.MaxPoint.Z);
                if (CalcHideParts(solidList, checkPoint, topPoint, 1) == 0)
                {
                    weld.InsertTriangle(view);
                }
            }

            model.GetWorkPlaneHandler().SetCurrentTransformationPlane(savedPlane);
        }

        /// <summary>
        /// Removes overlaps between line welds and places each remaining mark's text. Welds are
        /// sorted with x_Weld.Compare, and each becomes a band whose width is the shop mark width
        /// scaled to model units. CheckArea keeps bands that hit no earlier band and rechecks the
        /// leftover parts of bands that do.
        /// </summary>
        private static List<x_Weld> DelColladeWeld_Line(List<x_Weld> weldList, x_View view)
        {
            List<x_Weld> returnList = new List<x_Weld>();
            if (weldList.Count == 0)
            {
                return returnList;
            }

            weldList.Sort(x_Weld.Compare);
            List<x_WeldArea> areaList = new List<x_WeldArea>();
            double width = x_AutoWeldParams.ShopWidth * view.Ref.Attributes.Scale;
            for (int i = 0; i < weldList.Count; i++)
            {
                x_WeldArea area = new x_WeldArea(weldList[i], width);
                CheckArea(areaList, area, width, view, 0);
            }
            foreach (x_WeldArea area in areaList)
            {
                returnList.Add(area.Weld);
            }

            // The text sits away from the weld by the shop width plus 4 drawing units, scaled to
            // model units.
            double textOffset = (x_AutoWeldParams.ShopWidth + 4) * view.Ref.Attributes.Scale;
            foreach (x_Weld weld in returnList)
            {
                int extra = 0;
                // Short marks are padded by two characters, so mark "6" at scale 20 gives
                // textLength (2 + 1) * 20 = 60.
                if (weld.Mark.Length < 3)
                {
                    extra = 2;
                }
                double textLength = (extra + weld.Mark.Length) * view.Ref.Attributes.Scale;
                Point start = new Point(weld.StartPoint.X, weld.StartPoint.Y, 0);
                Point end = new Point(weld.EndPoint.X, weld.EndPoint.Y, 0);
                Point textCenter = x_Math.Middel.Point(start, end);
                Point middle = x_New.Point(textCenter);
                double length = Distance.PointToPoint(start, end);
                double shift = length * 0.25;
                Vector outDir = new Vector(weld.DirOut.X, weld.DirOut.Y, 0);
                Vector weldDir = x_New.Vector(start, end);
                // When DirOut points along the view Z it has no plan component, so Dir2 supplies
                // the side for the text.
                if (outDir.X == 0 && outDir.Y == 0)
                {
                    outDir = new Vector(weld.Dir2.X, weld.Dir2.Y, 0);
                }

                LineSegment textSegment = new LineSegment();
                textSegment.Point1 = x_Math.Translate.PointNew(textCenter, weldDir, textLength * 0.5);
                textSegment.Point2 = x_Math.Translate.PointNew(textCenter, weldDir, -textLength * 0.5);
                x_Math.Translate.Segment(textSegment, outDir, textOffset);

                // If the text crosses a kept band, it is moved a quarter of the weld length
                // forward or, failing that, backward; the first area that allows a move ends the
                // search.
                foreach (x_WeldArea area in areaList)
                {
                    if (!area.IntersectionSegment(textSegment))
                        continue;

                    LineSegment shifted = x_Math.Translate.SegmentNew(textSegment, weldDir, shift);
                    if (!area.IntersectionSegment(shifted))
                    {
                        x_Math.Translate.Point(textCenter, weldDir, shift);
                        break;
                    }
                    shifted = x_Math.Translate.SegmentNew(textSegment, weldDir, -shift);
                    if (!area.IntersectionSegment(shifted))
                    {
                        x_Math.Translate.Point(textCenter, weldDir, -shift);
                        break;
                    }
                }

                // Text that was not moved sits at the weld middle. On a weld more than four text
                // lengths long it is pushed one text length along: a weld 400 long with text 60
                // long moves the text by 60.
                if (x_Math.Compare.Points(textCenter, middle) && length / textLength > 4)
                {
                    x_Math.Translate.Point(textCenter, weldDir, textLength);
                }
                weld.TextPoint = x_New.Point(textCenter);
            }
            return returnList;
        }

        /// <summary>
        /// Adds area to listArea unless it overlaps an existing area. At the first overlapping
        /// area, each segment returned by Intersection becomes a shortened copy of the weld that is
        /// checked again recursively. The overlapping area itself is never added, so an empty
        /// segment list drops it, and the count guard stops recursion after 50 levels.
        /// </summary>
        private static void CheckArea(List<x_WeldArea> listArea, x_WeldArea area, double width, x_View view, int count)
        {
            count++;
            if (count > 50)
            {
                return;
            }

            bool isFree = true;
            for (int i = 0; i < listArea.Count; i++)
            {
                List<LineSegment> segments = listArea[i].Intersection(area, view);
                if (segments == null)
                    continue;

                foreach (LineSegment segment in segments)
                {
                    x_Weld part = new x_Weld(area.Weld);
                    part.StartPoint = x_New.Point(segment.Point1);
                    part.EndPoint = x_New.Point(segment.Point2);
                    part.MiddlePoint = x_Math.Middel.Point(part.StartPoint, part.EndPoint);
                    CheckArea(listArea, new x_WeldArea(part, width), width, view, count);
                }
                isFree = false;
                break;
            }

            if (isFree)
            {
                listArea.Add(area);
            }
        }

        /// <summary>
        /// Thins end-on welds by testing small boxes for collision. Each box starts 0.1 beyond the
        /// weld middle and reaches 1.4 times the scaled shop width further along DirOut. Every box
        /// gets the same Z span of -1 to 1, while the weld's middle Z is passed in separately. When
        /// two boxes collide, the box kept earlier is overwritten by the new one only if the new
        /// box's Z is greater.
        /// </summary>
        private static List<x_Weld> DelColladeWeld_Orto(List<x_Weld> weldList, x_View view)
        {
            List<x_AABB> boxList = new List<x_AABB>();
            double size = x_AutoWeldParams.ShopWidth * view.Ref.Attributes.Scale * 1.4;
            foreach (x_Weld weld in weldList)
            {
                Point p1 = x_Math.Translate.PointNew(weld.MiddlePoint, weld.DirOut, 0.1);
                Point p2 = x_Math.Translate.PointNew(p1, weld.DirOut, size);
                p1.Z = 1;
                p2.Z = -1;
                x_AABB box = new x_AABB(p2, p1, weld.MiddlePoint.Z, weld);
                bool isFree = true;
                foreach (x_AABB other in boxList)
                {
                    if (box.IsCollide(other))
                    {
                        if (box.Z > other.Z)
                        {
                            other.Copy(box);
                        }
                        isFree = false;
                        break;
                    }
                }
                if (isFree)
                {
                    boxList.Add(box);
                }
            }

            List<x_Weld> returnList = new List<x_Weld>();
            foreach (x_AABB box in boxList)
            {
                returnList.Add(box.Weld);
            }
            return returnList;
        }

        /// <summary>
        /// Counts the solids for which Intersect with m1 and m2 returns at least one point, and
        /// returns as soon as the count reaches stopCount. Lines pass 2, to tell none, one and
        /// several solids apart; triangles pass 1, because any hit is enough.
        /// </summary>
        private static int CalcHideParts(List<Solid> solidList, Point m1, Point m2, int stopCount)
        {
            int count = 0;
            foreach (Solid solid in solidList)
            {
                ArrayList points = solid.Intersect(m1, m2);
                if (points.Count > 0)
                {
                    count++;
                }
                if (count == stopCount)
                {
                    return count;
                }
            }
            return count;
        }
    }
}
