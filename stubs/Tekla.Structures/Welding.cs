// Stand-in for the host CAD system's API (Tekla.Structures.Model, .Model.Welding): welds. A weld in the
// model file: <Weld id="" main="" secondary="" sizeAbove="" sizeBelow="" typeAbove="WELD_TYPE_FILLET"
// typeBelow="" prefixAbove="" prefixBelow="" shop="true" around="false" above="x y z;x y z"
// below="x y z;x y z" /> (also PolygonWeld), above and below being the seams, global. Its coordinate
// system: the origin at the first point of the above seam (or the below one when there is none), X
// along the first stretch of that seam with the seam's length, Y toward the other seam across X;
// its geometries (Above, Below) hold the seams in that system, a missing one taking the other's.
//
// Inserting a Weld places its seams by one rule, in the current work plane: the common box of the
// two parts' boxes (bounds in the plane) is their contact; it is thinnest across the contact face.
// For position +A or -A (A = X, Y or Z of the plane, not the contact face's normal) the above seam is
// the edge of the contact face on that side of A, the below seam the opposite edge, both along the
// face's third axis. Parts that do not touch, or a position across the face, give no weld.
using System;
using System.Collections;
using System.Linq;
using System.Xml.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model.Welding;

namespace Tekla.Structures.Model.Welding
{
    public enum WeldSeamPositionEnum
    {
        Above,
        Below,
    }

    public class WeldGeometry
    {
        public WeldSeamPositionEnum Position { get; set; }
        public ArrayList Polygons { get; set; }
    }
}

namespace Tekla.Structures.Model
{
    public class Polygon
    {
        public Polygon()
        {
            Points = new ArrayList();
        }

        public ArrayList Points { get; set; }
    }

    public abstract class BaseWeld : ModelObject
    {
        public enum WeldTypeEnum
        {
            WELD_TYPE_NONE,
            WELD_TYPE_FILLET,
            WELD_TYPE_BEVEL_GROOVE_SINGLE_V_BUTT,
            WELD_TYPE_BEVEL_GROOVE_SINGLE_BEVEL_BUTT,
            WELD_TYPE_SQUARE_GROOVE_SQUARE_BUTT,
            WELD_TYPE_SINGLE_V_BUTT_WITH_BROAD_ROOT_FACE,
            WELD_TYPE_SINGLE_BEVEL_BUTT_WITH_BROAD_ROOT_FACE,
            WELD_TYPE_U_GROOVE_SINGLE_U_BUTT,
            WELD_TYPE_J_GROOVE_J_BUTT,
            WELD_TYPE_FLARE_V_GROOVE,
            WELD_TYPE_FLARE_BEVEL_GROOVE,
        }

        double Number(string name)
        {
            return StandIn.ToDouble(Get(name));
        }

        WeldTypeEnum Kind(string name)
        {
            return Get(name) == null ? WeldTypeEnum.WELD_TYPE_NONE : (WeldTypeEnum)Enum.Parse(typeof(WeldTypeEnum), Get(name));
        }

        public double SizeAbove { get { return Number("sizeAbove"); } set { Set("sizeAbove", value); } }
        public double SizeBelow { get { return Number("sizeBelow"); } set { Set("sizeBelow", value); } }
        public double LengthAbove { get { return Number("lengthAbove"); } set { Set("lengthAbove", value); } }
        public double LengthBelow { get { return Number("lengthBelow"); } set { Set("lengthBelow", value); } }
        public WeldTypeEnum TypeAbove { get { return Kind("typeAbove"); } set { Set("typeAbove", value); } }
        public WeldTypeEnum TypeBelow { get { return Kind("typeBelow"); } set { Set("typeBelow", value); } }
        public string PrefixAboveLine { get { return Get("prefixAbove") ?? ""; } set { Set("prefixAbove", value); } }
        public string PrefixBelowLine { get { return Get("prefixBelow") ?? ""; } set { Set("prefixBelow", value); } }
        public string ReferenceText { get { return Get("reference") ?? ""; } set { Set("reference", value); } }
        public bool ShopWeld { get { return Flag("shop"); } set { Set("shop", value); } }
        public bool AroundWeld { get { return Flag("around"); } set { Set("around", value); } }
        public ModelObject MainObject { get { return Object("main"); } set { Set("main", value.Identifier.ID); } }
        public ModelObject SecondaryObject { get { return Object("secondary"); } set { Set("secondary", value.Identifier.ID); } }

        ModelObject Object(string name)
        {
            return Get(name) == null ? null : From(StandIn.ById(int.Parse(Get(name))));
        }

        Point[] Seam(string name)
        {
            string text = Get(name);
            return string.IsNullOrEmpty(text) ? null : text.Split(';').Select(StandIn.ParsePoint).ToArray();
        }

        /// <summary>In the current work plane; a weld not in the model has none (zero axes).</summary>
        public CoordinateSystem GetCoordinateSystem()
        {
            Point[] seam = Seam("above") ?? Seam("below"), other = Seam("below") ?? seam;
            if (seam == null) return new CoordinateSystem(new Point(), new Vector(), new Vector());
            Vector x = seam[0].To(seam[1]);
            x.Normalize(Enumerable.Range(1, seam.Length - 1).Sum(i => seam[i - 1].To(seam[i]).Length));
            Vector y = seam[0].To(other[0]);
            Point across = y.Plus(x, -y.Dot(x) / x.Dot(x));
            y = across.To(new Point()).Length > 1e-9 ? new Vector(across.X, across.Y, across.Z)
                : x.Cross(Math.Abs(x.Z) < 0.9 * x.Length ? new Vector(0, 0, 1) : new Vector(1, 0, 0));
            return new CoordinateSystem(WorkPlaneHandler.ToCurrent(seam[0]), WorkPlaneHandler.ToCurrent(x), WorkPlaneHandler.ToCurrent(y));
        }

        public ArrayList GetWeldGeometries()
        {
            Matrix local = MatrixFactory.ToCoordinateSystem(GetCoordinateSystem());
            var list = new ArrayList();
            foreach (WeldSeamPositionEnum side in new[] { WeldSeamPositionEnum.Above, WeldSeamPositionEnum.Below })
            {
                Point[] seam = Seam(side == WeldSeamPositionEnum.Above ? "above" : "below") ?? Seam("above") ?? Seam("below") ?? new Point[0];
                Polygon polygon = new Polygon();
                polygon.Points.AddRange(seam.Select(p => local.Transform(WorkPlaneHandler.ToCurrent(p))).ToArray());
                list.Add(new WeldGeometry() { Position = side, Polygons = new ArrayList() { polygon } });
            }
            return list;
        }

    }

    public class PolygonWeld : BaseWeld
    {
    }

    public class Weld : BaseWeld
    {
        public enum WeldPositionEnum
        {
            WELD_POSITION_PLUS_X,
            WELD_POSITION_MINUS_X,
            WELD_POSITION_PLUS_Y,
            WELD_POSITION_MINUS_Y,
            WELD_POSITION_PLUS_Z,
            WELD_POSITION_MINUS_Z,
        }

        public WeldPositionEnum Position
        {
            get { return (WeldPositionEnum)Enum.Parse(typeof(WeldPositionEnum), Get("position") ?? "WELD_POSITION_PLUS_X"); }
            set { Set("position", value); }
        }

        /// <summary>Places the seams by the rule at the top of this file; false when there are none.</summary>
        public bool Insert()
        {
            Solid a = ((Part)MainObject).GetSolid(), b = ((Part)SecondaryObject).GetSolid();
            double[] lo = Coordinates(a.MinimumPoint).Zip(Coordinates(b.MinimumPoint), Math.Max).ToArray();
            double[] hi = Coordinates(a.MaximumPoint).Zip(Coordinates(b.MaximumPoint), Math.Min).ToArray();
            if (Enumerable.Range(0, 3).Any(k => lo[k] > hi[k] + 1e-6)) return false;
            int normal = Enumerable.Range(0, 3).OrderBy(k => hi[k] - lo[k]).First();
            int side = (int)Position / 2, along = 3 - normal - side;
            if (side == normal) return false;
            Func<double, string> seam = across => string.Join(";", new[] { lo[along], hi[along] }.Select(t =>
            {
                double[] c = new double[3];
                c[normal] = (lo[normal] + hi[normal]) / 2;
                c[side] = across;
                c[along] = t;
                return StandIn.Format(WorkPlaneHandler.ToGlobal(new Point(c[0], c[1], c[2])));
            }));
            bool plus = (int)Position % 2 == 0;
            Set("above", seam(plus ? hi[side] : lo[side]));
            Set("below", seam(plus ? lo[side] : hi[side]));
            Identifier = new Identifier(StandIn.NewId());
            Element = new XElement("Weld", new XAttribute("id", Identifier.ID));
            StandIn.Root.Add(Element);
            StandIn.Change("Insert " + Describe + ": " + Commit());
            return true;
        }

        static double[] Coordinates(Point p)
        {
            return new[] { p.X, p.Y, p.Z };
        }
    }
}
