// Stand-in for the host program's SajetFilter.fFilter: a dialog that runs its sSQL and lets the
// user pick one row of the result in dgvData.
using System;
using System.Windows.Forms;

namespace SajetFilter
{
    public class fFilter : Form
    {
        public string sSQL;
        public DataGridView dgvData = new DataGridView();

        public fFilter()
        {
            Text = "Filter";
            Size = new System.Drawing.Size(520, 400);
            StartPosition = FormStartPosition.CenterParent;
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            Panel panelButton = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            panelButton.Controls.Add(btnOK);
            panelButton.Controls.Add(btnCancel);
            dgvData.Dock = DockStyle.Fill;
            dgvData.ReadOnly = true;
            dgvData.AllowUserToAddRows = false;
            dgvData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvData.MultiSelect = false;
            dgvData.CellDoubleClick += (sender, e) => { if (e.RowIndex >= 0) DialogResult = DialogResult.OK; };
            Controls.Add(dgvData);
            Controls.Add(panelButton);
            CancelButton = btnCancel;
            Load += (sender, e) => dgvData.DataSource = ClientUtils.ExecuteSQL(sSQL).Tables[0];
        }

        /// <summary>
        /// Enter picks the current row, as OK does, before the grid takes it to move a row down.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData != Keys.Enter || dgvData.CurrentRow == null)
                return base.ProcessCmdKey(ref msg, keyData);
            DialogResult = DialogResult.OK;
            return true;
        }
    }
}
