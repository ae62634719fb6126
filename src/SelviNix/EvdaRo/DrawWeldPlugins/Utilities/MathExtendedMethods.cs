using System;

namespace SelviNix.EvdaRo.DrawWeldPlugins.Utilities
{
    /// <summary>
    /// Окружность через три точки и угол точки относительно центра.
    /// </summary>
    public static class MathExtendedMethods
    {
        /// <summary>
        /// X центра окружности через три точки (для точек на одной прямой - бесконечность или NaN).
        /// </summary>
        public static double CircleCenterX(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            return ((x1 * x1 + y1 * y1) * (y2 - y3) + (x2 * x2 + y2 * y2) * (y3 - y1) + (x3 * x3 + y3 * y3) * (y1 - y2))
                / (2 * (x1 * (y2 - y3) + x2 * (y3 - y1) + x3 * (y1 - y2)));
        }

        /// <summary>
        /// Y центра окружности через три точки.
        /// </summary>
        public static double CircleCenterY(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            return ((x1 * x1 + y1 * y1) * (x3 - x2) + (x2 * x2 + y2 * y2) * (x1 - x3) + (x3 * x3 + y3 * y3) * (x2 - x1))
                / (2 * (x1 * (y2 - y3) + x2 * (y3 - y1) + x3 * (y1 - y2)));
        }

        /// <summary>
        /// Угол точки (px, py) вокруг центра (cx, cy) в радианах, от -π до π.
        /// </summary>
        public static double GetAngle(double cx, double cy, double px, double py)
        {
            return Math.Atan2(py - cy, px - cx);
        }
    }
}
