/*
 * Represents one table cell that draws itself into a Tekla drawing view. Draw builds a four-line
 * border from Point and a centred text object, and InsertInDraw later puts them into the drawing,
 * so Draw must come first. Font name, style, colour and size are static and shared by every cell.
 * The text attributes are built once, on the first Draw with a Point, and then reused.
 * SetupTextHeight fits text to the cell by spreading words over more lines and shrinking the
 * shared MinFont in 0.25 steps, measuring through Global.Graphics.
 */
using System;
using System.Collections.Generic;

using Tekla.Structures.Geometry3d;
using Tekla.Structures.Drawing;
using Line = Tekla.Structures.Drawing.Line;

namespace TSDTable
{
    /// <summary>
    /// Класс "Ячейка таблицы"
    /// </summary>
    public class Cell
    {
        static int _FontHeight = 8;
        /// <summary>
        /// MinFont is the font size used both for measuring and as the final text height. Because
        /// it is static, a size reduced while fitting one cell is where the next cell's fitting
        /// starts.
        /// </summary>
        static double _MinFont = 20;
        static string _FontName = "";
        static int _FontStyle = 0;
        /// <summary>
        /// This field is null until the first Draw with a Point builds it. After that, changing
        /// FontName, FontStyle or Color no longer affects it unless TextAttribs is reset to null.
        /// </summary>
        static Tekla.Structures.Drawing.Text.TextAttributes _TextAttribs = null;
        static System.Drawing.FontStyle _RSFontStyle = System.Drawing.FontStyle.Regular;
        /// <summary>
        /// The colour code is mapped in Draw: 0 to 13 select specific drawing colours, and any
        /// other value gives black.
        /// </summary>
        static int _Color = 1;
        static Tekla.Structures.Drawing.DrawingColors _DColor = Tekla.Structures.Drawing.DrawingColors.Black;

        /// <summary>
        /// This list holds the border lines created by the last Draw. InsertInDraw inserts them.
        /// </summary>
        private List<Line> _Lines = new List<Line>();
        private Text _TextObj;
        private ViewBase _ViewBase;

        public Cell()
            : this("", null, null, 0, 0, 1, 1)
        {
        }

        /// <summary>
        /// The constructor only stores values. Nothing is laid out until Point is set and Draw is
        /// called.
        /// </summary>
        public Cell(string text, Row row = null, Cell prevcell = null, double width = 0, double height = 0,
            int columnspan = 1, int rowspan = 1)
        {
            PrevCell = prevcell;
            TableRow = row;
            Text = text;
            this.Width = width;
            this.ColumnSpan = columnspan;
            this.RowSpan = rowspan;
            this.Height = height;
        }

        public int ColumnSpan { get; set; }
        public int RowSpan { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public string Text { get; set; }
        public Row TableRow { get; set; }
        public Cell PrevCell { get; set; }
        /// <summary>
        /// Point is the upper-left corner. The cell extends Width along +X and Height along −Y.
        /// </summary>
        public Point Point { get; set; }
        public static string FontName { get { return _FontName; } set { _FontName = value; } }
        public static double MinFont { get { return _MinFont; } set { _MinFont = value; } }
        public static int FontHeight { get { return _FontHeight; } set { _FontHeight = value; } }
        public static int FontStyle { get { return _FontStyle; } set { _FontStyle = value; } }
        public static Tekla.Structures.Drawing.Text.TextAttributes TextAttribs { get { return _TextAttribs; } set { _TextAttribs = value; } }
        public static int Color { get { return _Color; } set { _Color = value; } }

        /// <summary>
        /// Переопределение функции ToString
        /// </summary>
        /// <returns>Возвращает параметры ячейки таблицы</returns>
        public override string ToString()
        {
            return string.Format("Ячейка таблицы Текст = {0}; Длина={1}; Высота = {2}; Кол-во строк = {3}; Кол-во столбцов = {4}",
                Text.Trim(), Width, Height, RowSpan, ColumnSpan);
        }

        public void Draw(ViewBase _base)
        {
            _ViewBase = _base;
            _Lines = new List<Line>();
            // With no Point, nothing is drawn. _Lines is left empty and any earlier _TextObj is
            // kept.
            if (this.Point != null)
            {
                if (_TextAttribs == null)
                {
                    _TextAttribs = new Tekla.Structures.Drawing.Text.TextAttributes();
                    if (_FontName != "")
                        _TextAttribs.Font.Name = _FontName;
                    _TextAttribs.Frame = new Tekla.Structures.Drawing.Frame(Tekla.Structures.Drawing.FrameTypes.None,
                        Tekla.Structures.Drawing.DrawingColors.Black);
                    // Style codes map as follows: 1 is italic, 2 is bold, 3 is bold italic, and
                    // anything else is regular. _RSFontStyle mirrors this so that the GDI+
                    // measurement uses the same style.
                    if (FontStyle == 1)
                    {
                        _RSFontStyle = System.Drawing.FontStyle.Italic;
                        _TextAttribs.Font.Italic = true;
                    }
                    else if (FontStyle == 2)
                    {
                        _RSFontStyle = System.Drawing.FontStyle.Bold;
                        _TextAttribs.Font.Bold = true;
                    }
                    else if (FontStyle == 3)
                    {
                        _RSFontStyle = System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic;
                        _TextAttribs.Font.Bold = true;
                        _TextAttribs.Font.Italic = true;
                    }
                    _TextAttribs.Alignment = Tekla.Structures.Drawing.TextAlignment.Left;
                    switch (_Color)
                    {
                        case 0: _DColor = Tekla.Structures.Drawing.DrawingColors.Invisible; break;
                        case 1: _DColor = Tekla.Structures.Drawing.DrawingColors.Black; break;
                        case 2: _DColor = Tekla.Structures.Drawing.DrawingColors.Red; break;
                        case 3: _DColor = Tekla.Structures.Drawing.DrawingColors.Green; break;
                        case 4: _DColor = Tekla.Structures.Drawing.DrawingColors.Blue; break;
                        case 5: _DColor = Tekla.Structures.Drawing.DrawingColors.Cyan; break;
                        case 6: _DColor = Tekla.Structures.Drawing.DrawingColors.Yellow; break;
                        case 7: _DColor = Tekla.Structures.Drawing.DrawingColors.Magenta; break;
                        case 8: _DColor = Tekla.Structures.Drawing.DrawingColors.Brown; break;
                        case 9: _DColor = Tekla.Structures.Drawing.DrawingColors.DarkGreen; break;
                        case 10: _DColor = Tekla.Structures.Drawing.DrawingColors.NavyBlue; break;
                        case 11: _DColor = Tekla.Structures.Drawing.DrawingColors.ForestGreen; break;
                        case 12: _DColor = Tekla.Structures.Drawing.DrawingColors.Orange; break;
                        case 13: _DColor = Tekla.Structures.Drawing.DrawingColors.Gray; break;
                        default: _DColor = Tekla.Structures.Drawing.DrawingColors.Black; break;
                    }
                    _TextAttribs.Font.Color = _DColor;

                }
                // The four lines are drawn in order: top edge, left edge, right edge, then bottom
                // edge. Each takes the shared colour.
                Line line1 = new Line(_ViewBase, Point, new Point(Point.X + Width, Point.Y));
                line1.Attributes.Line.Type = LineTypes.UndefinedLine;
                line1.Attributes.Line.Color = _DColor;
                _Lines.Add(line1);
                Line line2 = new Line(_ViewBase, Point, new Point(Point.X, Point.Y - Height));
                line2.Attributes.Line.Type = LineTypes.UndefinedLine;
                line2.Attributes.Line.Color = _DColor;
                _Lines.Add(line2);
                Line line3 = new Line(_ViewBase, new Point(Point.X + Width, Point.Y), new Point(Point.X + Width, Point.Y - Height));
                line3.Attributes.Line.Type = LineTypes.UndefinedLine;
                line3.Attributes.Line.Color = _DColor;
                _Lines.Add(line3);
                Line line4 = new Line(_ViewBase, new Point(Point.X, Point.Y - Height), new Point(Point.X + Width, Point.Y - Height));
                line4.Attributes.Line.Type = LineTypes.UndefinedLine;
                line4.Attributes.Line.Color = _DColor;
                _Lines.Add(line4);
                // CR LF pairs part words, as spaces do. SetupTextHeight adds the line breaks later.
                Text = Text.Replace("\r\n", " ");
                // When no font name was given, the Tekla default font name is adopted so that
                // measurement matches the drawn text.
                if (_FontName == "")
                    _FontName = _TextAttribs.Font.Name;

                // Text longer than 500 characters gets no Text object. InsertInDraw prints it
                // through TextOut instead.
                if (Text.Length <= 500)
                    _TextObj = new Text(_ViewBase, new Point(Point.X + Width / 2, Point.Y - Height / 2), Text, _TextAttribs);
                // This non-final pass leaves Text unchanged. It only lowers the shared MinFont
                // until the text, broken over lines if needed, fits.
                SetupTextHeight(false);
               
            }
        }

        /// <summary>
        /// This method loops until the text fits. Each round measures strText at MinFont and
        /// compares it directly with Width and Height. If the text is too wide, it tries one more
        /// line. If there are too few words for that, or if it is too tall in a non-final pass, it
        /// drops MinFont by 0.25 and restarts from one line. Only a final pass writes the broken
        /// lines back into Text.
        /// </summary>
        public void SetupTextHeight(bool afinal)
        {
            string strTextOrig = Text;
            bool brk = false;
            string strText = strTextOrig;
            int LineCount = 1;
            char[] delimiterChars = { ' '};
            while (brk == false)
            {
                System.Drawing.Font _font = new System.Drawing.Font(_FontName, (float)_MinFont, _RSFontStyle);
                System.Drawing.SizeF size = Global.Graphics.MeasureString(strText, _font);
                _font.Dispose();
                // A size of 1 is the floor and ends the loop whatever the fit. From the default of
                // 20, 76 steps of 0.25 reach exactly 1.
                if (MinFont == 1)
                {
                    brk = true; strTextOrig = strText;
                }
                else if (size.Height < Height && size.Width < Width)
                {
                    brk = true; strTextOrig = strText;
                }
                else if (size.Height < Height || size.Width >= Width)
                {
                    // This branch is taken whenever the measured width reaches Width, whether or
                    // not the height fits.
                    LineCount = LineCount + 1;
                    // Words always come from the unbroken text, so each round re-splits from
                    // scratch rather than splitting already-broken lines.
                    string[] words = strTextOrig.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                    // Asking for more lines than there are words cannot help, so the font shrinks
                    // and layout restarts with one line.
                    if (words.Length < LineCount)
                    {
                        MinFont -= 0.25;
                        LineCount = 1;
                        strText = strTextOrig;
                    }
                    else
                    {
                        string[] strTemp = new string[LineCount];
                        // The leading lines take one extra word each while the remainder lasts.
                        // For example, 5 words over 2 lines gives Count 2 and Remainder 1, so the
                        // lines hold 3 words and 2 words.
                        int Count = words.Length / LineCount;
                        int Remainder = words.Length - (Count * LineCount);
                        int index = 0;
                        for (int j = 0; j < strTemp.Length; j++)
                        {
                            int jj = Count + (Remainder > 0 ? 1 : 0);
                            strTemp[j] = "";
                            for (int i = index; i < index + jj; i++)
                            {
                                strTemp[j] = strTemp[j] + (strTemp[j] == "" ? "" : " ") + words[i].Trim();
                            }
                            index = index + jj;
                            Remainder--;
                        }
                        strText = "";
                        foreach (string s in strTemp)
                        {
                            // The lines are joined with CR LF, which is the break form later
                            // written into Text.
                            strText = strText + (strText == "" ? "" : "\r\n") + s.Trim();
                        }
                    }
                }
                else if (afinal == true)
                {
                    // In the final pass, text that is too tall but narrow enough is accepted as it
                    // stands.
                    brk = true; strTextOrig = strText;
                }
                else
                {
                    // In a non-final pass, text that is too tall but fits the width shrinks the
                    // font and returns to a single line.
                    LineCount = 1;
                    MinFont -= 0.25;
                    strText = strTextOrig;
                }
                
            }
            if (afinal == true)
                Text = strTextOrig;
        }
        
        public void InsertInDraw()
        {
            foreach (Line item in _Lines)
            {
                item.Insert();
            }
            if (Text.Length <= 500)
            {
                if (_TextObj != null)
                {
                    // The final pass may lower MinFont further and puts line breaks into Text. Its
                    // result becomes the inserted font height and string.
                    SetupTextHeight(true);
                    _TextObj.Attributes.Font.Height = MinFont;
                    _TextObj.TextString = Text;
                    _TextObj.Insert();
                    _TextObj.Modify();
                }
            }
            else
            {
                // Long text starts 0.5 left of the corner and half of MinFont plus 1 below its
                // top. It ends at the top-right corner.
                TextOut to = new TextOut(FontName, FontStyle, Color, (float)MinFont, .5f);
                to.BeginPoint = new Point(Point.X - .5, Point.Y - MinFont / 2 - 1);
                to.EndPoint = new Point(Point.X + Width, Point.Y);
                to.ViewBase = _ViewBase;
                to.SourceText = Text;
                to.Run(false, true);
            }
        }
    }
}
