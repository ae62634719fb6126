/*
 * A modal dialog that picks which field the renumbering setting uses: the drawing name, one of
 * three titles, or a user-typed field name. The constructor builds the controls, loads the saved
 * choice from RDS.Default, and enables the text box only for the user-field option. OK writes the
 * choice and the typed text back and saves the settings. Cancel leaves the settings untouched.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

namespace SelviNix.EvdaRo.RenumDrawings
{
    public class SelectFieldDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Button bOk;
        private Button bCansel;
        private RadioButton rbUseName;
        private RadioButton rbUseTitle1;
        private RadioButton rbUseTitle2;
        private RadioButton rbUseTitle3;
        private TextBox tbUserField;
        private RadioButton rbUseUserField;

        public SelectFieldDialog() :
            base()
        {
            // The UI culture must be set before InitializeComponent, because
            // ComponentResourceManager reads localized resources for the current UI culture. Any
            // language other than Russian gets the English resources.
            if (Language.Current != Language.Type.RUS)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            }
            InitializeComponent();
            ReadData();
            SetupControls();
        }

        private void SetupControls()
        {
            // The field-name box can be edited only while the user-field option is checked. This
            // runs after ReadData and again on every radio button change.
            tbUserField.Enabled = rbUseUserField.Checked;
        }

        private void bCansel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form. The designer also gives bCansel
            // DialogResult.Cancel and makes it the CancelButton, so Esc takes the same route.
            this.DialogResult = DialogResult.Cancel;
        }

        private void bOk_Click(object sender, EventArgs e)
        {
            WriteData();
            // WriteData saves the settings before the form closes, so the caller reads the updated
            // settings once ShowDialog returns OK.
            this.DialogResult = DialogResult.OK;
        }

        private void CheckedChange(object sender, EventArgs e)
        {
            SetupControls();
        }

        #region Config Settings
        private void ReadData()
        {
            tbUserField.Text = RDS.Default.NumberField;
            // An unrecognised stored value falls back to the user-field option, so exactly one
            // radio button starts checked.
            if (RDS.Default.UseFieldType == eUseFieldType.Пользовательское)
                rbUseUserField.Checked = true;
            else if (RDS.Default.UseFieldType == eUseFieldType.ИмяЧертежа)
                rbUseName.Checked = true;
            else if (RDS.Default.UseFieldType == eUseFieldType.Заголовок1)
                rbUseTitle1.Checked = true;
            else if (RDS.Default.UseFieldType == eUseFieldType.Заголовок2)
                rbUseTitle2.Checked = true;
            else if (RDS.Default.UseFieldType == eUseFieldType.Заголовок3)
                rbUseTitle3.Checked = true;
            else
                rbUseUserField.Checked = true;
        }

        private void WriteData()
        {
            // The typed text is stored even when another option is chosen, so the field name
            // survives a later switch back.
            RDS.Default.NumberField = tbUserField.Text;
            if (rbUseUserField.Checked)
                RDS.Default.UseFieldType = eUseFieldType.Пользовательское;
            else if (rbUseName.Checked)
                RDS.Default.UseFieldType = eUseFieldType.ИмяЧертежа;
            else if (rbUseTitle1.Checked)
                RDS.Default.UseFieldType = eUseFieldType.Заголовок1;
            else if (rbUseTitle2.Checked)
                RDS.Default.UseFieldType = eUseFieldType.Заголовок2;
            else if (rbUseTitle3.Checked)
                RDS.Default.UseFieldType = eUseFieldType.Заголовок3;
            else
                RDS.Default.UseFieldType = eUseFieldType.Пользовательское;
            // Without Save, the changes would last only for this run.
            RDS.Default.Save();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectFieldDialog));
            this.bOk = new System.Windows.Forms.Button();
            this.bCansel = new System.Windows.Forms.Button();
            this.rbUseName = new System.Windows.Forms.RadioButton();
            this.rbUseTitle1 = new System.Windows.Forms.RadioButton();
            this.rbUseTitle2 = new System.Windows.Forms.RadioButton();
            this.rbUseTitle3 = new System.Windows.Forms.RadioButton();
            this.tbUserField = new System.Windows.Forms.TextBox();
            this.rbUseUserField = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // bOk
            // 
            resources.ApplyResources(this.bOk, "bOk");
            this.bOk.Name = "bOk";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // bCansel
            // 
            resources.ApplyResources(this.bCansel, "bCansel");
            this.bCansel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCansel.Name = "bCansel";
            this.bCansel.UseVisualStyleBackColor = true;
            this.bCansel.Click += new System.EventHandler(this.bCansel_Click);
            // 
            // rbUseName
            // 
            resources.ApplyResources(this.rbUseName, "rbUseName");
            this.rbUseName.Name = "rbUseName";
            this.rbUseName.TabStop = true;
            this.rbUseName.UseVisualStyleBackColor = true;
            this.rbUseName.CheckedChanged += new System.EventHandler(this.CheckedChange);
            // 
            // rbUseTitle1
            // 
            resources.ApplyResources(this.rbUseTitle1, "rbUseTitle1");
            this.rbUseTitle1.Name = "rbUseTitle1";
            this.rbUseTitle1.TabStop = true;
            this.rbUseTitle1.UseVisualStyleBackColor = true;
            this.rbUseTitle1.CheckedChanged += new System.EventHandler(this.CheckedChange);
            // 
            // rbUseTitle2
            // 
            resources.ApplyResources(this.rbUseTitle2, "rbUseTitle2");
            this.rbUseTitle2.Name = "rbUseTitle2";
            this.rbUseTitle2.TabStop = true;
            this.rbUseTitle2.UseVisualStyleBackColor = true;
            this.rbUseTitle2.CheckedChanged += new System.EventHandler(this.CheckedChange);
            // 
            // rbUseTitle3
            // 
            resources.ApplyResources(this.rbUseTitle3, "rbUseTitle3");
            this.rbUseTitle3.Name = "rbUseTitle3";
            this.rbUseTitle3.TabStop = true;
            this.rbUseTitle3.UseVisualStyleBackColor = true;
            this.rbUseTitle3.CheckedChanged += new System.EventHandler(this.CheckedChange);
            // 
            // tbUserField
            // 
            resources.ApplyResources(this.tbUserField, "tbUserField");
            this.tbUserField.Name = "tbUserField";
            // 
            // rbUseUserField
            // 
            resources.ApplyResources(this.rbUseUserField, "rbUseUserField");
            this.rbUseUserField.Name = "rbUseUserField";
            this.rbUseUserField.TabStop = true;
            this.rbUseUserField.UseVisualStyleBackColor = true;
            this.rbUseUserField.CheckedChanged += new System.EventHandler(this.CheckedChange);
            // 
            // SelectFieldDialog
            // 
            this.AcceptButton = this.bOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCansel;
            this.ControlBox = false;
            this.Controls.Add(this.rbUseUserField);
            this.Controls.Add(this.tbUserField);
            this.Controls.Add(this.rbUseTitle3);
            this.Controls.Add(this.rbUseTitle2);
            this.Controls.Add(this.rbUseTitle1);
            this.Controls.Add(this.rbUseName);
            this.Controls.Add(this.bCansel);
            this.Controls.Add(this.bOk);
            this.Name = "SelectFieldDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
