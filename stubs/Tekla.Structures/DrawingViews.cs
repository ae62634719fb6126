// Stand-in for the host CAD system's API (Tekla.Structures.Drawing): views with their coordinate
// systems and restriction box, the parts shown in them, the sheet, the selection in the open
// drawing and the values the weld tools stamp. In the model file a view reads e.g.
// <View id="201" Attributes.Scale="10" DisplayCoordinateSystem.AxisX="1 0 0" DisplayCoordinateSystem.AxisY="0 0 1"
//   ViewCoordinateSystem.AxisX="1 0 0" ViewCoordinateSystem.AxisY="0 0 1" RestrictionBox.MinPoint="-200 -50 -200"
//   RestrictionBox.MaxPoint="250 1050 200"> <Part id="301" ModelIdentifier.ID="1" /> </View>
// (systems in global coordinates, the box in the view's system), and the drawing element's
// attribute selected="201 ..." lists the ids of the objects selected in it.
using System;
using System.Linq;
using System.Xml.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing
{
    public partial class DrawingHandler
    {
        public DrawingObjectSelector GetDrawingObjectSelector()
        {
            return new DrawingObjectSelector();
        }
    }

    public class DrawingObjectSelector
    {
        /// <summary>The objects of the open drawing whose ids its attribute "selected" lists.</summary>
        public DrawingObjectEnumerator GetSelected()
        {
            Drawing drawing = new DrawingHandler().GetActiveDrawing();
            string ids = drawing == null ? "" : drawing.Get("selected") ?? "";
            return new DrawingObjectEnumerator(ids.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(id => StandIn.Wrap<DrawingObject>(StandIn.ById(int.Parse(id)), "Tekla.Structures.Drawing")));
        }
    }

    public abstract partial class Drawing
    {
        public ContainerView GetSheet()
        {
            return new ContainerView() { Element = Element };
        }
    }

    /// <summary>The sheet of a drawing: it holds the drawing's views.</summary>
    public class ContainerView : ViewBase
    {
        public DrawingObjectEnumerator GetViews()
        {
            return GetAllObjects(typeof(ViewBase));
        }
    }

    public abstract partial class ViewBase
    {
        public DrawingObjectEnumerator GetAllObjects(Type type)
        {
            return new DrawingObjectEnumerator(Element.Elements().Select(e => StandIn.Wrap<DrawingObject>(e, "Tekla.Structures.Drawing")).Where(type.IsInstanceOfType));
        }
    }

    public partial class View
    {
        public CoordinateSystem DisplayCoordinateSystem { get; set; } = new CoordinateSystem();
        public CoordinateSystem ViewCoordinateSystem { get; set; } = new CoordinateSystem();
        public AABB RestrictionBox { get; set; } = new AABB();
    }

    /// <summary>A model part shown in a view.</summary>
    public class Part : DrawingObject
    {
        public Identifier ModelIdentifier { get; set; }
    }

    public class Polyline : DrawingObject
    {
        Polyline()
        {
            Attributes = new PolylineAttributes();
        }

        public PolylineAttributes Attributes { get; set; }

        public class PolylineAttributes
        {
            public PolylineAttributes()
            {
                Arrowhead = new ArrowheadAttributes();
            }

            public ArrowheadAttributes Arrowhead { get; set; }
        }
    }

    public enum ArrowheadPositions { None }

    public partial class ArrowheadAttributes
    {
        public ArrowheadPositions ArrowPosition { get; set; }
    }

    public partial class Symbol
    {
        public partial class SymbolAttributes
        {
            public DrawingColors Color { get; set; }
        }
    }

    public partial class Text
    {
        public partial class TextAttributes
        {
            public double Angle { get; set; }
        }
    }
}
