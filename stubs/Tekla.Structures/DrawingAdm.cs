// Stand-in for the host CAD system's API (Tekla.Structures.Drawing): what the drawing manager
// calls. A drawing element of the model file (see StandIn.cs) may also hold the attributes
// creationDate, modificationDate, issuingDate ("yyyy-MM-dd HH:mm:ss"), isFrozen, isIssued,
// isLocked, isMasterDrawing ("true"/"false") and upToDateStatus (a name or number of
// DrawingUpToDateStatus; missing means up to date). Opening a drawing makes it the model's
// activeDrawing; printing is only printed.
using System;

namespace Tekla.Structures.Drawing
{
    public enum DrawingUpToDateStatus
    {
        DrawingIsUpToDate,
    }

    public abstract partial class Drawing
    {
        DateTime Date(string name)
        {
            return Get(name) == null ? DateTime.MinValue : DateTime.Parse(Get(name), StandIn.Inv);
        }

        public DateTime CreationDate { get { return Date("creationDate"); } }
        public DateTime ModificationDate { get { return Date("modificationDate"); } }
        public DateTime IssuingDate { get { return Date("issuingDate"); } }
        public bool IsFrozen { get { return Flag("isFrozen"); } }
        public bool IsIssued { get { return Flag("isIssued"); } }
        public bool IsLocked { get { return Flag("isLocked"); } }
        public bool IsMasterDrawing { get { return Flag("isMasterDrawing"); } }

        public DrawingUpToDateStatus UpToDateStatus
        {
            get { return (DrawingUpToDateStatus)Enum.Parse(typeof(DrawingUpToDateStatus), Get("upToDateStatus") ?? "DrawingIsUpToDate"); }
        }
    }

    public class PrintAttributes
    {
    }

    public partial class DrawingHandler
    {
        public bool SetActiveDrawing(Drawing drawing)
        {
            if (StandIn.Root == null || drawing.Element == null) return false;
            StandIn.Root.SetAttributeValue("activeDrawing", (string)drawing.Element.Attribute("id"));
            StandIn.Change("SetActiveDrawing " + drawing.Describe + ": " + drawing.Mark);
            return true;
        }

        public bool PrintDrawing(Drawing drawing, PrintAttributes attributes)
        {
            Console.WriteLine("PrintDrawing " + drawing.Describe + ": " + drawing.Mark);
            return true;
        }
    }
}
