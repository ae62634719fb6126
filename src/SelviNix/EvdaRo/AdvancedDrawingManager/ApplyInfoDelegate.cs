/*
 * Declares the callback signature that receives the AdvancedDrawingManagerForm as its only
 * argument and returns nothing.
 */
using Tekla.Structures.Drawing;
using Tekla.Structures.Drawing.UI;
using Tekla.Structures.Model;
using System.Windows.Forms;
using Tekla.Structures.Model.UI;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using SelviNix.EvdaRo.AdvancedDrawingManager.Utilities;

namespace SelviNix.EvdaRo.AdvancedDrawingManager
{
    public delegate void ApplyInfoDelegate(AdvancedDrawingManagerForm sender);
}
