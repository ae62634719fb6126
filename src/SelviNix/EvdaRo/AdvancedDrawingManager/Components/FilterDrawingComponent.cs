/*
 * Hosts two filter buttons and raises OnShowAll or OnShowOnlySelect when they are clicked.
 */
using System.Windows.Forms;

namespace SelviNix.EvdaRo.AdvancedDrawingManager.Components
{
    public partial class FilterDrawingComponent : UserControl
    {
        public FilterDrawingComponent()
        {
            InitializeComponent();
        }
    }
}
