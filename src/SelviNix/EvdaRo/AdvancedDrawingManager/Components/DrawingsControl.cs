/*
 * Shows the shared drawings table from ADMGlobal in a grid and turns toolbar and context-menu
 * commands into calls on ADMGlobal state. That state is the table itself, the GFltr filter, the
 * Colors dictionary and the Drawings dictionary. Each command identifies a drawing by the
 * DrawingType and Mark values of a grid row, and cell colors are keyed by those values plus the
 * column name. InitData is the only place dbs is assigned, so the filter, sort and save paths need
 * it to run first. Save and rollback remove the view filter, call ADMGlobal, then rebuild the
 * filter from the type combo and GFltr.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelviNix.EvdaRo.AdvancedDrawingManager.Utilities;

namespace SelviNix.EvdaRo.AdvancedDrawingManager.Components
{
    /// <summary>
    /// Control for watching and control over all drawings.
    /// </summary>
    public partial class DrawingsControl : UserControl
    {
        /// <summary>
        /// Bindind source for all drawing list.
        /// </summary>
        private BindingSource dbs;

        /// <summary>
        /// Class for custom numeric sorting (Mark colone).
        /// </summary>
        private AdvSort _AdvSort = new AdvSort();

        /// <summary>
        /// This variable stoped application of changes in setup filter.
        /// </summary>
        private bool _StopSetupFilter;

        /// <summary>
        /// Row fonts for changed and unchanged rows, made at the first paint that needs them.
        /// </summary>
        private Font _BoldFont, _RegularFont;

        /// <summary>
        /// Standart constructor.
        /// </summary>
        public DrawingsControl()
        {
            // Builds the child controls and subscribes the grid, combo and toolbar handlers; dbs
            // is still null at this point.
            InitializeComponent();
        }

        /// <summary>
        /// This event raised when user select some drawings(call to update selection data in main window).
        /// </summary>
        public event SelectedDrawingsChangedEventHandler OnSelectedDrawingsChanged;

        /// <summary>
        /// Initital start program data binding and refresh.
        /// </summary>
        public void InitData()
        {
            // set binding source
            dbs = new BindingSource();
            // Grid edits land in rows of this shared table, whose RowState the row painter reads
            // to decide on bold text.
            dbs.DataSource = ADMGlobal.DrawingsTable;

            // datagridview datasource
            dgw.DataSource = dbs;
            // The navigator shares the binding source, so its position and count follow the
            // filtered and sorted view rather than the whole table.
            bn.BindingSource = dbs;

            // apply columns settings to data grid view, and again whenever the grid makes its
            // columns anew (Mono does so when the grid's window is created)
            ADMGlobal.SetupGridColumn(dgw);
            // The anonymous handler can't be removed, so each further InitData call adds another
            // one and SetupGridColumn then runs several times per binding.
            dgw.DataBindingComplete += delegate { ADMGlobal.SetupGridColumn(dgw); };
        }

        /// <summary>
        /// Copy renumber info to selected drawing.
        /// </summary>
        /// <param name="startnum">Start renumbering number.</param>
        public void Renum(int startnum, bool copyinassembly)
        {
            // With no whole rows selected nothing is changed; selected cells alone don't count.
            if (dgw.SelectedRows.Count > 0)
            {
                // renumber start number -> znachit v chertezh ydet 14a, 14 db 6 renum start 100 N 100-14,N99-14,N98-14 i t.d.
                startnum = startnum + dgw.SelectedRows.Count - 1;
                // Numbers count down from the top of the range, for example startnum 100 with
                // three selected rows becomes 102, and the rows get 102, 101 and 100 in
                // SelectedRows order. Every row gets the same copyinassembly flag.
                for (int i = 0; i < dgw.SelectedRows.Count; i++)
                {
                    (dgw.SelectedRows[i].DataBoundItem as DataRowView).Row["NewNumber"] = startnum;
                    (dgw.SelectedRows[i].DataBoundItem as DataRowView).Row["CopyNumberInAssembly"] = copyinassembly;
                    // Decrementing after each row keeps the last row in SelectedRows at the
                    // original startnum.
                    --startnum;
                }
            }
        }

        /// <summary>
        /// Setup row font as bold if user changed something.
        /// </summary>
        private void dgw_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Only Modified rows are bold; Added, Unchanged and other states use the regular font.
            if ((dgw.Rows[e.RowIndex].DataBoundItem as DataRowView).Row.RowState == DataRowState.Modified)
            {
                // Each font is created once and shared by every row, rather than a new Font being
                // made on each paint.
                dgw.Rows[e.RowIndex].DefaultCellStyle.Font = _BoldFont ?? (_BoldFont = new Font(dgw.Font, FontStyle.Bold));
            }
            else
            {
                dgw.Rows[e.RowIndex].DefaultCellStyle.Font = _RegularFont ?? (_RegularFont = new Font(dgw.Font, FontStyle.Regular));
            }
        }

        /// <summary>
        /// Save data to application settings and to drawings.
        /// </summary>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            // The view filter is dropped while ADMGlobal applies the changes, then rebuilt from
            // the type combo and GFltr so the same filter is shown afterwards.
            this.ClearFilter();
            ADMGlobal.Apply();
            this.SetupFilter();
        }

        /// <summary>
        /// Rollback all chages made by user.
        /// </summary>
        private void tsbRollback_Click(object sender, EventArgs e)
        {
            // Same order as saving: unfiltered view during the rollback, then the filter is
            // applied again.
            this.ClearFilter();
            ADMGlobal.RejectChanges();
            this.SetupFilter();
        }

        /// <summary>
        /// Refresh grid when its data source changed.
        /// </summary>
        private void dgw_DataSourceChanged(object sender, EventArgs e)
        {
            dgw.Refresh();
        }

        /// <summary>
        /// Setup visibility of grid columns.
        /// </summary>
        private void ColumnsProperties_Click(object sender, EventArgs e)
        {
            // Column settings reach the grid only when the dialog returns OK; the form is disposed
            // on both paths.
            ColumnsSettingscs ColumnsSettings = new ColumnsSettingscs();
            if (ColumnsSettings.ShowDialog() == DialogResult.OK)
            {
                ADMGlobal.SetupGridColumn(dgw);
            }
            ColumnsSettings.Dispose();
        }

        /// <summary>
        /// Occure when datagridview data error generated.
        /// </summary>
        private void dgw_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Shows the same localized message for any error the grid reports; the event arguments
            // are not inspected.
            MessageBox.Show(MessageComm.Введено_некорректное_значение.Get(), MessageErr.Ошибка.Get(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Multi edit grid values.
        /// </summary>
        private void MultiEdit_Click(object sender, EventArgs e)
        {
            // Without any selected cell the value dialog is not shown at all.
            if (dgw.SelectedCells.Count > 0)
            {
                SetupValueForm frmSetupValue = new SetupValueForm();
                if (frmSetupValue.ShowDialog() == DialogResult.OK)
                {
                    // The same value is written into every selected cell, whatever its column.
                    for (int i = 0; i < dgw.SelectedCells.Count; i++)
                    {
                        dgw.SelectedCells[i].Value = frmSetupValue.Value;
                    }
                }
                frmSetupValue.Dispose();
            }
        }

        /// <summary>
        /// Apply filter.
        /// </summary>
        public void SetupFilter()
        {
            // While _StopSetupFilter is set, the call changes neither GFltr nor the view.
            if (!this._StopSetupFilter)
            {
                // Indexes 1 to 4 follow the order of the combo items W, A, M and G; index 0
                // ("all") and -1 (nothing selected) both clear the type.
                switch (cbTypeFilter.SelectedIndex)
                {
                    case 1:
                        ADMGlobal.GFltr.SelectedDrawingType = "W";
                        break;
                    case 2:
                        ADMGlobal.GFltr.SelectedDrawingType = "A";
                        break;
                    case 3:
                        ADMGlobal.GFltr.SelectedDrawingType = "M";
                        break;
                    case 4:
                        ADMGlobal.GFltr.SelectedDrawingType = "G";
                        break;
                    default:
                        ADMGlobal.GFltr.SelectedDrawingType = "";
                        break;
                }

                // GetFilterString combines the type with any drawing filter added through
                // FilterAdd_Click; an empty result means nothing to filter, so the filter is
                // removed instead of assigned.
                string str = ADMGlobal.GFltr.GetFilterString();
                if (str != "")
                {
                    dbs.Filter = str;
                }
                else
                {
                    dbs.RemoveFilter();
                }
            }
        }

        /// <summary>
        /// Clear filter.
        /// </summary>
        public void ClearFilter()
        {
            // Only the view filter is removed; GFltr and the combo keep their state, so a later
            // SetupFilter restores the same filter.
            dbs.RemoveFilter();
        }

        /// <summary>
        /// Drawing type filter.
        /// </summary>
        private void cbTypeFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetupFilter();
        }

        /// <summary>
        /// Setup color to grid cells.
        /// </summary>
        private void SetupColor_Click(object sender, EventArgs e)
        {
            if (dgw.SelectedCells.Count > 0)
            {
                ColorDialog cDialog = new ColorDialog();
                // With AllowFullOpen false the user picks from the basic palette only.
                cDialog.AllowFullOpen = false;
                if (cDialog.ShowDialog() == DialogResult.OK)
                {
                    for (int i = 0; i < dgw.SelectedCells.Count; i++)
                    {
                        string t = (dgw.SelectedCells[i].OwningRow.DataBoundItem as DataRowView).Row["DrawingType"].ToString();
                        string m = (dgw.SelectedCells[i].OwningRow.DataBoundItem as DataRowView).Row["Mark"].ToString();
                        string c = dgw.SelectedCells[i].OwningColumn.Name;
                        // Keying by type, mark and column name instead of row index lets a color
                        // follow its drawing through sorting and filtering.
                        string key = ColorsInfo.GetColorInfoStr(t, m, c);

                        ColorsInfo ci;
                        // An existing entry is updated in place; otherwise a new ColorsInfo is
                        // added under the same key.
                        if (ADMGlobal.Colors.TryGetValue(key, out ci))
                        {
                            ci.CellColor = cDialog.Color;
                        }
                        else
                        {
                            ADMGlobal.Colors.Add(key, new ColorsInfo(t, m, c, cDialog.Color));
                        }
                    }
                }
                cDialog.Dispose();
            }
        }

        /// <summary>
        /// Setup cell background color from dictionary.
        /// </summary>
        private void dgw_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells have index -1 and no bound row, so they keep the default style.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                string columnName = dgw.Columns[e.ColumnIndex].Name;
                string t = (dgw.Rows[e.RowIndex].DataBoundItem as DataRowView).Row["DrawingType"].ToString();
                string m = (dgw.Rows[e.RowIndex].DataBoundItem as DataRowView).Row["Mark"].ToString();
                string key = ColorsInfo.GetColorInfoStr(t, m, columnName);
                ColorsInfo colorInfo;

                if (ADMGlobal.Colors.TryGetValue(key, out colorInfo))
                {
                    e.CellStyle.BackColor = colorInfo.CellColor;
                }
                else
                {
                    // A cell with no color entry is painted white, so removing an entry returns
                    // the cell to white on its next paint.
                    e.CellStyle.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Custom sort colomns.
        /// </summary>
        private void dgw_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Mark values are compared with AdvSort; every other column uses string.Compare on the
            // text form of the values.
            if (e.Column.Name == "Mark")
            {
                e.SortResult = _AdvSort.Compare(e.CellValue1.ToString(), e.CellValue2.ToString());
            }
            else
            {
                e.SortResult = string.Compare(e.CellValue1.ToString(), e.CellValue2.ToString());
            }
        }

        /// <summary>
        /// Clear all sort glyphs.
        /// </summary>
        private void dgw_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double-clicking a header clears the sort glyph of every other column before sorting
            // by this one.
            if (e.ColumnIndex >= 0)
            {
                for (int i = 0; i < dgw.Columns.Count; i++)
                {
                    if (i != e.ColumnIndex)
                    {
                        dgw.Columns[i].HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                }

                DataGridViewColumn dColumn = dgw.Columns[e.ColumnIndex];
                // Only columns in Programmatic sort mode are sorted here; other columns are left
                // alone.
                if (dColumn.SortMode == DataGridViewColumnSortMode.Programmatic)
                {
                    SortOrder sortOrder = dColumn.HeaderCell.SortGlyphDirection;
                    // The glyph shows the next direction, not the current one. A first
                    // double-click sorts ascending and sets the glyph to Descending, the second
                    // sorts descending and sets it to Ascending, and so on.
                    switch (sortOrder)
                    {
                        case SortOrder.None:
                        case SortOrder.Ascending:
                            // The column Name is used in the sort expression, so it has to match a
                            // column name in the bound table.
                            dbs.Sort = dgw.Columns[e.ColumnIndex].Name + " ASC";
                            dColumn.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                            break;
                        case SortOrder.Descending:
                            dbs.Sort = dgw.Columns[e.ColumnIndex].Name + " DESC";
                            dColumn.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Clear color of selected cells
        /// </summary>
        private void ClearColorSelCell_Click(object sender, EventArgs e)
        {
            // Keys are built the same way as in SetupColor_Click; cells without an entry are
            // skipped.
            if (dgw.SelectedCells.Count > 0)
            {
                for (int i = 0; i < dgw.SelectedCells.Count; i++)
                {
                    string t = (dgw.SelectedCells[i].OwningRow.DataBoundItem as DataRowView).Row["DrawingType"].ToString();
                    string m = (dgw.SelectedCells[i].OwningRow.DataBoundItem as DataRowView).Row["Mark"].ToString();
                    string c = dgw.SelectedCells[i].OwningColumn.Name;
                    string key = ColorsInfo.GetColorInfoStr(t, m, c);

                    ColorsInfo ci;
                    if (ADMGlobal.Colors.TryGetValue(key, out ci))
                    {
                        ADMGlobal.Colors.Remove(key);
                    }
                }
            }
        }

        /// <summary>
        /// Clear colors of all cells in table.
        /// </summary>
        private void ClearColorAllCells_Click(object sender, EventArgs e)
        {
            // Refresh repaints every cell at once so all of them show white.
            ADMGlobal.Colors.Clear(); // delete all colors in cells
            dgw.Refresh();
        }

        /// <summary>
        /// Filter the grid by the selected drawings.
        /// </summary>
        private void FilterAdd_Click(object sender, EventArgs e)
        {
            // GFltr is cleared first, so the new drawing filter holds exactly the selected rows
            // and replaces any earlier one. With no whole rows selected it ends empty, the same as
            // FilterDelete_Click.
            ADMGlobal.GFltr.ClearFilter();
            if (dgw.SelectedRows.Count > 0)
            {
                for (int i = 0; i < dgw.SelectedRows.Count; i++)
                {
                    string t = (dgw.SelectedRows[i].DataBoundItem as DataRowView).Row["DrawingType"].ToString();
                    string m = (dgw.SelectedRows[i].DataBoundItem as DataRowView).Row["Mark"].ToString();
                    ADMGlobal.GFltr.AddDrawingFilter(m, t);
                }
            }

            // SetupFilter also reapplies the drawing type chosen in the combo.
            SetupFilter();
        }

        /// <summary>
        /// Delete drawing filter.
        /// </summary>
        private void FilterDelete_Click(object sender, EventArgs e)
        {
            // Only the drawing filter is cleared; the type chosen in the combo stays in effect
            // once SetupFilter runs.
            ADMGlobal.GFltr.ClearFilter();
            SetupFilter();
        }

        /// <summary>
        /// When changed selected row in grid.
        /// </summary>
        private void dgw_SelectionChanged(object sender, EventArgs e)
        {
            // Only rows whose key is found in ADMGlobal.Drawings are reported. Rows without an
            // entry are left out.
            List<DrawingInfo> di = new List<DrawingInfo>();
            for (int i = 0; i < dgw.SelectedRows.Count; i++)
            {
                string t = (dgw.SelectedRows[i].DataBoundItem as DataRowView).Row["DrawingType"].ToString();
                string m = (dgw.SelectedRows[i].DataBoundItem as DataRowView).Row["Mark"].ToString();
                string key = DrawingInfo.GetDrawingKey(m, t);
                DrawingInfo dInfo = null;
                if (ADMGlobal.Drawings.TryGetValue(key, out dInfo))
                {
                    di.Add(dInfo);
                }
            }

            // The event is raised even when the list is empty, so listeners also learn that the
            // selection was cleared.
            if (OnSelectedDrawingsChanged != null)
            {
                OnSelectedDrawingsChanged(this, new SelectedDrawingsChangedArgs(di));
            }
        }

        /// <summary>
        /// Open drawing by double click.
        /// </summary>
        private void dgw_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Opens the row of the first selected cell, which need not be the cell that was
            // double-clicked.
            this.OpenDrawing();
        }

        /// <summary>
        /// Open selected drawing.
        /// </summary>
        private void OpenDrawing_Click(object sender, EventArgs e)
        {
            this.OpenDrawing();
        }

        /// <summary>
        /// Open drawing in editor.
        /// </summary>
        public void OpenDrawing()
        {
            // Only the first selected cell's row is used; other selected drawings are ignored.
            if (dgw.SelectedCells.Count > 0)
            {
                string t = (dgw.SelectedCells[0].OwningRow.DataBoundItem as DataRowView).Row["DrawingType"].ToString();
                string m = (dgw.SelectedCells[0].OwningRow.DataBoundItem as DataRowView).Row["Mark"].ToString();

                ADMGlobal.OpenDrawing(DrawingInfo.GetDrawingKey(m, t));
            }
        }

        /// <summary>
        /// Print drawing.
        /// </summary>
        private void PrintDrawing_Click(object sender, EventArgs e)
        {
            this.PrintDrawing();
        }

        /// <summary>
        /// Print drawing.
        /// </summary>
        public void PrintDrawing()
        {
            // As with opening, only the drawing of the first selected cell is printed.
            if (dgw.SelectedCells.Count > 0)
            {
                string t = (dgw.SelectedCells[0].OwningRow.DataBoundItem as DataRowView).Row["DrawingType"].ToString();
                string m = (dgw.SelectedCells[0].OwningRow.DataBoundItem as DataRowView).Row["Mark"].ToString();

                ADMGlobal.PrintDrawing(DrawingInfo.GetDrawingKey(m, t));
            }
        }

        /// <summary>
        /// Refresh drawngs.
        /// </summary>
        private void RefreshDrawings_Click(object sender, EventArgs e)
        {
            this.RefreshDrawings();
        }

        /// <summary>
        /// Refresh drawngs.
        /// </summary>
        public void RefreshDrawings()
        {
            // Whole selected rows take precedence; otherwise the row of the first selected cell is
            // used. With nothing selected an empty list is passed on.
            List<string> keysToRefresh = new List<string>();
            if (dgw.SelectedRows.Count > 0)
            {
                for (int i = 0; i < dgw.SelectedRows.Count; i++)
                {
                    string t = (dgw.SelectedRows[i].DataBoundItem as DataRowView).Row["DrawingType"].ToString();
                    string m = (dgw.SelectedRows[i].DataBoundItem as DataRowView).Row["Mark"].ToString();
                    keysToRefresh.Add(DrawingInfo.GetDrawingKey(m, t));
                }
            }
            else if (dgw.SelectedCells.Count > 0)
            {
                string t = (dgw.SelectedCells[0].OwningRow.DataBoundItem as DataRowView).Row["DrawingType"].ToString();
                string m = (dgw.SelectedCells[0].OwningRow.DataBoundItem as DataRowView).Row["Mark"].ToString();
                keysToRefresh.Add(DrawingInfo.GetDrawingKey(m, t));
            }

            // The keys are built the same way as in OpenDrawing, so they match the keys of
            // ADMGlobal.Drawings used in dgw_SelectionChanged.
            ADMGlobal.RefreshDrawings(keysToRefresh);
        }
    }
}
