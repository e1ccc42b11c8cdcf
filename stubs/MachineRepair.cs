// Stand-in for the host's repair screen (MachineRepairdll.fMain): Enter in editMachine looks up
// the typed machine and shows its current status and down status.
using System.Data;
using System.Data.OracleClient;
using System.Windows.Forms;

namespace MachineRepairdll
{
    public class fMain : Form
    {
        public TextBox editMachine = new TextBox { Dock = DockStyle.Top };
        public DataGridView dgvRepair = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        public fMain()
        {
            Text = "Machine Repair";
            Size = new System.Drawing.Size(800, 300);
            Controls.Add(dgvRepair);
            Controls.Add(editMachine);
            editMachine.KeyPress += editMachine_KeyPress;
        }

        public void editMachine_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != (char)Keys.Return) return;
            string sSQL = "select m.machine_code, m.machine_desc, s.status_name, g.down_status, g.status_update_time, g.status_note " +
                          "  from sajet.sys_machine m " +
                          "  left join sajet.g_machine_status g on m.machine_id = g.machine_id " +
                          "  left join sajet.sys_machine_status s on g.current_status_id = s.status_id " +
                          " where m.machine_code = :machine_code ";
            object[][] Params = new object[1][];
            Params[0] = new object[] { ParameterDirection.Input, OracleType.VarChar, "machine_code", editMachine.Text };
            dgvRepair.DataSource = ClientUtils.ExecuteSQL(sSQL, Params).Tables[0];
        }
    }
}
