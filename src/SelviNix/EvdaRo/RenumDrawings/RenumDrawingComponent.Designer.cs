namespace SelviNix.EvdaRo.RenumDrawings
{
    partial class RenumDrawingComponent
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenumDrawingComponent));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Drawings = new System.Windows.Forms.BindingSource(this.components);
            this.bApply = new System.Windows.Forms.Button();
            this.bRenum = new System.Windows.Forms.Button();
            this.nStartValue = new System.Windows.Forms.NumericUpDown();
            this.laRenum = new System.Windows.Forms.Label();
            this.cbCopyNumberInAssembly = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tsmSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mm = new System.Windows.Forms.MenuStrip();
            this.dgvDrawings = new System.Windows.Forms.DataGridView();
            this.DI_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DI_Title = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DI_Mark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DI_OldNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NewNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCopyNumberInAssembly = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.gbDrawings = new System.Windows.Forms.GroupBox();
            this.paFilter = new System.Windows.Forms.Panel();
            this.cbTypeFilter = new System.Windows.Forms.ComboBox();
            this.laDrawingFilter = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.Drawings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nStartValue)).BeginInit();
            this.panel1.SuspendLayout();
            this.mm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDrawings)).BeginInit();
            this.gbDrawings.SuspendLayout();
            this.paFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // Drawings
            // 
            this.Drawings.Sort = "";
            // 
            // bApply
            // 
            resources.ApplyResources(this.bApply, "bApply");
            this.bApply.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.bApply.Name = "bApply";
            this.bApply.UseVisualStyleBackColor = true;
            // 
            // bRenum
            // 
            resources.ApplyResources(this.bRenum, "bRenum");
            this.bRenum.Name = "bRenum";
            this.bRenum.UseVisualStyleBackColor = true;
            // 
            // nStartValue
            // 
            resources.ApplyResources(this.nStartValue, "nStartValue");
            this.nStartValue.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nStartValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nStartValue.Name = "nStartValue";
            this.nStartValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // laRenum
            // 
            resources.ApplyResources(this.laRenum, "laRenum");
            this.laRenum.Name = "laRenum";
            // 
            // cbCopyNumberInAssembly
            // 
            resources.ApplyResources(this.cbCopyNumberInAssembly, "cbCopyNumberInAssembly");
            this.cbCopyNumberInAssembly.Name = "cbCopyNumberInAssembly";
            this.cbCopyNumberInAssembly.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.cbCopyNumberInAssembly);
            this.panel1.Controls.Add(this.laRenum);
            this.panel1.Controls.Add(this.nStartValue);
            this.panel1.Controls.Add(this.bRenum);
            this.panel1.Controls.Add(this.bApply);
            this.panel1.Name = "panel1";
            // 
            // tsmSettings
            // 
            resources.ApplyResources(this.tsmSettings, "tsmSettings");
            this.tsmSettings.Name = "tsmSettings";
            this.tsmSettings.Click += new System.EventHandler(this.tsmSettings_Click);
            // 
            // mm
            // 
            resources.ApplyResources(this.mm, "mm");
            this.mm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmSettings});
            this.mm.Name = "mm";
            // 
            // dgvDrawings
            // 
            resources.ApplyResources(this.dgvDrawings, "dgvDrawings");
            this.dgvDrawings.AllowUserToAddRows = false;
            this.dgvDrawings.AllowUserToDeleteRows = false;
            this.dgvDrawings.AllowUserToOrderColumns = true;
            this.dgvDrawings.AutoGenerateColumns = false;
            this.dgvDrawings.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.dgvDrawings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDrawings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DI_Name,
            this.ColumnType,
            this.DI_Title,
            this.DI_Mark,
            this.DI_OldNumber,
            this.NewNumber,
            this.ColumnCopyNumberInAssembly});
            this.dgvDrawings.DataSource = this.Drawings;
            this.dgvDrawings.Name = "dgvDrawings";
            this.dgvDrawings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDrawings.VirtualMode = true;
            // 
            // DI_Name
            // 
            this.DI_Name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DI_Name.DataPropertyName = "Name";
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.DI_Name.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.DI_Name, "DI_Name");
            this.DI_Name.Name = "DI_Name";
            // 
            // ColumnType
            // 
            this.ColumnType.DataPropertyName = "DrawingType";
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ColumnType.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.ColumnType, "ColumnType");
            this.ColumnType.Name = "ColumnType";
            // 
            // DI_Title
            // 
            this.DI_Title.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.DI_Title.DataPropertyName = "Title";
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.DI_Title.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.DI_Title, "DI_Title");
            this.DI_Title.Name = "DI_Title";
            // 
            // DI_Mark
            // 
            this.DI_Mark.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.DI_Mark.DataPropertyName = "Mark";
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.DI_Mark.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.DI_Mark, "DI_Mark");
            this.DI_Mark.Name = "DI_Mark";
            // 
            // DI_OldNumber
            // 
            this.DI_OldNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.DI_OldNumber.DataPropertyName = "OldNumber";
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.DI_OldNumber.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.DI_OldNumber, "DI_OldNumber");
            this.DI_OldNumber.Name = "DI_OldNumber";
            // 
            // NewNumber
            // 
            this.NewNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.NewNumber.DataPropertyName = "NewNumber";
            resources.ApplyResources(this.NewNumber, "NewNumber");
            this.NewNumber.Name = "NewNumber";
            this.NewNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnCopyNumberInAssembly
            // 
            this.ColumnCopyNumberInAssembly.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.ColumnCopyNumberInAssembly.DataPropertyName = "CopyNumberInAssembly";
            this.ColumnCopyNumberInAssembly.FalseValue = "False";
            resources.ApplyResources(this.ColumnCopyNumberInAssembly, "ColumnCopyNumberInAssembly");
            this.ColumnCopyNumberInAssembly.IndeterminateValue = "null";
            this.ColumnCopyNumberInAssembly.Name = "ColumnCopyNumberInAssembly";
            this.ColumnCopyNumberInAssembly.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnCopyNumberInAssembly.TrueValue = "True";
            // 
            // gbDrawings
            // 
            resources.ApplyResources(this.gbDrawings, "gbDrawings");
            this.gbDrawings.Controls.Add(this.dgvDrawings);
            this.gbDrawings.Controls.Add(this.paFilter);
            this.gbDrawings.Name = "gbDrawings";
            this.gbDrawings.TabStop = false;
            // 
            // paFilter
            // 
            resources.ApplyResources(this.paFilter, "paFilter");
            this.paFilter.Controls.Add(this.cbTypeFilter);
            this.paFilter.Controls.Add(this.laDrawingFilter);
            this.paFilter.Name = "paFilter";
            // 
            // cbTypeFilter
            // 
            resources.ApplyResources(this.cbTypeFilter, "cbTypeFilter");
            this.cbTypeFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypeFilter.FormattingEnabled = true;
            this.cbTypeFilter.Items.AddRange(new object[] {
            resources.GetString("cbTypeFilter.Items"),
            resources.GetString("cbTypeFilter.Items1"),
            resources.GetString("cbTypeFilter.Items2"),
            resources.GetString("cbTypeFilter.Items3"),
            resources.GetString("cbTypeFilter.Items4")});
            this.cbTypeFilter.Name = "cbTypeFilter";
            // 
            // laDrawingFilter
            // 
            resources.ApplyResources(this.laDrawingFilter, "laDrawingFilter");
            this.laDrawingFilter.Name = "laDrawingFilter";
            // 
            // RenumDrawingComponent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gbDrawings);
            this.Controls.Add(this.mm);
            this.Name = "RenumDrawingComponent";
            ((System.ComponentModel.ISupportInitialize)(this.Drawings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nStartValue)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.mm.ResumeLayout(false);
            this.mm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDrawings)).EndInit();
            this.gbDrawings.ResumeLayout(false);
            this.gbDrawings.PerformLayout();
            this.paFilter.ResumeLayout(false);
            this.paFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.BindingSource Drawings;
        private System.Windows.Forms.Button bApply;
        private System.Windows.Forms.Button bRenum;
        private System.Windows.Forms.NumericUpDown nStartValue;
        private System.Windows.Forms.Label laRenum;
        private System.Windows.Forms.CheckBox cbCopyNumberInAssembly;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripMenuItem tsmSettings;
        private System.Windows.Forms.MenuStrip mm;
        private System.Windows.Forms.DataGridView dgvDrawings;
        private System.Windows.Forms.DataGridViewTextBoxColumn DI_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnType;
        private System.Windows.Forms.DataGridViewTextBoxColumn DI_Title;
        private System.Windows.Forms.DataGridViewTextBoxColumn DI_Mark;
        private System.Windows.Forms.DataGridViewTextBoxColumn DI_OldNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn NewNumber;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnCopyNumberInAssembly;
        private System.Windows.Forms.GroupBox gbDrawings;
        private System.Windows.Forms.Panel paFilter;
        private System.Windows.Forms.ComboBox cbTypeFilter;
        private System.Windows.Forms.Label laDrawingFilter;
    }
}
