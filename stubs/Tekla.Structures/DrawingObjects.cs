// Stand-in for the host CAD system's API (Tekla.Structures.Drawing): the drawing objects that the
// project's tools place in a view. Each only declares its values; Insert, Modify and Delete (and
// reading them back from the model file) are the generic ones of DrawingObject in Drawing.cs.
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing
{
    public partial class PointList : List<Point> { }

    public partial class StringList : List<string> { }

    public enum DrawingColors
    {
        Black, Invisible, White, Red, Green, Blue, Blue1, Blue2, Cyan, Yellow, Magenta, Brown, DarkGreen,
        DarkBlue, NavyBlue, Forest, ForestGreen, Orange, Gray, Gray1, Gray2, Gray3, Gray4, Gray5, Gray6
    }

    /// <summary>
    /// Only UndefinedLine is declared here, while the host API's LineTypes also has solid, dashed
    /// and other line styles.
    /// </summary>
    public enum LineTypes { UndefinedLine }

    /// <summary>
    /// The host API's FrameTypes has more frame shapes than these three, so only these can be set
    /// here.
    /// </summary>
    public enum FrameTypes { None, Rectangular, Line }

    /// <summary>
    /// The host API also has a Right alignment; here a text can only be aligned left or center.
    /// </summary>
    public enum TextAlignment { Left, Center }

    public partial class ArrowheadAttributes
    {
        public double Height { get; set; }
        public double Width { get; set; }
    }

    public partial class LineTypeAttributes
    {
        public LineTypes Type { get; set; }
        public DrawingColors Color { get; set; }
    }

    public partial class HatchAttributes
    {
        public string Name { get; set; }
        public double OffsetX { get; set; }
        public double OffsetY { get; set; }
    }

    public partial class FontAttributes
    {
        public FontAttributes()
        {
            Name = "Arial";
            Height = 2.5;
        }

        public string Name { get; set; }
        public double Height { get; set; }
        public bool Italic { get; set; }
        public bool Bold { get; set; }
        public DrawingColors Color { get; set; }
    }

    public partial class Frame
    {
        Frame() { }

        public Frame(FrameTypes type, DrawingColors color)
        {
            Type = type;
            Color = color;
        }

        public FrameTypes Type { get; set; }
        public DrawingColors Color { get; set; }
    }

    public partial class SymbolInfo
    {
        SymbolInfo() { }

        public SymbolInfo(string symbolFile, int symbolIndex)
        {
            SymbolFile = symbolFile;
            SymbolIndex = symbolIndex;
        }

        public string SymbolFile { get; set; }
        public int SymbolIndex { get; set; }
    }

    public partial class Symbol : DrawingObject
    {
        Symbol()
        {
            Attributes = new SymbolAttributes();
        }

        public Symbol(ViewBase view, Point insertionPoint, SymbolInfo symbolInfo) : this()
        {
            OwnerView = view;
            InsertionPoint = insertionPoint;
            SymbolInfo = symbolInfo;
        }

        public Point InsertionPoint { get; set; }
        public SymbolInfo SymbolInfo { get; set; }
        public SymbolAttributes Attributes { get; set; }

        /// <summary>A symbol without its point (a cancelled pick) is not inserted.</summary>
        public override bool Insert()
        {
            return InsertionPoint != null && base.Insert();
        }

        public partial class SymbolAttributes
        {
            public double Angle { get; set; }
            public double Height { get; set; }
        }
    }

    public partial class Line : DrawingObject
    {
        Line()
        {
            Attributes = new LineAttributes();
        }

        public Line(ViewBase view, Point startPoint, Point endPoint) : this()
        {
            OwnerView = view;
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }
        public LineAttributes Attributes { get; set; }

        public partial class LineAttributes
        {
            public LineAttributes()
            {
                Line = new LineTypeAttributes();
                Arrowhead = new ArrowheadAttributes();
            }

            public LineTypeAttributes Line { get; set; }
            public ArrowheadAttributes Arrowhead { get; set; }
        }
    }

    public partial class Arc : DrawingObject
    {
        Arc()
        {
            Attributes = new ArcAttributes();
        }

        public Arc(ViewBase view, Point startPoint, Point endPoint, double radius) : this()
        {
            OwnerView = view;
            StartPoint = startPoint;
            EndPoint = endPoint;
            Radius = radius;
        }

        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }
        public double Radius { get; set; }
        public ArcAttributes Attributes { get; set; }

        public partial class ArcAttributes
        {
            public ArcAttributes()
            {
                Arrowhead = new ArrowheadAttributes();
            }

            public ArrowheadAttributes Arrowhead { get; set; }
        }
    }

    public partial class Polygon : DrawingObject
    {
        Polygon()
        {
            Attributes = new PolygonAttributes();
        }

        public Polygon(ViewBase view, PointList points) : this()
        {
            OwnerView = view;
            Points = points;
        }

        public PointList Points { get; set; }
        public double Bulge { get; set; }
        public PolygonAttributes Attributes { get; set; }

        public partial class PolygonAttributes
        {
            public PolygonAttributes()
            {
                Hatch = new HatchAttributes();
            }

            public HatchAttributes Hatch { get; set; }
        }
    }

    public partial class Text : DrawingObject
    {
        Text()
        {
            Attributes = new TextAttributes();
        }

        public Text(ViewBase view, Point insertionPoint, string textString) : this(view, insertionPoint, textString, new TextAttributes()) { }

        public Text(ViewBase view, Point insertionPoint, string textString, TextAttributes attributes)
        {
            OwnerView = view;
            InsertionPoint = insertionPoint;
            TextString = textString;
            Attributes = attributes;
        }

        public Point InsertionPoint { get; set; }
        public string TextString { get; set; }
        public TextAttributes Attributes { get; set; }

        public partial class TextAttributes
        {
            public TextAttributes()
            {
                Font = new FontAttributes();
                Frame = new Frame(FrameTypes.None, DrawingColors.Black);
                ArrowHead = new ArrowheadAttributes();
            }

            public FontAttributes Font { get; set; }
            public Frame Frame { get; set; }
            public TextAlignment Alignment { get; set; }
            public ArrowheadAttributes ArrowHead { get; set; }
        }
    }
}
