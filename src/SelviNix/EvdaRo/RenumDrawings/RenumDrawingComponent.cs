/*
 * Shows a model's drawings in a grid so they can be renumbered. The caller adds each drawing with
 * AddDrawing, which stores it in both the bound list and a master list, and then calls
 * SetupControls to restore the saved type filter. Each filter change rebuilds the bound list from
 * the master list before it sets a filter string. Renum writes proposed numbers into the selected
 * rows, and Apply passes the control to the ApplyInfo delegate, which writes the numbers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SelviNix;
using System.Globalization;
using System.Threading;

namespace SelviNix.EvdaRo.RenumDrawings
{
    public partial class RenumDrawingComponent : UserControl
    {
        #region Fields

        /// <summary>
        /// While true, SetupFilter does nothing. RestoreFilter sets it around the combo change so
        /// that SelectedIndexChanged does not filter a second time.
        /// </summary>
        private bool _StopSetupFilter = false;
        /// <summary>
        /// Master list of every added drawing. ClearFilter refills the bound list from it, so rows
        /// hidden by one filter come back under another.
        /// </summary>
        private List<DrawingInfo> _LDrawings = new List<DrawingInfo>();
        /// <summary>
        /// Static, so every instance shares it. RenumDrawingsPlugin.Setup refuses to load while it
        /// is true.
        /// </summary>
        private static bool _IsLoaded = false;

        private ApplyInfoDelegate _ApplyInfo;

        #endregion Fields

        /// <summary>
        /// Конструктор компонента
        /// </summary>
        public RenumDrawingComponent()
        {
            // This runs before InitializeComponent because the resource manager there picks texts
            // by the current UI culture. It changes the whole thread, not only this control.
            if (Language.Current != Language.Type.RUS)
            {
                // Установка английского языка интерфейса
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            }

            InitializeComponent();

            this.cbTypeFilter.SelectedIndexChanged += new EventHandler(cbTypeFilter_SelectedIndexChanged);
            this.bRenum.Click += new EventHandler(bRenum_Click);
            this.bApply.Click += new EventHandler(bApply_Click);

            ((ISupportInitialize)this.Drawings).BeginInit();
            this.Drawings.DataSource = new SortableBindingList<DrawingInfo>();
            ((ISupportInitialize)this.Drawings).EndInit();
        }

        #region Properties

        public bool StopSetupFilter
        {
            get { return _StopSetupFilter; }
            set { _StopSetupFilter = value; }
        }

        /// <summary>
        /// Делегат применения изменений
        /// </summary>
        public ApplyInfoDelegate ApplyInfo
        {
            get { return _ApplyInfo; }
            set { _ApplyInfo = value; }
        }

        /// <summary>
        /// Признак открытия окна
        /// </summary>
        public static bool IsLoaded
        {
            get { return _IsLoaded; }
            set { _IsLoaded = value; }
        }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// The drawing is added to both lists. If it were added only to Drawings, the next
        /// ClearFilter would drop it.
        /// </summary>
        public void AddDrawing(DrawingInfo drawing)
        {
            Drawings.Add(drawing);
            _LDrawings.Add(drawing);
        }

        public void RestoreSortOrder()
        {
            ((SortableBindingList<DrawingInfo>)Drawings.DataSource).RestoreSort();
        }

        /// <summary>
        /// The chosen index is saved to settings on every run. Indexes 1 to 4 select the types W,
        /// A, M and G that the plugin assigns. Index 0 or no selection (-1) shows all rows.
        /// </summary>
        public void SetupFilter()
        {
            if (!_StopSetupFilter)
            {
                ClearFilter();
                SaveFilter();
                switch (cbTypeFilter.SelectedIndex)
                {
                    case 1: // Показать рабочие чертежи
                        Drawings.Filter = "DrawingType = 'W'";
                        break;

                    case 2: // Показать сборочные чертежи
                        Drawings.Filter = "DrawingType = 'A'";
                        break;

                    case 3: // Показать чертежи сборок, уложенных в чертеж
                        Drawings.Filter = "DrawingType = 'M'";
                        break;

                    case 4: // Показать обож.чертежи
                        Drawings.Filter = "DrawingType = 'G'";
                        break;

                    default: // Показать все
                        Drawings.Filter = "";
                        break;
                }
            }
        }

        public void SaveFilter()
        {
            RDS.Default.Filter = cbTypeFilter.SelectedIndex;
            RDS.Default.Save();
        }

        public void RestoreFilter()
        {
            // Suppression keeps the index change from filtering and saving early, so SetupFilter
            // runs exactly once.
            _StopSetupFilter = true;
            cbTypeFilter.SelectedIndex = RDS.Default.Filter;
            _StopSetupFilter = false;
            SetupFilter();
        }

        public void ClearFilter()
        {
            Drawings.Filter = "";

            Drawings.Clear();
            foreach (DrawingInfo drawing in _LDrawings)
            {
                Drawings.Add(drawing);
            }
        }

        public void SetupControls()
        {
            RestoreFilter();
        }

        #endregion Public methods

        #region Event handlers

        private void bRenum_Click(object sender, EventArgs e)
        {
            int currNumber = (int)(nStartValue.Value);
            // Walks SelectedRows from last to first. With a start value of 5 and three rows,
            // entries 2, 1 and 0 get 5, 6 and 7. Each row also copies the check box state. Only
            // grid cells change here, and the drawings are written when Apply runs.
            for (int i = dgvDrawings.SelectedRows.Count - 1; i >= 0; i--)
            {
                dgvDrawings.SelectedRows[i].Cells["NewNumber"].Value = currNumber;
                dgvDrawings.SelectedRows[i].Cells["ColumnCopyNumberInAssembly"].Value = cbCopyNumberInAssembly.Checked;
                currNumber++;
            }
        }

        private void cbTypeFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetupFilter();
        }

        private void bApply_Click(object sender, EventArgs e)
        {
            if (_ApplyInfo != null)
            _ApplyInfo(this);
        }

        private void tsmSettings_Click(object sender, EventArgs e)
        {
            // The dialog is disposed after it closes. An OK result only shows a notice, because
            // nothing here reloads the settings.
            var f = new SelectFieldDialog();
            if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.Windows.Forms.MessageBox.Show(MessageComm.Для_применения_настроек_необходимо_переоткрыть_приложение.Get());
            }
            f.Dispose();
        }

        #endregion Event handlers
    }
}
