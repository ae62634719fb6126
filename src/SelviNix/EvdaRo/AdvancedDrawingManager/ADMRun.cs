/*
 * Starts the drawing manager: it sets Windows Forms rendering defaults, runs the plugin with
 * false, then shows the main form in a message loop until the form closes.
 */
using System;
using System.Windows.Forms;
using Tekla.Structures.Model;
using Tekla.Structures.Drawing;

namespace SelviNix.EvdaRo.AdvancedDrawingManager
{
    public class ADMRun
    {
        private ADMRun()
        {
        }
        [STAThread]
        public static void Run()
        {
            Application.EnableVisualStyles();
            // Both settings must come before any window is created;
            // SetCompatibleTextRenderingDefault throws once one exists.
            Application.SetCompatibleTextRenderingDefault(false);
            // Init Plugin
            AdvancedDrawingManagerPlugin plugin = new AdvancedDrawingManagerPlugin();
            plugin.Run(false);
            // show form
            Application.Run(new AdvancedDrawingManagerForm());
        }
    }
}
