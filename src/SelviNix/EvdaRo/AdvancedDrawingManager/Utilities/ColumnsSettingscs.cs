/*
 * Lists every entry of ADMGlobal.Columns as a grid row whose Tag is the entry itself, so OK writes
 * the checkbox and title cells straight back into the shared column objects. Add puts a new
 * user-property column into ADMGlobal.Columns at once, visible and of the chosen type. Cancel
 * closes without writing the cells back, but a column already added stays in the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SelviNix.EvdaRo.AdvancedDrawingManager.Utilities
{
    /// <summary>
    /// Column settings: visibility and title of every column of ADMGlobal.Columns, written back
    /// by OK, and new user-property columns, shown from the next start.
    /// </summary>
    public class ColumnsSettingscs : Form
    {
        private DataGridView dgvColumns;
        private TextBox tbName;
        private ComboBox cbType;
        private Button bAdd;
        private Button bOk;
        private Button bCancel;

        public ColumnsSettingscs()
        {
            InitializeComponent();
            foreach (KeyValuePair<string, DrawingColumnsInfo> kv in ADMGlobal.Columns)
                AddRow(kv.Value);
        }

        private void AddRow(DrawingColumnsInfo info)
        {
            // Rows.Add returns the new row's index. The cells follow the grid columns: visibility,
            // the read-only name, then the editable title.
            dgvColumns.Rows[dgvColumns.Rows.Add(info.Visible, info.Name, info.Title)].Tag = info;
        }

        private void bOk_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvColumns.Rows)
            {
                DrawingColumnsInfo info = (DrawingColumnsInfo)row.Tag;
                // Cells[0] was filled from a bool and the user can only toggle it, so the cast
                // holds. Convert.ToString turns an emptied title cell (null) into "".
                info.Visible = (bool)row.Cells[0].Value;
                info.Title = Convert.ToString(row.Cells[2].Value);
            }
        }

        /// <summary>
        /// The new column is saved on close and joins the grid on the next start.
        /// </summary>
        private void bAdd_Click(object sender, EventArgs e)
        {
            // An empty name, or one already in the dictionary, is ignored without a message, which
            // keeps the keys unique.
            if (tbName.Text == "" || ADMGlobal.Columns.ContainsKey(tbName.Text))
                return;
            DrawingColumnsInfo info = new DrawingColumnsInfo(tbName.Text, tbName.Text, false, false, true, (PropertyType)cbType.SelectedItem, false);
            ADMGlobal.Columns.Add(info.Name, info);
            AddRow(info);
            tbName.Text = "";
            MessageBox.Show(MessageComm.Для_применения_настроек_необходимо_переоткрыть_приложение.Get());
        }

        private void InitializeComponent()
        {
            this.dgvColumns = new DataGridView();
            this.tbName = new TextBox();
            this.cbType = new ComboBox();
            this.bAdd = new Button();
            this.bOk = new Button();
            this.bCancel = new Button();
            Panel paButtons = new Panel();
            // 
            // dgvColumns
            // 
            this.dgvColumns.AllowUserToAddRows = false;
            this.dgvColumns.AllowUserToDeleteRows = false;
            this.dgvColumns.RowHeadersVisible = false;
            this.dgvColumns.Dock = DockStyle.Fill;
            this.dgvColumns.Columns.Add(new DataGridViewCheckBoxColumn() { HeaderText = "Видимый", Width = 60 });
            this.dgvColumns.Columns.Add(new DataGridViewTextBoxColumn() { HeaderText = "Столбец", Width = 150, ReadOnly = true });
            this.dgvColumns.Columns.Add(new DataGridViewTextBoxColumn() { HeaderText = "Заголовок", Width = 200 });
            // 
            // paButtons
            // 
            paButtons.Dock = DockStyle.Bottom;
            paButtons.Height = 64;
            paButtons.Controls.AddRange(new Control[] { new Label() { Text = "Свойство", Location = new Point(3, 9), AutoSize = true }, tbName, cbType, bAdd, bCancel, bOk });
            this.tbName.Location = new Point(70, 6);
            this.tbName.Width = 150;
            this.cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbType.Items.AddRange(new object[] { PropertyType.ptString, PropertyType.ptInt, PropertyType.ptDouble });
            this.cbType.SelectedIndex = 0;
            this.cbType.Location = new Point(226, 6);
            this.bAdd.Text = "Добавить";
            this.bAdd.Location = new Point(350, 5);
            this.bAdd.Click += new EventHandler(this.bAdd_Click);
            this.bCancel.Text = "Отмена";
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Location = new Point(6, 36);
            this.bOk.Text = "Применить";
            this.bOk.DialogResult = DialogResult.OK;
            this.bOk.Location = new Point(350, 36);
            this.bOk.Click += new EventHandler(this.bOk_Click);
            // 
            // ColumnsSettingscs
            // 
            this.AcceptButton = this.bOk;
            this.CancelButton = this.bCancel;
            this.ClientSize = new Size(430, 400);
            this.Controls.Add(this.dgvColumns);
            this.Controls.Add(paButtons);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Настройка столбцов";
        }
    }
}
