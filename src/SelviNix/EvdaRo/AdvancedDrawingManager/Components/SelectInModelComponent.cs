/*
 * Hosts two model selection buttons, raising OnSelectObjects or OnSelectByDetail on click.
 */
using System.Windows.Forms;

namespace SelviNix.EvdaRo.AdvancedDrawingManager.Components
{
    public partial class SelectInModelComponent : UserControl
    {
        public SelectInModelComponent()
        {
            InitializeComponent();
        }
    }
}
