/*
 * Connects three panels through shared state in ADMGlobal. The drawing list (dc) reports its
 * selection, and only assembly drawings from it go to the assembly tree (ac). Choices in that tree
 * rebuild the global filter ADMGlobal.GFltr, and dc.SetupFilter then reapplies it to the list. The
 * save/load component writes or reads that same filter, and a load also refreshes the list.
 * Closing the form saves the column and colour settings, clears the global data and resets the
 * running flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelviNix.EvdaRo.AdvancedDrawingManager.Components;
using SelviNix.EvdaRo.AdvancedDrawingManager.Utilities;

namespace SelviNix.EvdaRo.AdvancedDrawingManager {
    public partial class AdvancedDrawingManagerForm : Form {
        private bool _StopSetupFilter;
        private ApplyInfoDelegate _ApplyInfo;

        private List<DrawingInfo> _LDrawings = new List<DrawingInfo>();
        public AdvancedDrawingManagerForm() {
            InitializeComponent();

            // These calls come after InitializeComponent because dc and compSaveDrawingList are
            // only created there.
            dc.InitData();
            compSaveDrawingList.InitData();
        }

        public bool StopSetupFilter {
            get { return _StopSetupFilter; }
            set { _StopSetupFilter = value; }
        }

        public ApplyInfoDelegate ApplyInfo {
            get { return _ApplyInfo; }
            set { _ApplyInfo = value; }
        }


        /// <summary>
        /// The designer limits nStartValue to whole numbers from 1 to 1000, so the cast from
        /// decimal loses nothing.
        /// </summary>
        private void bRenum_Click(object sender, EventArgs e) {
            dc.Renum((int)nStartValue.Value, cbCopyNumberInAssembly.Checked);
        }

        /// <summary>
        /// Resetting IsRunning lets the plugin's Run open a new form later. While it is true, Run
        /// returns at once.
        /// </summary>
        private void AdvancedDrawingManagerForm_FormClosed(object sender, FormClosedEventArgs e) {
            ADMGlobal.SaveDrawingColumnsInfo();
            ADMGlobal.SaveColorsInfo();
            ADMGlobal.Clear();
            ADMGlobal.IsRunning = false;
        }

        /// <summary>
        /// The loaded filter replaces GFltr, and SetupFilter makes the list show it. A save does
        /// not touch the list.
        /// </summary>
        private void compSaveDrawingList_OnLoadDarawinList(object sender, string filename) {
            ADMGlobal.GFltr.LoadFromFile(filename);
            dc.SetupFilter();
        }

        private void compSaveDrawingList_OnSaveDrawngList(object sender, string filename) {
            ADMGlobal.GFltr.SaveToFile(filename);
        }

        /// <summary>
        /// Setting ac.Drawings rebuilds the assembly tree. A selection with no assembly drawings
        /// sends an empty list, and no selection sends null; both leave the tree empty.
        /// </summary>
        private void dc_OnSelectedDrawingsChanged(object sender, SelectedDrawingsChangedArgs e) {
            if (e.Drawings.Count > 0) {
                List<DrawingInfo> lDrawings = (from dr in e.Drawings
                                               where dr.DrawingType == DrawingTypeEnum.dtAssemblyDrawing
                                               select dr).ToList();
                ac.Drawings = lDrawings;
            } else
                ac.Drawings = null;
        }

        private void ac_OnSelectDrawing(object sender, SelectDrawingsArgs e) {
            // The filter is cleared first, so the list shows only the drawings chosen in the tree,
            // not what an earlier filter held.
            ADMGlobal.GFltr.ClearFilter();
            foreach (DrawingKeys keys in e.Keys)
                ADMGlobal.GFltr.AddDrawingFilter(keys.Mark, keys.DrawingType);
            this.dc.SetupFilter();
        }

        private void ac_OnOpenDrawing(object sender, OpenDrawingArgs e) {
            ADMGlobal.OpenDrawing(DrawingInfo.GetDrawingKey(e.Mark, e.DrawingType));
        }
    }
}
