// Stand-in for the host CAD system's API (Tekla.Structures.Drawing.UI): several picks in a row.
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing.UI
{
    public sealed partial class Picker
    {
        /// <summary>Picks count points, printing their prompts; the view is the one of the last pick.</summary>
        public void PickPoints(int count, StringList prompts, out PointList points, out ViewBase view)
        {
            points = new PointList();
            view = null;
            for (int i = 0; i < count; i++)
                points.Add(Next(i < prompts.Count ? prompts[i] : "", out view));
        }
    }
}
