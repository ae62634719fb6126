/*
 * Places weld-seam marks on a Tekla drawing as a row of symbols along a line, circle, arc or arc
 * through three points, and also draws break-line marks made of lines or arcs. Run is the entry
 * point. It takes points from ExternalPointList or has the user pick them in the drawing. It uses
 * the extra direction point to choose which side the symbols face, then passes the remaining
 * points to a DrawBy... or DrawBreakLine method. Action, Properties, the picked view and the list
 * of symbols drawn last are shared state that the drawing and helper methods read, so Action and
 * Properties must be set before the point count, prompts or symbols are asked for. Symbols keeps
 * only the latest seam, which CorrectRelatedSym and DeleteRealtedSym later flip or remove.
 */
using System;
using System.Collections.Generic;
using Tekla.Structures.Drawing;
using Point = Tekla.Structures.Geometry3d.Point;
using Tekla.Structures.Drawing.UI;

namespace SelviNix.EvdaRo.DrawWeldPlugins.Utilities
{
    /// <summary>
    /// One instance is reused across the repeated picks inside Run, so state left by one pass
    /// (view, equation line, Properties values) carries into the next.
    /// </summary>
    public class WeldRunner
    {
        /// <summary>
        /// Run writes Height, Step and Rendering into this object, so drawing changes the caller's
        /// WeldProperties instance.
        /// </summary>
        protected WeldProperties _Properties;

        /// <summary>
        /// Replaced by each pick in GetPointList and InsertText; symbols, lines, arcs and texts are
        /// all placed in this view, and GetDrawingScale reads its scale.
        /// </summary>
        private ViewBase _ViewBase;

        /// <summary>
        /// When not null, Run draws from these points instead of asking the user and stops after a
        /// single pass; Run also removes the direction point from this list in place.
        /// </summary>
        protected PointList _ExtrnalPointList;

        /// <summary>
        /// Chooses the symbol index, its height factor, the dashed thinning pattern, and whether a
        /// break line is drawn instead of symbols.
        /// </summary>
        protected WeldAction _Action = WeldAction.waT1V1;

        /// <summary>
        /// Supplies the point picker and the connection status.
        /// </summary>
        protected DrawingHandler _DrawingHandler = new DrawingHandler();

        /// <summary>
        /// Rebuilt by GetSymPoints for sloped lines and then read by DrawByLine for the symbol
        /// angle, so GetSymPoints must run first for each line.
        /// </summary>
        protected EquationLine _EquationLine = new EquationLine();

        /// <summary>
        /// Holds only the symbols of the seam drawn last; Run clears it before each draw.
        /// </summary>
        private List<Symbol> _Symbols = new List<Symbol>(100);

        /// <summary>
        /// properties may be null; Run then does nothing until Properties is assigned.
        /// </summary>
        public WeldRunner(WeldAction action, WeldProperties properties)
        {
            _Action = action;

            _Properties = properties;
        }

        /// <summary>
        /// Starts with waT1V1 and no properties, so Properties must be set before Run,
        /// GetCountPoint or GetPromtsForPoints are used.
        /// </summary>
        public WeldRunner() : this(WeldAction.waT1V1, null)
        {
            
        }

        /// <summary>
        /// Вид для линии
        /// </summary>
        public ViewBase ViewBase
        {
            get { return _ViewBase; }
            set { _ViewBase = value; }
        }

        /// <summary>
        /// Параметры сварного шва
        /// </summary>
        public WeldProperties Properties
        {
            get { return _Properties; }
            set { _Properties = value; }
        }

        /// <summary>
        /// Текущее действие
        /// </summary>
        public WeldAction Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        /// <summary>
        /// Список символов, представляющих шов
        /// </summary>
        public List<Symbol> Symbols
        {
            get { return _Symbols; }
        }

        /// <summary>
        /// Список точек, полученный от внешнего источника
        /// </summary>
        public PointList ExternalPointList
        {
            get { return _ExtrnalPointList; }
            set { _ExtrnalPointList = value; }
        }

        /// <summary>
        /// Запускает инстурмент
        /// </summary>
        /// <param name="action"></param>
        /// <param name="properties"></param>
        public void Run(WeldAction action, WeldProperties properties)
        {
            Action = action;
            Properties = properties;
            Run();
        }

        /// <summary>
        /// Запускает инстурмент
        /// </summary>
        public void Run()
        {
            // With no properties Run returns silently, without even checking the connection.
            if (Properties != null)
            {
                if (CheckConnection())
                {
                    // fl stays true while each draw succeeds, so when picking, the user can place
                    // seams one after another until a pick is cancelled or fails, or a draw
                    // returns false.
                    bool fl = true;

                    while (fl)
                    {
                        PointList pl = null;
                        // External points take priority; otherwise GetPointList asks the user, and
                        // a null result ends the loop through the count check below.
                        if (_ExtrnalPointList != null)
                        {
                            pl = _ExtrnalPointList;
                        }
                        else
                        {
                            pl = GetPointList();
                        }
                        // The scale is read after picking because GetDrawingScale uses the view
                        // that was just picked; e.g. a view at scale 20 gives Height 1.5 and Step
                        // 1.5 × 20 = 30 drawing units between symbols.
                        if (Properties.UseDrawingScale)
                        {
                            Properties.Height = 1.5;
                            Properties.Step = Properties.Height * GetDrawingScale();
                        }
                        // A list of the wrong length, or none at all, ends the loop without
                        // drawing anything.
                        if (pl != null && pl.Count == GetCountPoint())
                        {
                            // LBT1 needs no facing choice; every other action treats one point as
                            // the direction point, sets Rendering from it and drops it, so the
                            // draw methods receive 2 points for lines, circles and LBT2, and 3 for
                            // arcs.
                            if (Action != WeldAction.waLBT1)
                            {
                                if (Action == WeldAction.waLBT2)
                                {
                                    // bp is the first point (line start or circle centre), ep the
                                    // second, and op the third, which is then removed.
                                    Properties.Rendering = GetRenderingByPoinsts(Properties.WeldLine, pl[0], pl[1], pl[2]);
                                    pl.RemoveAt(2);
                                }
                                else if (Properties.WeldLine == WeldLineType.wltLine || Properties.WeldLine == WeldLineType.wltCircle)
                                {
                                    Properties.Rendering = GetRenderingByPoinsts(Properties.WeldLine, pl[0], pl[1], pl[2]);
                                    pl.RemoveAt(2);
                                }
                                else
                                {
                                    if (Properties.WeldLine == WeldLineType.wldPoint)
                                    {
                                        // For an arc through three points the circle centre is
                                        // computed first so GetRenderingByPoinsts can compare the
                                        // direction point's distance from the centre with the
                                        // radius to the first point.
                                        Point p = new Point(MathExtendedMethods.CircleCenterX(pl[0].X, pl[0].Y, pl[1].X, pl[1].Y, pl[2].X, pl[2].Y), MathExtendedMethods.CircleCenterY(pl[0].X, pl[0].Y, pl[1].X, pl[1].Y, pl[2].X, pl[2].Y));
                                        Properties.Rendering = GetRenderingByPoinsts(Properties.WeldLine, p, pl[0], pl[3]);
                                        pl.RemoveAt(3);
                                    }
                                    else if (Properties.WeldLine == WeldLineType.wldArc)
                                    {
                                        // For an arc given by centre, start and end, pl[0] is
                                        // already the centre; the fourth point decides the side.
                                        Properties.Rendering = GetRenderingByPoinsts(Properties.WeldLine, pl[0], pl[1], pl[3]);
                                        pl.RemoveAt(3);
                                    }
                                    else
                                    {
                                        Properties.Rendering = GetRenderingByPoinsts(Properties.WeldLine, pl[0], pl[1], pl[3]);
                                        pl.RemoveAt(3);
                                    }
                                }
                            }

                            // Symbols drawn in earlier passes stay on the drawing but are no
                            // longer tracked here.
                            _Symbols.Clear();
                            // Break-line actions ignore WeldLine entirely.
                            if (_Action == WeldAction.waLBT1 || _Action == WeldAction.waLBT2)
                            {
                                fl = DrawBreakLine(pl);
                            }
                            else
                            {
                                // A WeldLine value outside these four cases draws nothing and
                                // leaves fl unchanged.
                                switch (Properties.WeldLine)
                                {
                                    case WeldLineType.wltLine:
                                        fl = DrawByLine(pl);
                                        break;
                                    case WeldLineType.wldArc:
                                        fl = DrawByArc(pl);
                                        break;
                                    case WeldLineType.wltCircle:
                                        fl = DrawByCircle(pl);
                                        break;
                                    case WeldLineType.wldPoint:
                                        fl = DrawByPoint(pl);
                                        break;
                                }
                            }
                            // External points are drawn once, so the loop ends after this pass
                            // whatever the draw returned.
                            if (ExternalPointList != null)
                            {
                                fl = false;
                            }
                        }
                        else
                        {
                            fl = false;
                        }
                    }
                }
                else
                {
                    // Without a connection the error is shown and nothing is picked or drawn.
                    Global.ShowError(ErrorsList.Default.NoConnection);
                    return;
                }
            }
        }

        /// <summary>
        /// Возвращает список подсказок, используемых при выборе точек
        /// </summary>
        /// <returns></returns>
        public StringList GetPromtsForPoints()
        {
            // These prompts are passed to the picker together with GetCountPoint(), and each
            // branch adds exactly as many as that method returns for the same Action and WeldLine:
            // 2 for LBT1, 3 for LBT2, lines and circles, 4 for arcs.
            StringList result = new StringList();
            if (Action == WeldAction.waLBT1)
            {
                result.Add(MessageComm.Введите_первую_точку.Get());
                result.Add(MessageComm.Введите_вторую_точку.Get());
            }
            else
            {
                if (Action == WeldAction.waLBT2)
                {
                    result.Add(MessageComm.Введите_первую_точку.Get());
                    result.Add(MessageComm.Введите_вторую_точку.Get());
                    result.Add(MessageComm.Введите_точку_расчета_направления.Get());
                }
                else
                {
                    if (Properties.WeldLine == WeldLineType.wltLine)
                    {
                        result.Add(MessageComm.Введите_первую_точку.Get());
                        result.Add(MessageComm.Введите_вторую_точку.Get());
                        result.Add(MessageComm.Введите_точку_расчета_направления.Get());
                    }
                    else
                    {
                        if (Properties.WeldLine == WeldLineType.wltCircle)
                        {
                            result.Add(MessageComm.Введите_центр_окружности.Get());
                            result.Add(MessageComm.Введите_точку_на_окружности.Get());
                            result.Add(MessageComm.Введите_точку_расчета_направления.Get());
                        }
                        else
                        {
                            // wldPoint asks for three points on the arc; any other WeldLine
                            // reaching here asks for the centre and the two arc ends.
                            if (Properties.WeldLine == WeldLineType.wldPoint)
                            {
                                result.Add(MessageComm.Введите_первую_точку_дуги.Get());
                                result.Add(MessageComm.Введите_вторую_точку_дуги.Get());
                                result.Add(MessageComm.Введите_третью_точку_дуги.Get());
                                result.Add(MessageComm.Введите_точку_расчета_направления.Get());
                            }
                            else
                            {
                                result.Add(MessageComm.Введите_центр_окружности.Get());
                                result.Add(MessageComm.Введите_начальную_точку_дуги.Get());
                                result.Add(MessageComm.Введите_конечную_точку_дуги.Get());
                                result.Add(MessageComm.Введите_точку_расчета_направления.Get());
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Возвращает количество точек, которые нужно выбрать, для корректной работы.
        /// </summary>
        /// <returns>Int. Количество точек, для выбора</returns>
        public int GetCountPoint()
        {
            // Counts include the direction point, which Run removes before drawing.
            if (Action == WeldAction.waLBT1)
            {
                return 2;
            }
            else
            {
                if (Action == WeldAction.waLBT2)
                {
                    return 3;
                }
                else
                {
                    if (Properties.WeldLine == WeldLineType.wltLine || Properties.WeldLine == WeldLineType.wltCircle)
                    {
                        return 3;
                    }
                    else
                    {
                        return 4;
                    }
                }
            }
        }

        /// <summary>
        /// Возвращает полученные точки
        /// </summary>
        /// <returns></returns>
        public PointList GetPointList()
        {
            PointList pl = new PointList();

            try
            {
                // PickPoints fills the point list and the view together; any exception, such as a
                // cancelled pick, makes the method return null, which ends Run's loop.
                Picker pk = _DrawingHandler.GetPicker();
                StringList sl = GetPromtsForPoints();
                int count = GetCountPoint();
                // _ViewBase is overwritten here, so everything drawn afterwards goes into the view
                // of the latest pick.
                pk.PickPoints(count, sl, out pl, out _ViewBase);
            }
            catch
            {
                return null;
            }

            return pl;
        }

        public bool CheckConnection()
        {
            return _DrawingHandler.GetConnectionStatus();
        }

        /// <summary>
        /// Возвращает масштаб текущего выбранного вида или 1, если нет активного вида или был выбран лист
        /// </summary>
        /// <returns></returns>
        public double GetDrawingScale()
        {
            // Only a View has a scale; a sheet or other ViewBase, a missing connection or no
            // picked view all give 1, so Step then equals Height.
            if (CheckConnection() && _ViewBase != null)
            {
                if (_ViewBase is View)
                {
                    return ((View)_ViewBase).Attributes.Scale;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Возвращает индекс графического отображения в файле символов
        /// </summary>
        /// <returns></returns>
        public int GetSymbolIndex()
        {
            // Index within the symbol file named by UProperties.Default.SymbolFile; V1 and V3
            // share a symbol, as do V2 and V4, and any other action, including the break-line
            // ones, gets 0.
            if (_Action == WeldAction.waT1V1)
            {
                return 6;
            }
            else
            {
                if (_Action == WeldAction.waT1V2)
                {
                    return 3;
                }
                else
                {
                    if (_Action == WeldAction.waT1V3)
                    {
                        return 6;
                    }
                    else
                    {
                        if (_Action == WeldAction.waT1V4)
                        {
                            return 3;
                        }
                        else
                        {
                            if (_Action == WeldAction.waT2V1)
                            {
                                return 7;
                            }
                            else
                            {
                                if (_Action == WeldAction.waT2V2)
                                {
                                    return 1;
                                }
                                else
                                {
                                    if (_Action == WeldAction.waT2V3)
                                    {
                                        return 7;
                                    }
                                    else
                                    {
                                        if (_Action == WeldAction.waT2V4)
                                        {
                                            return 1;
                                        }
                                        else
                                        {
                                            return 0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Корректирует высоту знака в зависимости от действия(Тавр, симметричный и не симетричный, внутренний, внешний)
        /// </summary>
        /// <returns></returns>
        public double GetCorrectHeightCoef()
        {
            // Multiplies Properties.Height for each symbol; e.g. with Height 1.5, waT1V1 gives
            // symbols 3 high and waT2V2 gives 1.125. Actions not listed give 0.
            if (Action == WeldAction.waT1V1)
            {
                return 2;
            }
            else if(Action == WeldAction.waT1V2)
            {
                return 1.5;
            }
            else if(Action == WeldAction.waT1V3)
            {
                return 2;
            }
            else if(Action == WeldAction.waT1V4)
            {
                return 1.5;
            }
            else if(Action == WeldAction.waT2V1)
            {
                return 2;
            }
            else if(Action == WeldAction.waT2V2)
            {
                return 0.75;
            }
            else if(Action == WeldAction.waT2V3)
            {
                return 2;
            }
            else if(Action == WeldAction.waT2V4)
            {
                return 1.5;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Возвращает информацию о знаке(файл,индекс)
        /// </summary>
        /// <returns></returns>
        public Tekla.Structures.Drawing.SymbolInfo GetSymbolInfo()
        {
            return new SymbolInfo(UProperties.Default.SymbolFile, GetSymbolIndex());
        }

        /// <summary>
        /// Возвращает длину отрезка
        /// </summary>
        /// <param name="p1">Первая точка</param>
        /// <param name="p2">Вторая точка</param>
        /// <returns></returns>
        public double GetLineLength(Point p1, Point p2)
        {
            // Only X and Y are used; Z is ignored.
            return Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
        }

        /// <summary>
        /// Возвращает количество знаков
        /// </summary>
        /// <param name="beginpoint">Начальная точка</param>
        /// <param name="endpoint">Коненчая точка</param>
        /// <returns></returns>
        public int GetCount(Point beginpoint, Point endpoint)
        {
            // Gives the number of symbols between the two end symbols and needs Step to be set.
            // Example: length 100 and Step 30 give 3.33, truncated to 3, minus 1 = 2 inner
            // symbols, so DrawByLine places 4 in all; length 50 gives 0, and a length under Step
            // gives -1, which GetSymPoints treats as none.
            double result = GetLineLength(beginpoint, endpoint) / _Properties.Step;

            return (int)result - 1;
        }

        /// <summary>
        /// Возвращает тип линии(0 - наклонная, 1 - горизонталь, 2 - вертикаль)
        /// </summary>
        /// <param name="bp">Начальная точка</param>
        /// <param name="ep">Конечная точка</param>
        /// <returns></returns>
        public short GetLineType(Point bp, Point ep)
        {
            // The tests are exact; DrawByLine snaps nearly equal coordinates first so nearly
            // straight lines land here. A zero-length segment counts as horizontal because Y is
            // tested first.
            if (bp.Y == ep.Y)
            {
                return 1;
            }
            else
            {
                if (bp.X == ep.X)
                {
                    return 2;
                }
                return 0;
            }
        }

        /// <summary>
        /// Возвращает точки, для расположения символов
        /// </summary>
        /// <param name="bp">Начальная точка</param>
        /// <param name="ep">Конечная точка</param>
        /// <returns></returns>
        public List<Point> GetSymPoints(Point bp, Point ep)
        {
            int count = GetCount(bp, ep);
            double linelenght = GetLineLength(bp, ep);

            List<Point> result = new List<Point>();

            //тип линии
            short lt = GetLineType(bp, ep);

            // The slope equation is only rebuilt for sloped lines, short ones too: DrawByLine
            // takes their symbols' angle from it. For horizontal and vertical lines
            // _EquationLine keeps its earlier value, but DrawByLine does not use it then.
            if (lt == 0)
            {
                _EquationLine = new EquationLine(bp, ep);
                _EquationLine.Calc();
            }

            // comment: Inner points are spaced evenly at d = length / (count + 1), not at Step; in
            // the example above d = 100 / 3 ≈ 33.3, putting inner points 33.3 and 66.7 from the
            // start.
            if (count > 0)
            {
                double d = linelenght / (count + 1);

                for (int i = 0; i < count; i++)
                {
                    if (lt == 1)//горизонталь
                    {
                        // Math.Min makes horizontal and vertical placement independent of the
                        // order of the two points.
                        result.Add(new Point(Math.Min(bp.X, ep.X) + d * (i + 1), bp.Y));
                    }
                    else
                    {
                        if (lt == 2)//вертикаль
                        {
                            result.Add(new Point(bp.X, Math.Min(bp.Y, ep.Y) + d * (i + 1)));
                        }
                        else//наклонная
                        {
                            // x advances from bp.X by cos(Angle) times the distance, and y is
                            // taken from the line equation, so every point stays on the line;
                            // DrawByLine(PointList) makes bp the point with the smaller X.
                            double x = bp.X + Math.Cos(_EquationLine.Angle) * d * (i + 1);
                            double y = _EquationLine.K * x + _EquationLine.B;

                            result.Add(new Point(x, y));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Возвращает направленность текста на чертеже
        /// </summary>
        /// <returns></returns>
        public int GetAngleCoef()
        {
            // rtDown leaves angles as computed; any other rendering adds 180 degrees, turning the
            // symbols to the other side.
            if (Properties.Rendering == RenderingType.rtDown)
            {
                return 0;
            }
            else
            {
                return 180;
            }
        }

        /// <summary>
        /// Возвращает коэффициент, корректирующий расстояние меджу знаками
        /// </summary>
        /// <returns></returns>
        public int GetCorrectCoef()
        {
            // Returns 2 for the V2 and V4 actions, 1 for every other action.
            if (_Action == WeldAction.waT1V2 || _Action == WeldAction.waT1V4 || _Action == WeldAction.waT2V2 || _Action == WeldAction.waT2V4)
            {
                return 2;
            }

            return 1;
        }

        /// <summary>
        /// Проверяет, существуют ли знаки
        /// </summary>
        /// <returns></returns>
        public bool IsExistsRelatedSym()
        {
            return _Symbols.Count > 0;
        }

        /// <summary>
        /// Корректирует внешний вид шва
        /// </summary>
        /// <param name="properties"></param>
        /// <param name="isPlugin"></param>
        public void CorrectRelatedSym(WeldProperties properties, bool isPlugin)
        {
            if (IsExistsRelatedSym())
            {
                // Break-line actions are skipped.
                if (_Action != WeldAction.waLBT1 && _Action != WeldAction.waLBT2)
                {
                    // With isPlugin the facing is always flipped relative to the current
                    // Properties, even when the new properties are equal, so each such call turns
                    // the symbols over.
                    if (!Properties.Equals(properties) || isPlugin)
                    {
                        if (isPlugin)
                        {
                            if (Properties.Rendering == RenderingType.rtDown)
                            {
                                // This writes into the caller's properties object.
                                properties.Rendering = RenderingType.rtUp;
                            }
                            else
                            {
                                properties.Rendering = RenderingType.rtDown;
                            }
                        }

                        // Each symbol is turned by 180 degrees and replaced in the drawing by
                        // deleting and inserting it again; the stored angle grows by 180 on each
                        // flip without being wrapped.
                        if (properties.Rendering != Properties.Rendering)
                        {
                            foreach (Symbol symbol in _Symbols)
                            {
                                symbol.Attributes.Angle = symbol.Attributes.Angle + 180;
                                symbol.Delete();
                                symbol.Insert();
                            }
                        }

                        // The new properties become current even when the facing did not change,
                        // so the next comparison is made against them.
                        Properties = properties;
                    }
                }
            }
        }

        /// <summary>
        /// Удаляет все созданные знаки
        /// </summary>
        public void DeleteRealtedSym()
        {
            // Deletes the tracked symbols from the drawing and forgets them; symbols from earlier
            // Run passes are not in the list and are left alone.
            foreach (Symbol symbol in _Symbols)
            {
                symbol.Delete();
            }

            _Symbols.Clear();
        }

        /// <summary>
        /// Удаляет лишние знаки(для пунктирных линий)
        /// </summary>
        public virtual void RemoveExcess()
        {
            // Dashed seams are thinned by list position before the draw methods insert anything:
            // T1V3/T1V4 drop every third symbol (indexes 2, 5, ...), T2V3/T2V4 every second one
            // (1, 3, ...). With 7 symbols the first pattern keeps 5 and the second keeps 4.
            if (_Action == WeldAction.waT1V3 || _Action == WeldAction.waT1V4 || _Action == WeldAction.waT2V3 || _Action == WeldAction.waT2V4)
            {
                // Removal is done after the scan so the indexes do not shift while they are
                // tested.
                List<Symbol> existssym = new List<Symbol>();
                for (int i = 0; i < _Symbols.Count; i++)
                {
                    if (_Action == WeldAction.waT1V3 || _Action == WeldAction.waT1V4)
                    {
                        if (i % 3 == 2)
                        {
                            existssym.Add(_Symbols[i]);
                        }
                    }
                    else
                    {
                        if (i % 2 == 1)
                        {
                            existssym.Add(_Symbols[i]);
                        }
                    }
                }
                foreach (Symbol sym in existssym)
                {
                    _Symbols.Remove(sym);
                }
                existssym.Clear();
            }
        }

        /// <summary>
        /// Рисует линию заданную двумя точками
        /// </summary>
        /// <param name="points">Список точек</param>
        /// <returns>Трю. Линия нарисована</returns>
        public bool DrawByLine(PointList points)
        {
            // Run passes exactly 2 points after dropping the direction point; any other count
            // shows an error and draws nothing.
            if (points.Count != 2)
            {
                Global.ShowError(ErrorsList.Default.InputPoint);
                return false;
            }

            // Ordering by X makes bp the left point; with equal X the second point becomes bp.
            Point bp = points[0].X < points[1].X ? points[0] : points[1];
            Point ep = points[0].X < points[1].X ? points[1] : points[0];

            return DrawByLine(bp, ep);
        }

        /// <summary>
        /// Рисует линию, заданную начальной и конечной точками
        /// </summary>
        /// <param name="beginpoint">Начальная точка</param>
        /// <param name="endpoint">Конечная точка</param>
        /// <returns>Трю. Линия нарисована</returns>
        public bool DrawByLine(Point beginpoint, Point endpoint)
        {
            // The endpoint's own coordinates are overwritten so GetLineType's exact tests then see
            // a vertical or horizontal line.
            if (Math.Abs(beginpoint.X - endpoint.X) < UProperties.Default.EqualBarier)
            {
                endpoint.X = beginpoint.X;
            }
            if (Math.Abs(beginpoint.Y - endpoint.Y) < UProperties.Default.EqualBarier)
            {
                endpoint.Y = beginpoint.Y;
            }

            // Symbols are created in the order start, inner points, end, so RemoveExcess's
            // position pattern counts from the start symbol.
            _Symbols.Add(new Symbol(_ViewBase, beginpoint, GetSymbolInfo()));
            foreach (Point p in GetSymPoints(beginpoint, endpoint))
            {
                _Symbols.Add(new Symbol(_ViewBase, p, GetSymbolInfo()));
            }
            _Symbols.Add(new Symbol(_ViewBase, endpoint, GetSymbolInfo()));

            // Thinning runs before heights, angles and inserts are applied, so dropped symbols are
            // never inserted.
            RemoveExcess();

            int lt = GetLineType(beginpoint, endpoint);
            foreach (Symbol sym in _Symbols)
            {
                sym.Attributes.Height = Properties.Height * GetCorrectHeightCoef();
                // Vertical symbols get 90, horizontal ones 0, and sloped ones the equation line's
                // GAngle; GetAngleCoef then adds 0 or 180 for the facing.
                if (lt == 2)
                {
                    sym.Attributes.Angle = 90 + GetAngleCoef();
                }
                else if (lt == 1)
                {
                    sym.Attributes.Angle = 0 + GetAngleCoef();
                }
                else
                {
                    sym.Attributes.Angle = _EquationLine.GAngle + GetAngleCoef();
                }
            }

            bool res = true;
            // Insertion stops at the first failure; symbols inserted before it stay on the drawing
            // and in Symbols.
            foreach (Symbol sym in _Symbols)
            {
                res = sym.Insert();
                if (!res)
                {
                    Global.ShowError(ErrorsList.Default.ErrorDrawLine);
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Рисует окружность
        /// </summary>
        /// <param name="points">Список точек(Центр окружности, точка на окружности</param>
        /// <returns></returns>
        public virtual bool DrawByCircle(PointList points)
        {
            // Run passes the centre and one point on the circle; any other count returns false
            // without an error message.
            if (points.Count == 2)
            {
                return DrawByCircle(points[0], points[1]);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Рисует окружность
        /// </summary>
        /// <param name="centre">Центр окружности</param>
        /// <param name="pointoncircle">Точка на окружности</param>
        /// <returns></returns>
        public virtual bool DrawByCircle(Point centre, Point pointoncircle)
        {
            // The radius runs from the centre to the picked point; a zero radius draws nothing.
            double r = Math.Sqrt(Math.Pow(centre.X - pointoncircle.X, 2) + Math.Pow(centre.Y - pointoncircle.Y, 2));
            if (r > 0)
            {
                double l = 2 * Math.PI * r;
                // Symbols go all the way round at an angular step of 2π/count, where count is the
                // circumference divided by Step, truncated, plus 1; e.g. r = 10 and Step = 5 give
                // 62.8 / 5 → 12 + 1 = 13 symbols about 27.7 degrees apart.
                int count = (int)(l / Properties.Step) + 1;
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        double x = r * Math.Cos(i * 2 * Math.PI / count);
                        // y is rebuilt from x with the sign of sin, which puts the point at centre
                        // + (r·cos θ, r·sin θ).
                        int fl = Math.Sin(i * 2 * Math.PI / count) >= 0 ? 1 : -1;
                        double y = fl * Math.Sqrt(Math.Pow(r, 2) - Math.Pow(x, 2));
                        Symbol sym = new Symbol(_ViewBase, new Point(centre.X + x, centre.Y + y), GetSymbolInfo());
                        // Each symbol is turned to the tangent: θ in degrees plus 90, minus 0 or
                        // 180 for the facing; e.g. the symbol at θ = 0 gets 90 when rendering is
                        // rtDown.
                        sym.Attributes.Angle = i * 2 * Math.PI / count * 180 / Math.PI + 90 - GetAngleCoef();
                        sym.Attributes.Height = Properties.Height * GetCorrectHeightCoef();
                        _Symbols.Add(sym);
                    }

                    // Thinning uses the same index pattern as for lines, counting from the symbol
                    // at angle 0.
                    RemoveExcess();

                    bool res = true;
                    foreach (Symbol sym in _Symbols)
                    {
                        res = sym.Insert();
                        if (!res)
                        {
                            Global.ShowError(ErrorsList.Default.ErrorDrawLine);
                            break;
                        }
                    }
                    return res;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Рисует дугу
        /// </summary>
        /// <param name="points">Список точек(центр окружности, начальная и конечная точки</param>
        /// <returns></returns>
        public virtual bool DrawByArc(PointList points)
        {
            if (points.Count == 3)
            {
                return DrawByArc(points[0], points[1], points[2]);
            }
            return false;
        }

        /// <summary>
        /// Рисует дугу
        /// </summary>
        /// <param name="centre">Центр окружности</param>
        /// <param name="pointoncircle1">Начальная точка</param>
        /// <param name="pointoncircle2">Конечная точка</param>
        /// <returns></returns>
        public virtual bool DrawByArc(Point centre, Point pointoncircle1, Point pointoncircle2, int direction = 1 /*1 - по часовой, -1 против часовой*/)
        {
            // The radius comes from the start point; the end point only fixes the angle where the
            // walk stops.
            double r = Math.Sqrt(Math.Pow(centre.X - pointoncircle1.X, 2) + Math.Pow(centre.Y - pointoncircle1.Y, 2));
            if (r > 0)
            {
                double startangle = MathExtendedMethods.GetAngle(centre.X, centre.Y, pointoncircle1.X, pointoncircle1.Y);
                double endangle = MathExtendedMethods.GetAngle(centre.X, centre.Y, pointoncircle2.X, pointoncircle2.Y);
                // count uses the full circumference, as in DrawByCircle, so the angular step is
                // 2π/count and the arc gets only the symbols that fit before the end angle.
                int count = (int)((2 * Math.PI * r) / Properties.Step) + 1;

                // For direction 1 the angles fall from the start, so the end angle is moved down
                // by 2π when needed; e.g. start 0.5 and end 1.0 make the end ≈ -5.28, and the arc
                // runs the long way round through angle 0. Direction -1 mirrors this by moving the
                // end up.
                if (direction == 1)
                {
                    if (endangle > startangle)
                    {
                        endangle = endangle - 2 * Math.PI;
                    }
                }
                else
                {
                    if (endangle < startangle)
                    {
                        endangle = endangle + 2 * Math.PI;
                    }
                }

                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        Point p = new Point();

                        double tempangle = direction == 1 ? startangle - i * 2 * Math.PI / count : startangle + i * 2 * Math.PI / count;

                        p.X = centre.X + r * Math.Cos(tempangle);
                        p.Y = centre.Y + r * Math.Sin(tempangle);

                        // A point past the end angle stops the walk before its symbol is made; a
                        // point exactly on the end angle is still drawn.
                        if (direction == 1)
                        {
                            if (tempangle < endangle)
                            {
                                break;
                            }
                        }
                        else
                        {
                            if (tempangle > endangle)
                            {
                                break;
                            }
                        }

                        Symbol sym = new Symbol(_ViewBase, p, GetSymbolInfo());
                        // The tangent rule is the same as in DrawByCircle, with tempangle
                        // converted from radians to degrees.
                        sym.Attributes.Angle = tempangle * 180 / Math.PI + 90 - GetAngleCoef();
                        sym.Attributes.Height = Properties.Height * GetCorrectHeightCoef();
                        _Symbols.Add(sym);
                    }

                    RemoveExcess();

                    bool res = true;
                    foreach (Symbol sym in _Symbols)
                    {
                        res = sym.Insert();
                        if (!res)
                        {
                            Global.ShowError(ErrorsList.Default.ErrorDrawLine);
                            break;
                        }
                    }
                    return res;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Рисует дугу
        /// </summary>
        /// <param name="points">Список точек(3 точки для построения дуги)</param>
        /// <returns></returns>
        public virtual bool DrawByPoint(PointList points)
        {
            if (points.Count == 3)
            {
                return DrawByPoint(points[0], points[1], points[2]);
            }
            return false;
        }

        /// <summary>
        /// Рисует дугу
        /// </summary>
        /// <param name="p1">Первая точка</param>
        /// <param name="p2">Вторая точка</param>
        /// <param name="p3">Третья точка</param>
        /// <returns></returns>
        public virtual bool DrawByPoint(Point p1, Point p2, Point p3)
        {
            // The centre is that of the circle through all three points, found by
            // MathExtendedMethods.
            Point centre = new Point(MathExtendedMethods.CircleCenterX(p1.X, p1.Y, p2.X, p2.Y, p3.X, p3.Y), MathExtendedMethods.CircleCenterY(p1.X, p1.Y, p2.X, p2.Y, p3.X, p3.Y));
            double angle1 = MathExtendedMethods.GetAngle(centre.X, centre.Y, p1.X, p1.Y);
            double angle2 = MathExtendedMethods.GetAngle(centre.X, centre.Y, p2.X, p2.Y);
            double angle3 = MathExtendedMethods.GetAngle(centre.X, centre.Y, p3.X, p3.Y);
            int fl = 1;
            // The three tests cover the cyclic orders angle1 < angle2 < angle3, angle2 < angle3 <
            // angle1 and angle3 < angle1 < angle2, where the angles rise from p1 through p2 to p3,
            // so the arc is walked with rising angles (-1); any other order walks with falling
            // angles (1). p2 only chooses the direction and is not passed on.
            if (angle1 < angle2 && angle2 < angle3 || (angle1 > angle2 && angle2 < angle3 && angle1 > angle3) || (angle1 < angle2 && angle1 > angle3 && angle2 > angle3))
            {
                fl = -1;
            }
            return DrawByArc(centre, p1, p3, fl);
        }

        /// <summary>
        /// Рисует обрыв
        /// </summary>
        /// <param name="points">Список точек</param>
        /// <returns></returns>
        public virtual bool DrawBreakLine(PointList points)
        {
            // Run passes two points after dropping LBT2's direction point; LBT1 picks two.
            if (points.Count == 2)
            {
                if (_Action == WeldAction.waLBT1)
                {
                    // Both types get the point with the smaller X first; every action other than
                    // LBT1 draws type 2.
                    return DrawBreakLineT1(points[0].X < points[1].X ? points[0] : points[1], points[0].X < points[1].X ? points[1] : points[0]);
                }
                else
                {
                    return DrawBreakLineT2(points[0].X < points[1].X ? points[0] : points[1], points[0].X < points[1].X ? points[1] : points[0]);
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Рисует обрыв первого типа
        /// </summary>
        /// <param name="p1">Первая точка</param>
        /// <param name="p2">Вторая точка</param>
        /// <returns></returns>
        public virtual bool DrawBreakLineT1(Point p1, Point p2)
        {
            // Called with another action, it draws nothing but still returns true.
            if (_Action == WeldAction.waLBT1)
            {
                // Properties.Scale sets the overhang L1 beyond each end; the other lengths are
                // fractions of half the span.
                double scale = Properties.Scale;
                Point point1 = new Point();
                Point point2 = new Point();
                Point point3 = new Point();
                Point point4 = new Point();
                Point point5 = new Point();
                Point point6 = new Point();

                EquationLine eq_l = new EquationLine();
                // A vertical span gets a slope of 1000 in place of an infinite one.
                if (p1.X == p2.X)
                {
                    eq_l.K = 1000;
                }
                else
                {
                    eq_l.K = (p2.Y - p1.Y) / (p2.X - p1.X);
                }
                eq_l.B = p1.Y - eq_l.K * p1.X;

                // s is half the span; L2 = 0.8s and L3 = 0.9s are measured inward from each end,
                // and L4 = 0.2s is the sideways offset of the zigzag.
                double s = Math.Sqrt(Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2)) / 2;
                double L1 = scale * 5.0;
                double L2 = s * 0.8;
                double L3 = s * 0.9;
                double L4 = s * 0.2;

                // fk1 is -1 when p1 lies left of p2, or below it on a vertical span, and 1 in the
                // opposite cases; with p1 equal to p2 it stays 0. fk2 is its opposite, so both
                // ends are measured toward the middle.
                int fk1 = 0; //k-1 p1

                if (p1.X == p2.X && p1.Y < p2.Y)
                {
                    fk1 = -1;
                }
                else if (p1.Y == p2.Y && p1.X < p2.X)
                {
                    fk1 = -1;
                }
                else if (p1.X == p2.X && p1.Y > p2.Y)
                {
                    fk1 = 1;
                }
                else if (p1.Y == p2.Y && p1.X > p2.X)
                {
                    fk1 = 1;
                }
                else if (p1.Y > p2.Y && p1.X > p2.X)
                {
                    fk1 = 1;
                }
                else if (p1.Y > p2.Y && p1.X < p2.X)
                {
                    fk1 = -1;
                }
                else if (p1.Y < p2.Y && p1.X > p2.X)
                {
                    fk1 = 1;
                }
                else if (p1.Y < p2.Y && p1.X < p2.X)
                {
                    fk1 = -1;
                }

                int fk2 = -1 * fk1; //k-1 p3

                // The six points form the break polyline: point1 and point6 overhang the ends by
                // L1, point2 and point5 lie 0.8s in, and point3 and point4 lie 0.9s in with
                // opposite sideways offsets. Taking eq_l.Angle as 0 with p1 = (0,0) and p2 =
                // (100,0), s = 50 gives point1 (-L1,0), point2 (40,0), point3 (45,-10), point4
                // (55,10), point5 (60,0) and point6 (100 + L1,0).
                point1.X = p1.X + fk1 * L1 * Math.Cos(eq_l.Angle);
                point1.Y = p1.Y + fk1 * L1 * Math.Sin(eq_l.Angle);
                point6.X = p2.X + fk2 * L1 * Math.Cos(eq_l.Angle);
                point6.Y = p2.Y + fk2 * L1 * Math.Sin(eq_l.Angle);

                point2.X = p1.X - fk1 * L2 * Math.Cos(eq_l.Angle);
                point2.Y = p1.Y - fk1 * L2 * Math.Sin(eq_l.Angle);
                point5.X = p2.X - fk2 * L2 * Math.Cos(eq_l.Angle);
                point5.Y = p2.Y - fk2 * L2 * Math.Sin(eq_l.Angle);

                point3.X = p1.X - fk1 * L3 * Math.Cos(eq_l.Angle) - fk1 * L4 * Math.Sin(eq_l.Angle);
                point3.Y = p1.Y - fk1 * L3 * Math.Sin(eq_l.Angle) + fk1 * L4 * Math.Cos(eq_l.Angle);
                point4.X = p2.X - fk2 * L3 * Math.Cos(eq_l.Angle) - fk2 * L4 * Math.Sin(eq_l.Angle);
                point4.Y = p2.Y - fk2 * L3 * Math.Sin(eq_l.Angle) + fk2 * L4 * Math.Cos(eq_l.Angle);

                // Arrowhead size for each segment comes from x_AutoWeldParams; ln1 keeps its
                // default line type, while the other four are set to UndefinedLine.
                Line ln1 = new Line(_ViewBase, point1, point2);
                ln1.Attributes.Arrowhead.Height = x_AutoWeldParams.Key1;
                ln1.Attributes.Arrowhead.Width = x_AutoWeldParams.Key2;
                ln1.Insert();
                Line ln2 = new Line(_ViewBase, point2, point3);
                ln2.Attributes.Line.Type = LineTypes.UndefinedLine;
                ln2.Attributes.Arrowhead.Height = x_AutoWeldParams.Key1;
                ln2.Attributes.Arrowhead.Width = x_AutoWeldParams.Key2;
                ln2.Insert();
                Line ln3 = new Line(_ViewBase, point3, point4);
                ln3.Attributes.Line.Type = LineTypes.UndefinedLine;
                ln3.Attributes.Arrowhead.Height = x_AutoWeldParams.Key1;
                ln3.Attributes.Arrowhead.Width = x_AutoWeldParams.Key2;
                ln3.Insert();
                Line ln4 = new Line(_ViewBase, point4, point5);
                ln4.Attributes.Line.Type = LineTypes.UndefinedLine;
                ln4.Attributes.Arrowhead.Height = x_AutoWeldParams.Key1;
                ln4.Attributes.Arrowhead.Width = x_AutoWeldParams.Key2;
                ln4.Insert();
                Line ln5 = new Line(_ViewBase, point5, point6);
                ln5.Attributes.Line.Type = LineTypes.UndefinedLine;
                ln5.Attributes.Arrowhead.Height = x_AutoWeldParams.Key1;
                ln5.Attributes.Arrowhead.Width = x_AutoWeldParams.Key2;
                ln5.Insert();

                return true;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Рисует обрыв второго типа
        /// </summary>
        /// <param name="p1">Первая точка</param>
        /// <param name="p2">Вторая точка</param>
        /// <returns></returns>
        public virtual bool DrawBreakLineT2(Point p1, Point p2)
        {
            // r is the span divided by ten times Properties.Scale; e.g. a span of 200 at Scale 2
            // gives r = 10.
            double r = Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2)) / (Properties.Scale * 10);
            Point p3 = p1;
            // p4 is the midpoint; arc1 and arc2 join p1 and p4 with their endpoints swapped, and
            // arc3 joins p2 to p4.
            Point p4 = new Point(p1.X + (p2.X - p1.X) / 2, p1.Y + (p2.Y - p1.Y) / 2);
            Point p5 = p2;
            Arc arc1 = new Arc(_ViewBase, p3, p4, r);
            arc1.Attributes.Arrowhead.Height = x_AutoWeldParams.Key1;
            arc1.Attributes.Arrowhead.Width = x_AutoWeldParams.Key2;
            arc1.Insert();
            Arc arc2 = new Arc(_ViewBase, p4, p3, r);
            arc2.Attributes.Arrowhead.Height = x_AutoWeldParams.Key1;
            arc2.Attributes.Arrowhead.Width = x_AutoWeldParams.Key2;
            arc2.Insert();
            Arc arc3 = new Arc(_ViewBase, p5, p4, r);
            arc3.Attributes.Arrowhead.Height = x_AutoWeldParams.Key1;
            arc3.Attributes.Arrowhead.Width = x_AutoWeldParams.Key2;
            arc3.Insert();

            return true;
        }

        /// <summary>
        /// Вставляет текст в место, указанное пользователем
        /// </summary>
        /// <param name="text"></param>
        /// <param name="type">1 - указывать в рамке, 0 - без рамки</param>
        /// <param name="height">Высота текста</param>
        public void InsertText(string text, bool type, double height)
        {
            // Each picked point gets its own copy of the text, so the user can place it
            // repeatedly; a null point, any exception while picking or inserting, or a lost
            // connection ends the loop.
            bool fl = true;
            while (fl)
            {
                if (CheckConnection())
                {
                    try
                    {
                        Picker pk = _DrawingHandler.GetPicker();
                        Point po = null;
                        // The picked view replaces _ViewBase, so later drawing by this instance
                        // uses it too.
                        pk.PickPoint(MessageComm.Укажите_положение.Get(), out po, out _ViewBase);
                        if (po != null)
                        {
                            Text txt = new Text(_ViewBase, po, text);
                            if (type)
                            {
                                // type true adds a black rectangular frame around the text.
                                txt.Attributes.Frame = new Frame(FrameTypes.Rectangular, DrawingColors.Black);
                            }
                            txt.Attributes.Font.Height = height;
                            txt.Attributes.ArrowHead.Height = x_AutoWeldParams.Key1;
                            txt.Attributes.ArrowHead.Width = x_AutoWeldParams.Key2;
                            txt.Insert();
                        }
                        else
                        {
                            fl = false;
                        }
                    }
                    catch
                    {
                        fl = false;
                    }
                }
                else
                {
                    fl = false;
                }
            }
        }

        /// <summary>
        /// Выбирает над или под линией производить нанесение символов
        /// </summary>
        /// <param name="linetype">Тип линии</param>
        /// <param name="bp">Начальная точка</param>
        /// <param name="ep">Конечная точка</param>
        /// <param name="op">Точка для определения позиции</param>
        /// <returns></returns>
        public RenderingType GetRenderingByPoinsts(WeldLineType linetype, Point bp, Point ep, Point op)
        {
            // For a line, the side of op decides; for circles and arcs, bp is the centre (given or
            // computed) and ep a point on the circle, so op at or beyond that radius gives rtUp
            // and op inside gives rtDown.
            if (linetype == WeldLineType.wltLine)
            {
                // The same threshold as DrawByLine, which draws such a line as vertical.
                if (Math.Abs(bp.X - ep.X) < UProperties.Default.EqualBarier)
                {
                    // A near-vertical line has no usable slope, so the facing depends on whether
                    // op lies right of it (rtUp) or left of it or on it (rtDown).
                    if (bp.X < op.X)
                    {
                        return RenderingType.rtUp;
                    }
                    return RenderingType.rtDown;
                }

                EquationLine el = new EquationLine(bp, ep);
                el.Calc();
                // op.Y - K·op.X greater than B means op lies above the line y = K·x + B, which
                // gives rtDown; e.g. with K = 0 and B = 5, op at Y = 8 gives 8 > 5 and rtDown.
                double x = (op.Y - el.K * op.X);
                if (x > el.B)
                {
                    return RenderingType.rtDown;
                }
                return RenderingType.rtUp;

            }
            else
            {
                if (GetLineLength(bp, op) >= GetLineLength(bp, ep))
                {
                    return RenderingType.rtUp;
                }
                return RenderingType.rtDown;
            }
        }
    }
}
