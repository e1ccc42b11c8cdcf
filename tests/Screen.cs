using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MachineLayoutdll;
using SajetFilter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// fMain opened as the example host opens it, on a fresh database from db/schema.sql, with the
/// private parts that a user reaches through the screen.
/// </summary>
public sealed class Screen : IDisposable
{
    public const string Project = "LayoutTest";
    const string Rows =
        "insert into SYS_MACHINE_TYPE values (1,'CNC','Lathes','Y'),(2,'PRESS','Presses','Y'),(3,'OVEN','Ovens','N');" +
        "insert into SYS_MACHINE_STATUS values (1,'RUN','0,160,0','255,255,255','N'),(2,'IDLE','255,220,0','0,0,0','Y')," +
        "  (3,'DOWN','210,0,0','255,255,255','N');" +
        "insert into SYS_EMP values (7,'Ann');" +
        "insert into SYS_MACHINE values (1,'M1','Lathe','Lathe two',1,'Y','2026-01-01 00:00:00'),(2,'M2','Press','Press two',2,'Y'," +
        "  '2026-01-01 00:00:00'),(3,'M3','Oven','Oven two',null,'Y','2026-01-01 00:00:00');" +
        "insert into G_MACHINE_STATUS values (1,1,'2026-12-01 08:00:00','oiled',7,null),(2,3,'2026-12-01 09:00:00',null,7,'WAIT PART');" +
        "insert into G_MACHINE_LAYOUT values (1,'A',10,20,100,50,null),(2,'A',200,80,120,40,null);" +
        "insert into user_privilege values ('1001','Machine Layout','Machine',1);";

    public readonly fMain Form;
    readonly string sDb = Path.GetTempFileName();
    readonly List<string> files = new List<string>();
    readonly string sDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

    public Screen(string sExtra = "", string sUser = "1001", byte[] picture = null)
    {
        Environment.SetEnvironmentVariable("LAYOUT_DB", sDb);
        Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")) + Rows + sExtra);
        if (picture != null)
            Sql("insert into G_MACHINE_LAYOUT_FILE (MACHINE_LOC, FILE_NAME, LAYOUT_FILE) values ('A', 'plan.jpg', :f)", picture);
        ClientUtils.UserPara1 = sUser;
        ClientUtils.fProgramName = "Machine";
        ClientUtils.fFunctionName = "Machine Layout";
        ClientUtils.fCurrentProject = Project;
        Form = new fMain();
        Form.Show();
        Application.DoEvents();
    }

    public static DataTable Sql(string sSQL, byte[] blob = null)
    {
        object[][] Params = blob == null ? new object[0][] :
            new[] { new object[] { ParameterDirection.Input, OracleType.Blob, "f", blob } };
        return ClientUtils.ExecuteSQL(sSQL, Params).Tables[0];
    }

    public T Get<T>(string sName)
    {
        return (T)typeof(fMain).GetField(sName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Form);
    }

    public object Call(string sName, params object[] args)
    {
        return typeof(fMain).GetMethod(sName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Form, args);
    }

    public Panel Box(string sCode)
    {
        return Boxes.First(p => (string)p.Tag == sCode);
    }

    public IEnumerable<Panel> Boxes => Get<Panel>("panelControl").Controls.OfType<Panel>();

    public void Click(string sButton) => Get<Button>(sButton).PerformClick();

    public void Menu(string sItem) => Get<ToolStripMenuItem>(sItem).PerformClick();

    public static MouseEventArgs Mouse(int x, int y) => new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);

    /// <summary>
    /// Drags on the empty panel from one point to another, as New and Choose take it.
    /// </summary>
    public void Drag(int x1, int y1, int x2, int y2)
    {
        Panel panel = Get<Panel>("panelControl");
        Call("panelControl_MouseDown", panel, Mouse(x1, y1));
        Call("panelControl_MouseMove", panel, Mouse(x2, y2));
        Call("panelControl_MouseUp", panel, Mouse(x2, y2));
    }

    /// <summary>
    /// Holds or lets go of Ctrl, in the key state from which Mono's Control.ModifierKeys reads.
    /// </summary>
    public static void Ctrl(bool bDown)
    {
        object keyboard = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11")
            .GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        ((byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(keyboard))[17] = (byte)(bDown ? 0x80 : 0);
    }

    /// <summary>
    /// A name under the screen's local folder, as it joins paths; the file is removed at the end.
    /// </summary>
    public string Local(string sName)
    {
        files.Add(Application.StartupPath + "\\" + Project + "\\" + sName);
        return files.Last();
    }

    /// <summary>
    /// A 640 x 480 picture under the name, alone in a folder of its own, for the file dialog.
    /// </summary>
    public string Picture(string sName)
    {
        File.WriteAllBytes(Path.Combine(sDir, sName), Jpeg(640, 480));
        return Path.Combine(sDir, sName);
    }

    public static byte[] Jpeg(int iWidth, int iHeight)
    {
        using (Bitmap bmp = new Bitmap(iWidth, iHeight))
        using (MemoryStream ms = new MemoryStream())
        {
            bmp.Save(ms, ImageFormat.Jpeg);
            return ms.ToArray();
        }
    }

    public static readonly Action<Form> Yes = d => d.DialogResult = DialogResult.Yes;
    public static readonly Action<Form> No = d => d.DialogResult = DialogResult.No;
    public static readonly Action<Form> OK = d => d.DialogResult = DialogResult.OK;

    /// <summary>
    /// Presses Open in a file dialog, on the file name that it shows.
    /// </summary>
    public static readonly Action<Form> Open = d =>
    {
        // Mono's file dialog makes thumbnails on a thread of its own; closed before that is done,
        // it deadlocks.
        for (int i = 0; i < 30; i++)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
        All(d).OfType<Button>().First(b => b.Text == "Open").PerformClick();
    };

    static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

    /// <summary>
    /// Picks the row whose first column holds the value in a filter dialog, and presses OK.
    /// </summary>
    public static Action<Form> Pick(string sValue) => d =>
    {
        DataGridView dgv = ((fFilter)d).dgvData;
        dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == sValue).Cells[0];
        d.DialogResult = DialogResult.OK;
    };

    /// <summary>
    /// Runs act and answers each dialog that it opens, in turn, as a user would, from the dialog's
    /// own message loop, where a dialog that the answer opens is answered next. Returns what each
    /// dialog showed: a message box its text, a filter dialog the first column of its rows. A
    /// dialog beyond the answers given is cancelled.
    /// </summary>
    public static List<string> Answer(Action act, params Action<Form>[] answers)
    {
        List<string> shown = new List<string>();
        HashSet<Form> answered = new HashSet<Form>();
        using (Timer timer = new Timer { Interval = 20 })
        {
            timer.Tick += (s, e) =>
            {
                Form dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
                if (dlg == null) return;
                answered.Add(dlg);
                shown.Add(dlg is fFilter ? string.Join(",", ((fFilter)dlg).dgvData.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value))
                    : (string)dlg.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dlg) ?? dlg.Text);
                Action<Form> answer = shown.Count <= answers.Length ? answers[shown.Count - 1] : d => d.DialogResult = DialogResult.Cancel;
                dlg.BeginInvoke(answer, dlg);
            };
            timer.Start();
            act();
        }
        return shown;
    }

    public void Dispose()
    {
        // A question on closing, such as whether to save a changed layout, is cancelled.
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            Answer(f.Close);
        Form.Dispose();
        foreach (string sFile in files)
            File.Delete(sFile);
        File.Delete(sDb);
        Directory.Delete(sDir, true);
    }
}
