// Stand-in for the host CAD system's API (Tekla.Structures.Drawing.UI): only what src/ calls.
// The user's picks come from the environment variable STANDIN_PICKS ("x y [view id]" separated by
// ";") when it is set, else from the <Pick x="" y="" view="" /> elements of the model file. A pick
// without a view is in the first view of the open drawing. Each prompt is printed; when the picks
// are used up, a pick throws, as a cancelled pick does.
using System;
using System.Linq;
using System.Xml.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing.UI
{
    public sealed partial class Picker
    {
        static string _Source;
        static int _Next;

        internal Picker() { }

        static Point Next(string prompt, out ViewBase view)
        {
            Console.WriteLine("Pick: " + prompt);
            XElement root = StandIn.Root;
            string env = Environment.GetEnvironmentVariable("STANDIN_PICKS");
            string[][] picks = env != null
                ? env.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim().Split(' ')).ToArray()
                : root == null ? new string[0][] : root.Elements("Pick").Select(p => new[] { (string)p.Attribute("x"), (string)p.Attribute("y"), (string)p.Attribute("view") }).ToArray();
            string source = env ?? StandIn.ModelPath;
            if (source != _Source)
            {
                _Source = source;
                _Next = 0;
            }
            if (_Next >= picks.Length) throw new InvalidOperationException("The pick was cancelled");
            string[] pick = picks[_Next++];
            XElement viewElement = pick.Length > 2 && pick[2] != null ? StandIn.ById(int.Parse(pick[2])) : null;
            if (viewElement == null && root != null && root.Attribute("activeDrawing") != null)
                viewElement = StandIn.ById((int)root.Attribute("activeDrawing")).Elements("View").FirstOrDefault();
            view = viewElement == null ? null : StandIn.Wrap<DrawingObject>(viewElement, "Tekla.Structures.Drawing") as ViewBase;
            return new Point(StandIn.ToDouble(pick[0]), StandIn.ToDouble(pick[1]));
        }

        public void PickPoint(string prompt, out Point point, out ViewBase view)
        {
            point = Next(prompt, out view);
        }
    }
}
