/*
 * Collects welds for a set of assemblies in a Tekla Structures model. FromModel only gathers the
 * existing welds of an assembly's parts, skipping duplicates. FromProg works assembly by assembly:
 * it wraps each part in a TmpPart, records existing line and all-around welds along with the
 * midpoints of their geometry segments, then inserts trial welds on six sides for every colliding
 * pair of parts and keeps those that Check accepts. CheckTwoInOne then deletes new welds whose
 * segment midpoints match ones already recorded and appends the rest after the existing welds.
 * Results are left in the static lists ListTotal, ListDel and ListModel, which each call resets;
 * x_WeldRef keeps a plain copy of one weld's sizes, types, prefixes, axes and geometry polygons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Welding;
using TS = Tekla.Structures;
using TSM = Tekla.Structures.Model;
using TSG = Tekla.Structures.Geometry3d;
using TSD = Tekla.Structures.Drawing;
using XU = x_AutoWelding;
using WA = SelviNix;
using WAM = SelviNix.MessageComm;
using WAMDW = SelviNix.EvdaRo.DrawWeldPlugins;
using WAMDWU = SelviNix.EvdaRo.DrawWeldPlugins.Utilities;


namespace x_AutoWelding
{
    #region class x_WeldRef
    /// <summary>
    /// Snapshot of one weld's data held in plain lists; everything is filled by the constructor.
    /// </summary>
    internal class x_WeldRef
    {
        public double SizeAbove, SizeBelow;
        public BaseWeld.WeldTypeEnum TypeAbove, TypeBelow;
        public string PrefixAbove, PrefixBelow;
        public TSG.CoordinateSystem CoordSys;

        public List<Geometry> WeldGeometries;
        #region constructors
        public x_WeldRef(BaseWeld weld)
        {
            SizeAbove = weld.SizeAbove;
            SizeBelow = weld.SizeBelow;
            TypeAbove = weld.TypeAbove;
            TypeBelow = weld.TypeBelow;
            PrefixAbove = weld.PrefixAboveLine;
            PrefixBelow = weld.PrefixBelowLine;

            // A new coordinate system is built from the origin and the two axes rather than
            // keeping the returned object.
            TSG.CoordinateSystem tmp = weld.GetCoordinateSystem();
            CoordSys = new TSG.CoordinateSystem(tmp.Origin, tmp.AxisX, tmp.AxisY);

            ArrayList tmpAL = weld.GetWeldGeometries();
            WeldGeometries = new List<Geometry>();
            // Each weld geometry becomes one Geometry carrying its Position, and its polygons are
            // rebuilt point by point; a point that is not a TSG.Point is stored as null by the as
            // cast.
            foreach (WeldGeometry weldGeometry in tmpAL)
            {
                Geometry geometry = new Geometry(weldGeometry);
                foreach (TSM.Polygon origPoly in weldGeometry.Polygons)
                {
                    Geometry.Polygon tempPolygon = new Geometry.Polygon();
                    for (int i = 0; i < origPoly.Points.Count; ++i)
                    {
                        tempPolygon.Points.Add(origPoly.Points[i] as TSG.Point);
                    }
                    geometry.Polygons.Add(tempPolygon);
                }

                this.WeldGeometries.Add(geometry);
            }
        }
        #endregion
        //---
        #region class Geometry
        public class Geometry
        {
            /// <summary>
            /// Filled by the x_WeldRef constructor; the Geometry constructor only creates the empty
            /// list.
            /// </summary>
            public List<Polygon> Polygons;
            public WeldSeamPositionEnum Position;
            //---
            #region constructors
            public Geometry(WeldGeometry g)
            {
                this.Polygons = new List<Polygon>();
                this.Position = g.Position;
            }
            #endregion
            //---
            #region class Polygon
            public class Polygon
            {
                public List<TSG.Point> Points;
                //---
                #region constructors
                public Polygon()
                {
                    this.Points = new List<TSG.Point>();
                }
                #endregion
            }
            #endregion
        }
        #endregion
    }
    #endregion
    //---
    static class x_WeldSource
    {
        #region field
        /// <summary>
        /// Result of the last FromModel or FromProg call. Both methods return this same list
        /// object, so a later call replaces the field while earlier callers keep the list they were
        /// given.
        /// </summary>
        public static ArrayList ListTotal;
        /// <summary>
        /// Set only by FromProg: the newly inserted trial welds, which CheckTwoInOne narrows to the
        /// ones kept in the model.
        /// </summary>
        public static ArrayList ListDel;
        /// <summary>
        /// Set only by FromProg: the existing welds picked by UsedWelds, in the order their parts
        /// were scanned.
        /// </summary>
        public static ArrayList ListModel;
        #endregion
        //---
        #region public
        public static ArrayList FromModel(XU.x_Assembly assembly)
        {
            // Keyed by weld ID because the same weld can be returned by more than one part of the
            // assembly; the first occurrence is the one kept.
            Hashtable hashtable = new Hashtable();
            ListTotal = new ArrayList();

            foreach (Part part in assembly.PartList)
            {
                ModelObjectEnumerator enm = part.GetWelds(); //получем все сварки сборки
                while (enm.MoveNext())
                {
                    BaseWeld weld = enm.Current as BaseWeld; //беозовая сварка
                    if (weld != null && !hashtable.Contains(weld.Identifier.ID)) //исключаем дубликаты
                    {
                        ListTotal.Add(weld); //добавляем в список
                        hashtable.Add(weld.Identifier.ID, null); //для проверки, что сварка уже добавлена
                    }
                }
            }
            return ListTotal;
        }
        //---
        public static ArrayList FromProg(TSM.Model model, List<TSM.Assembly> assemblyList, BackgroundWorker worker, int progressMax)
        {
            ListTotal = new ArrayList();
            ListDel = new ArrayList();
            ListModel = new ArrayList();
            //
            Hashtable usedListTable = new Hashtable(); //список обработаных сварок
            // This table is not reset per assembly, so a secondary part already handled in an
            // earlier assembly is skipped in later ones.
            Hashtable partListTable = new Hashtable(); //таблица добавленых деталей с целью избежать дубликатов
            //
            foreach (Assembly assembly in assemblyList) //проход по всем сборкам
            {
                // partList and usedPartList hold the same TmpPart objects, so the nested loop
                // below visits every ordered pair of distinct parts of this assembly.
                List<TmpPart> partList = new List<TmpPart>(); //временный список деталей, для текущей сборки
                List<TmpPart> usedPartList = new List<TmpPart>(); //временный список деталей, для которых уже проведена операция поиска линий сварки
                //
                Part part; //деталь
                part = assembly.GetMainPart() as Part; //главна£ деталью текущей сборки
                //
                partListTable.Add(part.Identifier.ID, null); //анализируем ид. текущей детали
                TmpPart tmpPart = new TmpPart(part); //создаем временную деталь, с целью определения границ детали
                partList.Add(tmpPart); //добавляем деталь в временный список деталей
                usedPartList.Add(tmpPart); //добавляем деталь в временный список обработаных деталей
                //
                ArrayList secondaries = assembly.GetSecondaries(); //получаем список вторичных деталей текущей сборки
                for (int i = 0; i < secondaries.Count; ++i) //проход по всем вторичным деталям текущей сборки
                {
                    part = secondaries[i] as Part; //текущая вторична£ деталь текущей сборки
                    if (part != null) //убеждаемся - деталь не пуста
                    {
                        if (!partListTable.Contains(part.Identifier.ID)) //проверяем - деталь не была добавлена
                        {
                            partListTable.Add(part.Identifier.ID, null); //анализируем ид. текущей детали
                            tmpPart = new TmpPart(part); //создаем временную деталь, с целью определения границ детали
                            partList.Add(tmpPart); //добавляем деталь в временный список деталей
                            usedPartList.Add(tmpPart); //добавляем деталь в временный список обработаных деталей
                            // Each call passes a value, not a running total. With progressMax 100,
                            // 5 secondaries and 2 assemblies, every call reports (int)(0.4 * 100 /
                            // 10) = 4.
                            if (worker != null)
                                worker.ReportProgress((int)(0.4 * progressMax / (secondaries.Count * assemblyList.Count)));
                        }
                    }
                }
                // Existing welds of this assembly's parts go into ListModel, and their midpoint
                // keys into usedListTable.
                UsedWelds(partList, ListModel, usedListTable);
                //
                Hashtable usedStrTable = new Hashtable(); //список обработаных пар сварок
                foreach (TmpPart tmpPart1 in partList)
                {
                    foreach (TmpPart tmpPart2 in usedPartList)
                    {
                        // A part is never paired with itself.
                        if (tmpPart1.Part.Identifier.ID == tmpPart2.Part.Identifier.ID)
                            continue;
                        //определяем линии сварки пересечений и добавляем их в список
                        WeldingParts(tmpPart1, tmpPart2, ListDel, usedStrTable, model);
                    }
                    //
                    if (worker != null)
                        worker.ReportProgress((int)(0.4 * progressMax / (partList.Count * assemblyList.Count)));
                }
                partList = null;
                usedPartList = null;
            }
            //---
            //добавляем линии, чтоб в конечном счете список содержал всю свариу
            foreach (BaseWeld weldJ in ListModel)
            {
                ListTotal.Add(weldJ);
            }
            //
            CheckTwoInOne(ListTotal, ref ListDel, usedListTable);
            //уведомление о ходе работы 20%
            if (worker != null)
                worker.ReportProgress((int)(0.2 * progressMax));
            //
            return ListTotal;
        }
        #endregion
        //---
        #region private
        #region class TmpPart
        class TmpPart
        {
            public Part Part;
            /// <summary>
            /// Net volume read from the VOLUME_NET report property; WeldingParts uses it to choose
            /// which part of a pair becomes the main object.
            /// </summary>
            public double Volume;
            /// <summary>
            /// Set only for contour plates and left at 0 for other parts; Check compares it with
            /// the length of the weld's X axis.
            /// </summary>
            public double PlateThickness;
            /// <summary>
            /// Bounds of the part's solid, widened by the constructor so that parts which only
            /// touch still collide in WeldingParts.
            /// </summary>
            public TSG.AABB Box;
            //---
            #region constructors
            public TmpPart(TSM.Part prt)
            {
                Part = prt;
                Part.GetReportProperty("VOLUME_NET", ref Volume);
                if (Part is ContourPlate)
                    PlateThickness = x_Profile.GetPlateThickness(Part);
                //
                TSM.Solid solid = prt.GetSolid();
                TSG.Point min = x_New.Point(solid.MinimumPoint);
                TSG.Point max = x_New.Point(solid.MaximumPoint);
                double L = 5;
                TSG.Vector direct = x_New.Vector(min, max);
                // Moving min against the min-to-max diagonal and max along it, using L, grows the
                // box at both ends.
                min = x_Math.Translate.PointNew(min, direct, -L);
                max = x_Math.Translate.PointNew(max, direct, L);
                //
                this.Box = new TSG.AABB(min, max);
            }
            #endregion
        }
        #endregion
        //---
        static void UsedWelds(List<TmpPart> partList, ArrayList list, Hashtable list_table)
        {
            // With both source options off nothing is collected: ListModel stays empty and no keys
            // are added, so CheckTwoInOne only compares new welds with each other.
            if (!WAMDWU.x_AutoWeldParams.WSourceUseLineW && !WAMDWU.x_AutoWeldParams.WSourceUseAroundW)
                return;
            //определим список автоматических линий сварки - они уже существуют
            Hashtable tmpWelds = new Hashtable();
            foreach (TmpPart tmpPart in partList)
            {
                ModelObjectEnumerator enm = tmpPart.Part.GetWelds(); //получем все сварки сборки
                while (enm.MoveNext())
                {
                    BaseWeld weld = enm.Current as BaseWeld; //база сварки
                    PolygonWeld pWeld = enm.Current as PolygonWeld; //линейчета€ свара
                    // Welds with a negative size on either side are ignored, and the ID table
                    // stops a weld shared by two parts from being handled twice.
                    if (weld != null && weld.SizeAbove >= 0 && weld.SizeBelow >= 0 && !tmpWelds.Contains(weld.Identifier.ID)) //исключаем дубликаты
                    {
                        tmpWelds.Add(weld.Identifier.ID, null);
                        //
                        if (WAMDWU.x_AutoWeldParams.WSourceUseLineW && pWeld != null)
                        {
                            // Keys are recorded before the weld is listed. A weld that matches
                            // neither option is not listed, but its ID is still marked as seen.
                            SetMid_Geometry(weld, list_table);
                            list.Add(weld);
                        }
                        // A polygon weld that is also all-around is added once when both options
                        // are on.
                        else if (WAMDWU.x_AutoWeldParams.WSourceUseAroundW && weld.AroundWeld)
                        {
                            SetMid_Geometry(weld, list_table);
                            list.Add(weld);
                        }
                    }
                }
            }
            tmpWelds = null;
        }
        #region private SetMid_Geometry
        /// <summary>
        /// Takes the first polygon of the first two weld geometries, so the weld must have at least
        /// two geometries, each with a polygon, or the indexing throws. A polygon with n points
        /// gives n − 1 keys, one per segment between consecutive points, with no segment from the
        /// last point back to the first. Example: points (0,0,0), (100,0,0), (100,50,0) give
        /// midpoints (50,0,0) and (100,25,0), which are then transformed, rounded and joined as
        /// "x,y,z".
        /// </summary>
        static void SetMid_Geometry(BaseWeld w, Hashtable hashtable)
        {
            ArrayList weldGeometries = w.GetWeldGeometries();
            WeldGeometry MainWeldGeometry = weldGeometries[0] as WeldGeometry;
            WeldGeometry SecondWeldGeometry = weldGeometries[1] as WeldGeometry;
            TSM.Polygon mainPolygons = MainWeldGeometry.Polygons[0] as TSM.Polygon;
            TSM.Polygon secondPolygons = SecondWeldGeometry.Polygons[0] as TSM.Polygon;
            //
            TSG.CoordinateSystem tmpMO = w.GetCoordinateSystem();
            TSG.CoordinateSystem cs = new TSG.CoordinateSystem(tmpMO.Origin, tmpMO.AxisX, tmpMO.AxisY);
            // Midpoints are transformed with the matrix built from the weld's own coordinate
            // system before becoming keys. CheckCollision_Polygon builds its keys the same way,
            // and the two must stay identical for matches to be found.
            Matrix mt = MatrixFactory.FromCoordinateSystem(cs);
            //
            for (int i = 0; i < mainPolygons.Points.Count - 1; ++i)
            {
                TSG.Point pt1 = mainPolygons.Points[i] as TSG.Point;
                TSG.Point pt2 = mainPolygons.Points[i + 1] as TSG.Point;
                //
                TSG.Point TmpPt = x_Math.Middel.Point(pt1, pt2);
                TmpPt = mt.Transform(TmpPt);
                string coord = x_Math.Convert.RoundToString(TmpPt.X) + "," + x_Math.Convert.RoundToString(TmpPt.Y) + "," + x_Math.Convert.RoundToString(TmpPt.Z);
                // The Contains test avoids the exception Hashtable.Add throws on a key that is
                // already present.
                if (!hashtable.Contains(coord))
                    hashtable.Add(coord, null);
            }
            //
            for (int i = 0; i < secondPolygons.Points.Count - 1; ++i)
            {
                TSG.Point pt1 = secondPolygons.Points[i] as TSG.Point;
                TSG.Point pt2 = secondPolygons.Points[i + 1] as TSG.Point;
                //
                TSG.Point TmpPt = x_Math.Middel.Point(pt1, pt2);
                TmpPt = mt.Transform(TmpPt);
                string coord = x_Math.Convert.RoundToString(TmpPt.X) + "," + x_Math.Convert.RoundToString(TmpPt.Y) + "," + x_Math.Convert.RoundToString(TmpPt.Z);
                if (!hashtable.Contains(coord))
                    hashtable.Add(coord, null);
            }
            //
        }
        #endregion
        //
        static void WeldingParts(TmpPart prt1, TmpPart prt2, ArrayList list, Hashtable hashTable, TSM.Model model)
        {
            // Pairs whose widened boxes do not overlap get no trial welds.
            if (!prt1.Box.Collide(prt2.Box))
                return;
            //
            TmpPart prtTmp1 = prt1;
            TmpPart prtTmp2 = prt2;
            // The larger-volume part becomes the weld's main object and the smaller one the
            // secondary; when the volumes are equal, the argument order is kept.
            if (prt2.Volume > prt1.Volume)
            {
                prtTmp1 = prt2;
                prtTmp2 = prt1;
            }
            // The key is "mainID,secondaryID" after that ordering; a pair already in the table
            // returns here before any weld is inserted.
            string key = prtTmp1.Part.Identifier.ID.ToString() + "," + prtTmp2.Part.Identifier.ID.ToString();
            if (hashTable.Contains(key))
                return;
            hashTable.Add(key, null); //добавление ключа в список обработанных пар
            //
            TSM.TransformationPlane plane = model.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TSM.TransformationPlane(prtTmp2.Part.GetCoordinateSystem()));
            bool isTubes = false;
            // isTubes depends only on the secondary part, and is set for RHS or CHS profiles.
            x_Profile.Type prfType = x_Profile.GetProfileType(prtTmp2.Part);
            switch (prfType)
            {
                case x_Profile.Type.RHS:
                case x_Profile.Type.CHS:
                    isTubes = true;
                    break;
            }
            //
            bool firstLogic = true; //флаг необходимости добавления сварки, анализирует тру€бы - тру€бы
            //
            {
                // Each of the six blocks inserts a trial weld at one position, because Check reads
                // the inserted weld's coordinate system. The weld is kept in list if Check passes
                // and firstLogic is still true; otherwise it is deleted from the model. For tubes,
                // the first accepted weld becomes an all-around weld and clears firstLogic, so
                // later positions are deleted even when they pass Check. Example: a tube secondary
                // that passes at MINUS_X and PLUS_Y keeps only the MINUS_X weld, while a non-tube
                // pair keeps both.
                TSM.Weld weld = new TSM.Weld();
                weld.MainObject = prtTmp1.Part;
                weld.SecondaryObject = prtTmp2.Part;
                weld.Position = TSM.Weld.WeldPositionEnum.WELD_POSITION_MINUS_X;
                SetWeldAttributes(weld);
                //
                weld.Insert();
                // Check is evaluated before firstLogic, so it runs for every position.
                if (Check(weld, prtTmp1, prtTmp2) && firstLogic)
                {
                    if (isTubes)
                    {
                        // Applied only to the first accepted weld of a tube pair.
                        SetWeldAttributes_TubesReplace(weld);
                        firstLogic = false;
                    }
                    list.Add(weld); //добавление в список
                }
                else
                    weld.Delete(); //отмена сварки
            }
            {
                TSM.Weld weld = new TSM.Weld();
                weld.MainObject = prtTmp1.Part;
                weld.SecondaryObject = prtTmp2.Part;
                weld.Position = TSM.Weld.WeldPositionEnum.WELD_POSITION_PLUS_X;
                SetWeldAttributes(weld);
                //
                weld.Insert();
                if (Check(weld, prtTmp1, prtTmp2) && firstLogic)
                {
                    if (isTubes)
                    {
                        SetWeldAttributes_TubesReplace(weld);
                        firstLogic = false;
                    }
                    list.Add(weld); //добавление в список
                }
                else
                    weld.Delete(); //отмена сварки
            }
            {
                TSM.Weld weld = new TSM.Weld();
                weld.MainObject = prtTmp1.Part;
                weld.SecondaryObject = prtTmp2.Part;
                weld.Position = TSM.Weld.WeldPositionEnum.WELD_POSITION_MINUS_Y;
                SetWeldAttributes(weld);
                //
                weld.Insert();
                if (Check(weld, prtTmp1, prtTmp2) && firstLogic)
                {
                    if (isTubes)
                    {
                        SetWeldAttributes_TubesReplace(weld);
                        firstLogic = false;
                    }
                    list.Add(weld); //добавление в список
                }
                else
                    weld.Delete(); //отмена сварки
            }
            {
                TSM.Weld weld = new TSM.Weld();
                weld.MainObject = prtTmp1.Part;
                weld.SecondaryObject = prtTmp2.Part;
                weld.Position = TSM.Weld.WeldPositionEnum.WELD_POSITION_PLUS_Y;
                SetWeldAttributes(weld);
                //
                weld.Insert();
                if (Check(weld, prtTmp1, prtTmp2) && firstLogic)
                {
                    if (isTubes)
                    {
                        SetWeldAttributes_TubesReplace(weld);
                        firstLogic = false;
                    }
                    list.Add(weld); //добавление в список
                }
                else
                    weld.Delete(); //отмена сварки
            }
            {
                TSM.Weld weld = new TSM.Weld();
                weld.MainObject = prtTmp1.Part;
                weld.SecondaryObject = prtTmp2.Part;
                weld.Position = TSM.Weld.WeldPositionEnum.WELD_POSITION_MINUS_Z;
                SetWeldAttributes(weld);
                //
                weld.Insert();
                if (Check(weld, prtTmp1, prtTmp2) && firstLogic)
                {
                    if (isTubes)
                    {
                        SetWeldAttributes_TubesReplace(weld);
                        firstLogic = false;
                    }
                    list.Add(weld); //добавление в список
                }
                else
                    weld.Delete(); //отмена сварки
            }
            {
                TSM.Weld weld = new TSM.Weld();
                weld.MainObject = prtTmp1.Part;
                weld.SecondaryObject = prtTmp2.Part;
                weld.Position = TSM.Weld.WeldPositionEnum.WELD_POSITION_PLUS_Z;
                SetWeldAttributes(weld);
                //
                weld.Insert();
                if (Check(weld, prtTmp1, prtTmp2) && firstLogic)
                {
                    if (isTubes)
                    {
                        SetWeldAttributes_TubesReplace(weld);
                        firstLogic = false;
                    }
                    list.Add(weld); //добавление в список
                }
                else
                    weld.Delete(); //отмена сварки
            }
            // Restores the plane saved at the start of the method.
            model.GetWorkPlaneHandler().SetCurrentTransformationPlane(plane);
        }
        #region private
        /// <summary>
        /// Defaults for every trial weld: the same size above and below, fillet on both sides, shop
        /// weld, and not all-around.
        /// </summary>
        static void SetWeldAttributes(TSM.Weld w)
        {
            //анализ и установка атрибутов создаваемой линии сварки
            string Size = x_WeldParser.CalcAutoSize(w, WAMDWU.x_AutoWeldParams.AutoSizeText.ToString());
            double CurSize = Size == "" ? 0 : System.Convert.ToDouble(Size);
            if (CurSize == 0)
                CurSize = 6;
            w.SizeAbove = CurSize;
            w.SizeBelow = CurSize;
            w.TypeAbove = BaseWeld.WeldTypeEnum.WELD_TYPE_FILLET;
            w.TypeBelow = BaseWeld.WeldTypeEnum.WELD_TYPE_FILLET;
            w.ShopWeld = true;
            w.AroundWeld = false;
        }
        /// <summary>
        /// Turns an already inserted weld into a one-sided all-around weld: the lower side is
        /// cleared, and Modify writes the change to the model.
        /// </summary>
        static void SetWeldAttributes_TubesReplace(TSM.Weld w)
        {
            w.SizeBelow = 0;
            w.TypeBelow = BaseWeld.WeldTypeEnum.WELD_TYPE_NONE;
            w.AroundWeld = true;
            w.Modify();
        }
        /// <summary>
        /// A contour-plate secondary rejects the weld when its X axis is shorter than the plate
        /// thickness plus x_Const.Eps; for example, thickness 10 and axis length 8 is rejected.
        /// Otherwise, the main part's solid must be hit by at least one of two test segments
        /// centred on the weld origin, one along the weld's Y axis and one along Z.
        /// </summary>
        static bool Check(TSM.Weld w, TmpPart main, TmpPart second)
        {
            TSG.CoordinateSystem cs1 = w.GetCoordinateSystem();
            TSG.CoordinateSystem cs = new TSG.CoordinateSystem(cs1.Origin, cs1.AxisX, cs1.AxisY);
            TSG.Point origin = cs.Origin;
            //
            if (second.Part is ContourPlate)
            {
                double leng = x_Math.Vector.Length(cs.AxisX);
                if (leng < second.PlateThickness + x_Const.Eps)
                    return false;
            }
            //
            TSM.Part main_part = w.MainObject as TSM.Part;
            TSM.Solid main_solid = main_part.GetSolid();
            //
            double d = 20;
            TSG.Vector axisX = cs.AxisX;
            TSG.Vector axisY = cs.AxisY;
            // Z is taken as X cross Y, perpendicular to both weld axes.
            TSG.Vector axisZ = axisX.Cross(axisY);
            TSG.Point p1 = x_Math.Translate.PointNew(origin, axisY, d);
            TSG.Point p2 = x_Math.Translate.PointNew(origin, axisY, -d);
            TSG.Point p3 = x_Math.Translate.PointNew(origin, axisZ, d);
            TSG.Point p4 = x_Math.Translate.PointNew(origin, axisZ, -d);
            //
            ArrayList list1 = main_solid.Intersect(p1, p2);
            ArrayList list2 = main_solid.Intersect(p3, p4);
            // The weld is rejected only when neither segment meets the main solid.
            if (list1.Count == 0 && list2.Count == 0)
                return false;
            return true;
        }
        #region CheckTwoInOne
        /// <summary>
        /// Runs over the new welds in insertion order, testing each against the existing welds'
        /// keys plus the keys of new welds already kept. A match in either polygon deletes the weld
        /// from the model and drops it. Otherwise the weld is appended to mainList and newDelList,
        /// and its keys join the table. Because delList is passed by ref, the caller's ListDel ends
        /// up holding only the kept welds. Example: if an existing weld produced "50,0,0" and a new
        /// weld has a segment with that midpoint, the new weld is deleted.
        /// </summary>
        static void CheckTwoInOne(ArrayList mainList, ref ArrayList delList, Hashtable hashtable)
        {
            ArrayList newDelList = new ArrayList();
            //
            foreach (TSM.BaseWeld weld in delList)
            {
                ArrayList weldGeometries = weld.GetWeldGeometries();
                WeldGeometry MainWeldGeometry = weldGeometries[0] as WeldGeometry;
                WeldGeometry SecondWeldGeometry = weldGeometries[1] as WeldGeometry;
                TSM.Polygon mainPolygons = MainWeldGeometry.Polygons[0] as TSM.Polygon;
                TSM.Polygon secondPolygons = SecondWeldGeometry.Polygons[0] as TSM.Polygon;
                //
                // The weld's keys go into a copy, which is kept only if the weld survives.
                Hashtable weldTable = (Hashtable)hashtable.Clone();
                // Both polygons are checked into the same copy, so the second check also sees the
                // keys added by the first.
                bool collision1 = CheckCollision_Polygon(weld, mainPolygons, weldTable);
                bool collision2 = CheckCollision_Polygon(weld, secondPolygons, weldTable);
                //
                if (collision1 || collision2)
                {
                    weld.Delete();
                }
                else
                {
                    mainList.Add(weld);
                    newDelList.Add(weld);
                    // Only the local reference moves to the copy; the table passed in by FromProg
                    // is never changed by this method.
                    hashtable = weldTable;
                }
            }
            delList = newDelList;
        }
        /// <summary>
        /// Returns true at the first midpoint key already in hashtable, and otherwise adds each key
        /// as it goes. Keys added before a hit stay in the table, so CheckTwoInOne passes a copy.
        /// </summary>
        static bool CheckCollision_Polygon(BaseWeld w, TSM.Polygon poly, Hashtable hashtable)
        {
            TSG.CoordinateSystem tmpMO = w.GetCoordinateSystem();
            TSG.CoordinateSystem cs = new TSG.CoordinateSystem(tmpMO.Origin, tmpMO.AxisX, tmpMO.AxisY);
            Matrix mt = MatrixFactory.FromCoordinateSystem(cs);
            //устнанавливаем точки на половине растояния, между оригинальными точками
            bool retVal = false;
            // Segment midpoints are keyed exactly as in SetMid_Geometry, so a new weld lying on an
            // existing weld's segments produces the same strings.
            for (int i = 0; i < poly.Points.Count - 1; ++i)
            {
                TSG.Point pt1 = poly.Points[i] as TSG.Point;
                TSG.Point pt2 = poly.Points[i + 1] as TSG.Point;
                //
                TSG.Point TmpPt = x_Math.Middel.Point(pt1, pt2);
                TmpPt = mt.Transform(TmpPt);
                string coord = x_Math.Convert.RoundToString(TmpPt.X) + "," + x_Math.Convert.RoundToString(TmpPt.Y) + "," + x_Math.Convert.RoundToString(TmpPt.Z);
                if (hashtable.Contains(coord))
                {
                    retVal = true;
                    break;
                }
                hashtable.Add(coord, null);
            }
            return retVal;
        }
        #endregion
        #endregion
        #endregion
    }
}
