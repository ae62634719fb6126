/*
 * Declares the simplest event signature in the components namespace, one that carries only the
 * sender and no further data.
 */
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Tekla.Structures.Drawing;
using Tekla.Structures.Model;
using Tekla.Structures;
using Tekla.Structures.Model.UI;
using SelviNix.EvdaRo.AdvancedDrawingManager.Utilities;

namespace SelviNix.EvdaRo.AdvancedDrawingManager.Components
{
    public delegate void CommonEventHandler(object sender);
}
