/*
 * Launches Tekla Structures plugins by name by running a macro command. First it checks the
 * connection and that the plugin set's files exist under the folder given by the XS_DIR advanced
 * option. If no matching file is found, it shows an error message box instead. Model plugins need
 * only a model connection, while drawing plugins also need an active drawing.
 */
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Drawing;
using Tekla.Structures.Model;

namespace SelviNix.EvdaRo
{
    static class RunMacro
    {
        private static bool CheckModelConnectionStatus()
        {
            return new Model().GetConnectionStatus();
        }

        private static bool CheckDrawingConnectionStatus()
        {
            DrawingHandler drawingHandler = new DrawingHandler();
            // The drawing check requires three things: a model connection, a drawing connection,
            // and an open drawing. Any one failing makes the launch a silent no-op.
            if (!CheckModelConnectionStatus()
                || !drawingHandler.GetConnectionStatus()
                || drawingHandler.GetActiveDrawing() == null) return false;
            return true;
        }

        public static void ModelPlugin(string name)
        {
            if (!CheckModelConnectionStatus()) return;
            string folder = "";
            // XS_DIR is read into folder, and the subpath is appended to it directly. The subpath
            // starts without a separator, so the option value is expected to end with one.
            TeklaStructuresSettings.GetAdvancedOption("XS_DIR", ref folder);
            folder += "nt\\bin\\plugins\\Tekla\\Model\\";
            // Only the presence of a file matching the set's name pattern is tested, not the
            // requested plugin name itself.
            if (System.IO.Directory.EnumerateFiles(folder, "X_plugins_model_*").Any())
            {
                TeklaStructures.Connect();
                MacroBuilder macro = new MacroBuilder();
                // The macro calls CommandEnd before CommandStart, so any running command ends
                // before the plugin dialog opens.
                macro.CommandEnd();
                macro.CommandStart("ail_create_plugin", name, "main_frame");
                macro.Run();
                // Disconnect pairs with the Connect above on every successful launch.
                TeklaStructures.Disconnect();
            }
            else
                MessageBox.Show(@"Набор параметрических узлов ""x_Plugins"" не установлен." +
                    "\nСкачайте установочный файл с сайта www.nodes-kit.example", MessageErr.Ошибка.Get(),
                    MessageBoxButtons.OK);
        }

        public static void DrawingPlugin(string name)
        {
            if (!CheckDrawingConnectionStatus()) return;
            string folder = "";
            TeklaStructuresSettings.GetAdvancedOption("XS_DIR", ref folder);
            folder += "nt\\bin\\plugins\\Tekla\\Drawings\\";
            if (System.IO.Directory.EnumerateFiles(folder, "DRPlugins_*").Any())
            {
                TeklaStructures.Connect();
                MacroBuilder macro = new MacroBuilder();
                macro.CommandEnd();
                macro.CommandStart("ail_create_drawing_plugin", name, "main_frame");
                macro.Run();
                TeklaStructures.Disconnect();
            }
            else
                MessageBox.Show("Плагины не установлены." +
                    "\nСкачайте установочный файл с сайта www.drawing-addons.example", MessageErr.Ошибка.Get(),
                    MessageBoxButtons.OK);
        }
    }
}
