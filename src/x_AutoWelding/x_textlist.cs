/*
 * Supplies language-dependent interface texts and a wrapper around a drawing view that clips model
 * segments to the view's restriction box and removes weld graphics previously drawn in that view.
 * The clipping models the box as six planes with outward normals: IsInside tests a point against
 * all six, and Intersection uses IsInside to decide which endpoints and plane crossings bound the
 * visible part of a segment. DeleteOldWeld recognises earlier weld graphics only by marker values
 * held in x_AutoWeldParams, so whatever draws the welds has to set those same values.
 */
using Tekla.Structures.Geometry3d;
using System;
using System.Collections.Generic;

namespace x_AutoWelding
{
    /// <summary>
    /// Every method here switches on the exact string "RUSSIAN" and returns the Russian text for
    /// it; any other value, including null or a different letter case, falls through to the English
    /// default.
    /// </summary>
    static class x_TextList
    {
        /// <summary>
        /// For example, passing "russian" in lower case returns "Welds 18.1", because the case
        /// label is compared exactly.
        /// </summary>
        public static string Сварные_швы(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    return "Сварные швы 18.1";
                default:
                    return "Welds 18.1";
            }
        }
        public static string Выполнить(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    return "Выполнить";                    
                default:
                    return "Create";                    
            }
        }
        public static string Удалить_сварку(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    return "Удалить сварку";                    
                default:
                    return "Delete welds";                    
            }
        }
        public static string Отмена(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    return "Отмена";                    
                default:
                    return "Cancel";                    
            }
        }
        public static string Готов(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    // The trailing spaces in both variants are part of the returned text, so
                    // callers receive a padded string.
                    return "Готов            ";                    
                default:
                    return "Ready            ";                    
            }
        }
        public static string Выполняю(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    return "Выполняю...";                    
                default:
                    return "Progress...";                    
            }
        }
        public static string Разработка_плагинов(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    return "разработка плагинов - vendor.example";                    
                default:
                    return "Plugins development - vendor.example";                    
            }
        }
        public static string Сварка(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    return "Сварка";
                default:
                    return "Welds";
            }
        }
        public static string Размер_катета_по_умолчанию(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    return "Размер катета по умолчанию";
                default:
                    // The leading spaces in the English variant are part of the returned text; the
                    // Russian variant has none.
                    return "                    Default welds size";
            }
        }
        public static string Заводская_сварка(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    return "Заводская сварка";
                default:
                    return "Workshop welds";
            }
        }
        public static string Монтажная_сварка(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    return "Монтажная сварка";
                default:
                    return "Site welds";
            }
        }
        public static string Подписывать_сварку(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    return "Подписывать сварку";
                default:
                    return "Marking";
            }
        }
        public static string Подпись_сварки(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    return "Подпись сварки";
                default:
                    return "Marking type";
            }
        }        
        public static string Катет(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    return "+ Катет";
                default:
                    return "+ Size";
            }
        }
        public static string Длина(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    return "Длина";
                default:
                    return "Length";
            }
        }
        public static string Примечание(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    return "Примечание";
                default:
                    return "Reference text";
            }
        }
        public static string Символ_сварки_в_разрезе(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    return "Символ сварки в разрезе";
                default:
                    return "Marking weld sections";
            }
        }
        public static string Параметры(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    return "Параметры";
                default:
                    return "Properties";
            }
        }

        public static string Файл_атрибутов_текста(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    return "Файл атрибутов текста";
                default:
                    return "File of text attributes";
            }
        }

        public static string Цвет_линии(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    return "Цвет линии";
                default:
                    return "Color of lines";
            }
        }
        public static string Ошибка_1(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    // Each message contains a \n, so it displays as separate lines; the quoted
                    // plugin set name is embedded with escaped quotes.
                    return "Запуск программы не возможен - отсутствует набор плагинов \"x_plugins\".\nНеобходимо скачать с сайта http://vendor.example и установить.";
                default:
                    return "Running the program is not possible - there is no set of plug-ins \"x_plugins\".\nYou need to download from http://vendor.example and install it.";
            }
        }
        public static string Ошибка_2(string lng)
        {
            switch (lng)
            {
                case "RUSSIAN":
                    // Three sentences separated by \n, about the licence having expired, demo mode
                    // and a restart being needed.
                    return "Срок действия лицензии закончен.\nПрограмма работает в демонстрационном режиме.\nПовторное использование программы возможно после перезапуска Теклы.";
                default:
                    return "Validity of the license is completed.\nThe programs will works in demo mode.\nYou can run and use program after restarting Tekla.";
            }
        }



    }

    /// <summary>
    /// Wraps one drawing view and describes its restriction box as six bounding planes, which are
    /// built once in the constructor and used by every geometric test.
    /// </summary>
    class x_View
    {
        /// <summary>
        /// Holds three planes through the box's max point with normals +X, +Y, +Z, then three
        /// through its min point with normals −X, −Y, −Z, so every normal points out of the box.
        /// </summary>
        List<Tekla.Structures.Geometry3d.GeometricPlane> fld_planeList;

        public Tekla.Structures.Drawing.View Ref;
        public double Key1 = 1.23;
        public double Key2 = 4.56;
        public x_View(Tekla.Structures.Drawing.View view)
        {
            this.Ref = view;
            this.fld_planeList = new List<GeometricPlane>();
            // The min and max corners come from the view's RestrictionBox, so the box is aligned
            // with the coordinate axes of the points that are tested against it.
            var wMax = x_New.Point(view.RestrictionBox.MaxPoint);
            var wMin = x_New.Point(view.RestrictionBox.MinPoint);

            this.fld_planeList.Add(new GeometricPlane(wMax, new Vector(1, 0, 0)));
            this.fld_planeList.Add(new GeometricPlane(wMax, new Vector(0, 1, 0)));
            this.fld_planeList.Add(new GeometricPlane(wMax, new Vector(0, 0, 1)));
            this.fld_planeList.Add(new GeometricPlane(wMin, new Vector(-1, 0, 0)));
            this.fld_planeList.Add(new GeometricPlane(wMin, new Vector(0, -1, 0)));
            this.fld_planeList.Add(new GeometricPlane(wMin, new Vector(0, 0, -1)));            
        }

        /// <summary>
        /// Returns the part of segment p1–p2 that lies inside the box, or null when fewer than two
        /// bounding points are found. The first points collected are any endpoints that are inside;
        /// face crossings are added after them in the order of the plane list.
        /// </summary>
        public Tekla.Structures.Geometry3d.LineSegment Intersection(Tekla.Structures.Geometry3d.Point p1, Tekla.Structures.Geometry3d.Point p2)
        { 
            List<Tekla.Structures.Geometry3d.Point> pointList = new List<Point>();
            if (this.IsInside(p1))
                pointList.Add(p1);
            if (this.IsInside(p2))
                pointList.Add(p2);
            // When both endpoints are inside, the whole segment is visible and no plane is tested.
            if (pointList.Count == 2) 
                return x_New.LineSegment(pointList[0], pointList[1]);
            // The midpoint and half-length are used to reject crossings of the infinite line that
            // fall beyond the segment's ends: a point farther than half the length from the
            // midpoint is outside p1–p2.
            Point middlePoint = x_Math.Middel.Point(p1, p2);
            double halLengthLine = Distance.PointToPoint(p1, p2) / 2;
            Line line = new Line(p1, p2);
            foreach (var plane in this.fld_planeList)
            {
                // The line is infinite, so each face can produce a crossing off the segment; a
                // null result, which is expected for a face parallel to the line, is skipped.
                var point = Tekla.Structures.Geometry3d.Intersection.LineToPlane(line, plane);
                if (point != null)
                {
                    if (this.IsInside(point))
                    {
                        var dist = Distance.PointToPoint(point, middlePoint);
                        // Example with the box from (0,0,0) to (10,10,10) and the segment from
                        // (−5,5,5) to (5,5,5). The midpoint is (0,5,5) and the half-length is 5.
                        // The +X face crossing (10,5,5) is 10 away from the midpoint and is
                        // skipped. The −X face crossing (0,5,5) is 0 away and is kept.
                        if (dist > halLengthLine)
                            continue;
                        pointList.Add(point);
                        // Continuing the example, p2 (5,5,5) was already collected, so the −X
                        // crossing makes two points, and the method returns the segment from
                        // (5,5,5) to (0,5,5).
                        if (pointList.Count == 2)
                            return x_New.LineSegment(pointList[0], pointList[1]);
                    }
                }
            }
            // This is reached when the segment misses the box or only touches it at one point.
            return null;
        }

        /// <summary>
        /// A point is inside only if it lies behind all six outward-facing planes, so a single
        /// failing face rejects it immediately.
        /// </summary>
        public bool IsInside(Point p1)
        {
            foreach (var plane in this.fld_planeList)
            {
                if (!this.IsBackPlane(plane, p1))
                    return false;
            }
            return true;
        }

        private bool IsBackPlane(GeometricPlane plane, Point p1)
        {
            var origin = plane.Origin;
            var vector = plane.Normal;
            // The signed distance from the plane along its normal. For example, (12,5,5) against
            // the +X face through (10,10,10) gives 1·(12−10) = 2, which is positive, so the point
            // is in front of that face.
            var val = (vector.X * (p1.X - origin.X)) + (vector.Y * (p1.Y - origin.Y)) + (vector.Z * (p1.Z - origin.Z));
            // The comparison is against x_Const.Eps rather than zero, so points lying on a face or
            // within that tolerance of it are judged with the tolerance applied.
            if (val < x_Const.Eps)
                return true;
            return false;
        }

        /// <summary>
        /// Walks all objects of the view and deletes those whose attributes carry the marker values
        /// from x_AutoWeldParams. Each object is cast to every drawing type in turn, and only the
        /// check for its actual type runs.
        /// </summary>
        public void DeleteOldWeld()
        {
            Tekla.Structures.Drawing.DrawingObjectEnumerator enumerator = Ref.GetObjects();
            while (enumerator.MoveNext())
            {
                var polygon = enumerator.Current as Tekla.Structures.Drawing.Polygon;
                if (polygon != null)
                {
                    // Polygons are recognised by their hatch offsets, which must equal Key1 and
                    // Key2 exactly because the doubles are compared with ==.
                    if (polygon.Attributes.Hatch.OffsetX == SelviNix.EvdaRo.DrawWeldPlugins.Utilities.x_AutoWeldParams.Key1)
                        if (polygon.Attributes.Hatch.OffsetY == SelviNix.EvdaRo.DrawWeldPlugins.Utilities.x_AutoWeldParams.Key2)
                            polygon.Delete();                    
                }
                var polyline = enumerator.Current as Tekla.Structures.Drawing.Polyline;
                if (polyline != null)
                {
                    // Polylines, lines and arcs are recognised by arrowhead height equal to Key1
                    // and width equal to Key2. Both values must match for the object to be
                    // deleted.
                    if (polyline.Attributes.Arrowhead.Height == SelviNix.EvdaRo.DrawWeldPlugins.Utilities.x_AutoWeldParams.Key1)
                        if (polyline.Attributes.Arrowhead.Width == SelviNix.EvdaRo.DrawWeldPlugins.Utilities.x_AutoWeldParams.Key2)
                            polyline.Delete();
                }
                var line = enumerator.Current as Tekla.Structures.Drawing.Line;
                if (line != null)
                {
                    if (line.Attributes.Arrowhead.Height == SelviNix.EvdaRo.DrawWeldPlugins.Utilities.x_AutoWeldParams.Key1)
                        if (line.Attributes.Arrowhead.Width == SelviNix.EvdaRo.DrawWeldPlugins.Utilities.x_AutoWeldParams.Key2)
                            line.Delete();
                }
                var arc = enumerator.Current as Tekla.Structures.Drawing.Arc;
                if (arc != null)
                {
                    if (arc.Attributes.Arrowhead.Height == SelviNix.EvdaRo.DrawWeldPlugins.Utilities.x_AutoWeldParams.Key1)
                        if (arc.Attributes.Arrowhead.Width == SelviNix.EvdaRo.DrawWeldPlugins.Utilities.x_AutoWeldParams.Key2)
                            arc.Delete();
                }
                var text = enumerator.Current as Tekla.Structures.Drawing.Text;
                if (text != null)
                {
                    // For text the property is named ArrowHead, but the same height and width
                    // marker test applies.
                    if (text.Attributes.ArrowHead.Height == SelviNix.EvdaRo.DrawWeldPlugins.Utilities.x_AutoWeldParams.Key1)
                        if (text.Attributes.ArrowHead.Width == SelviNix.EvdaRo.DrawWeldPlugins.Utilities.x_AutoWeldParams.Key2)
                            text.Delete();
                }                
                var symbol = enumerator.Current as Tekla.Structures.Drawing.Symbol;
                if (symbol != null)
                {
                    // The symbol file name gets ".sym" appended when it does not already contain
                    // it. For example, "weld" becomes "weld.sym", while "weld.sym" stays
                    // unchanged.
                    var info = symbol.SymbolInfo.SymbolFile;
                    if (!info.Contains(".sym"))
                        info = info + ".sym";
                    // Symbols are matched by their full, normalised file name rather than by
                    // marker numbers, so x_AutoWeldParams.SymbolFile has to include the ".sym"
                    // extension for any symbol to match.
                    if (info == SelviNix.EvdaRo.DrawWeldPlugins.Utilities.x_AutoWeldParams.SymbolFile)
                        symbol.Delete();
                }                
            }

        }
    }
}
