namespace MachineLayoutdll
{
    partial class fMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fMain));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemTool = new System.Windows.Forms.ToolStripMenuItem();
            this.label5 = new System.Windows.Forms.Label();
            this.btnSearchMachineType = new System.Windows.Forms.Button();
            this.editMachineType = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.combLocation = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.editRefreshTime = new System.Windows.Forms.NumericUpDown();
            this.chkbRefresh = new System.Windows.Forms.CheckBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.panelColor = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.queryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ModifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.showHideCaptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeShowCaptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.no1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.no2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelControl = new System.Windows.Forms.Panel();
            this.panelRefreshTime = new System.Windows.Forms.Panel();
            this.labRefreshTime = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panelTool = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnChoose = new System.Windows.Forms.Button();
            this.btnT = new System.Windows.Forms.Button();
            this.btnB = new System.Windows.Forms.Button();
            this.btnL = new System.Windows.Forms.Button();
            this.btnR = new System.Windows.Forms.Button();
            this.btnSize = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.StatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.repairToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editRefreshTime)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panelRefreshTime.SuspendLayout();
            this.panelTool.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panel2.ContextMenuStrip = this.contextMenuStrip2;
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.btnSearchMachineType);
            this.panel2.Controls.Add(this.editMachineType);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.btnUpdate);
            this.panel2.Controls.Add(this.combLocation);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.editRefreshTime);
            this.panel2.Controls.Add(this.chkbRefresh);
            this.panel2.Controls.Add(this.btnRefresh);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemTool});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            resources.ApplyResources(this.contextMenuStrip2, "contextMenuStrip2");
            // 
            // MenuItemTool
            // 
            this.MenuItemTool.Name = "MenuItemTool";
            resources.ApplyResources(this.MenuItemTool, "MenuItemTool");
            this.MenuItemTool.Click += new System.EventHandler(this.MenuItemTool_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // btnSearchMachineType
            // 
            resources.ApplyResources(this.btnSearchMachineType, "btnSearchMachineType");
            this.btnSearchMachineType.Name = "btnSearchMachineType";
            this.btnSearchMachineType.UseVisualStyleBackColor = true;
            this.btnSearchMachineType.Click += new System.EventHandler(this.btnSearchMachineType_Click);
            // 
            // editMachineType
            // 
            resources.ApplyResources(this.editMachineType, "editMachineType");
            this.editMachineType.Name = "editMachineType";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // btnUpdate
            // 
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // combLocation
            // 
            this.combLocation.FormattingEnabled = true;
            resources.ApplyResources(this.combLocation, "combLocation");
            this.combLocation.Name = "combLocation";
            this.combLocation.TextChanged += new System.EventHandler(this.combLocation_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // editRefreshTime
            // 
            resources.ApplyResources(this.editRefreshTime, "editRefreshTime");
            this.editRefreshTime.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.editRefreshTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.editRefreshTime.Name = "editRefreshTime";
            this.editRefreshTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.editRefreshTime.ValueChanged += new System.EventHandler(this.chkbRefresh_CheckedChanged);
            // 
            // chkbRefresh
            // 
            resources.ApplyResources(this.chkbRefresh, "chkbRefresh");
            this.chkbRefresh.Name = "chkbRefresh";
            this.chkbRefresh.UseVisualStyleBackColor = true;
            this.chkbRefresh.CheckedChanged += new System.EventHandler(this.chkbRefresh_CheckedChanged);
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnLoad
            // 
            resources.ApplyResources(this.btnLoad, "btnLoad");
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // panelColor
            // 
            resources.ApplyResources(this.panelColor, "panelColor");
            this.panelColor.BackColor = System.Drawing.Color.Transparent;
            this.panelColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelColor.Name = "panelColor";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.btnRefresh_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.queryToolStripMenuItem,
            this.StatusToolStripMenuItem,
            this.repairToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator1,
            this.ModifyToolStripMenuItem,
            this.toolStripSeparator2,
            this.showHideCaptionToolStripMenuItem,
            this.changeShowCaptionToolStripMenuItem,
            this.defineToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // queryToolStripMenuItem
            // 
            this.queryToolStripMenuItem.Name = "queryToolStripMenuItem";
            resources.ApplyResources(this.queryToolStripMenuItem, "queryToolStripMenuItem");
            this.queryToolStripMenuItem.Click += new System.EventHandler(this.queryToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // ModifyToolStripMenuItem
            // 
            this.ModifyToolStripMenuItem.Name = "ModifyToolStripMenuItem";
            resources.ApplyResources(this.ModifyToolStripMenuItem, "ModifyToolStripMenuItem");
            this.ModifyToolStripMenuItem.Click += new System.EventHandler(this.ModifyToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // showHideCaptionToolStripMenuItem
            // 
            this.showHideCaptionToolStripMenuItem.Name = "showHideCaptionToolStripMenuItem";
            resources.ApplyResources(this.showHideCaptionToolStripMenuItem, "showHideCaptionToolStripMenuItem");
            this.showHideCaptionToolStripMenuItem.Click += new System.EventHandler(this.showHideCaptionToolStripMenuItem_Click);
            // 
            // changeShowCaptionToolStripMenuItem
            // 
            this.changeShowCaptionToolStripMenuItem.Name = "changeShowCaptionToolStripMenuItem";
            resources.ApplyResources(this.changeShowCaptionToolStripMenuItem, "changeShowCaptionToolStripMenuItem");
            this.changeShowCaptionToolStripMenuItem.Click += new System.EventHandler(this.changeShowCaptionToolStripMenuItem_Click);
            // 
            // defineToolStripMenuItem
            // 
            this.defineToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.no1ToolStripMenuItem,
            this.no2ToolStripMenuItem});
            this.defineToolStripMenuItem.Name = "defineToolStripMenuItem";
            resources.ApplyResources(this.defineToolStripMenuItem, "defineToolStripMenuItem");
            // 
            // no1ToolStripMenuItem
            // 
            this.no1ToolStripMenuItem.Name = "no1ToolStripMenuItem";
            resources.ApplyResources(this.no1ToolStripMenuItem, "no1ToolStripMenuItem");
            this.no1ToolStripMenuItem.Click += new System.EventHandler(this.no1ToolStripMenuItem_Click);
            // 
            // no2ToolStripMenuItem
            // 
            this.no2ToolStripMenuItem.Name = "no2ToolStripMenuItem";
            resources.ApplyResources(this.no2ToolStripMenuItem, "no2ToolStripMenuItem");
            this.no2ToolStripMenuItem.Click += new System.EventHandler(this.no2ToolStripMenuItem_Click);
            // 
            // panelControl
            // 
            resources.ApplyResources(this.panelControl, "panelControl");
            this.panelControl.BackColor = System.Drawing.Color.Lavender;
            this.panelControl.ContextMenuStrip = this.contextMenuStrip2;
            this.panelControl.Name = "panelControl";
            this.panelControl.Paint += new System.Windows.Forms.PaintEventHandler(this.panelControl_Paint);
            this.panelControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelControl_MouseMove);
            this.panelControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelControl_MouseDown);
            this.panelControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelControl_MouseUp);
            this.panelControl.SizeChanged += new System.EventHandler(this.panelControl_SizeChanged);
            // 
            // panelRefreshTime
            // 
            this.panelRefreshTime.Controls.Add(this.panelColor);
            this.panelRefreshTime.Controls.Add(this.labRefreshTime);
            this.panelRefreshTime.Controls.Add(this.label3);
            resources.ApplyResources(this.panelRefreshTime, "panelRefreshTime");
            this.panelRefreshTime.Name = "panelRefreshTime";
            // 
            // labRefreshTime
            // 
            this.labRefreshTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.labRefreshTime, "labRefreshTime");
            this.labRefreshTime.Name = "labRefreshTime";
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // panelTool
            // 
            this.panelTool.ContextMenuStrip = this.contextMenuStrip2;
            this.panelTool.Controls.Add(this.panel4);
            this.panelTool.Controls.Add(this.panel3);
            resources.ApplyResources(this.panelTool, "panelTool");
            this.panelTool.Name = "panelTool";
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.btnChoose);
            this.panel4.Controls.Add(this.btnT);
            this.panel4.Controls.Add(this.btnB);
            this.panel4.Controls.Add(this.btnL);
            this.panel4.Controls.Add(this.btnR);
            this.panel4.Controls.Add(this.btnSize);
            this.panel4.Controls.Add(this.btnNew);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // btnChoose
            // 
            resources.ApplyResources(this.btnChoose, "btnChoose");
            this.btnChoose.Name = "btnChoose";
            this.btnChoose.UseVisualStyleBackColor = true;
            this.btnChoose.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnT
            // 
            resources.ApplyResources(this.btnT, "btnT");
            this.btnT.Name = "btnT";
            this.btnT.UseVisualStyleBackColor = true;
            this.btnT.Click += new System.EventHandler(this.btnL_Click);
            // 
            // btnB
            // 
            resources.ApplyResources(this.btnB, "btnB");
            this.btnB.Name = "btnB";
            this.btnB.UseVisualStyleBackColor = true;
            this.btnB.Click += new System.EventHandler(this.btnL_Click);
            // 
            // btnL
            // 
            resources.ApplyResources(this.btnL, "btnL");
            this.btnL.Name = "btnL";
            this.btnL.UseVisualStyleBackColor = true;
            this.btnL.Click += new System.EventHandler(this.btnL_Click);
            // 
            // btnR
            // 
            resources.ApplyResources(this.btnR, "btnR");
            this.btnR.Name = "btnR";
            this.btnR.UseVisualStyleBackColor = true;
            this.btnR.Click += new System.EventHandler(this.btnL_Click);
            // 
            // btnSize
            // 
            resources.ApplyResources(this.btnSize, "btnSize");
            this.btnSize.Name = "btnSize";
            this.btnSize.UseVisualStyleBackColor = true;
            this.btnSize.Click += new System.EventHandler(this.btnL_Click);
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.btnDelete);
            this.panel3.Controls.Add(this.btnSave);
            this.panel3.Controls.Add(this.btnLoad);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // StatusToolStripMenuItem
            // 
            this.StatusToolStripMenuItem.Name = "StatusToolStripMenuItem";
            resources.ApplyResources(this.StatusToolStripMenuItem, "StatusToolStripMenuItem");
            this.StatusToolStripMenuItem.Click += new System.EventHandler(this.StatusToolStripMenuItem_Click);
            // 
            // repairToolStripMenuItem
            // 
            this.repairToolStripMenuItem.Name = "repairToolStripMenuItem";
            resources.ApplyResources(this.repairToolStripMenuItem, "repairToolStripMenuItem");
            this.repairToolStripMenuItem.Click += new System.EventHandler(this.repairToolStripMenuItem_Click);
            // 
            // fMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelControl);
            this.Controls.Add(this.panelRefreshTime);
            this.Controls.Add(this.panelTool);
            this.Controls.Add(this.panel1);
            this.Name = "fMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.fMain_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fMain_FormClosed);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.contextMenuStrip2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editRefreshTime)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panelRefreshTime.ResumeLayout(false);
            this.panelTool.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown editRefreshTime;
        private System.Windows.Forms.CheckBox chkbRefresh;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ComboBox combLocation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel panelColor;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem queryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem showHideCaptionToolStripMenuItem;
        private System.Windows.Forms.Panel panelControl;
        private System.Windows.Forms.Panel panelRefreshTime;
        private System.Windows.Forms.Label labRefreshTime;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripMenuItem ModifyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Panel panelTool;
        private System.Windows.Forms.Button btnB;
        private System.Windows.Forms.Button btnT;
        private System.Windows.Forms.Button btnR;
        private System.Windows.Forms.Button btnL;
        private System.Windows.Forms.Button btnSize;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem MenuItemTool;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnChoose;
        private System.Windows.Forms.ToolStripMenuItem changeShowCaptionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem defineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem no1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem no2ToolStripMenuItem;
        private System.Windows.Forms.TextBox editMachineType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnSearchMachineType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ToolStripMenuItem StatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem repairToolStripMenuItem;
    }
}
