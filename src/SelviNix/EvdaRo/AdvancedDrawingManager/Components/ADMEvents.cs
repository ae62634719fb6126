/*
 * Argument types for drawing events, each holding the values given to its constructor.
 * SelectedDrawingsChangedArgs and SelectDrawingsArgs keep the list reference passed in, not a
 * copy. DrawingKeys names a drawing by mark and drawing type and is the element type of
 * SelectDrawingsArgs.Keys. OpenDrawingArgs carries one mark and type pair that cannot change after
 * construction.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SelviNix.EvdaRo.AdvancedDrawingManager.Utilities;

namespace SelviNix.EvdaRo.AdvancedDrawingManager.Components
{
    public class SelectedDrawingsChangedArgs
    {
        public SelectedDrawingsChangedArgs(List<DrawingInfo> drawings)
        {
            _Drawings = drawings;
        }

        private readonly List<DrawingInfo> _Drawings;

        public List<DrawingInfo> Drawings
        {
            get { return _Drawings; }
        }
    }
    /// <summary>
    /// Unlike the other argument types, both fields stay settable, so a key can be built empty and
    /// filled in later.
    /// </summary>
    public class DrawingKeys  
    {
        private string _DrawingType = "";
        private string _Mark = "";

        public DrawingKeys(string mark, string drawingtype)
        {
            _Mark = mark;
            _DrawingType = drawingtype;
            
        }
        /// <summary>
        /// Both fields start as empty strings rather than null.
        /// </summary>
        public DrawingKeys() : this ("","")
        {
           
        }

        public string DrawingType
        {
            get { return _DrawingType; }
            set { _DrawingType = value; }
        }

        public string Mark
        {
            get { return _Mark; }
            set { _Mark = value; }
        }
    }
    public class SelectDrawingsArgs
    {
        private readonly List<DrawingKeys> _Keys;
        
        public SelectDrawingsArgs(List<DrawingKeys> keys)
        {
            _Keys = keys;           
        }

        
        public List<DrawingKeys> Keys
        {
            get { return _Keys; }         
        }
    }
    public class OpenDrawingArgs
    {
        private readonly string _Mark = "";
        private readonly string _DrawingType = "";
        public OpenDrawingArgs(string mark, string drawingtype)
        {
            _Mark = mark;
            _DrawingType = drawingtype;
        }

        public string Mark
        {
            get { return _Mark; }            
        }

        public string DrawingType
        {
            get { return _DrawingType; }
        }
    }
}
