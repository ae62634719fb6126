using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace x_AutoWelding
{
    /// <summary>
    /// A coordinate system with all three axes; AxisOZ = AxisOX x AxisOY. The axes are not
    /// normalised.
    /// </summary>
    class x_CoordinateSystem
    {
        public Point Origin;
        public Vector AxisOX;
        public Vector AxisOY;
        public Vector AxisOZ;

        public x_CoordinateSystem(CoordinateSystem cs)
        {
            Origin = x_New.Point(cs.Origin);
            AxisOX = x_New.Vector(cs.AxisX);
            AxisOY = x_New.Vector(cs.AxisY);
            AxisOZ = AxisOX.Cross(AxisOY);
        }

        /// <summary>
        /// The plate's own system: AxisOZ is the plate normal.
        /// </summary>
        public x_CoordinateSystem(ContourPlate plate) : this(plate.GetCoordinateSystem())
        {
        }
    }
}
