/*
 * A two-member enum in which rtUp is 0 and the default.
 */
namespace SelviNix.EvdaRo.DrawWeldPlugins.Utilities
{
    public enum RenderingType
    {
       rtUp,
       rtDown
    }
}
