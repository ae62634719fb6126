// Stand-in for the host CAD system's API (Tekla.Structures.Model): part solids, work planes and the
// model calls of the weld tools. A part is an oriented box: its coordinate system in the model file
// (origin="x y z" axisX="x y z" axisY="x y z", global) and its extent in that system
// (min="x y z" max="x y z"); a contour plate's Z is its normal. Everything returned (coordinate
// systems, solids and their points) is in the current work plane, and the points given to a solid
// are taken in it too. A work plane is a coordinate system given in global coordinates.
using System;
using System.Collections;
using System.Linq;
using System.Xml.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public partial class Model
    {
        public ModelObject SelectModelObject(Identifier id)
        {
            return ModelObject.From(StandIn.ById(id.ID));
        }

        public bool CommitChanges()
        {
            StandIn.Change("CommitChanges");
            return true;
        }

        public WorkPlaneHandler GetWorkPlaneHandler()
        {
            return new WorkPlaneHandler();
        }
    }

    public class TransformationPlane
    {
        internal readonly CoordinateSystem System;

        public TransformationPlane() : this(new CoordinateSystem()) { }

        public TransformationPlane(CoordinateSystem system)
        {
            System = system;
        }
    }

    public class WorkPlaneHandler
    {
        static TransformationPlane _Current = new TransformationPlane();

        public TransformationPlane GetCurrentTransformationPlane()
        {
            return _Current;
        }

        public bool SetCurrentTransformationPlane(TransformationPlane plane)
        {
            _Current = plane;
            return true;
        }

        internal static Point ToCurrent(Point global)
        {
            return MatrixFactory.ToCoordinateSystem(_Current.System).Transform(global);
        }

        internal static Point ToGlobal(Point current)
        {
            return MatrixFactory.FromCoordinateSystem(_Current.System).Transform(current);
        }

        /// <summary>A global direction in the current plane.</summary>
        internal static Vector ToCurrent(Vector global)
        {
            return ToCurrent(new Point()).To(ToCurrent((Point)global));
        }
    }

    public abstract partial class ModelObject
    {
        public virtual bool Delete()
        {
            if (Element == null || Element.Parent == null) return false;
            Element.Remove();
            StandIn.Change("Delete " + Describe);
            return true;
        }
    }

    public abstract partial class Part
    {
        Vector Axis(string name, Vector standard)
        {
            Point p = Element.Attribute(name) == null ? standard : StandIn.ParsePoint(Get(name));
            return new Vector(p.X, p.Y, p.Z);
        }

        public CoordinateSystem GetCoordinateSystem()
        {
            return new CoordinateSystem(WorkPlaneHandler.ToCurrent(StandIn.ParsePoint(Get("origin"))),
                WorkPlaneHandler.ToCurrent(Axis("axisX", new Vector(1, 0, 0))), WorkPlaneHandler.ToCurrent(Axis("axisY", new Vector(0, 1, 0))));
        }

        public Solid GetSolid()
        {
            return new Solid(GetCoordinateSystem(), StandIn.ParsePoint(Get("min")), StandIn.ParsePoint(Get("max")));
        }

        public Solid GetSolid(Solid.SolidCreationTypeEnum type)
        {
            return GetSolid();
        }

        /// <summary>The welds whose main or secondary part this is.</summary>
        public ModelObjectEnumerator GetWelds()
        {
            string id = Identifier.ID.ToString(StandIn.Inv);
            return new ModelObjectEnumerator(StandIn.Root.Elements().Select(From).OfType<BaseWeld>()
                .Where(w => w.Get("main") == id || w.Get("secondary") == id).ToArray());
        }

        public Assembly GetAssembly()
        {
            string id = " " + Identifier.ID.ToString(StandIn.Inv) + " ";
            return StandIn.Root.Elements("Assembly").Select(From).Cast<Assembly>()
                .FirstOrDefault(a => (" " + a.Get("main") + " " + a.Get("secondaries") + " ").Contains(id));
        }
    }

    /// <summary>A part's box in the current work plane.</summary>
    public class Solid
    {
        public enum SolidCreationTypeEnum
        {
            NORMAL,
        }

        readonly Point _Origin;
        readonly Vector[] _Axes;
        readonly double[] _Min, _Max;

        internal Solid(CoordinateSystem system, Point min, Point max)
        {
            Matrix m = MatrixFactory.FromCoordinateSystem(system);
            _Origin = system.Origin;
            _Axes = new[] { new Point(1, 0, 0), new Point(0, 1, 0), new Point(0, 0, 1) }.Select(p => _Origin.To(m.Transform(p))).ToArray();
            _Min = new[] { min.X, min.Y, min.Z };
            _Max = new[] { max.X, max.Y, max.Z };
        }

        Point Corner(int i)
        {
            Point p = _Origin;
            for (int k = 0; k < 3; k++)
                p = p.Plus(_Axes[k], (i & (1 << k)) == 0 ? _Min[k] : _Max[k]);
            return p;
        }

        Point Bound(Func<double, double, double> pick)
        {
            Point[] c = Enumerable.Range(0, 8).Select(Corner).ToArray();
            return new Point(c.Select(p => p.X).Aggregate(pick), c.Select(p => p.Y).Aggregate(pick), c.Select(p => p.Z).Aggregate(pick));
        }

        public Point MinimumPoint
        {
            get { return Bound(Math.Min); }
        }

        public Point MaximumPoint
        {
            get { return Bound(Math.Max); }
        }

        /// <summary>
        /// Where the segment p1-p2 enters and leaves the box (faces count as inside): none, one
        /// when an end lies inside or the segment only touches it, or two.
        /// </summary>
        public ArrayList Intersect(Point p1, Point p2)
        {
            var list = new ArrayList();
            Vector d = p1.To(p2);
            double tIn = double.NegativeInfinity, tOut = double.PositiveInfinity;
            for (int k = 0; k < 3; k++)
            {
                double a = _Origin.To(p1).Dot(_Axes[k]), da = d.Dot(_Axes[k]);
                if (Math.Abs(da) < 1e-12)
                {
                    if (a < _Min[k] - 1e-9 || a > _Max[k] + 1e-9) return list;
                    continue;
                }
                double t1 = (_Min[k] - a) / da, t2 = (_Max[k] - a) / da;
                tIn = Math.Max(tIn, Math.Min(t1, t2));
                tOut = Math.Min(tOut, Math.Max(t1, t2));
            }
            const double tol = 1e-9;
            if (tIn > tOut + tol) return list;
            if (tIn >= -tol && tIn <= 1 + tol) list.Add(p1.Plus(d, tIn));
            if (tOut >= -tol && tOut <= 1 + tol && tOut > tIn + tol) list.Add(p1.Plus(d, tOut));
            return list;
        }

        /// <summary>The section of the box by the plane through three points: where its edges cross the plane.</summary>
        public ArrayList Intersect(Point p1, Point p2, Point p3)
        {
            Vector n = p1.To(p2).Cross(p1.To(p3));
            var list = new ArrayList();
            for (int i = 0; i < 8; i++)
                for (int bit = 1; bit < 8; bit <<= 1)
                {
                    if ((i & bit) != 0) continue;
                    Point a = Corner(i), b = Corner(i | bit);
                    double sa = p1.To(a).Dot(n), sb = p1.To(b).Dot(n);
                    if (sa * sb > 0 || sa == sb) continue;
                    Point p = a.Plus(a.To(b), sa / (sa - sb));
                    if (!list.Cast<Point>().Any(q => q.To(p).Length < 1e-6)) list.Add(p);
                }
            return list;
        }
    }

    public class Chamfer
    {
        public enum ChamferTypeEnum
        {
            CHAMFER_NONE,
        }

        public ChamferTypeEnum Type { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double DZ1 { get; set; }
        public double DZ2 { get; set; }
    }

    public class ContourPoint : Point
    {
        public ContourPoint(Point point, Chamfer chamfer) : base(point.X, point.Y, point.Z)
        {
            Chamfer = chamfer;
        }

        public Chamfer Chamfer { get; set; }
    }
}
