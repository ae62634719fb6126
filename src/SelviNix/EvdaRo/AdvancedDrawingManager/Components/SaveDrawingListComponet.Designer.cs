namespace SelviNix.EvdaRo.AdvancedDrawingManager.Components
{
    partial class SaveDrawingListComponet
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
        internal System.Windows.Forms.Button bLoad;
        internal System.Windows.Forms.ComboBox cbLoadFileName;
        internal System.Windows.Forms.ComboBox cbSaveFileName;
        internal System.Windows.Forms.Button bSave;
        private System.Windows.Forms.Button bPathLoad;
        private System.Windows.Forms.Button bPathSave;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bLoad = new System.Windows.Forms.Button();
            this.cbLoadFileName = new System.Windows.Forms.ComboBox();
            this.cbSaveFileName = new System.Windows.Forms.ComboBox();
            this.bSave = new System.Windows.Forms.Button();
            this.bPathLoad = new System.Windows.Forms.Button();
            this.bPathSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bLoad
            // 
            this.bLoad.Location = new System.Drawing.Point(4, 4);
            this.bLoad.Name = "bLoad";
            this.bLoad.Size = new System.Drawing.Size(75, 23);
            this.bLoad.TabIndex = 0;
            this.bLoad.Text = "Загрузить";
            this.bLoad.UseVisualStyleBackColor = true;
            this.bLoad.Click += new System.EventHandler(this.bLoad_Click);
            // 
            // cbLoadFileName
            // 
            this.cbLoadFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbLoadFileName.FormattingEnabled = true;
            this.cbLoadFileName.Location = new System.Drawing.Point(86, 5);
            this.cbLoadFileName.Name = "cbLoadFileName";
            this.cbLoadFileName.Size = new System.Drawing.Size(262, 21);
            this.cbLoadFileName.TabIndex = 1;
            // 
            // cbSaveFileName
            // 
            this.cbSaveFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSaveFileName.FormattingEnabled = true;
            this.cbSaveFileName.Location = new System.Drawing.Point(86, 32);
            this.cbSaveFileName.Name = "cbSaveFileName";
            this.cbSaveFileName.Size = new System.Drawing.Size(262, 21);
            this.cbSaveFileName.TabIndex = 3;
            // 
            // bSave
            // 
            this.bSave.Location = new System.Drawing.Point(4, 31);
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(75, 23);
            this.bSave.TabIndex = 2;
            this.bSave.Text = "Сохранить";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // bPathLoad
            // 
            this.bPathLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bPathLoad.Location = new System.Drawing.Point(354, 4);
            this.bPathLoad.Name = "bPathLoad";
            this.bPathLoad.Size = new System.Drawing.Size(30, 23);
            this.bPathLoad.TabIndex = 4;
            this.bPathLoad.Text = "...";
            this.bPathLoad.UseVisualStyleBackColor = true;
            this.bPathLoad.Click += new System.EventHandler(this.bPathLoad_Click);
            // 
            // bPathSave
            // 
            this.bPathSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bPathSave.Location = new System.Drawing.Point(354, 30);
            this.bPathSave.Name = "bPathSave";
            this.bPathSave.Size = new System.Drawing.Size(30, 23);
            this.bPathSave.TabIndex = 5;
            this.bPathSave.Text = "...";
            this.bPathSave.UseVisualStyleBackColor = true;
            this.bPathSave.Click += new System.EventHandler(this.bPathSave_Click);
            // 
            // SaveDrawingListComponet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.bPathSave);
            this.Controls.Add(this.bPathLoad);
            this.Controls.Add(this.cbSaveFileName);
            this.Controls.Add(this.bSave);
            this.Controls.Add(this.cbLoadFileName);
            this.Controls.Add(this.bLoad);
            this.Name = "SaveDrawingListComponet";
            this.Size = new System.Drawing.Size(387, 58);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
