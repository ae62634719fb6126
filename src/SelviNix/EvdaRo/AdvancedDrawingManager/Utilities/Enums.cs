/*
 * Enums for drawing kind, load or modification status, and the value type of a property.
 */
using Tekla.Structures.Drawing;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;

namespace SelviNix.EvdaRo.AdvancedDrawingManager.Utilities
{
    public enum DrawingTypeEnum
    {
        dtAssemblyDrawing,
        dtGADrawing,
        dtMultiDrawing,
        dtDetail,
    }

    /// <summary>
    /// Values run from 0 to 2 in declared order, so an uninitialised field reads as dsLoaded.
    /// </summary>
    public enum DrawinStatusEnum
    {
        dsLoaded,
        dsModified,
        dsNoLoaded
    }

    public enum PropertyType
    {
        ptInt,
        ptDouble,
        ptString,
        ptBool,
        ptDateTime
    }
}
