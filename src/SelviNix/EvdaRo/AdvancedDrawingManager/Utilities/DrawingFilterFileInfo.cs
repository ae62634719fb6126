using System;

namespace SelviNix.EvdaRo.AdvancedDrawingManager.Utilities
{
    /// <summary>
    /// A mark list file in the list of the load and save boxes, shown by its file name.
    /// </summary>
    public class DrawingFilterFileInfo
    {
        public DrawingFilterFileInfo(String path)
        {
            Path = path;
        }

        public String Path { get; private set; }

        public override string ToString()
        {
            return Path.Substring(Path.LastIndexOfAny(new[] { '\\', '/' }) + 1);
        }
    }
}
