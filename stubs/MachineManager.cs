// Stand-in for the host's machine status screen (MachineManagerdll.fMain): lists the machines
// whose code matches the typed one (% and _ as wildcards) and shows the clicked machine's current
// status.
using System.Data;
using System.Data.OracleClient;
using System.Windows.Forms;

namespace MachineManagerdll
{
    public class fMain : Form
    {
        public TextBox txt_MachineCode = new TextBox { Dock = DockStyle.Top };
        public DataGridView gv_Machine = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        public DataGridView gv_Status = new DataGridView { Dock = DockStyle.Bottom, ReadOnly = true, AllowUserToAddRows = false };

        public fMain()
        {
            Text = "Machine Status";
            Size = new System.Drawing.Size(800, 400);
            Controls.Add(gv_Machine);
            Controls.Add(gv_Status);
            Controls.Add(txt_MachineCode);
            txt_MachineCode.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Enter) DoSearch(); };
            gv_Machine.CellClick += gv_Machine_CellClick;
        }

        public void DoSearch()
        {
            string sSQL = "select machine_id, machine_code, machine_desc from sajet.sys_machine " +
                          " where machine_code like :machine_code order by machine_code ";
            object[][] Params = new object[1][];
            Params[0] = new object[] { ParameterDirection.Input, OracleType.VarChar, "machine_code", txt_MachineCode.Text };
            gv_Machine.DataSource = ClientUtils.ExecuteSQL(sSQL, Params).Tables[0];
            gv_Status.DataSource = null;
        }

        public void gv_Machine_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            string sSQL = "select m.machine_code, s.status_name, g.status_update_time, g.status_note, g.down_status " +
                          "  from sajet.sys_machine m " +
                          "  left join sajet.g_machine_status g on m.machine_id = g.machine_id " +
                          "  left join sajet.sys_machine_status s on g.current_status_id = s.status_id " +
                          " where m.machine_id = :machine_id ";
            object[][] Params = new object[1][];
            Params[0] = new object[] { ParameterDirection.Input, OracleType.VarChar, "machine_id", gv_Machine.Rows[e.RowIndex].Cells["machine_id"].Value.ToString() };
            gv_Status.DataSource = ClientUtils.ExecuteSQL(sSQL, Params).Tables[0];
        }
    }
}
