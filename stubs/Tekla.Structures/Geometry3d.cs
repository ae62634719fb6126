// Stand-in for the host CAD system's API (Tekla.Structures.Geometry3d): only what src/ calls.
namespace Tekla.Structures.Geometry3d
{
    public partial class Point
    {
        public Point() { }

        public Point(double x, double y) : this(x, y, 0) { }

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public void Translate(double dx, double dy, double dz)
        {
            X += dx;
            Y += dy;
            Z += dz;
        }

        public override string ToString()
        {
            return "(" + StandIn.Format(X) + ", " + StandIn.Format(Y) + ", " + StandIn.Format(Z) + ")";
        }
    }

    public partial class Vector : Point
    {
        public Vector() { }

        public Vector(double x, double y, double z) : base(x, y, z) { }
    }
}
