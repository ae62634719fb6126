namespace SelviNix.EvdaRo.AdvancedDrawingManager.Components
{
    partial class SelectInModelComponent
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
        internal System.Windows.Forms.GroupBox gbModel;
        internal System.Windows.Forms.Button bSelectByDetails;
        internal System.Windows.Forms.Button bSelectObjects;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbModel = new System.Windows.Forms.GroupBox();
            this.bSelectByDetails = new System.Windows.Forms.Button();
            this.bSelectObjects = new System.Windows.Forms.Button();
            this.gbModel.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbModel
            // 
            this.gbModel.AutoSize = true;
            this.gbModel.Controls.Add(this.bSelectByDetails);
            this.gbModel.Controls.Add(this.bSelectObjects);
            this.gbModel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbModel.Location = new System.Drawing.Point(0, 0);
            this.gbModel.Name = "gbModel";
            this.gbModel.Size = new System.Drawing.Size(150, 65);
            this.gbModel.TabIndex = 1;
            this.gbModel.TabStop = false;
            this.gbModel.Text = "Модель";
            // 
            // bSelectByDetails
            // 
            this.bSelectByDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.bSelectByDetails.Location = new System.Drawing.Point(3, 39);
            this.bSelectByDetails.Name = "bSelectByDetails";
            this.bSelectByDetails.Size = new System.Drawing.Size(144, 23);
            this.bSelectByDetails.TabIndex = 1;
            this.bSelectByDetails.Text = "По деталям";
            this.bSelectByDetails.UseVisualStyleBackColor = true;
            this.bSelectByDetails.Click += new System.EventHandler(this.bSelectByDetails_Click);
            // 
            // bSelectObjects
            // 
            this.bSelectObjects.Dock = System.Windows.Forms.DockStyle.Top;
            this.bSelectObjects.Location = new System.Drawing.Point(3, 16);
            this.bSelectObjects.Name = "bSelectObjects";
            this.bSelectObjects.Size = new System.Drawing.Size(144, 23);
            this.bSelectObjects.TabIndex = 0;
            this.bSelectObjects.Text = "Выбрать объекты";
            this.bSelectObjects.UseVisualStyleBackColor = true;
            this.bSelectObjects.Click += new System.EventHandler(this.bSelectObjects_Click);
            // 
            // SelectInModelComponent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbModel);
            this.Name = "SelectInModelComponent";
            this.Size = new System.Drawing.Size(150, 65);
            this.gbModel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private CommonEventHandler _OnSelectObjects;
        public event CommonEventHandler OnSelectObjects
        {
            add { _OnSelectObjects += value; }
            remove { _OnSelectObjects -= value; }
        }

        private CommonEventHandler _OnSelectByDetail;
        public event CommonEventHandler OnSelectByDetail
        {
            add { _OnSelectByDetail += value; }
            remove { _OnSelectByDetail -= value; }
        }

        private void bSelectObjects_Click(object sender, System.EventArgs e)
        {
            if (_OnSelectObjects != null)
                _OnSelectObjects(this);                
        }

        private void bSelectByDetails_Click(object sender, System.EventArgs e)
        {
            if (_OnSelectByDetail != null)
                _OnSelectByDetail(this);
        }
    }
}
