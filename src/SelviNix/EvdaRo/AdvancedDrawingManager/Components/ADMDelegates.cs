/*
 * Event and request signatures for drawing-list components. Each passes the sender first, followed
 * by an argument object, a file list or a single filename.
 */
using System.Windows.Forms;

using Tekla.Structures.Drawing;

using TSMDrawing = Tekla.Structures.Drawing.Drawing;
using SelviNix.EvdaRo.AdvancedDrawingManager.Utilities;
using System.Collections.Generic;
using Tekla.Structures.Model;
using TSM = Tekla.Structures.Model;
using Tekla.Structures;

namespace SelviNix.EvdaRo.AdvancedDrawingManager.Components
{
    public delegate void SelectedDrawingsChangedEventHandler(object sender, SelectedDrawingsChangedArgs e);

    /// <summary>
    /// The list is passed by reference, so a handler that edits it changes the caller's list.
    /// </summary>
    public delegate void GetFilesEventHandler(object sender, List<string> files);

    public delegate void SelectDrawings(object sender, SelectDrawingsArgs e);

    public delegate void OpenDrawing(object sender, OpenDrawingArgs e);

    public delegate void DrawingListActionEventHandler(object sender, string filename);
}
