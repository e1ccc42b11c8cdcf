/*
 * Shows a floor picture for one location with a coloured box for each machine, and lets the user
 * draw new boxes (when editing is enabled), drag, align, resize and delete them, then save them to
 * the layout tables. Choosing a location downloads its stored picture, sets it as the background
 * and calls RefreshData, which rebuilds every box from the database. Box coordinates are kept in
 * picture pixels in tControlAdd, and ResizeLabel converts them to and from panelControl pixels
 * whenever boxes are drawn, dragged or the area is resized. The current selection lives in
 * tChooseControl, with a base box named by g_sChooseLabelName that alignment and the context menu
 * act on. Edits only set g_bChange until Save rewrites the location's rows, and ConfirmClose
 * offers that save when leaving a location or closing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;

namespace MachineLayoutdll
{
    public partial class fMain : Form
    {
        public fMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One drawn machine box: the machine's data from its query row plus the Panel that shows
        /// it. iTop, iLeft, iWidth and iHeight are in background-picture pixels, as stored in the
        /// layout table, not in panelControl pixels; they equal the panel values only when no
        /// picture is loaded.
        /// </summary>
        public struct TControl
        {
            public string sMachine_ID;
            public string sMachine_Code;
            public string sMachine_Desc;
            public string sMachine_Status;
            public string sMachine_Type;
            public string sAction_Time;
            public string sEMP;
            public string sNote;
            /// <summary>
            /// Image number that LoadMachineImage appends to picture file names; "N/A" when the row
            /// has none.
            /// </summary>
            public string sImageNo;
            public string sDown_Status;
            /// <summary>
            /// The Panel on panelControl for this machine. Its Name is the machine id, a "-" and
            /// its index at creation, and its Tag is the machine code.
            /// </summary>
            public Panel LabControl;
            public int iTop;
            public int iWidth;
            public int iLeft;
            public int iHeight;
        }

        /// <summary>
        /// One entry of the current selection: the selected box and its machine code.
        /// </summary>
        public struct TControlData
        {
            public string sMachine_Code;
            public Panel LabControl;
        }

        /// <summary>
        /// Scratch holders for the SQL text and the result of the latest database call; each method
        /// overwrites them, so they carry nothing from one call to the next.
        /// </summary>
        string sSQL;
        DataSet dsTemp;

        /// <summary>
        /// Base folder under which downloaded layout pictures are written.
        /// </summary>
        string g_sLocalPath = Application.StartupPath;
        string g_sProgram;
        string g_sFunction;
        string g_sExeName;
        string g_sUserID;
        /// <summary>
        /// Full path of the background picture to upload on Save; set when a picture is downloaded
        /// or loaded, and emptied on each location change.
        /// </summary>
        string g_sLoadFile;
        /// <summary>
        /// Unsaved-edit flag, set by creating, dragging, aligning, modifying or deleting boxes;
        /// cleared by Save, by a location change and by ConfirmClose once it has asked.
        /// </summary>
        bool g_bChange;
        /// <summary>
        /// Location the shown boxes belong to. It is taken from combLocation only in
        /// combLocation_TextChanged, so it still names the previous location while ConfirmClose
        /// runs there.
        /// </summary>
        string g_sLoction;
        /// <summary>
        /// Caption column for the boxes; empty or MACHINE_CODE shows the machine code.
        /// </summary>
        string g_sShowField;
        /// <summary>
        /// Name of the base box: the last one clicked, the first selected while Ctrl is held, or
        /// the leftmost of a rubber-band choice. Modify, the align buttons and SetImageNo act on
        /// it.
        /// </summary>
        string g_sChooseLabelName;
        /// <summary>
        /// Machine code of the base box, handed to the query, status and repair screens.
        /// </summary>
        string g_sChooseMachine;
        /// <summary>
        /// Press point inside the dragged box, in the coordinates of the control that was clicked.
        /// </summary>
        Point m_ptStart;
        Point m_ptEnd;
        Point m_ptLabPos;
        /// <summary>
        /// True from a left press on a box until a left release on a box or any release on the
        /// empty drawing area; label_MouseMove drags only while it is set.
        /// </summary>
        bool ismousedown;
        /// <summary>
        /// Status name shown for machines without a status row; taken from the row marked
        /// Default_Status 'Y', the last one if several are marked, and passed as "" when none is.
        /// </summary>
        string g_sDefault_Status;

        /// <summary>
        /// Every box on screen, in creation order. RefreshData empties and rebuilds it, and Save
        /// writes exactly its entries.
        /// </summary>
        public TControl[] tControlAdd;
        /// <summary>
        /// Current selection. A left click on empty space, RefreshData and the delete menu empty
        /// it.
        /// </summary>
        public TControlData[] tChooseControl;
        /// <summary>
        /// Caption visibility, applied to the existing boxes and to those drawn later.
        /// </summary>
        bool g_bShowText = true;
        #region Draw Line

        /// <summary>
        /// Background and caption colour of one machine status, parsed from "r,g,b" text at load.
        /// </summary>
        public struct TStatusColor
        {
            public string strStatusName;
            public Int32 nRed;
            public Int32 nGreen;
            public Int32 nBlue;
            public Int32 nRed_Font;
            public Int32 nGreen_Font;
            public Int32 nBlue_Font;
        }
        /// <summary>
        /// Filled once in fMain_Load and searched by exact status name.
        /// </summary>
        public TStatusColor[] m_tStatusColor;
        /// <summary>
        /// Red dashed pen for the rubber-band rectangle.
        /// </summary>
        private Pen m_pen;
        /// <summary>
        /// Graphics of the Paint call in progress; it is only valid inside that call.
        /// </summary>
        private Graphics graph;
        /// <summary>
        /// Rubber-band corners in panelControl coordinates: the start is set on a press on the
        /// empty area and the end on every mouse move.
        /// </summary>
        Int32 iStartX = 0, iStartY = 0, iEndX = 0, iEndY = 0;
        /// <summary>
        /// True between a press and release on the empty drawing area when editing is enabled;
        /// Paint draws the rectangle only while it is set.
        /// </summary>
        bool g_bDraw = false;

        #endregion

        #region Draw Line func
        /// <summary>
        /// Receives presses on the empty part of panelControl only, because the boxes and their
        /// captions take their own mouse events.
        /// </summary>
        private void panelControl_MouseDown(object sender, MouseEventArgs e)
        {
            {
                iStartX = e.X; iStartY = e.Y;
                // Drawing starts with any button, but only when check_privilege enabled editing.
                if (btnUpdate.Enabled) g_bDraw = true;

                // A left click on empty space drops the whole selection, restyles the boxes and
                // repaints.
                if (e.Button == MouseButtons.Left)
                {
                    Array.Clear(tChooseControl, 0, tChooseControl.Length);
                    Array.Resize(ref tChooseControl, 0);
                    ChooseCtrlStyle();
                    this.Refresh();
                }
            }
        }
        /// <summary>
        /// The end corner is tracked on every move, but the rectangle is repainted only while
        /// drawing in New or Choose mode, which btnNew_Click marks with FlatStyle.Popup.
        /// </summary>
        private void panelControl_MouseMove(object sender, MouseEventArgs e)
        {
            iEndX = e.X; iEndY = e.Y;
            if (g_bDraw && (btnChoose.FlatStyle == FlatStyle.Popup || btnNew.FlatStyle == FlatStyle.Popup))
            {
                this.Refresh();
            }

        }

        /// <summary>
        /// Ends a rubber-band draw. The corners are normalised so the rectangle is the same
        /// whichever way the mouse went: start (300,200) and end (100,50) give left 100, top 50,
        /// width 200, height 150.
        /// </summary>
        private void panelControl_MouseUp(object sender, MouseEventArgs e)
        {
            ismousedown = false;
            if (g_bDraw)
            {
                g_bDraw = false;
                // With no location the rectangle is dropped, since boxes are saved per location;
                // Refresh erases it because g_bDraw is already false.
                if (string.IsNullOrEmpty(combLocation.Text))
                {
                    SajetClass.SajetCommon.Show_Message("Location is Empty", 0);
                    this.Refresh();
                    return;
                }
                Int32 iWidth = Math.Abs(iStartX - iEndX);
                Int32 iHeight = Math.Abs(iStartY - iEndY);
                Int32 iLeft = iStartX; if (iEndX < iStartX) iLeft = iEndX;
                Int32 iTop = iStartY; if (iEndY < iStartY) iTop = iEndY;
                if (btnNew.FlatStyle == FlatStyle.Popup)
                {
                    // A plain click with both sizes zero creates nothing; a rectangle with one
                    // zero size still creates a box.
                    if (iWidth > 0 || iHeight > 0)
                    {
                        // On success the layout is marked changed; on cancel or when no machine
                        // row is found, Refresh removes the rectangle.
                        if (CreateMachine(iTop, iLeft, iWidth, iHeight))
                            g_bChange = true;
                        else
                            this.Refresh();
                    }
                }
                else if (btnChoose.FlatStyle == FlatStyle.Popup)
                {
                    // Choose mode selects the boxes lying wholly inside the rectangle; a box
                    // crossed by an edge is left out. MouseDown emptied the selection, so it ends
                    // up holding only these boxes.
                    Int32 iLeftTmp = 0;
                    for (int i = 0; i <= panelControl.Controls.Count - 1; i++)
                    {
                        if (panelControl.Controls[i] is Panel)
                        {
                            Panel tmpLabel = (Panel)panelControl.Controls[i];
                            if (tmpLabel.Left >= iLeft && tmpLabel.Top >= iTop &&
                                tmpLabel.Left + tmpLabel.Width <= iLeft + iWidth && tmpLabel.Top + tmpLabel.Height <= iTop + iHeight)
                            {
                                Array.Resize(ref tChooseControl, tChooseControl.Length + 1);
                                tChooseControl[tChooseControl.Length - 1].LabControl = tmpLabel;
                                tChooseControl[tChooseControl.Length - 1].sMachine_Code = tmpLabel.Tag.ToString();
                                // The leftmost chosen box becomes the base; on an equal Left the
                                // one met first in Controls order stays.
                                if (tChooseControl.Length <= 1)
                                {
                                    iLeftTmp = tmpLabel.Left;
                                    g_sChooseMachine = tmpLabel.Tag.ToString();
                                    g_sChooseLabelName = tmpLabel.Name;
                                }
                                else
                                {
                                    if (tmpLabel.Left < iLeftTmp)
                                    {
                                        iLeftTmp = tmpLabel.Left;
                                        g_sChooseMachine = tmpLabel.Tag.ToString();
                                        g_sChooseLabelName = tmpLabel.Name;
                                    }
                                }
                            }
                        }
                    }
                    // Choose mode switches itself off after each rectangle, while New mode stays
                    // on for further boxes.
                    btnChoose.FlatStyle = FlatStyle.Standard;
                    btnChoose.BackColor = SystemColors.Control;
                    ChooseCtrlStyle();
                }
            }
        }
        /// <summary>
        /// Draws only the rubber-band rectangle, normalised as in MouseUp; the boxes paint
        /// themselves as child panels.
        /// </summary>
        private void panelControl_Paint(object sender, PaintEventArgs e)
        {
            graph = e.Graphics;
            if (g_bDraw)
            {
                Int32 iWidth = Math.Abs(iStartX - iEndX);
                Int32 iHeight = Math.Abs(iStartY - iEndY);
                Int32 iLeft = iStartX; if (iEndX < iStartX) iLeft = iEndX;
                Int32 iTop = iStartY; if (iEndY < iStartY) iTop = iEndY;
                graph.DrawRectangle(m_pen, iLeft, iTop, iWidth, iHeight);
            }
        }
        #endregion


        /// <summary>
        /// Adds one box for a machine picked in a filter dialog. The arguments are panelControl
        /// pixels; the TOP, LEFT, WIDTH and HEIGHT put in the row are converted to picture pixels
        /// first, and DrawMachine gets both forms. Returns false, adding nothing, when the dialog
        /// is cancelled or the machine query finds no row.
        /// </summary>
        private bool CreateMachine(Int32 iTop, Int32 iLeft, Int32 iWidth, Int32 iHeight)
        {

            #region Choice Machine
            SajetFilter.fFilter dlg = new SajetFilter.fFilter();
            string sMachine = "";
            string sChoose = "";
            string sNot_IN = "";
            for (int i = 0; i <= panelControl.Controls.Count - 1; i++)
            {
                if (panelControl.Controls[i] is Panel)
                {
                    sNot_IN += "'" + panelControl.Controls[i].Tag.ToString() + "',";
                }
            }
            sNot_IN = sNot_IN.Trim(',');
            try
            {
                sSQL = " Select a.MACHINE_CODE,a.MACHINE_DESC,b.machine_type_name " +
                      " From SAJET.SYS_MACHINE a,sajet.sys_machine_type b " +
                      " Where a.Enabled = 'Y' ";
                sSQL += " and a.machine_type_id = b.machine_type_id(+) " +
                        " Order By a.MACHINE_CODE ";
                dlg.sSQL = sSQL;
                // Cancelling returns false; the finally still disposes the dialog.
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                // The current row of the dialog's grid is the chosen machine.
                sMachine = dlg.dgvData.CurrentRow.Cells["MACHINE_CODE"].Value.ToString();
            }
            finally
            {
                dlg.Dispose();
            }
            #endregion

            #region Query Machine
            // The (+) outer joins keep the machine when it has no status row, type or updating
            // employee; status_name then falls back to :default_status, action_time to the
            // machine's own update time, and the other joined columns come back empty.
            sSQL = "Select d.machine_code,d.machine_id,d.machine_desc " +
                    "   ,nvl(a.status_update_time,d.update_time) action_time,a.status_note " +
                    "   ,nvl(b.status_name,:default_status) status_name,c.emp_name " +
                    "   ,f.machine_type_name,a.DOWN_STATUS from sajet.sys_machine d " +
                    "     ,sajet.g_machine_status a " +
                    "     ,sajet.sys_machine_status b " +
                    "     ,sajet.sys_emp c " +
                    "     ,sajet.sys_machine_type f" +
                    " where d.machine_code = :machine_code " +
                    " and d.machine_id=a.machine_id(+) " +
                    " and a.current_status_id = b.status_id(+) " +
                    " and d.machine_type_id = f.machine_type_id(+) " +
                    " and a.update_userid = c.emp_id(+) ";
            object[][] Params = new object[2][];
            Params[0] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "default_status", g_sDefault_Status ?? "" };
            Params[1] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "machine_code", sMachine };
            dsTemp = ClientUtils.ExecuteSQL(sSQL, Params);

            // No row means no box and a false result.
            if (dsTemp.Tables[0].Rows.Count == 0) return false;

            // The layout columns are added to the one-row result so DrawMachine can read it like a
            // RefreshData row. This row has no IMAGE_NO column, so DrawMachine falls into its
            // catch and records "N/A".
            dsTemp.Tables[0].Columns.Add("TOP");
            dsTemp.Tables[0].Columns.Add("WIDTH");
            dsTemp.Tables[0].Columns.Add("LEFT");
            dsTemp.Tables[0].Columns.Add("HEIGHT");

            Int32 iTopNew, iLeftNew, iWidthNew,iHeightNew;
            iTopNew = iTop; iLeftNew = iLeft; iWidthNew = iWidth; iHeightNew = iHeight;
            
            // Example: with a 2000x1000 picture on a 1000x500 panel, a box drawn at left 100, top
            // 50, 80 wide and 40 high is stored as left 200, top 100, width 160, height 80.
            ResizeLabel("Ori", ref iTopNew, ref iLeftNew, ref iWidthNew, ref iHeightNew);
            dsTemp.Tables[0].Rows[0]["TOP"] = iTopNew;
            dsTemp.Tables[0].Rows[0]["WIDTH"] = iWidthNew;
            dsTemp.Tables[0].Rows[0]["LEFT"] = iLeftNew;
            dsTemp.Tables[0].Rows[0]["HEIGHT"] = iHeightNew;

            // The panel itself is placed at the drawn, unconverted position.
            DrawMachine(dsTemp.Tables[0].Rows[0], iTop, iLeft, iWidth, iHeight);
            #endregion

            return true;
        }

        /// <summary>
        /// Also the Tick handler of timer1 in InitializeComponent, so automatic refresh goes
        /// through the same path.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Rebuilds every box of g_sLoction from the database, dropping unsaved moves and the
        /// selection. The timer is disabled for the duration and re-enabled at the end only when
        /// auto refresh is on, so its interval counts from the end of the rebuild.
        /// </summary>
        private void RefreshData()
        {
            timer1.Enabled = false;
            // The time label shows the database server's clock, not the PC's.
            sSQL = "select to_char(sysdate,'hh24:mi:ss') systime from dual ";
            dsTemp = ClientUtils.ExecuteSQL(sSQL);
            labRefreshTime.Text = dsTemp.Tables[0].Rows[0]["systime"].ToString();

            // Runs backwards because disposing a box removes it from panelControl.Controls, which
            // would shift the indexes ahead of a forward loop.
            for (int i = panelControl.Controls.Count - 1; i >= 0; i--)
            {
                if (panelControl.Controls[i] is Panel)
                {
                    // Disposing a panel leaves its picture undisposed, so the picture goes first.
                    if (panelControl.Controls[i].BackgroundImage != null) panelControl.Controls[i].BackgroundImage.Dispose();
                    panelControl.Controls[i].Dispose();
                }
            }
            Array.Clear(tControlAdd, 0, tControlAdd.Length);
            Array.Resize(ref tControlAdd, 0);
            // The selection held the disposed boxes, so it is cleared with them.
            Array.Clear(tChooseControl, 0, tChooseControl.Length);
            Array.Resize(ref tChooseControl, 0);
            // b.* brings the stored TOP, LEFT, WIDTH, HEIGHT and IMAGE_NO of each layout row. Save
            // writes back only the boxes shown, so rows left out here, disabled machines or other
            // types when a type filter is set, are not written again.
            sSQL = "select a.machine_code,a.machine_desc,b.*,nvl(e.status_name,:default_status) status_name " +
                    "     ,nvl(c.status_update_time,a.update_time) action_time,d.emp_name,c.status_note " +
                    "     ,f.machine_type_name,c.DOWN_STATUS from  sajet.sys_machine a " +
                    "      ,sajet.g_machine_layout b " +
                    "      ,sajet.g_machine_status c " +
                    "      ,sajet.sys_emp d " +
                    "      ,sajet.sys_machine_status e " +
                    "      ,sajet.sys_machine_type f" +
                    " where a.enabled = 'Y' and b.MACHINE_LOC = :machine_loc " +
                    " and a.machine_id = b.machine_id" +
                    " and b.machine_id = c.machine_id(+) " +
                    " and a.machine_type_id = f.machine_type_id(+) " +
                    " and c.update_userid = d.emp_id(+) " +
                    " and c.current_status_id = e.status_id(+) ";
            object[][] Params = new object[2][];
            Params[0] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "default_status", g_sDefault_Status ?? "" };
            Params[1] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "machine_loc", g_sLoction ?? "" };

            // Empty type text means all types; otherwise only machines whose type name matches
            // exactly are drawn.
            if (editMachineType.Text != "")
            {
                sSQL += "and f.MACHINE_TYPE_NAME = :machine_type ";
                Array.Resize(ref Params, 3);
                Params[2] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "machine_type", editMachineType.Text };
            }

            dsTemp = ClientUtils.ExecuteSQL(sSQL, Params);
            for (int i = 0; i <= dsTemp.Tables[0].Rows.Count - 1; i++)
            {
                // Stored values are picture pixels; ResizeLabel("Chg") turns them into panel
                // pixels to place the box, while DrawMachine copies the row's stored values
                // unchanged into tControlAdd.
                Int32 iTop = Convert.ToInt32(dsTemp.Tables[0].Rows[i]["TOP"].ToString());
                Int32 iLeft = Convert.ToInt32(dsTemp.Tables[0].Rows[i]["LEFT"].ToString());
                Int32 iWidth = Convert.ToInt32(dsTemp.Tables[0].Rows[i]["WIDTH"].ToString());
                Int32 iHeight = Convert.ToInt32(dsTemp.Tables[0].Rows[i]["HEIGHT"].ToString());
                ResizeLabel("Chg", ref iTop, ref iLeft, ref iWidth, ref iHeight);
                DrawMachine(dsTemp.Tables[0].Rows[i], iTop, iLeft, iWidth, iHeight);
            }

            if (chkbRefresh.Checked && timer1.Interval > 0)
                timer1.Enabled = true;

        }

        /// <summary>
        /// Exact, case-sensitive match on the status name; an unknown or empty status gives white.
        /// </summary>
        private Color getStatusColor(string strStatus)
        {
            for (int i = 0; i < m_tStatusColor.Length; i++)
            {
                if (strStatus == m_tStatusColor[i].strStatusName)
                {
                    return Color.FromArgb(m_tStatusColor[i].nRed, m_tStatusColor[i].nGreen, m_tStatusColor[i].nBlue);
                }
            }
            return Color.White;
        }

        /// <summary>
        /// Same lookup for the caption colour; its fallback is also white, so an unknown status
        /// gets white text, on a white box when no picture covers it.
        /// </summary>
        private Color getFontColor(string strStatus)
        {
            for (int i = 0; i < m_tStatusColor.Length; i++)
            {
                if (strStatus == m_tStatusColor[i].strStatusName)
                {
                    return Color.FromArgb(m_tStatusColor[i].nRed_Font, m_tStatusColor[i].nGreen_Font, m_tStatusColor[i].nBlue_Font);
                }
            }
            return Color.White;
        }

        /// <summary>
        /// Creates one box for a query row, appends it to tControlAdd and adds it to panelControl.
        /// The row needs MACHINE_CODE, machine_desc, machine_id, status_name, MACHINE_TYPE_NAME,
        /// status_note, EMP_NAME, action_time, DOWN_STATUS and TOP/LEFT/WIDTH/HEIGHT, and a missing
        /// one throws. The row's coordinates go into tControlAdd as stored, while the panel is
        /// placed at the panel-pixel arguments.
        /// </summary>
        private void DrawMachine(DataRow drRow, Int32 iTop, Int32 iLeft, Int32 iWidth, Int32 iHeight)
        {

            Array.Resize(ref tControlAdd, tControlAdd.Length + 1);
            int iTmp = tControlAdd.Length - 1;
            Panel panel = new Panel();

            tControlAdd[iTmp].LabControl = panel;
            tControlAdd[iTmp].sMachine_Code = drRow["MACHINE_CODE"].ToString();
            tControlAdd[iTmp].sMachine_Desc = drRow["machine_desc"].ToString();
            tControlAdd[iTmp].sMachine_ID = drRow["machine_id"].ToString();
            tControlAdd[iTmp].sMachine_Status = drRow["status_name"].ToString();
            tControlAdd[iTmp].sMachine_Type = drRow["MACHINE_TYPE_NAME"].ToString();
            tControlAdd[iTmp].sNote = drRow["status_note"].ToString();
            tControlAdd[iTmp].sEMP = drRow["EMP_NAME"].ToString();
            tControlAdd[iTmp].sAction_Time = drRow["action_time"].ToString();
            tControlAdd[iTmp].sDown_Status = drRow["DOWN_STATUS"].ToString();
            tControlAdd[iTmp].iTop = Convert.ToInt32(drRow["TOP"].ToString());
            tControlAdd[iTmp].iLeft = Convert.ToInt32(drRow["LEFT"].ToString());
            tControlAdd[iTmp].iWidth = Convert.ToInt32(drRow["WIDTH"].ToString());
            tControlAdd[iTmp].iHeight = Convert.ToInt32(drRow["HEIGHT"].ToString());
            // IMAGE_NO is optional: a missing column throws and an empty value is empty, and both
            // give "N/A", which LoadMachineImage and SetImageNo read as no image number.
            try
            {
                if (!string.IsNullOrEmpty(drRow["IMAGE_NO"].ToString()))
                    tControlAdd[iTmp].sImageNo = drRow["IMAGE_NO"].ToString();
                else
                    tControlAdd[iTmp].sImageNo = "N/A";
            }
            catch
            {
                tControlAdd[iTmp].sImageNo = "N/A";
            }

            // FindArrayMachine, the selection and Modify find boxes by this Name, and
            // changeShowCaptionToolStripMenuItem_Click reads the machine id back from the part
            // before the first "-".
            panel.Name = tControlAdd[iTmp].sMachine_ID + "-" + iTmp.ToString();
            // The machine code in Tag is what selection, delete and the menus read.
            panel.Tag = tControlAdd[iTmp].sMachine_Code;
            panel.Top = iTop;
            panel.Left = iLeft;
            panel.Width = iWidth;
            panel.Height = iHeight;
            panel.BackColor = getStatusColor(tControlAdd[iTmp].sMachine_Status);
            panel.Cursor = Cursors.Hand;
            panel.ContextMenuStrip = contextMenuStrip1;
            // The box and its caption get the same handlers, and each handler maps a caption back
            // to its parent box, so a click anywhere on the box acts the same.
            panel.DoubleClick += new System.EventHandler(MachineLabel_DoubleClick);
            panel.MouseDown += new MouseEventHandler(MachineLabel_MouseDown);
            panel.MouseMove += new MouseEventHandler(label_MouseMove);
            panel.MouseUp += new MouseEventHandler(label_MouseUp);
            // Image.FromFile keeps the file locked until the Image is disposed, which RefreshData
            // and SetImageNo do before replacing a box.
            panel.BackgroundImage = LoadMachineImage(drRow["MACHINE_TYPE_NAME"].ToString(), tControlAdd[iTmp].sMachine_Code, tControlAdd[iTmp].sMachine_Status, tControlAdd[iTmp].sImageNo);
            panel.BackgroundImageLayout = ImageLayout.Stretch;


            // The caption must stay the box's first child: ChooseCtrlStyle, the show/hide caption
            // menu and changeShowCaptionToolStripMenuItem_Click all reach it as Controls[0].
            Label labCaption = new Label();
            labCaption.ForeColor = getFontColor(tControlAdd[iTmp].sMachine_Status);
            labCaption.BackColor = Color.Transparent;
            labCaption.Font = new Font(labCaption.Font.Name, 9, FontStyle.Regular);
            // Empty or MACHINE_CODE shows the code, MACHINE_DESC the description; any other column
            // is read for each box with a query by GetMachineTitle.
            if (string.IsNullOrEmpty(g_sShowField) || g_sShowField == "MACHINE_CODE") labCaption.Text = tControlAdd[iTmp].sMachine_Code;
            else if (g_sShowField == "MACHINE_DESC") labCaption.Text = tControlAdd[iTmp].sMachine_Desc;
            else labCaption.Text = GetMachineTitle(tControlAdd[iTmp].sMachine_ID, g_sShowField);
            labCaption.TextAlign = ContentAlignment.MiddleCenter;
            labCaption.Name = "lab" + tControlAdd[iTmp].sMachine_Code;
            labCaption.Dock = System.Windows.Forms.DockStyle.Top;
            labCaption.Visible = g_bShowText;
            labCaption.DoubleClick += new System.EventHandler(MachineLabel_DoubleClick);
            labCaption.MouseDown += new MouseEventHandler(MachineLabel_MouseDown);
            labCaption.MouseMove += new MouseEventHandler(label_MouseMove);
            labCaption.MouseUp += new MouseEventHandler(label_MouseUp);

            panel.Controls.Add(labCaption);

            // The tooltip gathers every field of the box, with each heading passed through
            // SetLanguage.
            string sToolTip = SajetClass.SajetCommon.SetLanguage("Code") + ": " + tControlAdd[iTmp].sMachine_Code + Environment.NewLine
                            + SajetClass.SajetCommon.SetLanguage("Desc") + ": " + tControlAdd[iTmp].sMachine_Desc + Environment.NewLine
                            + SajetClass.SajetCommon.SetLanguage("Machine Type") + ": " + tControlAdd[iTmp].sMachine_Type + Environment.NewLine
                            + SajetClass.SajetCommon.SetLanguage("Status") + ": " + tControlAdd[iTmp].sMachine_Status + Environment.NewLine
                            + SajetClass.SajetCommon.SetLanguage("Time") + ": " + tControlAdd[iTmp].sAction_Time + Environment.NewLine
                            + SajetClass.SajetCommon.SetLanguage("Emp") + ": " + tControlAdd[iTmp].sEMP + Environment.NewLine
                            + SajetClass.SajetCommon.SetLanguage("Note") + ": " + tControlAdd[iTmp].sNote + Environment.NewLine
                            + SajetClass.SajetCommon.SetLanguage("Image No") + ": " + tControlAdd[iTmp].sImageNo;


            toolTip1.SetToolTip(panel, sToolTip);
            panelControl.Controls.Add(panel);
        }

        /// <summary>
        /// Reads the column named by sShowField from the machine's SYS_MACHINE row, or gives ""
        /// when the id matches no row. It uses its own local DataSet but still overwrites the
        /// shared sSQL.
        /// </summary>
        private string GetMachineTitle(string sMachineID, string sShowField)
        {
            string strRes = "";
            sSQL = "Select * from sajet.sys_machine where machine_id = :machine_id ";
            object[][] Params = new object[1][];
            Params[0] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "machine_id", sMachineID };
            DataSet dsTemp = ClientUtils.ExecuteSQL(sSQL, Params);

            if (dsTemp.Tables[0].Rows.Count > 0)
            {
                strRes = dsTemp.Tables[0].Rows[0][sShowField].ToString();
            }
            return strRes;
        }

        /// <summary>
        /// Picks the most specific picture under &lt;startup&gt;\&lt;exe name&gt;\ImageMachine and
        /// falls back step by step, returning null when even Default.jpg is missing. For machine
        /// M01 of type T in status RUN with image number 2 the order is M01-RUN-2.jpg, T-RUN-2.jpg,
        /// M01-RUN.jpg, T-RUN.jpg, Default-RUN.jpg, Default.jpg.
        /// </summary>
        private System.Drawing.Image LoadMachineImage(string sMachineType, string sMachine, string sStatus, string sImgNo)
        {

            string sImagePath = Application.StartupPath + "\\" + g_sExeName + "\\ImageMachine";
            string sImageFile = "";
            bool bImgFileExist = false;
            // Numbered names are tried only for a real number; "N/A" or empty goes straight to the
            // unnumbered names.
            if (!string.IsNullOrEmpty(sImgNo) && sImgNo != "N/A")
            {
                sImageFile = sImagePath + "\\" + sMachine + "-" + sStatus + "-" + sImgNo + ".jpg";

                if (!File.Exists(sImageFile))
                {
                    sImageFile = sImagePath + "\\" + sMachineType + "-" + sStatus + "-" + sImgNo + ".jpg";
                }
                bImgFileExist = File.Exists(sImageFile);
            }
            // When neither numbered file exists, the search goes on with the unnumbered machine
            // name.
            if (!bImgFileExist)
            {
                sImageFile = sImagePath + "\\" + sMachine + "-" + sStatus + ".jpg";
            }

            if (!File.Exists(sImageFile))
            {
                sImageFile = sImagePath + "\\" + sMachineType + "-" + sStatus + ".jpg";
            }

            if (!File.Exists(sImageFile))
                sImageFile = sImagePath + "\\Default-" + sStatus + ".jpg";

            if (!File.Exists(sImageFile))
                sImageFile = sImagePath + "\\Default.jpg";
            if (!File.Exists(sImageFile))
                return null;
            return Image.FromFile(sImageFile);

        }


        /// <summary>
        /// Editing is allowed from privilege level 1 up; the tool, delete and modify menu items
        /// follow btnUpdate, whose Enabled state also gates rubber-band drawing in
        /// panelControl_MouseDown. Disabling it first leaves editing off if GetPrivilege throws.
        /// </summary>
        public void check_privilege()
        {
            btnUpdate.Enabled = false;
            Int32 iPrivilege = ClientUtils.GetPrivilege(g_sUserID, g_sFunction, g_sProgram);
            btnUpdate.Enabled = iPrivilege >= 1;
            MenuItemTool.Enabled = btnUpdate.Enabled;
            deleteToolStripMenuItem.Enabled = btnUpdate.Enabled;
            ModifyToolStripMenuItem.Enabled = btnUpdate.Enabled;


        }

        /// <summary>
        /// Copies the session values from ClientUtils into the fields used for privilege checks,
        /// picture paths and uploads.
        /// </summary>
        private void Initial_Form()
        {
            g_sUserID = ClientUtils.UserPara1;
            g_sProgram = ClientUtils.fProgramName;
            g_sFunction = ClientUtils.fFunctionName;
            // The project name becomes part of the folder for machine pictures in
            // LoadMachineImage.
            g_sExeName = ClientUtils.fCurrentProject;

            panel2.BackgroundImage = ClientUtils.LoadImage(@"ImgFilter.jpg");
            panel2.BackgroundImageLayout = ImageLayout.Stretch;
            this.BackgroundImage = ClientUtils.LoadImage(@"ImgMain.jpg");
            this.BackgroundImageLayout = ImageLayout.Stretch;
            // contextMenuStrip1 is attached to panelControl only for the SetLanguageControl call
            // and detached right after, so the drawing area ends up with no context menu; boxes
            // get contextMenuStrip1 in DrawMachine.
            panelControl.ContextMenuStrip = contextMenuStrip1;

            SajetClass.SajetCommon.SetLanguageControl(this);
            panelControl.ContextMenuStrip = null;
        }

        /// <summary>
        /// Order matters: the arrays must exist and the status colours be loaded before any box is
        /// drawn, and selecting the only location at the end raises combLocation_TextChanged, which
        /// draws the boxes.
        /// </summary>
        private void fMain_Load(object sender, EventArgs e)
        {
            Initial_Form();
            this.Text = this.Text + " (" + SajetClass.SajetCommon.g_sFileVersion + ")";

            check_privilege();
            // The arrays start empty rather than null because the mouse handlers, Save and the
            // styling code all read Length.
            tChooseControl = new TControlData[0];
            tControlAdd = new TControl[0];
            MenuItemTool.Checked = false;
            // The tool panel starts hidden; MenuItemTool and btnUpdate toggle it.
            panelTool.Visible = MenuItemTool.Checked;

            #region Color Of Status
            sSQL = "Select status_name,status_color,font_color,Default_Status  from sajet.sys_machine_status";
            dsTemp = ClientUtils.ExecuteSQL(sSQL);

            m_tStatusColor = new TStatusColor[dsTemp.Tables[0].Rows.Count];
            for (int i = 0; i < dsTemp.Tables[0].Rows.Count; i++)
            {
                string sStatus = dsTemp.Tables[0].Rows[i]["status_name"].ToString();
                string sBkgColor = dsTemp.Tables[0].Rows[i]["status_color"].ToString();
                string sFontColor = dsTemp.Tables[0].Rows[i]["font_color"].ToString();
                // Colour columns are "r,g,b" text, so "255,0,0" gives red; a value with fewer than
                // three parts or a non-number throws and ends the load there.
                string[] sColor = sBkgColor.Split(new Char[] { ',' });
                m_tStatusColor[i].strStatusName = sStatus;
                m_tStatusColor[i].nRed = Int32.Parse(sColor[0]);
                m_tStatusColor[i].nGreen = Int32.Parse(sColor[1]);
                m_tStatusColor[i].nBlue = Int32.Parse(sColor[2]);

                sColor = sFontColor.Split(new Char[] { ',' });
                m_tStatusColor[i].nRed_Font = Int32.Parse(sColor[0]);
                m_tStatusColor[i].nGreen_Font = Int32.Parse(sColor[1]);
                m_tStatusColor[i].nBlue_Font = Int32.Parse(sColor[2]);


                // One legend label per status, in its own colours, inside panelColor.
                Label labColor = new Label();
                labColor.Name = "LabColor" + Convert.ToString(i + 1);
                labColor.Text = sStatus;
                labColor.BackColor = Color.FromArgb(m_tStatusColor[i].nRed, m_tStatusColor[i].nGreen, m_tStatusColor[i].nBlue);
                labColor.ForeColor = Color.FromArgb(m_tStatusColor[i].nRed_Font, m_tStatusColor[i].nGreen_Font, m_tStatusColor[i].nBlue_Font);
                labColor.Font = new Font(labColor.Font.Name, 11, FontStyle.Bold);
                labColor.AutoSize = true;
                labColor.Dock = DockStyle.Left;
                labColor.TextAlign = ContentAlignment.MiddleCenter;
                panelColor.Controls.Add(labColor);

                // Each row marked 'Y' overwrites the default, so the last marked row wins.
                if (dsTemp.Tables[0].Rows[i]["Default_Status"].ToString() == "Y")
                    g_sDefault_Status = dsTemp.Tables[0].Rows[i]["status_name"].ToString();

            }
            #endregion

            Show_MachineLoc();
            // With exactly one location it is selected at once; with several nothing is drawn
            // until the user picks one.
            if (combLocation.Items.Count == 1) combLocation.SelectedIndex = 0;
            // Loading the first location counts as no change.
            g_bChange = false;
            m_pen = new Pen(Color.Red, 1);
            m_pen.DashStyle = DashStyle.Dash;

            panelControl.BackgroundImageLayout = ImageLayout.Stretch;

            toolTip1.SetToolTip(btnL, SajetClass.SajetCommon.SetLanguage("Left Align"));
            toolTip1.SetToolTip(btnR, SajetClass.SajetCommon.SetLanguage("Right Align"));
            toolTip1.SetToolTip(btnT, SajetClass.SajetCommon.SetLanguage("Top Align"));
            toolTip1.SetToolTip(btnB, SajetClass.SajetCommon.SetLanguage("Bottom Align"));
            toolTip1.SetToolTip(btnSize, SajetClass.SajetCommon.SetLanguage("Same Size"));
            toolTip1.SetToolTip(btnNew, SajetClass.SajetCommon.SetLanguage("New Machine"));
            toolTip1.SetToolTip(btnChoose, SajetClass.SajetCommon.SetLanguage("Choose"));
            toolTip1.SetToolTip(btnSave, SajetClass.SajetCommon.SetLanguage("Save"));
            toolTip1.SetToolTip(btnDelete, SajetClass.SajetCommon.SetLanguage("Delete Location"));
            toolTip1.SetToolTip(btnLoad, SajetClass.SajetCommon.SetLanguage("Load"));
        }

        /// <summary>
        /// Lists each location that has box rows or a stored picture once, sorted; the UNION also
        /// drops names present in both tables. Save and Delete call it again so the list follows
        /// the database.
        /// </summary>
        private void Show_MachineLoc()
        {
            combLocation.Items.Clear();
            sSQL = "Select distinct machine_loc from sajet.g_machine_layout union " +
                    "Select distinct machine_loc from sajet.g_machine_layout_file " +
                    "order by machine_loc ";
            dsTemp = ClientUtils.ExecuteSQL(sSQL);
            for (int i = 0; i <= dsTemp.Tables[0].Rows.Count - 1; i++)
            {
                combLocation.Items.Add(dsTemp.Tables[0].Rows[i]["machine_loc"].ToString());
            }
        }



        #region Finish

        /// <summary>
        /// Runs on every text change, including each typed character and the clearing done by
        /// btnDelete_Click. ConfirmClose runs before g_sLoction is updated, so an accepted save
        /// writes the boxes under the location being left, and g_sLoadFile is emptied so the old
        /// location's picture is not uploaded for the new one.
        /// </summary>
        private void combLocation_TextChanged(object sender, EventArgs e)
        {
            ConfirmClose();
            g_sLoadFile = "";
            g_sLoction = combLocation.Text;
            // The background is released so its file is unlocked before DownLoad_File overwrites
            // it.
            Release_Picture();
            sSQL = "Select FILE_NAME from sajet.G_MACHINE_LAYOUT_FILE Where machine_loc = :machine_loc ";
            object[][] Params = new object[1][];
            Params[0] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "machine_loc", g_sLoction };
            dsTemp = ClientUtils.ExecuteSQL(sSQL, Params);
            if (dsTemp.Tables[0].Rows.Count > 0)
            {
                // The picture is downloaded on every location change, overwriting the local copy,
                // and then loaded from it; a file that is not a readable image leaves the
                // background empty, and ResizeLabel then leaves the boxes unscaled.
                DownLoad_File(g_sLoction);
                string sFile = g_sLocalPath + @"\" + ClientUtils.fCurrentProject + @"\" + dsTemp.Tables[0].Rows[0]["FILE_NAME"].ToString();
                if (File.Exists(sFile))
                {
                    try
                    {
                        g_sLoadFile = sFile;
                        panelControl.BackgroundImage = Image.FromFile(sFile);
                    }
                    catch
                    {
                        panelControl.BackgroundImage = null;
                    }
                }
            }
            // RefreshData must follow the background change, because ResizeLabel scales the boxes
            // by the picture's size.
            RefreshData();
            // A freshly loaded location counts as unchanged.
            g_bChange = false;
        }

        /// <summary>
        /// Asks only once: the flag is cleared before the question, so after a No a later call does
        /// not ask again. Yes runs btnSave_Click, which saves under g_sLoction.
        /// </summary>
        private void ConfirmClose()
        {
            if (g_bChange)
            {
                g_bChange = false;
                // When no location was taken from the combo yet, its current text is used.
                if (string.IsNullOrEmpty(g_sLoction)) g_sLoction = combLocation.Text;
                string sMsg = SajetClass.SajetCommon.SetLanguage("Layout had Changed,Save", 1) + " ?";
                string sLoc = SajetClass.SajetCommon.SetLanguage("Location : ", 1);
                string sSaveChg = sMsg + Environment.NewLine + sLoc + g_sLoction;

                if (SajetClass.SajetCommon.Show_Message(sSaveChg, 2) == DialogResult.Yes)
                {
                    btnSave_Click(btnSave, EventArgs.Empty);

                }
            }

        }

        /// <summary>
        /// Writes the stored picture blob of a location to
        /// &lt;startup&gt;\&lt;project&gt;\FILE_NAME. A null blob reads as "" and yields a
        /// zero-byte file. The background is released first because Image.FromFile keeps the file
        /// locked, and WriteAllBytes would fail on it.
        /// </summary>
        private void DownLoad_File(string sLoc)
        {
            Release_Picture();
            sSQL = "Select LAYOUT_FILE,FILE_NAME from SAJET.G_MACHINE_LAYOUT_FILE Where MACHINE_LOC = :machine_loc ";
            object[][] Params = new object[1][];
            Params[0] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "machine_loc", sLoc ?? "" };
            dsTemp = ClientUtils.ExecuteSQL(sSQL, Params);
            if (dsTemp.Tables[0].Rows.Count > 0)
            {
                string sLocation = g_sLocalPath + @"\" + ClientUtils.fCurrentProject + @"\" + dsTemp.Tables[0].Rows[0]["FILE_NAME"].ToString();
                Byte[] buffer = new Byte[0];
                DataRow dRow = dsTemp.Tables[0].Rows[0];
                if (!dsTemp.Tables[0].Rows[0]["LAYOUT_FILE"].ToString().Equals(""))
                {
                    buffer = (Byte[])dRow["LAYOUT_FILE"];
                }
                File.WriteAllBytes(sLocation, buffer);
            }
        }

        /// <summary>
        /// Replaces the location's layout rows wholesale: every row of g_sLoction is deleted, then
        /// one row is inserted for each tControlAdd entry with its picture-pixel coordinates as
        /// text. With no boxes on the panel it stops after the delete, so saving an empty layout
        /// clears the location, with no picture upload and no message.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The check reads the combo text while the rows go under g_sLoction; the two agree
            // except during ConfirmClose, when g_sLoction still names the location being left.
            if (combLocation.Text == "")
            {
                SajetClass.SajetCommon.Show_Message("Location is Empty", 0);
                return;
            }
            else
            {
                sSQL = "Delete sajet.g_machine_layout where MACHINE_LOC = :machine_loc ";
                object[][] DelParams = new object[1][];
                DelParams[0] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "machine_loc", g_sLoction ?? "" };
                dsTemp = ClientUtils.ExecuteSQL(sSQL, DelParams);
                g_bChange = false;
                if (panelControl.Controls.Count == 0)
                {
                    return;
                }

                for (int i = 0; i <= tControlAdd.Length - 1; i++)
                {
                    string sMachine_ID = tControlAdd[i].sMachine_ID;
                    string sMachine_Code = tControlAdd[i].sMachine_Code;
                    Int32 iTop = tControlAdd[i].iTop;
                    Int32 iLeft = tControlAdd[i].iLeft;
                    Int32 iWidth = tControlAdd[i].iWidth;
                    Int32 iHeight = tControlAdd[i].iHeight;
                    string sImageNo = tControlAdd[i].sImageNo;
                    sSQL = "Insert into sajet.g_machine_layout (machine_ID,Left,Width,Top,Height,machine_loc,IMAGE_NO) values " +
                                    "(:machine_id,:pos_left,:pos_width,:pos_top,:pos_height,:machine_loc,:image_no)";
                    object[][] Params = new object[7][];
                    Params[0] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "machine_id", sMachine_ID ?? "" };
                    Params[1] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "pos_left", iLeft.ToString() };
                    Params[2] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "pos_width", iWidth.ToString() };
                    Params[3] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "pos_top", iTop.ToString() };
                    Params[4] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "pos_height", iHeight.ToString() };
                    Params[5] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "machine_loc", g_sLoction ?? "" };
                    Params[6] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "image_no", sImageNo ?? "" };
                    dsTemp = ClientUtils.ExecuteSQL(sSQL, Params);
                }
                // Upload happens only when a picture was downloaded or loaded for this location.
                bool bUpload_OK = true;
                //Save picture
                if (!string.IsNullOrEmpty(g_sLoadFile))
                {
                    if (!Upload_File(g_sLoadFile)) bUpload_OK = false;
                }
                g_bChange = false;
                // Reloads the list so a newly saved location name appears.
                Show_MachineLoc();
                // "Save OK" shows only when the upload worked or was not needed; a failed upload
                // has already shown its error.
                if (bUpload_OK) SajetClass.SajetCommon.Show_Message("Save OK", -1);
            }
        }

        /// <summary>
        /// Stores sFile as the picture of g_sLoction. The old row is deleted first so the location
        /// keeps one picture row, then the bytes are inserted as a Blob with the user and the
        /// database time. An error while reading or inserting is shown and returns false.
        /// </summary>
        private bool Upload_File(string sFile)
        {
            sSQL = "Delete SAJET.G_MACHINE_LAYOUT_FILE Where MACHINE_LOC = :MACHINE_LOC ";
            object[][] DelParams = new object[1][];
            DelParams[0] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "MACHINE_LOC", g_sLoction ?? "" };
            dsTemp = ClientUtils.ExecuteSQL(sSQL, DelParams);

            String sFileName = Path.GetFileName(sFile);
            try
            {
                FileStream str = new FileStream(sFile, FileMode.OpenOrCreate, FileAccess.Read);
                byte[] dfData = new byte[str.Length];
                str.Read(dfData, 0, Convert.ToInt32(str.Length));
                str.Close();

                object[][] Params = new object[4][];
                sSQL = "insert into sajet.G_MACHINE_LAYOUT_FILE (MACHINE_LOC, FILE_NAME,LAYOUT_FILE,UPDATE_USERID,UPDATE_TIME) " +
                      " VALUES (:MACHINE_LOC, :FILE_NAME,:LAYOUT_FILE,:UPDATE_USERID,SYSDATE) ";
                Params[0] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "MACHINE_LOC", g_sLoction };
                Params[1] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "FILE_NAME", sFileName };
                Params[2] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.Blob, "LAYOUT_FILE", dfData };
                Params[3] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "UPDATE_USERID", g_sUserID };
                dsTemp = ClientUtils.ExecuteSQL(sSQL, Params);
            }
            catch (Exception ex)
            {
                SajetClass.SajetCommon.Show_Message(ex.ToString(), 1);
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Only the text after the last dot is checked and must be exactly JPG or jpg, so photo.Jpg
        /// or a name without a dot is refused. The background is released before the check, so a
        /// refused file still leaves the area without a picture. An accepted file becomes
        /// g_sLoadFile and is uploaded at the next Save; boxes already shown are not rescaled.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Release_Picture();
                string sFile = openFileDialog1.FileName;
                string[] sSplit = sFile.Split(new Char[] { '.' });
                if (sSplit[sSplit.Length - 1] != "JPG" && sSplit[sSplit.Length - 1] != "jpg")
                {
                    string sMsg = SajetClass.SajetCommon.SetLanguage("Wrong DataType") + " : " + sSplit[sSplit.Length - 1];
                    SajetClass.SajetCommon.Show_Message(sMsg, 1);
                    return;
                }
                panelControl.BackgroundImage = Image.FromFile(sFile);
                g_sLoadFile = sFile;
            }
        }

        /// <summary>
        /// Disposing unlocks the picture file, and clearing the property keeps the panel from
        /// holding a disposed image.
        /// </summary>
        private void Release_Picture()
        {
            if (panelControl.BackgroundImage != null)
            {
                panelControl.BackgroundImage.Dispose();
                panelControl.BackgroundImage = null;
            }
        }

        /// <summary>
        /// Also the ValueChanged handler of editRefreshTime, so changing the minutes while auto
        /// refresh is on restarts the timer with the new period.
        /// </summary>
        private void chkbRefresh_CheckedChanged(object sender, EventArgs e)
        {

            timer1.Enabled = false;
            if (chkbRefresh.Checked && timer1.Interval > 0)
            {
                // The value is minutes: 5 gives 300000 ms, and the box's maximum of 300 gives
                // 18000000, well inside Int32.
                timer1.Interval = 60000 * (Int32)editRefreshTime.Value;
                timer1.Enabled = true;
            }
        }

        /// <summary>
        /// After a Yes, deletes the stored picture and every layout row of g_sLoction at once,
        /// without waiting for Save.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (combLocation.Text == "")
            {
                SajetClass.SajetCommon.Show_Message("Location is Empty", 0);
                return;
            }
            else
            {
                string sMsg = SajetClass.SajetCommon.SetLanguage("Delete Location") + " ?" + Environment.NewLine + g_sLoction;
                if (SajetClass.SajetCommon.Show_Message(sMsg, 2) != DialogResult.Yes) return;
                object[][] Params = new object[1][];
                Params[0] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "machine_loc", g_sLoction ?? "" };
                sSQL = "Delete SAJET.G_MACHINE_LAYOUT_FILE Where MACHINE_LOC = :machine_loc ";
                dsTemp = ClientUtils.ExecuteSQL(sSQL, Params);
                sSQL = "Delete SAJET.G_MACHINE_LAYOUT Where MACHINE_LOC = :machine_loc ";
                dsTemp = ClientUtils.ExecuteSQL(sSQL, Params);
                Show_MachineLoc();
                // Clearing the text raises combLocation_TextChanged, which empties the drawing
                // area.
                combLocation.Text = "";
            }
        }

        /// <summary>
        /// The sender is mapped to its box, but queryToolStripMenuItem_Click does not read it; the
        /// query uses g_sChooseMachine, which the MouseDown before the double click has already
        /// set.
        /// </summary>
        private void MachineLabel_DoubleClick(object sender, EventArgs e)
        {
            object o = null;
            if (sender is Label)
                o = ((Label)sender).Parent;
            else
                o = sender;
            queryToolStripMenuItem_Click(o, EventArgs.Empty);
        }

        /// <summary>
        /// Returns the index of the first entry whose box Name equals sChooseName, or -1. The
        /// argument's type only picks which field to search; the fields tChooseControl and
        /// tControlAdd are searched, not the argument.
        /// </summary>
        private Int32 FindArrayMachine(object objArray, string sChooseName)
        {
            Int32 iRes = -1;
            if (objArray is TControlData[])
            {
                for (Int32 i = 0; i <= tChooseControl.Length - 1; i++)
                {
                    if (tChooseControl[i].LabControl.Name == sChooseName)
                    {
                        iRes = i;
                        break;
                    }
                }
            }
            else
            {
                for (Int32 i = 0; i <= tControlAdd.Length - 1; i++)
                {
                    if (tControlAdd[i].LabControl.Name == sChooseName)
                    {
                        iRes = i;
                        break;
                    }
                }
            }

            return iRes;
        }
        #region Choice

        /// <summary>
        /// Updates the selection for a press on a box or its caption, makes the pressed box the
        /// base and arms a drag on the left button. Example: clicking A gives [A], base A; a
        /// Ctrl-click on B gives [A,B], base A; a plain click on C then gives [A,B,C], base C,
        /// because a selection of two or more is only extended. Only a plain click with one box
        /// selected, or a click on empty space, replaces it.
        /// </summary>
        private void MachineLabel_MouseDown(object sender, MouseEventArgs e)
        {

            Panel panelTmp = null;
            if (sender is Label)
            {
                g_sChooseLabelName = ((Label)sender).Parent.Name;
                g_sChooseMachine = ((Label)sender).Parent.Tag.ToString();
                panelTmp = (Panel)((Label)sender).Parent;
            }
            else if (sender is Panel)
            {
                g_sChooseLabelName = ((Panel)sender).Name;
                g_sChooseMachine = ((Panel)sender).Tag.ToString();
                panelTmp = (Panel)sender;
            }
            // An empty selection first takes the pressed box, so the Ctrl branch below finds it
            // and adds nothing.
            if (tChooseControl.Length == 0)
            {
                Array.Clear(tChooseControl, 0, tChooseControl.Length);
                Array.Resize(ref tChooseControl, 1);
                tChooseControl[0].LabControl = panelTmp;
                tChooseControl[0].sMachine_Code = g_sChooseMachine;
            }

            if (Control.ModifierKeys == Keys.Control || tChooseControl.Length > 1)
            {
                Int32 iTmp = FindArrayMachine(tChooseControl, g_sChooseLabelName);
                if (iTmp == -1)
                {
                    Array.Resize(ref tChooseControl, tChooseControl.Length + 1);
                    tChooseControl[tChooseControl.Length - 1].LabControl = panelTmp;
                    tChooseControl[tChooseControl.Length - 1].sMachine_Code = g_sChooseMachine;
                }

                // With Ctrl held the base stays the first selected box, which the align buttons
                // then use.
                if (Control.ModifierKeys == Keys.Control)
                {
                    g_sChooseLabelName = tChooseControl[0].LabControl.Name;
                    g_sChooseMachine = tChooseControl[0].LabControl.Tag.ToString();
                }
            }
            else
            {
                Array.Clear(tChooseControl, 0, tChooseControl.Length);
                Array.Resize(ref tChooseControl, 1);
                tChooseControl[0].LabControl = panelTmp;
                tChooseControl[0].sMachine_Code = g_sChooseMachine;
            }

            // Under Mono a border change recreates the box's window, and the button up goes to the
            // old one. The drag then starts only when the window is still the same.
            IntPtr hBox = panelTmp.Handle;
            ChooseCtrlStyle();

            if (e.Button == MouseButtons.Left && panelTmp.Handle == hBox)
            {
                m_ptStart = new Point(e.X, e.Y);
                ismousedown = true;
            }
        }

        /// <summary>
        /// Removes the selected boxes from the screen and from tControlAdd only; the database keeps
        /// them until the next Save. Each selected code removes the first tControlAdd entry with
        /// that code and shifts the later entries down one place.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sMsg = SajetClass.SajetCommon.SetLanguage("Delete Picture") + " ?" + Environment.NewLine + SajetClass.SajetCommon.SetLanguage("Machine Code") + " : " + g_sChooseMachine;
            // A multiple selection gets a count in the question instead of one machine code.
            if (tChooseControl.Length > 1)
            {
                sMsg = SajetClass.SajetCommon.SetLanguage("Delete Choose Machine") + " ?" + Environment.NewLine +
                       SajetClass.SajetCommon.SetLanguage("Total") + ":" + tChooseControl.Length.ToString();
            }

            if (SajetClass.SajetCommon.Show_Message(sMsg, 2) != DialogResult.Yes) return;

            for (int i = 0; i <= tChooseControl.Length - 1; i++)
            {
                string sCodeTmp = tChooseControl[i].sMachine_Code;
                for (int j = 0; j <= tControlAdd.Length - 1; j++)
                {
                    if (tControlAdd[j].sMachine_Code == sCodeTmp)
                    {
                        for (int t = j; t <= tControlAdd.Length - 2; t++)
                        {
                            tControlAdd[t] = tControlAdd[t + 1];
                        }
                        Array.Clear(tControlAdd, tControlAdd.Length - 1, 1);
                        Array.Resize(ref tControlAdd, tControlAdd.Length - 1);
                        break;
                    }
                }
                // Disposing the box also removes it from panelControl.
                tChooseControl[i].LabControl.Dispose();
            }
            Array.Clear(tChooseControl, 0, tChooseControl.Length);
            Array.Resize(ref tChooseControl, 0);
            g_bChange = true;
            this.Refresh();
        }

        /// <summary>
        /// The flag also sets the caption visibility of boxes drawn later by DrawMachine.
        /// </summary>
        private void showHideCaptionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            g_bShowText = !g_bShowText;
            for (int i = 0; i <= panelControl.Controls.Count - 1; i++)
            {
                if (panelControl.Controls[i] is Panel)
                {
                    panelControl.Controls[i].Controls[0].Visible = g_bShowText;
                }
            }
        }

        /// <summary>
        /// Opens the machine query screen for g_sChooseMachine and runs its query at once; the
        /// sender is not used.
        /// </summary>
        private void queryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MachineQuerydll.fMain fMachine = new MachineQuerydll.fMain();
            fMachine.txtMachineCode.Text = g_sChooseMachine;
            fMachine.Show();
            fMachine.btnQuery_Click(fMachine.btnQuery, EventArgs.Empty);
        }

        /// <summary>
        /// Moves only the box under the mouse, not the rest of the selection. The mouse point is in
        /// the box's own coordinates, so its offset from the press point is the distance to move:
        /// pressed at (10,5) in a box at (100,50), a move to (14,5) puts the box at (104,50), and
        /// the pointer is again at (10,5) inside it. The result is clamped so the box stays inside
        /// panelControl.
        /// </summary>
        private void label_MouseMove(object sender, MouseEventArgs e)
        {
            if (ismousedown)
            {
                Panel panelTmp = null;
                if (sender is Label)
                {
                    panelTmp = (Panel)((Label)sender).Parent;
                }
                else if (sender is Panel)
                {
                    panelTmp = (Panel)sender;
                }
                m_ptEnd = new Point(e.X, e.Y);
                m_ptLabPos = panelTmp.Location;
                m_ptLabPos.Offset(-(m_ptStart.X - m_ptEnd.X), -(m_ptStart.Y - m_ptEnd.Y));
                if (m_ptLabPos.X < 0) m_ptLabPos.X = 0;
                if (m_ptLabPos.Y < 0) m_ptLabPos.Y = 0;
                if (m_ptLabPos.X + panelTmp.Size.Width > panelControl.Size.Width) m_ptLabPos.X = panelControl.Size.Width - panelTmp.Size.Width;
                if (m_ptLabPos.Y + panelTmp.Size.Height > panelControl.Size.Height) m_ptLabPos.Y = panelControl.Size.Height - panelTmp.Size.Height;
                // A box that moves changes the layout, so leaving the location or the screen asks
                // to save it.
                if (m_ptLabPos != panelTmp.Location) g_bChange = true;
                panelTmp.Location = m_ptLabPos;
            }
        }

        /// <summary>
        /// After a left release, the box's panel position and size are turned back into picture
        /// pixels and stored in its tControlAdd entry, so Save and later resizes use the new place.
        /// With a 2000-pixel-wide picture on a 1000-pixel panel, Left 104 is stored as 208. A box
        /// missing from tControlAdd is left alone.
        /// </summary>
        private void label_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ismousedown = false;
                Panel panelTmp = null;
                if (sender is Label)
                {
                    panelTmp = (Panel)((Label)sender).Parent;
                }
                else if (sender is Panel)
                {
                    panelTmp = (Panel)sender;
                }
                string sLabelName = panelTmp.Name;
                Int32 iTmp = FindArrayMachine(tControlAdd, sLabelName);

                if (iTmp > -1)
                {
                    Int32 iTop = tControlAdd[iTmp].LabControl.Top;
                    Int32 iLeft = tControlAdd[iTmp].LabControl.Left;
                    Int32 iWidth = tControlAdd[iTmp].LabControl.Width;
                    Int32 iHeight = tControlAdd[iTmp].LabControl.Height;
                    ResizeLabel("Ori", ref iTop, ref iLeft, ref iWidth, ref iHeight);
                    tControlAdd[iTmp].iTop = iTop;
                    tControlAdd[iTmp].iLeft = iLeft;
                    tControlAdd[iTmp].iWidth = iWidth;
                    tControlAdd[iTmp].iHeight = iHeight;
                }
            }
        }
        #endregion

        private void fMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A changed layout is offered for saving before the screen goes, as on leaving a
            // location.
            ConfirmClose();
            // Disposing the background unlocks its file.
            Release_Picture();
        }

        /// <summary>
        /// Edits the base box's position and size in panel pixels through fLocate; the values go
        /// straight onto the panel and are then stored in picture pixels by NewLocation.
        /// Controls[name] finds the box by the Name set in DrawMachine.
        /// </summary>
        private void ModifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fLocate fLocation = new fLocate();
            fLocation.numTop.Value = panelControl.Controls[g_sChooseLabelName].Top;
            fLocation.numLeft.Value = panelControl.Controls[g_sChooseLabelName].Left;
            fLocation.numWidth.Value = panelControl.Controls[g_sChooseLabelName].Width;
            fLocation.numHeight.Value = panelControl.Controls[g_sChooseLabelName].Height;
            fLocation.lablMachine.Text = g_sChooseMachine;
            if (fLocation.ShowDialog() == DialogResult.OK)
            {
                Int32 iTop = (Int32)fLocation.numTop.Value;
                Int32 iLeft = (Int32)fLocation.numLeft.Value;
                Int32 iWidth = (Int32)fLocation.numWidth.Value;
                Int32 iHeight = (Int32)fLocation.numHeight.Value;
                panelControl.Controls[g_sChooseLabelName].Top = iTop;
                panelControl.Controls[g_sChooseLabelName].Left = iLeft;
                panelControl.Controls[g_sChooseLabelName].Width = iWidth;
                panelControl.Controls[g_sChooseLabelName].Height = iHeight;
                g_bChange = true;
                NewLocation(g_sChooseLabelName, iTop, iLeft, iWidth, iHeight);
            }
            // The dialog is disposed whichever way it closed.
            fLocation.Dispose();
        }

        /// <summary>
        /// Converts panel-pixel values to picture pixels and stores them in the box's tControlAdd
        /// entry; a name not in tControlAdd changes nothing.
        /// </summary>
        private void NewLocation(string sLabelName, Int32 iTop, Int32 iLeft, Int32 iWidth, Int32 iHeight)
        {
            Int32 iTmp = FindArrayMachine(tControlAdd, sLabelName);

            if (iTmp > -1)
            {
                ResizeLabel("Ori", ref iTop, ref  iLeft, ref  iWidth, ref iHeight);
                tControlAdd[iTmp].iTop = iTop;
                tControlAdd[iTmp].iLeft = iLeft;
                tControlAdd[iTmp].iWidth = iWidth;
                tControlAdd[iTmp].iHeight = iHeight;
            }
        }

        /// <summary>
        /// Aligns every selected box to the base box named by g_sChooseLabelName; the base must be
        /// among the selection. Bottom and right alignment keep each box's own size: with the
        /// base's bottom at 200, a box 30 high gets Top 170.
        /// </summary>
        private void ReLocation(string sType)
        {
            // With one box or none selected there is nothing to align to.
            if (tChooseControl.Length <= 1) return;

            Int32 iTmp = FindArrayMachine(tChooseControl, g_sChooseLabelName);
            if (iTmp == -1)
            {
                SajetClass.SajetCommon.Show_Message("Choose Base Machine", 0);
                return;
            }

            Panel labTmp = tChooseControl[iTmp].LabControl;
            if (sType == "T")
            {
                for (int i = 0; i <= tChooseControl.Length - 1; i++)
                {
                    tChooseControl[i].LabControl.Top = labTmp.Top;
                }
            }
            else if (sType == "B")
            {
                for (int i = 0; i <= tChooseControl.Length - 1; i++)
                {
                    tChooseControl[i].LabControl.Top = labTmp.Bottom - tChooseControl[i].LabControl.Height;
                }
            }
            else if (sType == "L")
            {
                for (int i = 0; i <= tChooseControl.Length - 1; i++)
                {
                    tChooseControl[i].LabControl.Left = labTmp.Left;
                }
            }
            else if (sType == "R")
            {
                for (int i = 0; i <= tChooseControl.Length - 1; i++)
                {
                    tChooseControl[i].LabControl.Left = labTmp.Right - tChooseControl[i].LabControl.Width;
                }
            }
            else if (sType == "SIZE")
            {
                for (int i = 0; i <= tChooseControl.Length - 1; i++)
                {
                    tChooseControl[i].LabControl.Size = labTmp.Size;
                }
            }
            g_bChange = true;
            // The new panel positions are stored in picture pixels so Save and later resizes keep
            // them.
            for (int i = 0; i <= tChooseControl.Length - 1; i++)
            {
                Int32 iTop = tChooseControl[i].LabControl.Top;
                Int32 iLeft = tChooseControl[i].LabControl.Left;
                Int32 iWidth = tChooseControl[i].LabControl.Width;
                Int32 iHeight = tChooseControl[i].LabControl.Height;
                string sLabelName = tChooseControl[i].LabControl.Name;
                NewLocation(sLabelName, iTop, iLeft, iWidth, iHeight);
            }
        }

        /// <summary>
        /// Shared Click handler of the five align buttons; the button's Name picks the alignment,
        /// so a renamed button falls into default and does nothing.
        /// </summary>
        private void btnL_Click(object sender, EventArgs e)
        {
            string sButton = ((Button)sender).Name;
            switch (sButton)
            {
                case "btnL":
                    ReLocation("L");
                    break;
                case "btnR":
                    ReLocation("R");
                    break;
                case "btnT":
                    ReLocation("T");
                    break;
                case "btnB":
                    ReLocation("B");
                    break;
                case "btnSize":
                    ReLocation("SIZE");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Restyles every box from the selection: unselected ones lose their border and get a plain
        /// 9-point caption; selected ones get a 3D border and a bold 9-point caption, and the base
        /// box of a multiple selection a bold italic underlined 11-point one. An exception stops
        /// the restyling where it happened, with no message.
        /// </summary>
        private void ChooseCtrlStyle()
        {
            try
            {
                for (int i = 0; i <= panelControl.Controls.Count - 1; i++)
                {
                    if (panelControl.Controls[i] is Panel)
                    {
                        // A selected box keeps its border. Under Mono a border change recreates the
                        // box's window, and the right button up or double click that follows is lost.
                        if (FindArrayMachine(tChooseControl, panelControl.Controls[i].Name) == -1)
                            ((Panel)panelControl.Controls[i]).BorderStyle = BorderStyle.None;
                        ((Label)panelControl.Controls[i].Controls[0]).Font = new Font(panelControl.Controls[i].Controls[0].Font.Name, 9, FontStyle.Regular);
                    }
                }
                for (int i = 0; i <= tChooseControl.Length - 1; i++)
                {
                    tChooseControl[i].LabControl.BorderStyle = BorderStyle.Fixed3D;
                    // The base is matched by machine code in Tag, so every selected box of that
                    // machine gets the larger caption.
                    if (tChooseControl[i].LabControl.Tag.ToString() == g_sChooseMachine && tChooseControl.Length > 1)
                        tChooseControl[i].LabControl.Controls[0].Font = new Font(tChooseControl[i].LabControl.Controls[0].Font.Name, 11, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);
                    else
                        tChooseControl[i].LabControl.Controls[0].Font = new Font(tChooseControl[i].LabControl.Controls[0].Font.Name, 9, FontStyle.Bold);
                }
            }
            catch
            {

            }


        }

        /// <summary>
        /// Click handler of both btnNew and btnChoose. FlatStyle.Popup with a navy back colour
        /// marks a mode as on, and the panelControl mouse handlers read that; switching one mode on
        /// switches the other off, so at most one is active.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            if (btn.FlatStyle == FlatStyle.Standard)
            {
                btn.FlatStyle = FlatStyle.Popup;
                btn.BackColor = Color.Navy;
            }
            else
            {
                btn.FlatStyle = FlatStyle.Standard;
                btn.BackColor = SystemColors.Control;
            }
            if (btn == btnNew)
            {
                btnChoose.FlatStyle = FlatStyle.Standard;
                btnChoose.BackColor = SystemColors.Control;
            }
            else if (btn == btnChoose)
            {
                btnNew.FlatStyle = FlatStyle.Standard;
                btnNew.BackColor = SystemColors.Control;
            }
        }

        /// <summary>
        /// Shows or hides the tool panel and keeps the menu check mark equal to its visibility.
        /// </summary>
        private void MenuItemTool_Click(object sender, EventArgs e)
        {
            if (MenuItemTool.Checked)
            {
                panelTool.Visible = false;
                MenuItemTool.Checked = false;
            }
            else
            {
                panelTool.Visible = true;
                MenuItemTool.Checked = true;
            }
        }

        /// <summary>
        /// Converts a rectangle between picture pixels and panelControl pixels, scaling x values by
        /// the width ratio and y values by the height ratio. "Chg" goes from picture to panel and
        /// "Ori" from panel to picture; with no background picture, or any other sType, values pass
        /// through unchanged. Example: for a 2000x1000 picture on a 1000x400 panel, "Chg" turns
        /// left 300, top 250 into 150, 100.
        /// </summary>
        private void ResizeLabel(string sType, ref Int32 iTop, ref Int32 iLeft, ref Int32 iWidth, ref Int32 iHeight)
        {
            Image img = panelControl.BackgroundImage;
            double fXFactor = 1;
            double fYFactor = 1;

            if (img != null)
            {
                if (sType == "Chg")
                {
                    fXFactor = Convert.ToDouble(panelControl.Width) / Convert.ToDouble(img.Width);
                    fYFactor = Convert.ToDouble(panelControl.Height) / Convert.ToDouble(img.Height);
                }
                else if (sType == "Ori")
                {
                    fXFactor = Convert.ToDouble(img.Width) / Convert.ToDouble(panelControl.Width);
                    fYFactor = Convert.ToDouble(img.Height) / Convert.ToDouble(panelControl.Height);
                }
                // Convert.ToInt32 rounds to the nearest whole number with halves to even, so 2.5
                // becomes 2 and 3.5 becomes 4, and a round trip can shift a box by a pixel.
                iWidth = Convert.ToInt32(iWidth * fXFactor);
                iHeight = Convert.ToInt32(iHeight * fYFactor);
                iTop = Convert.ToInt32(iTop * fYFactor);
                iLeft = Convert.ToInt32(iLeft * fXFactor);
            }
        }

        /// <summary>
        /// Re-places every box from its stored picture-pixel coordinates when the drawing area
        /// changes size, so the boxes keep their spot on the stretched picture. panelControl is
        /// hidden during the loop so it is not repainted after each box moves.
        /// </summary>
        private void panelControl_SizeChanged(object sender, EventArgs e)
        {
            panelControl.Visible = false;
            for (int i = 0; i <= tControlAdd.Length - 1; i++)
            {
                Int32 iTop = tControlAdd[i].iTop;
                Int32 iLeft = tControlAdd[i].iLeft;
                Int32 iWidth = tControlAdd[i].iWidth;
                Int32 iHeight = tControlAdd[i].iHeight;

                ResizeLabel("Chg", ref iTop, ref iLeft, ref iWidth, ref iHeight);
                tControlAdd[i].LabControl.Top = iTop;
                tControlAdd[i].LabControl.Left = iLeft;
                tControlAdd[i].LabControl.Width = iWidth;
                tControlAdd[i].LabControl.Height = iHeight;
            }
            panelControl.Visible = true;
        }

        /// <summary>
        /// The update button only toggles the tool panel.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            MenuItemTool_Click(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Lets the user pick which of up to three SYS_MACHINE columns is shown as caption; only
        /// the columns present in ALL_TAB_COLUMNS are offered. Every caption is then read again
        /// with one query per box, using the machine id before the first "-" in the box Name.
        /// </summary>
        private void changeShowCaptionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            sSQL = " Select COLUMN_NAME from ALL_TAB_COLUMNS " +
                   " WHERE TABLE_NAME = 'SYS_MACHINE' " +
                   " AND COLUMN_NAME IN('MACHINE_CODE','MACHINE_DESC','MACHINE_DESC2' ) " +
                   " ORDER BY COLUMN_NAME ";
            SajetFilter.fFilter fChoose = new SajetFilter.fFilter();
            fChoose.sSQL = sSQL;
            if (fChoose.ShowDialog() == DialogResult.OK)
            {
                g_sShowField = fChoose.dgvData.CurrentRow.Cells[0].Value.ToString();
                for (int i = 0; i <= panelControl.Controls.Count - 1; i++)
                {
                    if (panelControl.Controls[i] is Panel)
                    {
                        string[] sName = panelControl.Controls[i].Name.Split(new Char[] { '-' });
                        ((Label)panelControl.Controls[i].Controls[0]).Text = GetMachineTitle(sName[0], g_sShowField);
                    }
                }
            }
            fChoose.Dispose();
        }

        /// <summary>
        /// Changes the base box's image number in the database at once, not at Save, and reloads
        /// its picture. The update also matches the old number, with NVL so a null column matches
        /// the "N/A" held for no number. combLocation.Text equals g_sLoction here, since
        /// combLocation_TextChanged keeps them in step.
        /// </summary>
        private void SetImageNo(string sNewImageNo)
        {
            Int32 iTmp = FindArrayMachine(tControlAdd, g_sChooseLabelName);
            sSQL = "update sajet.g_machine_layout Set IMAGE_NO = :new_image_no " +
                     " Where MACHINE_LOC = :machine_loc " +
                     " and MACHINE_ID = :machine_id " +
                     " and NVL(IMAGE_NO,'N/A') = :old_image_no ";
            object[][] Params = new object[4][];
            Params[0] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "new_image_no", sNewImageNo };
            Params[1] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "machine_loc", combLocation.Text };
            Params[2] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "machine_id", tControlAdd[iTmp].sMachine_ID ?? "" };
            Params[3] = new object[] { ParameterDirection.Input, System.Data.OracleClient.OracleType.VarChar, "old_image_no", tControlAdd[iTmp].sImageNo ?? "" };

            ClientUtils.ExecuteSQL(sSQL, Params);
            tControlAdd[iTmp].sImageNo = sNewImageNo;

            // The old picture is disposed so its file is unlocked before the new one is loaded.
            if (panelControl.Controls[g_sChooseLabelName].BackgroundImage != null) panelControl.Controls[g_sChooseLabelName].BackgroundImage.Dispose();
            panelControl.Controls[g_sChooseLabelName].BackgroundImage = LoadMachineImage(tControlAdd[iTmp].sMachine_Type, tControlAdd[iTmp].sMachine_Code, tControlAdd[iTmp].sMachine_Status, sNewImageNo);
        }

        private void no1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The number becomes the "-1" part of the picture file names tried by
            // LoadMachineImage.
            SetImageNo("1");
        }

        private void no2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetImageNo("2");
        }

        /// <summary>
        /// Fills the machine type filter that RefreshData reads and shows the type's description in
        /// label5; the boxes change only at the next refresh.
        /// </summary>
        private void btnSearchMachineType_Click(object sender, EventArgs e)
        {
            sSQL = "Select Machine_type_name,machine_type_desc from sajet.sys_machine_type Where enabled = 'Y' Order By Machine_type_name ";
            SajetFilter.fFilter fChoose = new SajetFilter.fFilter();
            fChoose.sSQL = sSQL;
            if (fChoose.ShowDialog() == DialogResult.OK)
            {
                editMachineType.Text = fChoose.dgvData.CurrentRow.Cells[0].Value.ToString();
                label5.Text = fChoose.dgvData.CurrentRow.Cells[1].Value.ToString();
            }
            fChoose.Dispose();
        }

        /// <summary>
        /// Opens the machine manager for the base machine, runs its search and clicks the first
        /// result row when there is one.
        /// </summary>
        private void StatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MachineManagerdll.fMain f = new MachineManagerdll.fMain();
            f.txt_MachineCode.Text = g_sChooseMachine;
            f.Show();
            f.DoSearch();
            if (f.gv_Machine.Rows.Count > 0)
            {
                f.gv_Machine_CellClick(null, new DataGridViewCellEventArgs(0, 0));
            }
        }

        /// <summary>
        /// Opens the repair screen, fills in the base machine code and calls its KeyPress handler
        /// with '\r', the character of the Enter key.
        /// </summary>
        private void repairToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MachineRepairdll.fMain f = new MachineRepairdll.fMain();
            f.Show();
            f.editMachine.Text = g_sChooseMachine;
            f.editMachine_KeyPress(f.editMachine, new KeyPressEventArgs('\r'));
        }
    }
}
