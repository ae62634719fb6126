namespace SelviNix.EvdaRo.AdvancedDrawingManager.Components
{
    partial class FilterDrawingComponent
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        internal System.Windows.Forms.GroupBox gbFilter;
        internal System.Windows.Forms.Button bShowOnlySelect;
        internal System.Windows.Forms.Button bShowAll;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbFilter = new System.Windows.Forms.GroupBox();
            this.bShowOnlySelect = new System.Windows.Forms.Button();
            this.bShowAll = new System.Windows.Forms.Button();
            this.gbFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFilter
            // 
            this.gbFilter.AutoSize = true;
            this.gbFilter.Controls.Add(this.bShowOnlySelect);
            this.gbFilter.Controls.Add(this.bShowAll);
            this.gbFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbFilter.Location = new System.Drawing.Point(0, 0);
            this.gbFilter.Name = "gbFilter";
            this.gbFilter.Size = new System.Drawing.Size(150, 65);
            this.gbFilter.TabIndex = 0;
            this.gbFilter.TabStop = false;
            this.gbFilter.Text = "Фильтр";
            // 
            // bShowOnlySelect
            // 
            this.bShowOnlySelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.bShowOnlySelect.Location = new System.Drawing.Point(3, 39);
            this.bShowOnlySelect.Name = "bShowOnlySelect";
            this.bShowOnlySelect.Size = new System.Drawing.Size(144, 23);
            this.bShowOnlySelect.TabIndex = 1;
            this.bShowOnlySelect.Text = "Выбрано";
            this.bShowOnlySelect.UseVisualStyleBackColor = true;
            this.bShowOnlySelect.Click += new System.EventHandler(this.bShowOnlySelect_Click);
            // 
            // bShowAll
            // 
            this.bShowAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.bShowAll.Location = new System.Drawing.Point(3, 16);
            this.bShowAll.Name = "bShowAll";
            this.bShowAll.Size = new System.Drawing.Size(144, 23);
            this.bShowAll.TabIndex = 0;
            this.bShowAll.Text = "Отображение всех";
            this.bShowAll.UseVisualStyleBackColor = true;
            this.bShowAll.Click += new System.EventHandler(this.bShowAll_Click);
            // 
            // FilterDrawingComponent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.gbFilter);
            this.Name = "FilterDrawingComponent";
            this.Size = new System.Drawing.Size(150, 65);
            this.gbFilter.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private CommonEventHandler _OnShowAll;
        public event CommonEventHandler OnShowAll
        {
            add { _OnShowAll += value; }
            remove { _OnShowAll -= value; }
        }

        private CommonEventHandler _OnShowOnlySelect;
        public event CommonEventHandler OnShowOnlySelect
        {
            add { _OnShowOnlySelect += value; }
            remove { _OnShowOnlySelect -= value; }
        }

        private void bShowAll_Click(object sender, System.EventArgs e)
        {
            if (_OnShowAll != null)
                _OnShowAll(this);
        }

        private void bShowOnlySelect_Click(object sender, System.EventArgs e)
        {
            if (_OnShowOnlySelect != null)
                _OnShowOnlySelect(this);
        }

    
    }
}
