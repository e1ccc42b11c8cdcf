// Stand-in for the host's machine query screen (MachineQuerydll.fMain): shows the machine whose
// code is typed, with its type and current status.
using System;
using System.Data;
using System.Data.OracleClient;
using System.Windows.Forms;

namespace MachineQuerydll
{
    public class fMain : Form
    {
        public TextBox txtMachineCode = new TextBox { Dock = DockStyle.Left, Width = 200 };
        public Button btnQuery = new Button { Text = "Query", Dock = DockStyle.Left };
        public DataGridView dgvMachine = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        public fMain()
        {
            Text = "Machine Query";
            Size = new System.Drawing.Size(800, 300);
            Panel panelTop = new Panel { Dock = DockStyle.Top, Height = 26 };
            panelTop.Controls.Add(btnQuery);
            panelTop.Controls.Add(txtMachineCode);
            Controls.Add(dgvMachine);
            Controls.Add(panelTop);
            btnQuery.Click += btnQuery_Click;
        }

        public void btnQuery_Click(object sender, EventArgs e)
        {
            string sSQL = "select m.machine_code, m.machine_desc, t.machine_type_name, s.status_name, g.status_update_time, " +
                          "       p.emp_name, g.status_note " +
                          "  from sajet.sys_machine m " +
                          "  left join sajet.sys_machine_type t on m.machine_type_id = t.machine_type_id " +
                          "  left join sajet.g_machine_status g on m.machine_id = g.machine_id " +
                          "  left join sajet.sys_machine_status s on g.current_status_id = s.status_id " +
                          "  left join sajet.sys_emp p on g.update_userid = p.emp_id " +
                          " where m.machine_code = :machine_code ";
            object[][] Params = new object[1][];
            Params[0] = new object[] { ParameterDirection.Input, OracleType.VarChar, "machine_code", txtMachineCode.Text };
            dgvMachine.DataSource = ClientUtils.ExecuteSQL(sSQL, Params).Tables[0];
        }
    }
}
