/*
 * Draws one weld into a Tekla drawing view as end symbols, rows of ticks and a mark text, using
 * settings read from the static x_AutoWeldParams. The weld's geometry (end points, a middle point
 * and three directions) is kept on x_Weld in model coordinates and can be remapped with Transform,
 * and Compare sorts welds by height. InsertTriangle places a single symbol at one end, while
 * InsertLine_Visible and InsertLine_Invisible pick a shop or site tick pattern from Site and
 * PartPos and may add the mark through InsertWeldText. Every tick routine flattens the weld to X
 * and Y and gets the sideways tick direction by projecting a vector onto a plane normal to the
 * weld. It then centres a whole number of steps along the weld and re-inserts one Symbol while
 * moving its insertion point. InsertLine_Visible and InsertLine_Invisible may overwrite DirOut,
 * and InsertWeldText reads DirOut afterwards.
 */
using System;
using Tekla.Structures.Drawing;

using T3D = Tekla.Structures.Geometry3d;
using SelviNix.EvdaRo.DrawWeldPlugins.Utilities;


namespace x_AutoWelding
{
    /// <summary>
    /// Holds one weld's geometry and the flags that choose how it is drawn; the Insert methods
    /// combine these fields with the static x_AutoWeldParams settings.
    /// </summary>
    class x_Weld
    {
        /// <summary>
        /// T_conn selects the fillet settings in InsertLine_Visible and InsertLine_Invisible, and
        /// Butt and None both fall to the butt settings there; in the tick geometry only Butt
        /// changes the offset and height.
        /// </summary>
        public enum RelativePosition
        {
            None,
            T_conn,
            Butt
        }

        /// <summary>
        /// Only Shop is tested explicitly; every other value takes the site branch.
        /// </summary>
        public enum Place
        {
            Shop,
            Site
        }

        public enum TypeW
        {
            None,
            L,
            V,
            K,
            W,
            X,
            Butt
        }

        /// <summary>
        /// Anchor for the mark text: InsertWeldText copies it and pushes the copy outward along the
        /// flattened DirOut.
        /// </summary>
        public T3D.Point TextPoint;

        public RelativePosition PartPos;
        public Place Site;
        public double Size;
        public TypeW Type;
        public string Mark;

        /// <summary>
        /// StartPoint and EndPoint bound the weld. The tick rows use only their X and Y, and their
        /// Z values pick the end that gets the triangle or circle symbol.
        /// </summary>
        public T3D.Point StartPoint;
        public string TextAttr;
        /// <summary>
        /// Its Z value is the sort key in Compare.
        /// </summary>
        public T3D.Point MiddlePoint;
        public T3D.Point EndPoint;

        /// <summary>
        /// Side on which fillet ticks and the mark go. When it has no X or Y component,
        /// InsertLine_Visible and InsertLine_Invisible replace it with Dir2 before drawing, and the
        /// replacement stays on the object.
        /// </summary>
        public T3D.Vector DirOut;
        /// <summary>
        /// Dir1 and Dir2 feed SymAngle for the triangle symbols, and Dir1 also takes DirOut's place
        /// for butt-weld ticks.
        /// </summary>
        public T3D.Vector Dir1;
        public T3D.Vector Dir2;
        /// <summary>
        /// May be null; CopyFrom and Transform skip it in that case.
        /// </summary>
        public T3D.Vector NormalSite;

        /// <summary>
        /// For shop welds, chooses a triangle (true) or a circle (false) in InsertTriangle; site
        /// welds ignore it.
        /// </summary>
        public bool Triangle;
        public DrawingColors Color;
        /// <summary>
        /// When true, the mark text gets a rectangular frame in place of the optional underline.
        /// </summary>
        public bool isRound;

        /// <summary>
        /// Defaults: a triangle symbol, no round frame, colour index 7 (White in ColorByIndex), an
        /// empty mark so that InsertWeldText draws nothing, and no position or type.
        /// </summary>
        public x_Weld()
        {
            this.Triangle = true;
            this.isRound = false;
            this.Color = ColorByIndex(7);
            this.Mark = string.Empty;
            this.PartPos = RelativePosition.None;
            this.Type = x_Weld.TypeW.None;
        }

        /// <summary>
        /// Delegates to CopyFrom, so it copies exactly the members that CopyFrom copies.
        /// </summary>
        public x_Weld(x_Weld weld)
        {
            CopyFrom(weld);
        }

        /// <summary>
        /// Points and vectors are taken through x_New.Point and x_New.Vector, while strings, flags
        /// and colour are assigned directly.
        /// </summary>
        public void CopyFrom(x_Weld weld)
        {
            this.PartPos = weld.PartPos;
            this.Site = weld.Site;

            this.Mark = weld.Mark;
            this.Triangle = weld.Triangle;
            this.isRound = weld.isRound;
            this.Color = weld.Color;
            this.TextAttr = weld.TextAttr;
            this.StartPoint = x_New.Point(weld.StartPoint);
            this.EndPoint = x_New.Point(weld.EndPoint);
            this.MiddlePoint = x_New.Point(weld.MiddlePoint);
            this.DirOut = x_New.Vector(weld.DirOut);
            this.Dir1 = x_New.Vector(weld.Dir1);
            this.Dir2 = x_New.Vector(weld.Dir2);
            // A null NormalSite on the source leaves this object's NormalSite as it was, which is
            // null for a freshly built copy.
            if (weld.NormalSite != null)
            {
                this.NormalSite = x_New.Vector(weld.NormalSite);
            }
        }

        /// <summary>
        /// Maps the three points with the matrix and the three direction vectors with
        /// x_Math.Transform.VectorNew, replacing each field with the result.
        /// </summary>
        public void Transform(T3D.Matrix matrix)
        {
            StartPoint = matrix.Transform(StartPoint);
            EndPoint = matrix.Transform(EndPoint);
            MiddlePoint = matrix.Transform(MiddlePoint);

            Dir1 = x_Math.Transform.VectorNew(Dir1, matrix);
            Dir2 = x_Math.Transform.VectorNew(Dir2, matrix);
            DirOut = x_Math.Transform.VectorNew(DirOut, matrix);

            // NormalSite is optional, so it is transformed only when set.
            if (this.NormalSite != null)
            {
                NormalSite = x_Math.Transform.VectorNew(this.NormalSite, matrix);
            }
        }

        #region Sorting

        /// <summary>
        /// Orders welds by MiddlePoint.Z from highest to lowest, and equal heights compare as 0.
        /// The signature fits Comparison&lt;x_Weld&gt;, e.g. list.Sort(x_Weld.Compare); List.Sort
        /// does not keep the order of ties.
        /// </summary>
        static public int Compare(x_Weld w1, x_Weld w2)
        {
            if (w1.MiddlePoint.Z > w2.MiddlePoint.Z)
            {
                return -1;
            }
            if (w1.MiddlePoint.Z < w2.MiddlePoint.Z)
            {
                return 1;
            }
            return 0;
        }

        #endregion

        #region Insert Triangle

        /// <summary>
        /// Shop welds get a triangle or a circle depending on Triangle, and site welds always get
        /// the site triangle.
        /// </summary>
        public void InsertTriangle(x_View view)
        {
            if (Site == Place.Shop)
            {
                if (Triangle)
                {
                    InsertTriangle_Shop(view);
                }
                else
                {
                    InsertCircle_Shop(view);
                }
               
            }
            else
            {
                InsertTriangle_Site(view);
            }  
        }

        public void InsertCircle_Shop(x_View view)
        {
            // Nothing is drawn unless shop section symbols are switched on in x_AutoWeldParams.
            if (!x_AutoWeldParams.Shop.isSection) return;

            T3D.Point point;

            // The symbol sits at whichever end is higher in Z, and on a tie StartPoint is used.
            if (StartPoint.Z >= EndPoint.Z)
            {
                point = StartPoint;
            }
            else
            {
                point = EndPoint;
            }

            // Symbol 22 of the configured symbol file, coloured by the shop colour index; no angle
            // or height is set here.
            SymbolInfo info = new SymbolInfo(x_AutoWeldParams.SymbolFile, 22);
            Symbol symbol = new Symbol(view.Ref, point, info);
            symbol.Attributes.Color = ColorByIndex(x_AutoWeldParams.Shop.ColorIndex);
            symbol.Insert();

        }

        /// <summary>
        /// Same end choice as the circle, but the symbol is rotated by SymAngle of Dir1 and Dir2
        /// and sized to twice ShopWidth.
        /// </summary>
        public void InsertTriangle_Shop(x_View view)
        {
            if (!x_AutoWeldParams.Shop.isSection) return;

            T3D.Point point;

            if (StartPoint.Z >= EndPoint.Z)
            {
                point = StartPoint;
            }
            else
            {
                point = EndPoint;
            }

            double angle = SymAngle(Dir1, Dir2);

            SymbolInfo info = new SymbolInfo(x_AutoWeldParams.SymbolFile, 19);
            Symbol symbol = new Symbol(view.Ref, point, info);
            symbol.Attributes.Color = ColorByIndex(x_AutoWeldParams.Shop.ColorIndex);
            symbol.Attributes.Angle = angle;
            symbol.Attributes.Height = 2 * x_AutoWeldParams.ShopWidth;
            // Butt joints draw the symbol at half height, so ShopWidth in place of 2 × ShopWidth.
            if (PartPos == RelativePosition.Butt)
            {
                symbol.Attributes.Height = symbol.Attributes.Height / 2;
            }
            symbol.Insert();
        }

        /// <summary>
        /// Site counterpart of InsertTriangle_Shop, using the site switch, colour and SiteWidth;
        /// unlike the shop version, its height is not halved for butt joints.
        /// </summary>
        public void InsertTriangle_Site(x_View view)
        {
            if (!x_AutoWeldParams.Site.isSection) return;

            T3D.Point point;

            if (StartPoint.Z >= EndPoint.Z)
            {
                point = StartPoint;
            }
            else
            {
                point = EndPoint;
            }

            double angle = SymAngle(Dir1, Dir2);

            SymbolInfo info = new SymbolInfo(x_AutoWeldParams.SymbolFile, 20);
            Symbol symbol = new Symbol(view.Ref, point, info);
            symbol.Attributes.Color = ColorByIndex(x_AutoWeldParams.Site.ColorIndex);
            symbol.Attributes.Angle = angle;
            symbol.Attributes.Height = 2 * x_AutoWeldParams.SiteWidth;
            symbol.Insert();
        }

        #endregion

        #region Insert Lines

        /// <summary>
        /// Draws the tick row and the mark for a weld seen in the view. Each part is switched
        /// separately by isSymbol and isMark of the matching settings group.
        /// </summary>
        public void InsertLine_Visible(x_View view)
        {
            // A DirOut with only a Z component would become a zero vector once projected and
            // flattened with dirY.Z = 0, so Dir2 is used instead.
            if (DirOut.X == 0 && DirOut.Y == 0) { DirOut = Dir2; }
            if (Site == Place.Shop)
            {
                // T_conn uses the Fillet settings; Butt and None both reach default and use the
                // Butt settings.
                switch (PartPos)
                { 
                    case RelativePosition.T_conn: 
                        if (x_AutoWeldParams.Shop.Fillet.isSymbol)
                        {
                            InsertLine_Shop_visible(view);
                        }
                        if (x_AutoWeldParams.Shop.Fillet.isMark)
                        {
                            InsertWeldText(view);
                        }
                        break;
                    default:
                        if (x_AutoWeldParams.Shop.Butt.isSymbol)
                        {
                            InsertLine_Shop_visible(view);
                        }
                        if (x_AutoWeldParams.Shop.Butt.isMark)
                        {
                            InsertWeldText(view);
                        }
                        break;
                }
            }
            else
            {
                switch (PartPos)
                {
                    case RelativePosition.T_conn:
                        if (x_AutoWeldParams.Site.Fillet.isSymbol)
                        {
                            InsertLine_Site_visible(view);
                        }
                        if (x_AutoWeldParams.Site.Fillet.isMark)
                        {
                            InsertWeldText(view);
                        }
                        break;
                    default:
                        if (x_AutoWeldParams.Site.Butt.isSymbol)
                        {
                            InsertLine_Site_visible(view);
                        }
                        if (x_AutoWeldParams.Site.Butt.isMark)
                        {
                            InsertWeldText(view);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Same dispatch and DirOut fallback as InsertLine_Visible, but it reads the FilletHide and
        /// ButtHide groups and calls the dashed tick routines.
        /// </summary>
        public void InsertLine_Invisible(x_View view)
        {
            if (DirOut.X == 0 && DirOut.Y == 0) { DirOut = Dir2; }
            if (Site == Place.Shop)
            {
                switch (PartPos)
                {
                    case RelativePosition.T_conn:
                        if (x_AutoWeldParams.Shop.FilletHide.isSymbol)
                        {
                            InsertLine_Shop_invisible(view);
                        }
                        if (x_AutoWeldParams.Shop.FilletHide.isMark)
                        {
                            InsertWeldText(view);
                        }
                        break;
                    default:
                        if (x_AutoWeldParams.Shop.ButtHide.isSymbol)
                        {
                            InsertLine_Shop_invisible(view);
                        }
                        if (x_AutoWeldParams.Shop.ButtHide.isMark)
                        {
                            InsertWeldText(view);
                        }
                        break;
                }
            }
            else
            {
                switch (PartPos)
                {
                    case RelativePosition.T_conn:
                        if (x_AutoWeldParams.Site.FilletHide.isSymbol)
                        {
                            InsertLine_Site_invisible(view);
                        }
                        if (x_AutoWeldParams.Site.FilletHide.isMark)
                        {
                            InsertWeldText(view);
                        }
                        break;
                    default:
                        if (x_AutoWeldParams.Site.ButtHide.isSymbol)
                        {
                            InsertLine_Site_invisible(view);
                        }
                        if (x_AutoWeldParams.Site.ButtHide.isMark)
                        {
                            InsertWeldText(view);
                        }
                        break;
                }
            }
        }
        
        /// <summary>
        /// Fills the weld's plan projection with a centred row of ticks (symbol 21), one per height
        /// step. Example: length 100 with height 30 gives k1 = 3 and an offset of (100 − 90) / 2 =
        /// 5, so ticks fall at 5, 35, 65 and 95.
        /// </summary>
        private void InsertLine_Shop_visible(x_View view)
        {
            // Height multiplier: 1 for fillet ticks, 2 for butt joints, where the start is also
            // moved back by length_dir along dirY.
            int k = 1;

            // Ticks follow DirOut for T-joints, and butt joints use Dir1.
            T3D.Vector dir = DirOut;
            if (PartPos == RelativePosition.Butt)
            {
                dir = Dir1 ;
            }

            // Only X and Y are kept, so the row is laid out flat in the view plane.
            T3D.Point p1 = new T3D.Point(StartPoint.X, StartPoint.Y, 0);
            T3D.Point p2 = new T3D.Point(EndPoint.X, EndPoint.Y, 0);
            
            // Длинна вставляемой линии
            double distance = Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));

            // Длинна вспомагательной линии
            double length_dir = x_AutoWeldParams.ShopWidth * view.Ref.Attributes.Scale;
            // Tick spacing in model units, from ShopWidth times the view scale; ShopWidth 1 at
            // scale 20 gives 20.
            double height = x_AutoWeldParams.ShopWidth * view.Ref.Attributes.Scale;


            // v is one spacing step along the weld.
            T3D.Vector v = new T3D.Vector(p2.X - p1.X, p2.Y - p1.Y, 0);
            v.Normalize(height);

            // The plane through p1 has the weld direction as its normal. Projecting dir onto it
            // removes the component along the weld and leaves the sideways direction.
            T3D.GeometricPlane gp = new T3D.GeometricPlane(p1, v);

            T3D.Vector dirY = x_Math.Projection.VectorNew(dir, gp);
            dirY.Z = 0;
            // Направление символа и его длинна
            dirY.Normalize(length_dir);

            // Кол-во символов
            int k1 = (int)(distance / height);

            // Half of the length left over after k1 full steps, used to centre the row.
            double distance_half = (distance - height * k1) / 2;

            // Shifts the first tick by that half along the weld.
            x_Math.Translate.Point(p1, v, distance_half);

            // Butt ticks start length_dir back against dirY and use double height.
            if (PartPos == RelativePosition.Butt)
            {
                x_Math.Translate.Point(p1, dirY, -length_dir);
                k = 2;
            }

            // Tick rotation in degrees. The angle to the X axis becomes a full 0–360 turn by
            // reflecting when dirY points to negative Y, and then 90 is subtracted; dirY = (0, −1)
            // gives 90, then 270, then 180.
            double angle = x_Math.Vector.Angle_180(dirY, new T3D.Vector(1, 0, 0)) * 180 / Math.PI;
            if (dirY.Y < 0) { angle = 360 - angle; }
            angle = angle - 90;

            SymbolInfo info = new SymbolInfo(x_AutoWeldParams.SymbolFile, 21);
            Symbol symbol = new Symbol(view.Ref, p1, info);
            symbol.Attributes.Color = ColorByIndex(x_AutoWeldParams.Shop.ColorIndex);
            symbol.Attributes.Angle = angle;
            symbol.Attributes.Height = k * 2 * x_AutoWeldParams.ShopWidth;

            // Inserts, steps by v and shortens the remaining length by one height. The >= test
            // gives k1 + 1 ticks, so the last one lands at the far end of the centred span.
            while (distance >= 0)
            {
                symbol.Insert();
                symbol.InsertionPoint.Translate(v.X, v.Y, v.Z);
                distance -= height;
            }
            
        }

        /// <summary>
        /// Dashed version. Ticks come in pairs one height apart, each pair starts three heights
        /// after the previous one, and the gap between pairs is twice the height. Example: length
        /// 110 and height 10 give k1 = 3 and offset 5, so ticks fall at 5, 15, 35, 45, 65, 75, 95
        /// and 105.
        /// </summary>
        private void InsertLine_Shop_invisible(x_View view)
        {
            int k = 1;
            
            T3D.Vector dir = DirOut;
            if (PartPos == RelativePosition.Butt)
            {
                dir = Dir1;
            }

            T3D.Point p1 = new T3D.Point(StartPoint.X, StartPoint.Y, 0);
            T3D.Point p2 = new T3D.Point(EndPoint.X, EndPoint.Y, 0);
            
            // Длинна вставляемой линии
            double distance = Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));

            // Длинна вспомагательной линии
            double length_dir = x_AutoWeldParams.ShopWidth * view.Ref.Attributes.Scale;

            // Высота одной чёрточки
            double height = x_AutoWeldParams.ShopWidth * view.Ref.Attributes.Scale;
            
            // Длинна отступа между чёрточками
            double distance_between = 2 * height;
            
            T3D.Vector v = new T3D.Vector(p2.X - p1.X, p2.Y - p1.Y, 0);
            v.Normalize(height);
            
            T3D.GeometricPlane gp = new T3D.GeometricPlane(p1, v);

            T3D.Vector dirY = x_Math.Projection.VectorNew(dir, gp);
            dirY.Z = 0;
            // Направление символа и его длинна
            dirY.Normalize(length_dir);

            // btw is the jump from the second tick of a pair to the first tick of the next pair.
            T3D.Vector btw = new T3D.Vector(p2.X - p1.X, p2.Y - p1.Y, 0);
            btw.Normalize(distance_between);

            // Кол-во отрисовок
            int k1 = (int)(distance / (height + distance_between));
            if (distance < height * (k1 + 1) + distance_between * k1)
            { k1 -= 1; }
            // Длинна отступа от начала детали
            double distance_half = (distance - height * (k1 + 1) - distance_between * k1) / 2;
            
            x_Math.Translate.Point(p1, v, distance_half);

            // Вычитаем длинну отступов
            distance -= 2 * distance_half ;

            if (PartPos == RelativePosition.Butt)
            {
                x_Math.Translate.Point(p1, dirY, -length_dir);
                k = 2;
            }
            
            double angle = x_Math.Vector.Angle_180(dirY, new T3D.Vector(1, 0, 0)) * 180 / Math.PI;
            if (dirY.Y < 0) { angle = 360 - angle; }
            angle = angle - 90;

            SymbolInfo info = new SymbolInfo(x_AutoWeldParams.SymbolFile, 21);
            Symbol symbol = new Symbol(view.Ref, p1, info);
            symbol.Attributes.Color = ColorByIndex(x_AutoWeldParams.Shop.ColorIndex);
            symbol.Attributes.Angle = angle;
            symbol.Attributes.Height = k * 2 * x_AutoWeldParams.ShopWidth;

            // Each pass inserts a tick and steps one height, then inserts a second tick and steps
            // over the gap. The mid-pass break ends the row after a single tick when the length
            // runs out.
            while (distance > 0)
            {
                symbol.Insert();
                symbol.InsertionPoint.Translate(v.X, v.Y, v.Z);
                distance -= height;
                if (distance < 0) { break; }
                symbol.Insert();
                symbol.InsertionPoint.Translate(btw.X, btw.Y, btw.Z);
                distance -= distance_between;
            }
        }
        
        /// <summary>
        /// Site ticks (symbol 20), centred like the shop row. Example: height 10, scale term 5 and
        /// length 100 give k1 = 6 and no offset, so seven ticks fall at 0, 15, … 90.
        /// </summary>
        private void InsertLine_Site_visible(x_View view)
        {
            T3D.Vector dir = DirOut;
            if (PartPos == RelativePosition.Butt)
            {
                dir = Dir1;
            }

            T3D.Point p1 = new T3D.Point(StartPoint.X, StartPoint.Y, 0);
            T3D.Point p2 = new T3D.Point(EndPoint.X, EndPoint.Y, 0);
            // Длинна вставляемой линии
            double distance = Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));

            // Длинна вспомагательной линии
            double length_dir = x_AutoWeldParams.SiteWidth * view.Ref.Attributes.Scale;
            double height = x_AutoWeldParams.SiteWidth * view.Ref.Attributes.Scale;
            // Ticks are spaced by height plus half a drawing unit scaled to the view, e.g.
            // SiteWidth 1 at scale 10 gives a step of 10 + 5 = 15.
            double scale = 0.5 * view.Ref.Attributes.Scale;

            T3D.Vector v = new T3D.Vector(p2.X - p1.X, p2.Y - p1.Y, 0);
            v.Normalize(height + scale);

            T3D.GeometricPlane gp = new T3D.GeometricPlane(p1, v);

            T3D.Vector dirY = x_Math.Projection.VectorNew(dir, gp);
            dirY.Z = 0;
            // Направление символа и его длинна
            dirY.Normalize(length_dir);

            // Кол-во символов
            int k1 = (int)(distance / (height + scale));
            // Drops k1 by one when k1 + 1 ticks and k1 gaps of scale would not fit.
            if (distance < (height * (k1 + 1) + scale * k1))
            { k1 -= 1; }
            double distance_half = (distance - height * (k1 + 1) - scale * k1) / 2;

            x_Math.Translate.Point(p1, v, distance_half);
            // distance now equals the centred span (height + scale)·k1 + height, so the > 0 loop
            // below places k1 + 1 ticks.
            distance -= 2 * distance_half;

            // Butt site ticks move back by half of length_dir, and unlike the shop row their
            // height is not doubled.
            if (PartPos == RelativePosition.Butt)
            {
                x_Math.Translate.Point(p1, dirY, -0.5 * length_dir);
            }

            double angle = x_Math.Vector.Angle_180(dirY, new T3D.Vector(1, 0, 0)) * 180 / Math.PI;
            if (dirY.Y < 0) { angle = 360 - angle; }
            angle = angle - 90;

            SymbolInfo info = new SymbolInfo(x_AutoWeldParams.SymbolFile, 20);
            Symbol symbol = new Symbol(view.Ref, p1, info);
            symbol.Attributes.Color = ColorByIndex(x_AutoWeldParams.Site.ColorIndex);
            symbol.Attributes.Angle = angle;
            symbol.Attributes.Height = 2 * x_AutoWeldParams.SiteWidth;

            while (distance > 0)
            {
                symbol.Insert();
                symbol.InsertionPoint.Translate(v.X, v.Y, v.Z);
                distance = distance - height - scale;
            }
             
        }
        
        /// <summary>
        /// Pairs of site ticks. Inside a pair the step is height1 + scale, and from pair to pair it
        /// is height1 + height2. Example: height1 10, scale 5, height2 20 and length 100 give k1 =
        /// 2 and offset 15, so ticks fall at 15, 30, 60 and 75.
        /// </summary>
        private void InsertLine_Site_invisible(x_View view)
        {
         
            T3D.Vector dir = DirOut;
            if (PartPos == RelativePosition.Butt)
            {
                dir = Dir1;
            }

            T3D.Point p1 = new T3D.Point(StartPoint.X, StartPoint.Y, 0);
            T3D.Point p2 = new T3D.Point(EndPoint.X, EndPoint.Y, 0);
            // Длинна вставляемой линии
            double distance = Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));

            // Длинна вспомагательной линии
            double length_dir = x_AutoWeldParams.SiteWidth * view.Ref.Attributes.Scale;
            double height1 = x_AutoWeldParams.SiteWidth * view.Ref.Attributes.Scale;
            // Длинна отступа между половинками чёрточки
            double scale = 0.5 * view.Ref.Attributes.Scale;
            // Длинна отступа между чёрточками 
            double height2 = height1 + 2 * scale;

            T3D.Vector v = new T3D.Vector(p2.X - p1.X, p2.Y - p1.Y, 0);
            v.Normalize(height1 + scale);

            T3D.GeometricPlane gp = new T3D.GeometricPlane(p1, v);

            T3D.Vector dirY = x_Math.Projection.VectorNew(dir, gp);
            dirY.Z = 0;
            dirY.Normalize(length_dir);

            T3D.Vector btw = new T3D.Vector(p2.X - p1.X, p2.Y - p1.Y, 0);
            btw.Normalize(height1 + height2);

            // Кол-во отрисовок
            int k1 = (int)(distance / (2 * height1 + scale + height2));
            // The pattern length for k1 pairs is 2·k1·height1 + k1·scale + (k1 − 1)·height2, and
            // k1 drops by one when that exceeds the weld length.
            if (distance < (2 * k1 * height1 + k1 * scale + (k1 - 1) * height2))
            { k1 -= 1; }
            double distance_half = (distance - 2 * k1 * height1 - k1 * scale - (k1 - 1) * height2) / 2;

            x_Math.Translate.Point(p1, v, distance_half);
            // The loop then runs on the centred pattern length only, 70 in the example.
            distance -= 2 * distance_half;
            

            if (PartPos == RelativePosition.Butt)
            {
                x_Math.Translate.Point(p1, dirY, -0.5 * length_dir);
            }

            double angle = x_Math.Vector.Angle_180(dirY, new T3D.Vector(1, 0, 0)) * 180 / Math.PI;
            if (dirY.Y < 0) { angle = 360 - angle; }
            angle = angle - 90;

            SymbolInfo info = new SymbolInfo(x_AutoWeldParams.SymbolFile, 20);
            Symbol symbol = new Symbol(view.Ref, p1, info);
            symbol.Attributes.Color = ColorByIndex(x_AutoWeldParams.Site.ColorIndex);
            symbol.Attributes.Angle = angle;
            symbol.Attributes.Height = 2 * x_AutoWeldParams.SiteWidth;


            // Each pass draws a pair; the mid-pass break ends the row after a single tick when the
            // length runs out.
            while (distance > 0)
            {
                symbol.Insert();
                symbol.InsertionPoint.Translate(v.X, v.Y, v.Z);
                distance = distance - height1 - scale;
                if (distance < 0) { break; }
                symbol.Insert();
                symbol.InsertionPoint.Translate(btw.X, btw.Y, btw.Z);
                distance = distance - height1 - height2;
            }

        }

        #endregion Insert Lines

        #region Insert Text

        /// <summary>
        /// Writes Mark beside the weld at TextPoint. The text is pushed outward along DirOut as
        /// seen in plan and rotated perpendicular to that direction.
        /// </summary>
        public void InsertWeldText(x_View view)
        { 
            // An empty mark, the constructor default, draws nothing.
            if (Mark == "") return;

            T3D.Point p1 = new T3D.Point(StartPoint.X, StartPoint.Y, 0);
            T3D.Point p2 = new T3D.Point(EndPoint.X, EndPoint.Y, 0);
            T3D.Vector dir = new T3D.Vector(p2.X - p1.X , p2.Y - p1.Y, 0);
            // Plane through the weld start with the weld direction as its normal; projecting
            // DirOut onto it keeps only the sideways part.
            T3D.GeometricPlane gp = new T3D.GeometricPlane(p1, dir);

            T3D.Point pointNew = x_New.Point(this.TextPoint);
            
            T3D.Vector dirText = x_Math.Projection.VectorNew(DirOut, gp);
            dirText.Z = 0;

            Text leaderitem = new Text(view.Ref, pointNew, Mark);
            leaderitem.Attributes.Font.Name = x_AutoWeldParams.Mark.Font;
            leaderitem.Attributes.Font.Bold = x_AutoWeldParams.Mark.isBold;
            leaderitem.Attributes.Font.Italic = x_AutoWeldParams.Mark.isItalic;
            leaderitem.Attributes.Font.Color = ColorByIndex(x_AutoWeldParams.Mark.ColorIndex);
            leaderitem.Attributes.Frame.Color = leaderitem.Attributes.Font.Color;
            leaderitem.Attributes.Frame.Type = FrameTypes.None;
            leaderitem.Attributes.ArrowHead.ArrowPosition = ArrowheadPositions.None;
            // The arrowhead sizes come from Key1 and Key2 even though the arrow position is None.
            leaderitem.Attributes.ArrowHead.Height = x_AutoWeldParams.Key1;
            leaderitem.Attributes.ArrowHead.Width = x_AutoWeldParams.Key2;
            leaderitem.Attributes.Alignment = TextAlignment.Center;

            // isRound gives a rectangle. Otherwise an underline is drawn only when
            // Mark.isUnderline is set, and if it is not, there is no frame.
            if (isRound)
            {
                leaderitem.Attributes.Frame.Type = FrameTypes.Rectangular;
            }
            else
            {
                if (x_AutoWeldParams.Mark.isUnderline)
                {
                    leaderitem.Attributes.Frame.Type = FrameTypes.Line;
                }
            }

            // Offset from TextPoint in model units is ShopWidth plus half the font height plus 1,
            // times the view scale, and site welds use ShopWidth too. Example: 1, 2.5 and scale 20
            // give (1 + 1.25 + 1) × 20 = 65.
            double height = (x_AutoWeldParams.ShopWidth + leaderitem.Attributes.Font.Height / 2 + 1) * view.Ref.Attributes.Scale;
            leaderitem.InsertionPoint = x_Math.Translate.PointNew(pointNew, dirText, height);
            
            T3D.Vector dir11 = new T3D.Vector(1, 0, 0);
            
            // Between 1 and 179 degrees, the Z sign of X × dirText, which equals the sign of
            // dirText.Y, decides whether to use 360 − angle. Near 0 or 180 no reflection is made.
            // Example: dirText = (0, −1) gives 90, then 270, then 360 after adding 90.
            double angle = x_Math.Vector.Angle_180(dirText, dir11) * 180 / Math.PI;
            double angle_top = 1;
            if (angle > angle_top && angle < (180 - angle_top))
            {
                T3D.Vector v = dir11.Cross(dirText);
                if (v.Z < 0)
                {
                    angle = 360 - angle;
                }
            }
            
            leaderitem.Attributes.Angle = angle + 90;
            
            leaderitem.Insert();
            
        }

        #endregion InsertText

        #region Additional methods

        /// <summary>
        /// Maps indices 0–13 to drawing colours; any other index, including a negative one, yields
        /// Blue2, the same as index 3.
        /// </summary>
        private DrawingColors ColorByIndex(int index)
        {
            DrawingColors distributionColor = DrawingColors.Blue2;
            switch (index)
            {
                case 0:
                    {
                        distributionColor = DrawingColors.Black;
                        break;
                    }
                case 1:
                    {
                        distributionColor = DrawingColors.Blue1;
                        break;
                    }
                case 2:
                    {
                        distributionColor = DrawingColors.Cyan;
                        break;
                    }
                case 3:
                    {
                        distributionColor = DrawingColors.Blue2;
                        break;
                    }
                case 4:
                    {
                        distributionColor = DrawingColors.Green;
                        break;
                    }
                case 5:
                    {
                        distributionColor = DrawingColors.Yellow;
                        break;
                    }
                case 6:
                    {
                        distributionColor = DrawingColors.Red;
                        break;
                    }
                case 7:
                    {
                        distributionColor = DrawingColors.White;
                        break;
                    }
                case 8:
                    {
                        distributionColor = DrawingColors.Gray1;
                        break;
                    }
                case 9:
                    {
                        distributionColor = DrawingColors.Gray2;
                        break;
                    }
                case 10:
                    {
                        distributionColor = DrawingColors.Gray3;
                        break;
                    }
                case 11:
                    {
                        distributionColor = DrawingColors.Gray4;
                        break;
                    }
                case 12:
                    {
                        distributionColor = DrawingColors.Gray5;
                        break;
                    }
                case 13:
                    {
                        distributionColor = DrawingColors.Gray6;
                        break;
                    }
            }
            return distributionColor;
        }
        
        /// <summary>
        /// Rotation for the triangle symbols. v3, the sum of the two unit vectors, points along
        /// their bisector, and its angle to X is widened to 0–360 by the sign of v3.Y. Half of
        /// Angle_90's result in degrees is then subtracted, since 90/π is 180/π halved. Example:
        /// Dir1 = (1,0,0) and Dir2 = (0,1,0) give a bisector at 45.
        /// </summary>
        private double SymAngle(T3D.Vector v1, T3D.Vector v2)
        {
            v1 = x_New.Vector(v1);
            v2 = x_New.Vector(v2);
            
            v1.Normalize(1);
            v2.Normalize(1);

            T3D.Vector v3 = x_Math.Vector.Summ(v1, v2);

            double a3 = x_Math.Vector.Angle_180(v3, new T3D.Vector(1, 0, 0))*180/Math.PI;

            if (v3.Y < 0) { a3 = 360 - a3; }

            a3 = a3 - x_Math.Vector.Angle_90(v1, v2) * 90 / Math.PI;

            return a3;
            
        }

        #endregion Additional methods
    }
}
