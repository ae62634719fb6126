/*
 * Deletes marking graphics from the active drawing. These are polygons, lines, polylines, arcs and
 * texts whose hatch offsets or arrowhead sizes equal two key values, and symbols drawn from one
 * symbol file. Selected drawing objects are scanned first, and with nothing selected every view on
 * the sheet is scanned. Progress goes to a background worker once per view, and every path returns
 * an empty string.
 */
using System;
using System.Linq;

using System.ComponentModel;


using Tekla.Structures;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;

using SelviNix.EvdaRo.DrawWeldPlugins.Utilities;

namespace x_AutoWelding
{
    public static class x_ClearViews
    {

        /// <summary>
        /// progresMax is split evenly over the scanned objects by integer division, so with 100 and
        /// 3 views each step is 33 and the total reaches 99, not 100.
        /// </summary>
        public static string Run(BackgroundWorker worker, int progresMax)
        {

            Model model = new Model();
            DrawingHandler draw = new DrawingHandler();
            // Without a live connection to either the model or the drawing editor, the method
            // returns at once and touches nothing.
            if (!model.GetConnectionStatus() || !draw.GetConnectionStatus())
            {
                return "";
            }

            Drawing drawing = draw.GetActiveDrawing();

            if (drawing == null)
            {
                return "";
            }

            DrawingObjectEnumerator doe = null;

            doe = draw.GetDrawingObjectSelector().GetSelected();
            if (doe.GetSize() == 0)
            {
                doe = drawing.GetSheet().GetViews();
            }
            // A sheet without views has nothing to clear.
            if (doe.GetSize() == 0)
            {
                return "";
            }

            int progressStep = progresMax / doe.GetSize();

            while (doe.MoveNext())
            {
                // Selected objects that are not views are skipped and report no progress, so the
                // total can fall short of progresMax.
                Tekla.Structures.Drawing.ViewBase modelView = doe.Current as Tekla.Structures.Drawing.ViewBase;

                if (modelView != null)
                {
                    DrawingObjectEnumerator e = modelView.GetObjects();
                    while (e.MoveNext())
                    {
                        Tekla.Structures.Drawing.Polygon polygon = e.Current as Tekla.Structures.Drawing.Polygon;
                        Tekla.Structures.Drawing.Polyline polyline = e.Current as Tekla.Structures.Drawing.Polyline;
                        Tekla.Structures.Drawing.Line line = e.Current as Tekla.Structures.Drawing.Line;
                        Tekla.Structures.Drawing.Arc arc = e.Current as Tekla.Structures.Drawing.Arc;
                        Tekla.Structures.Drawing.Text text = e.Current as Tekla.Structures.Drawing.Text;
                        Tekla.Structures.Drawing.Symbol symbol = e.Current as Tekla.Structures.Drawing.Symbol;

                        // Key1 and Key2 act as a tag. A polygon is deleted only when both hatch
                        // offsets match them, and lines, polylines, arcs and texts compare their
                        // arrowhead height and width the same way.
                        if (polygon != null && polygon.Attributes.Hatch.OffsetX == x_AutoWeldParams.Key1 && polygon.Attributes.Hatch.OffsetY == x_AutoWeldParams.Key2)
                        {
                            polygon.Delete();
                        }
                        if (polyline != null && polyline.Attributes.Arrowhead.Height == x_AutoWeldParams.Key1 && polyline.Attributes.Arrowhead.Width == x_AutoWeldParams.Key2)
                        {
                            polyline.Delete();
                        }
                        if (line != null && line.Attributes.Arrowhead.Height == x_AutoWeldParams.Key1 && line.Attributes.Arrowhead.Width == x_AutoWeldParams.Key2)
                        {
                            line.Delete();
                        }
                        if (arc != null && arc.Attributes.Arrowhead.Height == x_AutoWeldParams.Key1 && arc.Attributes.Arrowhead.Width == x_AutoWeldParams.Key2)
                        {
                            arc.Delete();
                        }

                        if (text != null && text.Attributes.ArrowHead.Height == x_AutoWeldParams.Key1 && text.Attributes.ArrowHead.Width == x_AutoWeldParams.Key2)
                        {
                            text.Delete();
                        }


                        // A missing .sym extension is added before the exact comparison, so a file
                        // name stored with or without it is compared the same way against
                        // x_AutoWeldParams.SymbolFile.
                        if (symbol != null)
                        {
                            string sym = symbol.SymbolInfo.SymbolFile;
                            if (!sym.Contains(".sym")) sym += ".sym";
                            if (sym == x_AutoWeldParams.SymbolFile)
                            {
                                symbol.Delete();
                            }
                        }
                    }
                    // One step is reported per view after all of its objects are checked, not one
                    // per deleted object.
                    worker.ReportProgress(progressStep);
                }
            }
            return "";
        }
    }
}
