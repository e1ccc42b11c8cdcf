/*
 * These tests drive fMain through Screen. Each test opens the form on a freshly seeded database,
 * calls private handlers by reflection, and answers dialogs with Screen.Answer, checking the texts
 * those dialogs showed. Each test makes its own Screen in a using block, so Dispose tears down the
 * database, the temporary files and any forms still open. The seed puts machines M1 and M2 at
 * location A, and extra SQL passed to the constructor adds rows on top of it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// With this row the layout spans locations A and B, so tests that use it start with no
    /// location chosen.
    /// </summary>
    const string LocationB = "insert into G_MACHINE_LAYOUT values (1,'B',5,5,60,30,null);";

    int[] Resize(Screen s, string sType)
    {
        // Invoke writes the new values back into args, so Skip(1) reads ResizeLabel's four results
        // rather than the inputs.
        object[] args = { sType, 10, 15, 20, 25 };
        s.Call("ResizeLabel", args);
        return args.Skip(1).Cast<int>().ToArray();
    }

    [Fact]
    public void ResizeLabel_ScalesBetweenScreenAndPicture()
    {
        using (Screen s = new Screen())
        {
            Panel panelControl = s.Get<Panel>("panelControl");
            // With no background image, "Ori" leaves the values unchanged.
            Assert.Equal(new[] { 10, 15, 20, 25 }, Resize(s, "Ori"));
            // The picture is twice the panel's size, so "Ori" doubles each value and "Chg" halves
            // it: 15 becomes 7.5, shown as 8, and 25 becomes 12.5, shown as 12.
            panelControl.BackgroundImage = new Bitmap(panelControl.Width * 2, panelControl.Height * 2);
            Assert.Equal(new[] { 20, 30, 40, 50 }, Resize(s, "Ori"));
            Assert.Equal(new[] { 5, 8, 10, 12 }, Resize(s, "Chg"));
            // Any other sType leaves the values unchanged.
            Assert.Equal(new[] { 10, 15, 20, 25 }, Resize(s, "other"));
        }
    }

    [Fact]
    public void NoLocation_SaveDeleteAndNewWarn()
    {
        using (Screen s = new Screen(LocationB))
        {
            s.Click("btnUpdate");
            // Answer returns one text per dialog, so a single entry means exactly one warning
            // appeared.
            Assert.Equal(new[] { "Location is Empty" }, Screen.Answer(() => s.Click("btnSave"), Screen.OK));
            Assert.Equal(new[] { "Location is Empty" }, Screen.Answer(() => s.Click("btnDelete"), Screen.OK));
            s.Click("btnNew");
            Assert.Equal(new[] { "Location is Empty" }, Screen.Answer(() => s.Drag(10, 10, 90, 90), Screen.OK));
            Assert.Empty(s.Boxes);
            // Three rows are the two seeded ones plus LocationB, so nothing was written or
            // removed.
            Assert.Equal(3L, Screen.Sql("select count(*) from G_MACHINE_LAYOUT").Rows[0][0]);
        }
    }

    [Fact]
    public void Load_RefusesOtherThanJpg()
    {
        using (Screen s = new Screen())
        {
            s.Get<OpenFileDialog>("openFileDialog1").FileName = s.Picture("plan.png");
            s.Click("btnUpdate");
            // The file dialog opens on the .png written by Picture, and the refusal names the
            // file's extension.
            Assert.Equal(new[] { "Open", "Wrong DataType : png" }, Screen.Answer(() => s.Click("btnLoad"), Screen.Open, Screen.OK));
            Assert.Null(s.Get<Panel>("panelControl").BackgroundImage);
            Assert.Equal("", s.Get<string>("g_sLoadFile"));
        }
    }

    [Fact]
    public void Select_CtrlClickAddsAndKeepsBase_PlainClickAddsWhileSeveral()
    {
        using (Screen s = new Screen())
        {
            s.Call("MachineLabel_MouseDown", s.Box("M1"), Screen.Mouse(1, 1));
            // Ctrl edits shared key state, so the finally releases it even if a call throws;
            // otherwise later tests would see Ctrl held down.
            Screen.Ctrl(true);
            try
            {
                // A click on the label inside M2 counts as a click on M2 itself.
                s.Call("MachineLabel_MouseDown", s.Box("M2").Controls[0], Screen.Mouse(1, 1));
                s.Call("MachineLabel_MouseDown", s.Box("M1"), Screen.Mouse(1, 1));
            }
            finally
            {
                Screen.Ctrl(false);
            }
            // Ctrl-clicking M1 again keeps it selected, and it stays the base machine.
            Assert.Equal(new[] { "M1", "M2" }, s.Form.tChooseControl.Select(t => t.sMachine_Code));
            Assert.Equal("M1", s.Get<string>("g_sChooseMachine"));
            Assert.True(s.Box("M1").Controls[0].Font.Underline);
            // A plain click while several boxes are selected adds to the selection rather than
            // replacing it.
            s.Call("MachineLabel_MouseDown", s.Box("M2"), Screen.Mouse(1, 1));
            Assert.Equal(2, s.Form.tChooseControl.Length);
            Assert.True(s.Box("M2").Controls[0].Font.Underline);
        }
    }

    [Fact]
    public void Align_WithOneBoxSelected_DoesNothing()
    {
        using (Screen s = new Screen())
        {
            s.Click("btnUpdate");
            s.Call("MachineLabel_MouseDown", s.Box("M2"), Screen.Mouse(1, 1));
            s.Click("btnL");
            s.Click("btnSize");
            // These are M2's seeded bounds, so neither Align nor Size moved it.
            Assert.Equal(new Rectangle(200, 80, 120, 40), s.Box("M2").Bounds);
            Assert.False(s.Get<bool>("g_bChange"));
        }
    }

    [Fact]
    public void SwitchingLocation_AsksOnceAndSavesTheOneLeft()
    {
        using (Screen s = new Screen(LocationB))
        {
            ComboBox combLocation = s.Get<ComboBox>("combLocation");
            combLocation.SelectedItem = "A";
            s.Call("MachineLabel_MouseDown", s.Box("M1"), Screen.Mouse(1, 1));
            Screen.Answer(() => s.Menu("deleteToolStripMenuItem"), Screen.Yes);
            // The save question names location A, the one being left, and is followed by a single
            // confirmation.
            Assert.Equal(new[] { "Layout had Changed,Save ?" + Environment.NewLine + "Location : A", "Save OK" },
                Screen.Answer(() => combLocation.SelectedItem = "B", Screen.Yes, Screen.OK));
            // After the save, only machine 2 remains at A.
            Assert.Equal("2", string.Join(",", Screen.Sql("select MACHINE_ID from G_MACHINE_LAYOUT where MACHINE_LOC = 'A'").Rows[0].ItemArray));
            Assert.Equal(new[] { "M1" }, s.Boxes.Select(b => b.Tag));
            s.Call("MachineLabel_MouseDown", s.Box("M1"), Screen.Mouse(1, 1));
            Screen.Answer(() => s.Menu("deleteToolStripMenuItem"), Screen.Yes);
            // Declining drops the pending delete, so going back to B asks nothing and reloads M1.
            Assert.Single(Screen.Answer(() => combLocation.SelectedItem = "A", Screen.No));
            Assert.Empty(Screen.Answer(() => combLocation.SelectedItem = "B"));
            Assert.Equal(new[] { "M1" }, s.Boxes.Select(b => b.Tag));
        }
    }

    [Fact]
    public void MachineWithoutStatusOrType_DrawnUnderDefaultStatus()
    {
        using (Screen s = new Screen("insert into G_MACHINE_LAYOUT values (3,'A',300,200,50,50,null);"))
        {
            Panel m3 = s.Box("M3");
            // This colour is the IDLE row's, the only status marked Y in the seed.
            Assert.Equal(Color.FromArgb(255, 220, 0), m3.BackColor);
            Assert.Contains("Machine Type: " + Environment.NewLine + "Status: IDLE", s.Get<ToolTip>("toolTip1").GetToolTip(m3));
            s.Get<TextBox>("editMachineType").Text = "CNC";
            // Filtering by CNC keeps only M1, the one machine of that type; M3 has no type and
            // drops out.
            s.Click("btnRefresh");
            Assert.Equal(new[] { "M1" }, s.Boxes.Select(b => b.Tag));
        }
    }

    [Fact]
    public void WithoutPrivilege_ToolsOff_SingleLocationOpensByItself()
    {
        // User 1002 has no user_privilege row.
        using (Screen s = new Screen("", "1002"))
        {
            Assert.False(s.Get<Button>("btnUpdate").Enabled);
            Assert.False(s.Get<ToolStripMenuItem>("MenuItemTool").Enabled);
            Assert.False(s.Get<ToolStripMenuItem>("deleteToolStripMenuItem").Enabled);
            Assert.False(s.Get<ToolStripMenuItem>("ModifyToolStripMenuItem").Enabled);
            // A is the only location, so it is chosen without user action.
            Assert.Equal("A", s.Get<ComboBox>("combLocation").Text);
            Assert.Equal(2, s.Boxes.Count());
            // Without the privilege, a drag adds no box.
            s.Drag(10, 10, 90, 90);
            Assert.Equal(2, s.Boxes.Count());
        }
    }
}
