/*
 * A form whose list box fills the whole window; AddItem appends each string as a new last line, so
 * messages show in the order they arrive.
 */
using System.Windows.Forms;

namespace SelviNix.EvdaRo.AdvancedDrawingManager.TraceTools
{
    /// <summary>
    /// Shows the trace messages, one a line.
    /// </summary>
    public class TraceWindow : Form
    {
        private ListBox lbMessages = new ListBox() { Dock = DockStyle.Fill };

        public TraceWindow()
        {
            this.Controls.Add(lbMessages);
            this.Text = "Trace";
        }

        public void AddItem(string item)
        {
            lbMessages.Items.Add(item);
        }
    }
}
