/*
 * Weld action codes numbered 1 to 10. default(WeldAction) is 0, which matches none of the members.
 */
namespace SelviNix.EvdaRo.DrawWeldPlugins.Utilities
{
    public enum WeldAction
    {
        waT1V1 = 1,
        waT1V2 = 2,
        waT1V3 = 3,
        waT1V4 = 4,

        waT2V1 = 5,
        waT2V2 = 6,
        waT2V3 = 7,
        waT2V4 = 8,

        waLBT1 = 9,
        waLBT2 = 10
    }
}
