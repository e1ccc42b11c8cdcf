/*
 * Runs the MachineLayoutdll screen one job per test, each inside a using block that builds the
 * screen over seeded rows and disposes of it at the end. A test finds controls and components by
 * name, clicks buttons and menu items, and calls the form's mouse handlers directly with points
 * relative to the sender. Any dialog a step opens is answered through a callback passed to
 * Screen.Answer. The checks then read the boxes on panelControl, the form's tControlAdd list of
 * positions and the stored rows, fetched back with plain SQLite SQL.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MachineLayoutdll;
using Xunit;

/// <summary>
/// One test for each job of the screen (shared/JOBS.md), through its own handlers.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Before any location is chosen the screen holds no boxes. P has only a picture row, seeded
    /// here, yet the combo lists it after A, so locations are gathered from picture rows as well.
    /// </summary>
    [Fact]
    public void Job01_OpenScreen()
    {
        using (Screen s = new Screen("insert into G_MACHINE_LAYOUT_FILE (MACHINE_LOC, FILE_NAME) values ('P', 'p.jpg');"))
        {
            // The title ends with the assembly version in parentheses.
            Assert.EndsWith("(" + SajetClass.SajetCommon.g_sFileVersion + ")", s.Form.Text);
            Label[] legend = s.Get<Panel>("panelColor").Controls.OfType<Label>().ToArray();
            Assert.Equal(new[] { "RUN", "IDLE", "DOWN" }, legend.Select(l => l.Text));
            // legend[2] is the DOWN label, as the order checked on the line above shows.
            Assert.Equal(Color.FromArgb(210, 0, 0), legend[2].BackColor);
            Assert.Equal(new object[] { "A", "P" }, s.Get<ComboBox>("combLocation").Items.Cast<object>());
            Assert.True(s.Get<Button>("btnUpdate").Enabled);
            Assert.Empty(s.Boxes);
        }
    }

    [Fact]
    public void Job02_OpenLocation()
    {
        // The picture passed here is what location A shows, 400 by 300, as checked below, and the
        // B row only adds a second location.
        using (Screen s = new Screen("insert into G_MACHINE_LAYOUT values (1,'B',1,1,9,9,null);", "1001", Screen.Jpeg(400, 300)))
        {
            // Only M1 gets a picture file, so M2 is left without a background further down.
            File.WriteAllBytes(s.Local("ImageMachine\\M1-RUN.jpg"), Screen.Jpeg(10, 10));
            s.Get<ComboBox>("combLocation").SelectedItem = "A";
            Assert.True(File.Exists(s.Local("plan.jpg")));
            Panel panelControl = s.Get<Panel>("panelControl");
            Assert.Equal(new Size(400, 300), panelControl.BackgroundImage.Size);
            Panel m1 = s.Box("M1");
            // Stored picture coordinates scale to the panel. M1, stored at left 10 on a 400-wide
            // picture, lands at 20 on an 800-wide panel. The expected value uses the same rounding
            // the screen is checked against.
            Assert.Equal(Convert.ToInt32(10 * panelControl.Width / 400.0), m1.Left);
            Assert.Equal(Convert.ToInt32(20 * panelControl.Height / 300.0), m1.Top);
            Assert.Equal(Color.FromArgb(0, 160, 0), m1.BackColor);
            Assert.Equal("M1", m1.Controls[0].Text);
            Assert.NotNull(m1.BackgroundImage);
            Assert.Null(s.Box("M2").BackgroundImage);
            // The tooltip gives one field per line, and Image No reads N/A when none is set.
            Assert.Equal("Code: M1\nDesc: Lathe\nMachine Type: CNC\nStatus: RUN\nTime: 2026-12-01 08:00:00\nEmp: Ann\nNote: oiled\nImage No: N/A",
                s.Get<ToolTip>("toolTip1").GetToolTip(m1).Replace(Environment.NewLine, "\n"));
        }
    }

    /// <summary>
    /// Status id 1 turns M2 the same green that RUN gives M1 in Job02.
    /// </summary>
    [Fact]
    public void Job03_Refresh()
    {
        using (Screen s = new Screen())
        {
            Screen.Sql("update G_MACHINE_STATUS set CURRENT_STATUS_ID = 1 where MACHINE_ID = 2");
            s.Click("btnRefresh");
            Assert.Equal(Color.FromArgb(0, 160, 0), s.Box("M2").BackColor);
            // Only hours and minutes are compared, so seconds that pass between the click and the
            // query make no difference.
            Assert.Equal(Screen.Sql("select strftime('%H:%M:%S', 'now', 'localtime') t").Rows[0][0].ToString().Substring(0, 5),
                s.Get<Label>("labRefreshTime").Text.Substring(0, 5));
            s.Get<CheckBox>("chkbRefresh").Checked = true;
            s.Get<NumericUpDown>("editRefreshTime").Value = 2;
            Timer timer1 = s.Get<Timer>("timer1");
            Assert.True(timer1.Enabled);
            // The value 2 in editRefreshTime counts minutes: 2 x 60 x 1000 = 120000 ms.
            Assert.Equal(120000, timer1.Interval);
            // The refresh drops the selection with the boxes that it held: a box clicked after it
            // is the only one deleted.
            s.Click("btnUpdate");
            s.Click("btnChoose");
            s.Drag(0, 0, 400, 200);
            s.Click("btnRefresh");
            s.Call("MachineLabel_MouseDown", s.Box("M1"), Screen.Mouse(1, 1));
            Screen.Answer(() => s.Menu("deleteToolStripMenuItem"), Screen.Yes);
            Assert.Equal(new[] { "M2" }, s.Boxes.Select(b => b.Tag));
            Assert.Equal(new[] { "M2" }, s.Form.tControlAdd.Select(t => t.sMachine_Code));
        }
    }

    /// <summary>
    /// The picker lists the types CNC and PRESS. Picking PRESS fills editMachineType and sets
    /// label5 to Presses, and the next refresh keeps only M2.
    /// </summary>
    [Fact]
    public void Job04_FilterByMachineType()
    {
        using (Screen s = new Screen())
        {
            Assert.Equal(new[] { "CNC,PRESS" }, Screen.Answer(() => s.Click("btnSearchMachineType"), Screen.Pick("PRESS")));
            Assert.Equal("PRESS", s.Get<TextBox>("editMachineType").Text);
            Assert.Equal("Presses", s.Get<Label>("label5").Text);
            s.Click("btnRefresh");
            Assert.Equal(new[] { "M2" }, s.Boxes.Select(b => b.Tag));
        }
    }

    /// <summary>
    /// The tool panel starts hidden, btnUpdate shows it and MenuItemTool hides it again.
    /// </summary>
    [Fact]
    public void Job05_ToolPanel()
    {
        using (Screen s = new Screen())
        {
            Panel panelTool = s.Get<Panel>("panelTool");
            Assert.False(panelTool.Visible);
            s.Click("btnUpdate");
            Assert.True(panelTool.Visible);
            s.Menu("MenuItemTool");
            Assert.False(panelTool.Visible);
        }
    }

    /// <summary>
    /// M4 is seeded here but is not offered in the picker, which lists M1 to M3 only.
    /// </summary>
    [Fact]
    public void Job06_NewBox()
    {
        using (Screen s = new Screen("insert into SYS_MACHINE values (4,'M4','Off','',1,'N',null);"))
        {
            s.Click("btnUpdate");
            s.Click("btnNew");
            // A picker answered with no choice adds no box, so two remain.
            Screen.Answer(() => s.Drag(300, 150, 250, 100));
            Assert.Equal(2, s.Boxes.Count());
            Assert.Equal(new[] { "M1,M2,M3" }, Screen.Answer(() => s.Drag(300, 150, 250, 100), Screen.Pick("M3")));
            Panel m3 = s.Box("M3");
            // The drag runs up and to the left, yet the box is normalized: left 250 and top 100
            // are the smaller ends, and width 300 - 250 = 50 and height 150 - 100 = 50.
            Assert.Equal(new Rectangle(250, 100, 50, 50), m3.Bounds);
            Assert.Equal(Color.FromArgb(255, 220, 0), m3.BackColor);
        }
    }

    /// <summary>
    /// A press on a box's caption label selects the box just as a press on the box itself does.
    /// </summary>
    [Fact]
    public void Job07_Select()
    {
        using (Screen s = new Screen())
        {
            s.Call("MachineLabel_MouseDown", s.Box("M2").Controls[0], Screen.Mouse(1, 1));
            Assert.Equal(new[] { BorderStyle.None, BorderStyle.Fixed3D }, s.Boxes.Select(b => b.BorderStyle).ToArray());
            s.Click("btnUpdate");
            s.Click("btnChoose");
            s.Drag(0, 0, 400, 200);
            Assert.Equal(new[] { BorderStyle.Fixed3D, BorderStyle.Fixed3D }, s.Boxes.Select(b => b.BorderStyle).ToArray());
            // M1, first in the list, gets italic and underline on top of bold. Job09 aligns M2 to
            // M1.
            Assert.Equal(FontStyle.Bold | FontStyle.Italic | FontStyle.Underline, s.Box("M1").Controls[0].Font.Style);
            Assert.Equal(FontStyle.Bold, s.Box("M2").Controls[0].Font.Style);
            // A press on empty panel at (500, 300) clears the whole selection.
            s.Call("panelControl_MouseDown", s.Get<Panel>("panelControl"), Screen.Mouse(500, 300));
            Assert.Equal(new[] { BorderStyle.None, BorderStyle.None }, s.Boxes.Select(b => b.BorderStyle).ToArray());
        }
    }

    [Fact]
    public void Job08_Move()
    {
        using (Screen s = new Screen("", "1001", Screen.Jpeg(400, 300)))
        {
            Panel panelControl = s.Get<Panel>("panelControl");
            Panel m1 = s.Box("M1");
            Point ptStart = m1.Location;
            // The first press selects the box and, under Mono, makes its window anew: no drag yet.
            s.Call("MachineLabel_MouseDown", m1, Screen.Mouse(5, 5));
            s.Call("label_MouseMove", m1, Screen.Mouse(65, 45));
            Assert.Equal(ptStart, m1.Location);
            s.Call("MachineLabel_MouseDown", m1, Screen.Mouse(5, 5));
            // This move would take the box 105 px left of the grip point, but its left edge stops
            // at 0 instead of going negative.
            s.Call("label_MouseMove", m1, Screen.Mouse(-100, 45));
            Assert.Equal(new Point(0, m1.Top), m1.Location);
            // With the box now at 0, the mouse at 65 against the grip at 5 gives left 0 + 65 - 5 =
            // 60.
            s.Call("label_MouseMove", m1, Screen.Mouse(65, 45));
            s.Call("label_MouseUp", m1, Screen.Mouse(65, 45));
            Assert.Equal(60, m1.Left);
            fMain.TControl t = s.Form.tControlAdd[0];
            // Mouse up writes the position back in picture units. On an 800-wide panel, left 60
            // becomes 60 x 400 / 800 = 30.
            Assert.Equal(Convert.ToInt32(60 * 400.0 / panelControl.Width), t.iLeft);
            Assert.Equal(Convert.ToInt32(m1.Top * 300.0 / panelControl.Height), t.iTop);
            // Closing the screen after the drag asks to save it.
            Assert.Single(Screen.Answer(s.Form.Close, Screen.No));
        }
    }

    /// <summary>
    /// Here the stored values equal the box pixels. M2 starts at 200, 80, 120 by 40 and M1 sits at
    /// 10, 20, 100 by 50.
    /// </summary>
    [Fact]
    public void Job09_Align()
    {
        using (Screen s = new Screen())
        {
            s.Click("btnUpdate");
            s.Click("btnChoose");
            s.Drag(0, 0, 400, 200);
            Panel m1 = s.Box("M1"), m2 = s.Box("M2");
            s.Click("btnT");
            Assert.Equal(20, m2.Top);
            s.Click("btnB");
            Assert.Equal(m1.Bottom, m2.Bottom);
            s.Click("btnL");
            Assert.Equal(10, m2.Left);
            s.Click("btnR");
            Assert.Equal(m1.Right, m2.Right);
            s.Click("btnSize");
            Assert.Equal(m1.Size, m2.Size);
            // Traced for M2: top takes 20, bottom gives 20 + 50 - 40 = 30, left takes 10, right
            // gives 10 + 100 - 120 = -10, and size then sets 100 by 50 and keeps that corner.
            Assert.Equal(new[] { -10, 30, 100, 50 }, new[] { s.Form.tControlAdd[1].iLeft, s.Form.tControlAdd[1].iTop,
                s.Form.tControlAdd[1].iWidth, s.Form.tControlAdd[1].iHeight });
        }
    }

    /// <summary>
    /// The dialog shows M2 as top 80, left 200, width 120 and height 40, and only the left and
    /// height that were edited change.
    /// </summary>
    [Fact]
    public void Job10_Modify()
    {
        using (Screen s = new Screen())
        {
            s.Call("MachineLabel_MouseDown", s.Box("M2"), Screen.Mouse(1, 1));
            decimal[] shown = null;
            Screen.Answer(() => s.Menu("ModifyToolStripMenuItem"), d =>
            {
                MachineLayoutdll.fLocate f = (MachineLayoutdll.fLocate)d;
                shown = new[] { f.numTop.Value, f.numLeft.Value, f.numWidth.Value, f.numHeight.Value };
                f.numLeft.Value = 900;
                f.numHeight.Value = 70;
                f.DialogResult = DialogResult.OK;
            });
            Assert.Equal(new decimal[] { 80, 200, 120, 40 }, shown);
            // Rectangle is (left, top, width, height): 900 and 70 come from the dialog, while 80
            // and 120 are kept.
            Assert.Equal(new Rectangle(900, 80, 120, 70), s.Box("M2").Bounds);
            Assert.Equal(900, s.Form.tControlAdd[1].iLeft);
        }
    }

    /// <summary>
    /// No on the confirmation keeps both boxes. Yes removes M1 from the panel and from tControlAdd
    /// alike.
    /// </summary>
    [Fact]
    public void Job11_DeleteBoxes()
    {
        using (Screen s = new Screen())
        {
            s.Call("MachineLabel_MouseDown", s.Box("M1"), Screen.Mouse(1, 1));
            Screen.Answer(() => s.Menu("deleteToolStripMenuItem"), Screen.No);
            Assert.Equal(2, s.Boxes.Count());
            Screen.Answer(() => s.Menu("deleteToolStripMenuItem"), Screen.Yes);
            Assert.Equal(new[] { "M2" }, s.Boxes.Select(b => b.Tag));
            Assert.Equal(new[] { "M2" }, s.Form.tControlAdd.Select(t => t.sMachine_Code));
        }
    }

    /// <summary>
    /// Saving after M1 is deleted leaves one layout row for A, M2's, and stores the plan picture
    /// bytes exactly as they were supplied.
    /// </summary>
    [Fact]
    public void Job12_Save()
    {
        using (Screen s = new Screen("", "1001", Screen.Jpeg(400, 300)))
        {
            s.Click("btnUpdate");
            s.Call("MachineLabel_MouseDown", s.Box("M1"), Screen.Mouse(1, 1));
            Screen.Answer(() => s.Menu("deleteToolStripMenuItem"), Screen.Yes);
            Assert.Equal(new[] { "Save OK" }, Screen.Answer(() => s.Click("btnSave"), Screen.OK));
            Assert.Equal("2,200,80,120,40", string.Join(",", Screen.Sql("select MACHINE_ID, LEFT, TOP, WIDTH, HEIGHT from " +
                "G_MACHINE_LAYOUT where MACHINE_LOC = 'A'").Rows.Cast<System.Data.DataRow>().Single().ItemArray));
            Assert.Equal(Screen.Jpeg(400, 300), Screen.Sql("select LAYOUT_FILE from G_MACHINE_LAYOUT_FILE where MACHINE_LOC = 'A'").Rows[0][0]);
        }
    }

    /// <summary>
    /// The open dialog's file name is set before btnLoad is clicked. The loaded picture replaces
    /// the background, and saving stores the bare name plan13.jpg.
    /// </summary>
    [Fact]
    public void Job13_LoadPicture()
    {
        using (Screen s = new Screen())
        {
            s.Get<OpenFileDialog>("openFileDialog1").FileName = s.Picture("plan13.jpg");
            s.Click("btnUpdate");
            Screen.Answer(() => s.Click("btnLoad"), Screen.Open);
            Assert.Equal(new Size(640, 480), s.Get<Panel>("panelControl").BackgroundImage.Size);
            Screen.Answer(() => s.Click("btnSave"), Screen.OK);
            Assert.Equal("plan13.jpg", Screen.Sql("select FILE_NAME from G_MACHINE_LAYOUT_FILE where MACHINE_LOC = 'A'").Rows[0][0]);
        }
    }

    /// <summary>
    /// Yes removes A's layout rows and leaves no picture row at all. It also drops A from the combo
    /// and empties its text, while B stays.
    /// </summary>
    [Fact]
    public void Job14_DeleteLocation()
    {
        using (Screen s = new Screen("insert into G_MACHINE_LAYOUT values (1,'B',1,1,9,9,null);", "1001", Screen.Jpeg(40, 30)))
        {
            s.Get<ComboBox>("combLocation").SelectedItem = "A";
            s.Click("btnUpdate");
            Screen.Answer(() => s.Click("btnDelete"), Screen.Yes);
            Assert.Equal(0L, Screen.Sql("select (select count(*) from G_MACHINE_LAYOUT where MACHINE_LOC = 'A') + " +
                "(select count(*) from G_MACHINE_LAYOUT_FILE)").Rows[0][0]);
            Assert.Equal(new object[] { "B" }, s.Get<ComboBox>("combLocation").Items.Cast<object>());
            Assert.Equal("", s.Get<ComboBox>("combLocation").Text);
        }
    }

    /// <summary>
    /// The caption menu hides and shows the caption label in turn. The column picker lists three
    /// columns, and the chosen one stays the caption after a refresh.
    /// </summary>
    [Fact]
    public void Job15_Captions()
    {
        using (Screen s = new Screen())
        {
            s.Menu("showHideCaptionToolStripMenuItem");
            Assert.False(s.Box("M1").Controls[0].Visible);
            s.Menu("showHideCaptionToolStripMenuItem");
            Assert.True(s.Box("M1").Controls[0].Visible);
            Assert.Equal(new[] { "MACHINE_CODE,MACHINE_DESC,MACHINE_DESC2" },
                Screen.Answer(() => s.Menu("changeShowCaptionToolStripMenuItem"), Screen.Pick("MACHINE_DESC2")));
            Assert.Equal(new[] { "Lathe two", "Press two" }, s.Boxes.Select(b => b.Controls[0].Text));
            s.Click("btnRefresh");
            Assert.Equal("Lathe two", s.Box("M1").Controls[0].Text);
        }
    }

    /// <summary>
    /// Only CNC-RUN-2.jpg is written, so number 2 finds a picture for M1 and number 1 does not.
    /// IMAGE_NO comes back as text.
    /// </summary>
    [Fact]
    public void Job16_ImageNumber()
    {
        using (Screen s = new Screen())
        {
            File.WriteAllBytes(s.Local("ImageMachine\\CNC-RUN-2.jpg"), Screen.Jpeg(10, 10));
            s.Call("MachineLabel_MouseDown", s.Box("M1"), Screen.Mouse(1, 1));
            s.Menu("no2ToolStripMenuItem");
            Assert.Equal("2", Screen.Sql("select IMAGE_NO from G_MACHINE_LAYOUT where MACHINE_ID = 1").Rows[0][0]);
            Assert.NotNull(s.Box("M1").BackgroundImage);
            s.Menu("no1ToolStripMenuItem");
            Assert.Equal("1", Screen.Sql("select IMAGE_NO from G_MACHINE_LAYOUT where MACHINE_ID = 1").Rows[0][0]);
            Assert.Null(s.Box("M1").BackgroundImage);
        }
    }

    /// <summary>
    /// A double-click on M2's caption opens the query screen already run for M2, giving code,
    /// description, type and status.
    /// </summary>
    [Fact]
    public void Job17_QueryMachine()
    {
        using (Screen s = new Screen())
        {
            Label caption = (Label)s.Box("M2").Controls[0];
            s.Call("MachineLabel_MouseDown", caption, Screen.Mouse(1, 1));
            s.Call("MachineLabel_DoubleClick", caption, EventArgs.Empty);
            MachineQuerydll.fMain f = Application.OpenForms.OfType<MachineQuerydll.fMain>().Single();
            Assert.Equal("M2,Press,PRESS,DOWN", string.Join(",", f.dgvMachine.Rows[0].Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.Value)));
        }
    }

    /// <summary>
    /// The status menu opens the status screen searched for M2 alone, with DOWN as its current
    /// status.
    /// </summary>
    [Fact]
    public void Job18_MachineStatus()
    {
        using (Screen s = new Screen())
        {
            s.Call("MachineLabel_MouseDown", s.Box("M2"), Screen.Mouse(1, 1));
            s.Menu("StatusToolStripMenuItem");
            MachineManagerdll.fMain f = Application.OpenForms.OfType<MachineManagerdll.fMain>().Single();
            Assert.Equal("M2", f.gv_Machine.Rows.Cast<DataGridViewRow>().Single().Cells["MACHINE_CODE"].Value);
            Assert.Equal("DOWN", f.gv_Status.Rows[0].Cells["STATUS_NAME"].Value);
        }
    }

    /// <summary>
    /// The repair menu opens the repair screen with M2 typed and looked up, and its down status
    /// reads WAIT PART.
    /// </summary>
    [Fact]
    public void Job19_Repair()
    {
        using (Screen s = new Screen())
        {
            s.Call("MachineLabel_MouseDown", s.Box("M2"), Screen.Mouse(1, 1));
            s.Menu("repairToolStripMenuItem");
            MachineRepairdll.fMain f = Application.OpenForms.OfType<MachineRepairdll.fMain>().Single();
            Assert.Equal("M2", f.editMachine.Text);
            Assert.Equal("WAIT PART", f.dgvRepair.Rows[0].Cells["DOWN_STATUS"].Value);
        }
    }

    /// <summary>
    /// Shrinking the window rescales each box from its stored values. M2, at left 200 and width 120
    /// on a 400-wide picture, gets left 150 and width 90 on a 300-wide panel.
    /// </summary>
    [Fact]
    public void Job20_Resize()
    {
        using (Screen s = new Screen("", "1001", Screen.Jpeg(400, 300)))
        {
            Panel panelControl = s.Get<Panel>("panelControl");
            // The window is set back to normal first, so that the new size applies to the shown
            // window.
            s.Form.WindowState = FormWindowState.Normal;
            s.Form.Size = new Size(s.Form.Width - 200, s.Form.Height - 100);
            // DoEvents lets the resize events run before the checks read the boxes.
            Application.DoEvents();
            Assert.Equal(Convert.ToInt32(200 * panelControl.Width / 400.0), s.Box("M2").Left);
            Assert.Equal(Convert.ToInt32(120 * panelControl.Width / 400.0), s.Box("M2").Width);
            Assert.Equal(Convert.ToInt32(80 * panelControl.Height / 300.0), s.Box("M2").Top);
        }
    }
}
