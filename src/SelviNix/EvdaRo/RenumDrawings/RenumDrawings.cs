/*
 * Declares a callback that takes a RenumDrawingComponent. It has the same name as the
 * AdvancedDrawingManager delegate, so code importing both namespaces must qualify it.
 */
using System.Windows.Forms;
using Tekla.Structures.Drawing;


using TSMDrawing = Tekla.Structures.Drawing;
using Tekla.Structures.Drawing.UI;
using Tekla.Structures.Model;

using TSM = Tekla.Structures.Model;

using Tekla.Structures.Model.UI;


using Tekla.Structures.Geometry3d;

namespace SelviNix.EvdaRo.RenumDrawings
{
    public delegate void ApplyInfoDelegate(RenumDrawingComponent sender);
}
