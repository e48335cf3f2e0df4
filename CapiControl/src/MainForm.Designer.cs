using System;
using System.Drawing;
using System.Windows.Forms;

namespace CapiControl
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.programToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.modulesTabControl = new System.Windows.Forms.TabControl();
            this.commonTabPage = new System.Windows.Forms.TabPage();
            this.buttonComUnRegistration = new System.Windows.Forms.Button();
            this.buttonComRegistration = new System.Windows.Forms.Button();
            this.labelDeployCapiWrapper = new System.Windows.Forms.Label();
            this.buttonDeployCapiWrapper = new System.Windows.Forms.Button();
            this.tabPageCapi = new System.Windows.Forms.TabPage();
            this.buttonCopyToClipboard = new System.Windows.Forms.Button();
            this.listViewCapiLog = new System.Windows.Forms.ListView();
            this.columnHeaderCapiDateTime = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCapiDirection = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCapiCommand = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCapiLength = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCapiInfo = new System.Windows.Forms.ColumnHeader();
            this.buttonClearView = new System.Windows.Forms.Button();
            this.buttonStopListening = new System.Windows.Forms.Button();
            this.buttonStartListening = new System.Windows.Forms.Button();
            this.buttonInitializeCapi = new System.Windows.Forms.Button();
            this.buttonCapiTest = new System.Windows.Forms.Button();
            this.tabPageCapiTests = new System.Windows.Forms.TabPage();
            this.groupBoxProcess = new System.Windows.Forms.GroupBox();
            this.labelCallsWithConnection = new System.Windows.Forms.Label();
            this.labelCallsWithoutConnection = new System.Windows.Forms.Label();
            this.buttonStartCallingWithConnection = new System.Windows.Forms.Button();
            this.buttonStartCallingWithoutConnection = new System.Windows.Forms.Button();
            this.numericUpDownCallsWithConnection = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownCallsWithoutConnection = new System.Windows.Forms.NumericUpDown();
            this.labelCallWithConnection = new System.Windows.Forms.Label();
            this.labelCallWithoutConnection = new System.Windows.Forms.Label();
            this.menuStrip.SuspendLayout();
            this.modulesTabControl.SuspendLayout();
            this.commonTabPage.SuspendLayout();
            this.tabPageCapi.SuspendLayout();
            this.tabPageCapiTests.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCallsWithConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCallsWithoutConnection)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.programToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(632, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // programToolStripMenuItem
            // 
            this.programToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.programToolStripMenuItem.Name = "programToolStripMenuItem";
            this.programToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.programToolStripMenuItem.Text = "Program";
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exitToolStripMenuItem.Text = "Quit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Location = new System.Drawing.Point(0, 251);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(632, 22);
            this.statusStrip.TabIndex = 1;
            this.statusStrip.Text = "statusStrip1";
            // 
            // modulesTabControl
            // 
            this.modulesTabControl.Controls.Add(this.commonTabPage);
            this.modulesTabControl.Controls.Add(this.tabPageCapi);
            this.modulesTabControl.Controls.Add(this.tabPageCapiTests);
            this.modulesTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modulesTabControl.Location = new System.Drawing.Point(0, 24);
            this.modulesTabControl.Name = "modulesTabControl";
            this.modulesTabControl.SelectedIndex = 0;
            this.modulesTabControl.Size = new System.Drawing.Size(632, 227);
            this.modulesTabControl.TabIndex = 2;
            // 
            // commonTabPage
            // 
            this.commonTabPage.Controls.Add(this.buttonComUnRegistration);
            this.commonTabPage.Controls.Add(this.buttonComRegistration);
            this.commonTabPage.Controls.Add(this.labelDeployCapiWrapper);
            this.commonTabPage.Controls.Add(this.buttonDeployCapiWrapper);
            this.commonTabPage.Location = new System.Drawing.Point(4, 22);
            this.commonTabPage.Name = "commonTabPage";
            this.commonTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.commonTabPage.Size = new System.Drawing.Size(624, 201);
            this.commonTabPage.TabIndex = 0;
            this.commonTabPage.Text = "Common";
            this.commonTabPage.UseVisualStyleBackColor = true;
            // 
            // labelDeployCapiWrapper
            // 
            this.labelDeployCapiWrapper.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDeployCapiWrapper.BackColor = System.Drawing.SystemColors.Info;
            this.labelDeployCapiWrapper.Location = new System.Drawing.Point(8, 3);
            this.labelDeployCapiWrapper.Name = "labelDeployCapiWrapper";
            this.labelDeployCapiWrapper.Size = new System.Drawing.Size(568, 30);
            this.labelDeployCapiWrapper.TabIndex = 1;
            this.labelDeployCapiWrapper.Text = "Kopiere Belrinia.Capi.dll und Belrinia.Capi.xml in ein existierendes Verzeich" +
                "nis";
            this.labelDeployCapiWrapper.Click += new System.EventHandler(this.labelDeployCapiWrapper_Click);
            // 
            // buttonDeployCapiWrapper
            // 
            this.buttonDeployCapiWrapper.Location = new System.Drawing.Point(8, 36);
            this.buttonDeployCapiWrapper.Name = "buttonDeployCapiWrapper";
            this.buttonDeployCapiWrapper.Size = new System.Drawing.Size(125, 23);
            this.buttonDeployCapiWrapper.TabIndex = 0;
            this.buttonDeployCapiWrapper.Text = "Deploy CAPI wrapper";
            this.buttonDeployCapiWrapper.UseVisualStyleBackColor = true;
            this.buttonDeployCapiWrapper.Click += new System.EventHandler(this.buttonDeployCapiWrapper_Click);
            // 
            // tabPageCapi
            // 
            this.tabPageCapi.Controls.Add(this.buttonCopyToClipboard);
            this.tabPageCapi.Controls.Add(this.listViewCapiLog);
            this.tabPageCapi.Controls.Add(this.buttonClearView);
            this.tabPageCapi.Controls.Add(this.buttonStopListening);
            this.tabPageCapi.Controls.Add(this.buttonStartListening);
            this.tabPageCapi.Controls.Add(this.buttonInitializeCapi);
            this.tabPageCapi.Controls.Add(this.buttonCapiTest);
            this.tabPageCapi.Location = new System.Drawing.Point(4, 22);
            this.tabPageCapi.Name = "tabPageCapi";
            this.tabPageCapi.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCapi.Size = new System.Drawing.Size(624, 201);
            this.tabPageCapi.TabIndex = 1;
            this.tabPageCapi.Text = "CAPI-Modul";
            this.tabPageCapi.UseVisualStyleBackColor = true;
            // 
            // buttonCopyToClipboard
            // 
            this.buttonCopyToClipboard.Location = new System.Drawing.Point(494, 7);
            this.buttonCopyToClipboard.Name = "buttonCopyToClipboard";
            this.buttonCopyToClipboard.Size = new System.Drawing.Size(75, 23);
            this.buttonCopyToClipboard.TabIndex = 6;
            this.buttonCopyToClipboard.Text = "Copy";
            this.buttonCopyToClipboard.UseVisualStyleBackColor = true;
            this.buttonCopyToClipboard.Click += new System.EventHandler(this.buttonCopyToClipboard_Click);
            // 
            // listViewCapiLog
            // 
            this.listViewCapiLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewCapiLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderCapiDateTime,
            this.columnHeaderCapiDirection,
            this.columnHeaderCapiCommand,
            this.columnHeaderCapiLength,
            this.columnHeaderCapiInfo});
            this.listViewCapiLog.FullRowSelect = true;
            this.listViewCapiLog.HideSelection = false;
            this.listViewCapiLog.Location = new System.Drawing.Point(9, 37);
            this.listViewCapiLog.Name = "listViewCapiLog";
            this.listViewCapiLog.Size = new System.Drawing.Size(607, 158);
            this.listViewCapiLog.TabIndex = 5;
            this.listViewCapiLog.UseCompatibleStateImageBehavior = false;
            this.listViewCapiLog.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderCapiDateTime
            // 
            this.columnHeaderCapiDateTime.Text = "Time";
            // 
            // columnHeaderCapiDirection
            // 
            this.columnHeaderCapiDirection.Text = "<=>";
            this.columnHeaderCapiDirection.Width = 30;
            // 
            // columnHeaderCapiCommand
            // 
            this.columnHeaderCapiCommand.Text = "Message";
            this.columnHeaderCapiCommand.Width = 100;
            // 
            // columnHeaderCapiLength
            // 
            this.columnHeaderCapiLength.Text = "Len";
            this.columnHeaderCapiLength.Width = 30;
            // 
            // columnHeaderCapiInfo
            // 
            this.columnHeaderCapiInfo.Text = "Information";
            this.columnHeaderCapiInfo.Width = 100;
            // 
            // buttonClearView
            // 
            this.buttonClearView.Location = new System.Drawing.Point(387, 7);
            this.buttonClearView.Name = "buttonClearView";
            this.buttonClearView.Size = new System.Drawing.Size(100, 23);
            this.buttonClearView.TabIndex = 4;
            this.buttonClearView.Text = "Clear list view";
            this.buttonClearView.UseVisualStyleBackColor = true;
            this.buttonClearView.Click += new System.EventHandler(this.buttonClearView_Click);
            // 
            // buttonStopListening
            // 
            this.buttonStopListening.Enabled = false;
            this.buttonStopListening.Location = new System.Drawing.Point(280, 7);
            this.buttonStopListening.Name = "buttonStopListening";
            this.buttonStopListening.Size = new System.Drawing.Size(100, 23);
            this.buttonStopListening.TabIndex = 3;
            this.buttonStopListening.Text = "Stop logging";
            this.buttonStopListening.UseVisualStyleBackColor = true;
            this.buttonStopListening.Click += new System.EventHandler(this.buttonStopListening_Click);
            // 
            // buttonStartListening
            // 
            this.buttonStartListening.Enabled = false;
            this.buttonStartListening.Location = new System.Drawing.Point(173, 7);
            this.buttonStartListening.Name = "buttonStartListening";
            this.buttonStartListening.Size = new System.Drawing.Size(100, 23);
            this.buttonStartListening.TabIndex = 2;
            this.buttonStartListening.Text = "Start logging";
            this.buttonStartListening.UseVisualStyleBackColor = true;
            this.buttonStartListening.Click += new System.EventHandler(this.buttonStartListening_Click);
            // 
            // buttonInitializeCapi
            // 
            this.buttonInitializeCapi.Location = new System.Drawing.Point(91, 7);
            this.buttonInitializeCapi.Name = "buttonInitializeCapi";
            this.buttonInitializeCapi.Size = new System.Drawing.Size(75, 23);
            this.buttonInitializeCapi.TabIndex = 1;
            this.buttonInitializeCapi.Text = "Initialize";
            this.buttonInitializeCapi.UseVisualStyleBackColor = true;
            this.buttonInitializeCapi.Click += new System.EventHandler(this.buttonInitializeCapi_Click);
            // 
            // buttonCapiTest
            // 
            this.buttonCapiTest.Location = new System.Drawing.Point(9, 7);
            this.buttonCapiTest.Name = "buttonCapiTest";
            this.buttonCapiTest.Size = new System.Drawing.Size(75, 23);
            this.buttonCapiTest.TabIndex = 0;
            this.buttonCapiTest.Text = "CAPI-Test";
            this.buttonCapiTest.UseVisualStyleBackColor = true;
            this.buttonCapiTest.Click += new System.EventHandler(this.buttonCapiTest_Click);
            // 
            // tabPageCapiTests
            // 
            this.tabPageCapiTests.Controls.Add(this.groupBoxProcess);
            this.tabPageCapiTests.Controls.Add(this.labelCallsWithConnection);
            this.tabPageCapiTests.Controls.Add(this.labelCallsWithoutConnection);
            this.tabPageCapiTests.Controls.Add(this.buttonStartCallingWithConnection);
            this.tabPageCapiTests.Controls.Add(this.buttonStartCallingWithoutConnection);
            this.tabPageCapiTests.Controls.Add(this.numericUpDownCallsWithConnection);
            this.tabPageCapiTests.Controls.Add(this.numericUpDownCallsWithoutConnection);
            this.tabPageCapiTests.Controls.Add(this.labelCallWithConnection);
            this.tabPageCapiTests.Controls.Add(this.labelCallWithoutConnection);
            this.tabPageCapiTests.Location = new System.Drawing.Point(4, 22);
            this.tabPageCapiTests.Name = "tabPageCapiTests";
            this.tabPageCapiTests.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCapiTests.Size = new System.Drawing.Size(624, 201);
            this.tabPageCapiTests.TabIndex = 2;
            this.tabPageCapiTests.Text = "CAPI-Tests";
            this.tabPageCapiTests.UseVisualStyleBackColor = true;
            // 
            // groupBoxProcess
            // 
            this.groupBoxProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxProcess.Location = new System.Drawing.Point(7, 95);
            this.groupBoxProcess.Name = "groupBoxProcess";
            this.groupBoxProcess.Size = new System.Drawing.Size(200, 100);
            this.groupBoxProcess.TabIndex = 8;
            this.groupBoxProcess.TabStop = false;
            this.groupBoxProcess.Text = "Process";
            // 
            // labelCallsWithConnection
            // 
            this.labelCallsWithConnection.AutoSize = true;
            this.labelCallsWithConnection.Location = new System.Drawing.Point(361, 36);
            this.labelCallsWithConnection.Name = "labelCallsWithConnection";
            this.labelCallsWithConnection.Size = new System.Drawing.Size(34, 13);
            this.labelCallsWithConnection.TabIndex = 7;
            this.labelCallsWithConnection.Text = "times.";
            // 
            // labelCallsWithoutConnection
            // 
            this.labelCallsWithoutConnection.AutoSize = true;
            this.labelCallsWithoutConnection.Location = new System.Drawing.Point(257, 10);
            this.labelCallsWithoutConnection.Name = "labelCallsWithoutConnection";
            this.labelCallsWithoutConnection.Size = new System.Drawing.Size(34, 13);
            this.labelCallsWithoutConnection.TabIndex = 6;
            this.labelCallsWithoutConnection.Text = "times.";
            // 
            // buttonStartCallingWithConnection
            // 
            this.buttonStartCallingWithConnection.Location = new System.Drawing.Point(401, 31);
            this.buttonStartCallingWithConnection.Name = "buttonStartCallingWithConnection";
            this.buttonStartCallingWithConnection.Size = new System.Drawing.Size(75, 23);
            this.buttonStartCallingWithConnection.TabIndex = 5;
            this.buttonStartCallingWithConnection.Text = "Start";
            this.buttonStartCallingWithConnection.UseVisualStyleBackColor = true;
            this.buttonStartCallingWithConnection.Click += new System.EventHandler(this.buttonStartCallingWithConnection_Click);
            // 
            // buttonStartCallingWithoutConnection
            // 
            this.buttonStartCallingWithoutConnection.Location = new System.Drawing.Point(297, 5);
            this.buttonStartCallingWithoutConnection.Name = "buttonStartCallingWithoutConnection";
            this.buttonStartCallingWithoutConnection.Size = new System.Drawing.Size(75, 23);
            this.buttonStartCallingWithoutConnection.TabIndex = 4;
            this.buttonStartCallingWithoutConnection.Text = "Start";
            this.buttonStartCallingWithoutConnection.UseVisualStyleBackColor = true;
            this.buttonStartCallingWithoutConnection.Click += new System.EventHandler(this.buttonStartCallingWithoutConnection_Click);
            // 
            // numericUpDownCallsWithConnection
            // 
            this.numericUpDownCallsWithConnection.Location = new System.Drawing.Point(305, 32);
            this.numericUpDownCallsWithConnection.Name = "numericUpDownCallsWithConnection";
            this.numericUpDownCallsWithConnection.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownCallsWithConnection.TabIndex = 3;
            this.numericUpDownCallsWithConnection.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownCallsWithoutConnection
            // 
            this.numericUpDownCallsWithoutConnection.Location = new System.Drawing.Point(201, 6);
            this.numericUpDownCallsWithoutConnection.Name = "numericUpDownCallsWithoutConnection";
            this.numericUpDownCallsWithoutConnection.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownCallsWithoutConnection.TabIndex = 2;
            this.numericUpDownCallsWithoutConnection.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelCallWithConnection
            // 
            this.labelCallWithConnection.AutoSize = true;
            this.labelCallWithConnection.Location = new System.Drawing.Point(9, 34);
            this.labelCallWithConnection.Name = "labelCallWithConnection";
            this.labelCallWithConnection.Size = new System.Drawing.Size(290, 13);
            this.labelCallWithConnection.TabIndex = 1;
            this.labelCallWithConnection.Text = "Call a number, listen for announcement and play a sound file";
            // 
            // labelCallWithoutConnection
            // 
            this.labelCallWithoutConnection.AutoSize = true;
            this.labelCallWithoutConnection.Location = new System.Drawing.Point(9, 8);
            this.labelCallWithoutConnection.Name = "labelCallWithoutConnection";
            this.labelCallWithoutConnection.Size = new System.Drawing.Size(185, 13);
            this.labelCallWithoutConnection.TabIndex = 0;
            this.labelCallWithoutConnection.Text = "Call a number, but without connection";
            // 
            // buttonComRegistration
            // 
            this.buttonComRegistration.Location = new System.Drawing.Point(140, 36);
            this.buttonComRegistration.Name = "buttonComRegistration";
            this.buttonComRegistration.Size = new System.Drawing.Size(110, 23);
            this.buttonComRegistration.TabIndex = 2;
            this.buttonComRegistration.Text = "COM registration";
            this.buttonComRegistration.UseVisualStyleBackColor = true;
            this.buttonComRegistration.Click += new System.EventHandler(this.buttonComRegistration_Click);
            // 
            // buttonComUnRegistration
            // 
            this.buttonComUnRegistration.Location = new System.Drawing.Point(140, 66);
            this.buttonComUnRegistration.Name = "buttonComUnRegistration";
            this.buttonComUnRegistration.Size = new System.Drawing.Size(110, 23);
            this.buttonComUnRegistration.TabIndex = 3;
            this.buttonComUnRegistration.Text = "COM unregistration";
            this.buttonComUnRegistration.UseVisualStyleBackColor = true;
            this.buttonComUnRegistration.Click += new System.EventHandler(this.buttonComUnRegistration_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 273);
            this.Controls.Add(this.modulesTabControl);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(600, 200);
            this.Name = "MainForm";
            this.Text = "Configuration and test application";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.modulesTabControl.ResumeLayout(false);
            this.commonTabPage.ResumeLayout(false);
            this.tabPageCapi.ResumeLayout(false);
            this.tabPageCapiTests.ResumeLayout(false);
            this.tabPageCapiTests.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCallsWithConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCallsWithoutConnection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MenuStrip menuStrip;
        private StatusStrip statusStrip;
        private ToolStripMenuItem programToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        public TabControl modulesTabControl;
        private TabPage commonTabPage;
        private Button buttonDeployCapiWrapper;
        private Label labelDeployCapiWrapper;
        private TabPage tabPageCapi;
        private Button buttonStopListening;
        private Button buttonStartListening;
        private Button buttonInitializeCapi;
        private Button buttonCapiTest;
        private ListView listViewCapiLog;
        private ColumnHeader columnHeaderCapiDateTime;
        private Button buttonClearView;
        private ColumnHeader columnHeaderCapiDirection;
        private ColumnHeader columnHeaderCapiCommand;
        private ColumnHeader columnHeaderCapiInfo;
        private Button buttonCopyToClipboard;
        private TabPage tabPageCapiTests;
        private Label labelCallsWithConnection;
        private Label labelCallsWithoutConnection;
        private Button buttonStartCallingWithConnection;
        private Button buttonStartCallingWithoutConnection;
        private NumericUpDown numericUpDownCallsWithConnection;
        private NumericUpDown numericUpDownCallsWithoutConnection;
        private Label labelCallWithConnection;
        private Label labelCallWithoutConnection;
        private GroupBox groupBoxProcess;
        private ColumnHeader columnHeaderCapiLength;
        private Button buttonComRegistration;
        private Button buttonComUnRegistration;
    }
}
