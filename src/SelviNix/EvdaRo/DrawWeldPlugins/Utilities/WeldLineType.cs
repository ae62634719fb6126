/*
 * Four weld line shapes, numbered 0 to 3 in declared order.
 */
namespace SelviNix.EvdaRo.DrawWeldPlugins.Utilities
{
    public enum WeldLineType
    {
        wltLine,
        wltCircle,
        wldArc,
        wldPoint
    }
}
