/*
 * Places a weld cross-section mark in a Tekla drawing view, taken from points the user picks. Run
 * repeats one of two modes until a pass fails. In the computed mode, CalcRun builds a
 * solid-hatched triangle and a bulged two-point polygon from three picked points. In the symbol
 * mode, SimpleRun inserts a rotated library symbol at a single picked point. Every pick overwrites
 * the shared _ViewBase field, and the scale lookup and object insertion then use that same view,
 * so picking always has to come first.
 */
using System;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Drawing.UI;
using SelviNix.EvdaRo.DrawWeldPlugins.Utilities;

namespace SelviNix.EvdaRo.DrawWeldSection
{
    public class DrawWeldSection
    {
        #region Fields
        private WeldProperties _Properties;
        /// <summary>
        /// Set only through the out parameter of the picker calls, so it holds the view of the most
        /// recent pick; it stays null until the first pick succeeds.
        /// </summary>
        private ViewBase _ViewBase;
        /// <summary>
        /// The default is dwsCalc, so calling Run() without setting a type uses the three-point
        /// computed mode.
        /// </summary>
        private DrawWeldSectionType _WeldSectionType = DrawWeldSectionType.dwsCalc;
        protected DrawingHandler _DrawingHandler = new DrawingHandler();
        #endregion

        #region ctor
        public DrawWeldSection()
        { 
        }
        #endregion

        #region Properties
        public DrawWeldSectionType WeldSectionType
        {
            get 
            {
                return _WeldSectionType;
            }
            set 
            {
                _WeldSectionType = value;
            }
        }

        public WeldProperties Properties
        {
            get
            {
                return _Properties;
            }
            set
            {
                _Properties = value;
            }
        }
        #endregion

        #region Methods
        public bool CheckConnection()
        {
            return _DrawingHandler.GetConnectionStatus();
        }

        /// <summary>
        /// Falls back to 1 when there is no connection or the last picked view is not a View, for
        /// example before any pick.
        /// </summary>
        public double GetDrawingScale()
        {
            if (CheckConnection())
            {
                if ((_ViewBase != null) && (_ViewBase is View))
                    return (_ViewBase as View).Attributes.Scale;
            }
            return 1;
        }

        /// <summary>
        /// Returns null instead of a partial list when picking throws, such as when the pick is
        /// cancelled; CalcRun relies on that null to fail and end the loop.
        /// </summary>
        public PointList GetPointList()
        {
            PointList prList = new PointList();
            try
            {
                Picker picker = _DrawingHandler.GetPicker();
                StringList strL = new StringList();
                strL.Add("Первая точка");
                strL.Add("Вторая точка");
                strL.Add("Третья точка");
                picker.PickPoints(3, strL, out prList, out _ViewBase);
            }
            catch
            {
                return null;
            }
            return prList;
        }

        /// <summary>
        /// Like GetPointList, turns any picker exception into a null result and records the view of
        /// the picked point.
        /// </summary>
        public Point GetPoint()
        {
            Point pt = new Point();
            try
            {
                Picker picker = _DrawingHandler.GetPicker();
                picker.PickPoint("Точка для вставки разреза сварного шва", out pt, out _ViewBase);
            }
            catch
            {
                return null;
            }
            return pt;
        }

        /// <summary>
        /// Any exception here, including a null Properties, becomes false, which ends the Run loop.
        /// </summary>
        protected bool SimpleRun()
        {
            try
            {
                if (CheckConnection())
                {
                    Point pt = GetPoint();
                    // With drawing scaling on, the height is fixed at 1.5 and the step scales with
                    // the view; at scale 20 the step is 30. The scale is read after the pick so
                    // that it comes from the view just picked.
                    if (Properties.UseDrawingScale)
                    {
                        Properties.Height = 1.5;
                        Properties.Step = Properties.Height * GetDrawingScale();
                    }
                    Symbol symb = new Symbol(_ViewBase, pt, GetSymbolInfo());
                    symb.Attributes.Height = Properties.Height * 2;
                    // TopRight gives 0, TopLeft 90 and BottomLeft 180, while every other type
                    // falls through to 270.
                    symb.Attributes.Angle = WeldSectionType == DrawWeldSectionType.dwsTopRight ? 0 :
                        WeldSectionType == DrawWeldSectionType.dwsTopLeft ? 90 : 
                        WeldSectionType == DrawWeldSectionType.dwsBottomLeft ? 180 : 270;
                    return symb.Insert();
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        protected bool CalcRun()
        {
            try
            {
                if (CheckConnection())
                {
                    // A cancelled pick yields null, so prList[0] throws, the catch returns false
                    // and the Run loop stops.
                    PointList prList = GetPointList();
                    if (Properties.UseDrawingScale)
                    {
                        Properties.Height = 1.5;
                        Properties.Step = Properties.Height * GetDrawingScale();
                    }
                    // D is the leg length: the distance from the vertex ptA at which ptB and ptC
                    // are placed toward the second and third picked points.
                    double D = Properties.Step;
                    Point ptA = prList[0];
                    Point ptB = new Point();
                    Point ptC = new Point();
                    Polygon plgAB = null;
                    Polygon plgBC = null;

                    //Добавляем равноудаленную от вершины угла точку 1
                    Point ptNoneSensetive = prList[1];
                    // Points that line up vertically or horizontally with ptA are handled
                    // directly, so only a slanted direction goes through the line equation.
                    if (ptNoneSensetive.X == ptA.X)
                    {
                        if (ptNoneSensetive.Y < ptA.Y)
                        {
                            ptB.Y = ptA.Y - D;
                        }
                        else
                        {
                            ptB.Y = ptA.Y + D;
                        }
                        ptB.X = ptA.X;
                    }
                    else
                        if (ptNoneSensetive.Y == ptA.Y)
                        {
                            ptB.Y = ptA.Y;
                            if (ptNoneSensetive.X < ptA.X)
                            {
                                ptB.X = ptA.X - D;
                            }
                            else
                            {
                                ptB.X = ptA.X + D;
                            }
                        }
                        else
                        {
                            EquationLine eq = new EquationLine(ptA, ptNoneSensetive);
                            eq.Calc();
                            // The X offset is D times the cosine of eq.Angle, with the sign taken
                            // from the side of ptA the picked point lies on; Y is then computed as
                            // K·X + B from the same line.
                            ptB.X = ptA.X + (ptNoneSensetive.X < ptA.X ? -1 : 1) * D * Math.Cos(eq.Angle);
                            ptB.Y = eq.K * ptB.X + eq.B;
                        }

                    //Добавляем равноудаленную от вершины угла точку 2
                    ptNoneSensetive = prList[2];
                    // This block repeats the ptB construction for ptC, using the third picked
                    // point.
                    if (ptNoneSensetive.X == ptA.X)
                    {
                        if (ptNoneSensetive.Y < ptA.Y)
                        {
                            ptC.Y = ptA.Y - D;
                        }
                        else
                        {
                            ptC.Y = ptA.Y + D;
                        }
                        ptC.X = ptA.X;
                    }
                    else
                        if (ptNoneSensetive.Y == ptA.Y)
                        {
                            ptC.Y = ptA.Y;
                            if (ptNoneSensetive.X < ptA.X)
                            {
                                ptC.X = ptA.X - D;
                            }
                            else
                            {
                                ptC.X = ptA.X + D;
                            }
                        }
                        else
                        {
                            EquationLine eq = new EquationLine(ptA, ptNoneSensetive);
                            eq.Calc();
                            ptC.X = ptA.X + (ptNoneSensetive.X < ptA.X ? -1 : 1) * D * Math.Cos(eq.Angle);
                            ptC.Y = eq.K * ptC.X + eq.B;
                        }

                    // The filled triangle A-B-C forms the body of the weld section.
                    PointList plgPL = new PointList();
                    plgPL.Add(ptA);
                    plgPL.Add(ptB);
                    plgPL.Add(ptC);

                    plgAB = new Polygon(_ViewBase, plgPL);
                    plgAB.Attributes.Hatch.Name = "hardware_SOLID";

                    // The two-point polygon joins B and C; its bulge below gives the rounded weld
                    // face.
                    PointList plgPL2 = new PointList();
                    plgPL2.Add(ptB);
                    plgPL2.Add(ptC);

                    plgBC = new Polygon(_ViewBase, plgPL2);
                    plgBC.Attributes.Hatch.Name = "hardware_SOLID";

                    Point v1 = new Point(ptB.X - ptA.X, ptB.Y - ptA.Y);
                    Point v2 = new Point(ptC.X - ptA.X, ptC.Y - ptA.Y);

                    // The cosine of the angle at ptA comes from the dot product of AB and AC;
                    // because both legs are length D, it depends only on the directions that were
                    // picked.
                    double cos = (v1.X * v2.X + v1.Y * v2.Y) / (Math.Sqrt(Math.Pow(v1.X, 2) + Math.Pow(v1.Y, 2)) * Math.Sqrt(Math.Pow(v2.X, 2) + Math.Pow(v2.Y, 2)));
                    double sin = Math.Sin(Math.Acos(cos));

                    // The bulge grows with the opening angle; a right angle gives cos 0, sin 1 and
                    // a bulge of 0.1.
                    plgBC.Bulge = sin / 10;

                    // Both polygons get the same hatch offsets so the two solid fills line up.
                    plgAB.Attributes.Hatch.OffsetX = x_AutoWeldParams.Key1;
                    plgAB.Attributes.Hatch.OffsetY = x_AutoWeldParams.Key2;

                    plgBC.Attributes.Hatch.OffsetX = x_AutoWeldParams.Key1;
                    plgBC.Attributes.Hatch.OffsetY = x_AutoWeldParams.Key2;
                   
                    plgAB.Insert();
                    plgBC.Insert();
                    return true;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Keeps prompting for new sections until a pass returns false, which happens when picking
        /// is cancelled or an exception occurs, and then always reports true.
        /// </summary>
        public bool Run()
        {
            bool Result = true;
            while (Result)
            {
                if (WeldSectionType == DrawWeldSectionType.dwsCalc)
                {
                    Result = CalcRun();
                }
                else
                {
                    Result = SimpleRun();
                }
            }
            return true;
        }

        /// <summary>
        /// Sets the properties and mode before the loop, because both run modes read Properties on
        /// every pass.
        /// </summary>
        public bool Run(DrawWeldSectionType type, WeldProperties properties)
        {
            Properties = properties;
            WeldSectionType = type;
            return Run();
        }

        public int GetSymbolIndex()
        {
            return 19;
        }

        /// <summary>
        /// Pairs the symbol file from UProperties.Default with the fixed index from GetSymbolIndex;
        /// only SimpleRun uses it.
        /// </summary>
        public SymbolInfo GetSymbolInfo()
        {
            return new SymbolInfo(UProperties.Default.SymbolFile, GetSymbolIndex());
        }

        #endregion
    }
}
