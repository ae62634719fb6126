/*
 * Section placement choices: four corners plus dwsCalc, valued 0 to 4.
 */
using Tekla.Structures.Drawing;

namespace SelviNix.EvdaRo.DrawWeldSection
{
    public enum DrawWeldSectionType
    {
        dwsTopLeft,
        dwsTopRight,
        dwsBottomLeft,
        dwsBottomRight,
        dwsCalc
    }
}
