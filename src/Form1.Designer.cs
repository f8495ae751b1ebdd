namespace SharePointUserRights
{
    partial class Form1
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.cbAuth = new System.Windows.Forms.CheckBox();
            this.button_Start = new System.Windows.Forms.Button();
            this.tbRootUrl = new System.Windows.Forms.TextBox();
            this._TV = new System.Windows.Forms.TreeView();
            this.cBShowLimitedAccess = new System.Windows.Forms.CheckBox();
            this.cBExpandGroups = new System.Windows.Forms.CheckBox();
            this.butExport = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabRights = new System.Windows.Forms.TabPage();
            this.dataGridView_Rights_individual = new System.Windows.Forms.DataGridView();
            this.tabBrowser = new System.Windows.Forms.TabPage();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.buttonGetAll = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.labelPath = new System.Windows.Forms.Label();
            this.panelPath = new System.Windows.Forms.Panel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabRights.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Rights_individual)).BeginInit();
            this.tabBrowser.SuspendLayout();
            this.panelPath.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.statusStrip);
            this.splitContainer1.Panel1.Controls.Add(this.tbPassword);
            this.splitContainer1.Panel1.Controls.Add(this.tbUserName);
            this.splitContainer1.Panel1.Controls.Add(this.cbAuth);
            this.splitContainer1.Panel1.Controls.Add(this.button_Start);
            this.splitContainer1.Panel1.Controls.Add(this.tbRootUrl);
            this.splitContainer1.Panel1.Controls.Add(this._TV);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.Controls.Add(this.panelPath);
            this.splitContainer1.Panel2.Controls.Add(this.cBShowLimitedAccess);
            this.splitContainer1.Panel2.Controls.Add(this.cBExpandGroups);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl);
            this.splitContainer1.Size = new System.Drawing.Size(967, 573);
            this.splitContainer1.SplitterDistance = 315;
            this.splitContainer1.TabIndex = 0;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar,
            this.toolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 551);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(315, 22);
            this.statusStrip.TabIndex = 6;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBar.Visible = false;
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(118, 17);
            this.toolStripStatusLabel.Text = "toolStripStatusLabel1";
            this.toolStripStatusLabel.Visible = false;
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(205, 38);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new System.Drawing.Size(107, 20);
            this.tbPassword.TabIndex = 5;
            this.tbPassword.Text = "password";
            this.tbPassword.UseSystemPasswordChar = true;
            this.tbPassword.Visible = false;
            this.tbPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
            // 
            // tbUserName
            // 
            this.tbUserName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tbUserName.Location = new System.Drawing.Point(98, 38);
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.Size = new System.Drawing.Size(101, 20);
            this.tbUserName.TabIndex = 4;
            this.tbUserName.Text = "domain\\user";
            this.tbUserName.Visible = false;
            this.tbUserName.TextChanged += new System.EventHandler(this.textBoxUserName_TextChanged);
            // 
            // cbAuth
            // 
            this.cbAuth.AutoSize = true;
            this.cbAuth.Checked = true;
            this.cbAuth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAuth.Location = new System.Drawing.Point(12, 38);
            this.cbAuth.Name = "cbAuth";
            this.cbAuth.Size = new System.Drawing.Size(80, 17);
            this.cbAuth.TabIndex = 3;
            this.cbAuth.Text = "integ. Auth.";
            this.cbAuth.UseVisualStyleBackColor = true;
            this.cbAuth.CheckedChanged += new System.EventHandler(this.checkBoxAuth_CheckedChanged);
            // 
            // button_Start
            // 
            this.button_Start.Location = new System.Drawing.Point(223, 9);
            this.button_Start.Name = "button_Start";
            this.button_Start.Size = new System.Drawing.Size(75, 23);
            this.button_Start.TabIndex = 2;
            this.button_Start.Text = "Start";
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new System.EventHandler(this.button_Start_Click);
            // 
            // tbRootUrl
            // 
            this.tbRootUrl.Location = new System.Drawing.Point(12, 12);
            this.tbRootUrl.Name = "tbRootUrl";
            this.tbRootUrl.Size = new System.Drawing.Size(205, 20);
            this.tbRootUrl.TabIndex = 1;
            this.tbRootUrl.Text = "http://sharepointurl";
            // 
            // _TV
            // 
            this._TV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this._TV.Location = new System.Drawing.Point(12, 64);
            this._TV.Name = "_TV";
            this._TV.ShowNodeToolTips = true;
            this._TV.Size = new System.Drawing.Size(300, 479);
            this._TV.TabIndex = 0;
            this._TV.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TV_AfterSelect);
            // 
            // cBShowLimitedAccess
            // 
            this.cBShowLimitedAccess.AutoSize = true;
            this.cBShowLimitedAccess.Location = new System.Drawing.Point(191, 38);
            this.cBShowLimitedAccess.Name = "cBShowLimitedAccess";
            this.cBShowLimitedAccess.Size = new System.Drawing.Size(139, 17);
            this.cBShowLimitedAccess.TabIndex = 9;
            this.cBShowLimitedAccess.Text = "Diplay \"Limited Access\"";
            this.cBShowLimitedAccess.UseVisualStyleBackColor = true;
            // 
            // cBExpandGroups
            // 
            this.cBExpandGroups.AutoSize = true;
            this.cBExpandGroups.Location = new System.Drawing.Point(8, 38);
            this.cBExpandGroups.Name = "cBExpandGroups";
            this.cBExpandGroups.Size = new System.Drawing.Size(176, 17);
            this.cBExpandGroups.TabIndex = 8;
            this.cBExpandGroups.Text = "Expand groups (show members)";
            this.cBExpandGroups.UseVisualStyleBackColor = true;
            // 
            // butExport
            // 
            this.butExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butExport.Location = new System.Drawing.Point(552, 2);
            this.butExport.Name = "butExport";
            this.butExport.Size = new System.Drawing.Size(75, 23);
            this.butExport.TabIndex = 6;
            this.butExport.Text = "Export";
            this.butExport.UseVisualStyleBackColor = true;
            this.butExport.Click += new System.EventHandler(this.butExport_Click);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabRights);
            this.tabControl.Controls.Add(this.tabBrowser);
            this.tabControl.Location = new System.Drawing.Point(4, 64);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(641, 506);
            this.tabControl.TabIndex = 5;
            // 
            // tabRights
            // 
            this.tabRights.Controls.Add(this.dataGridView_Rights_individual);
            this.tabRights.Location = new System.Drawing.Point(4, 22);
            this.tabRights.Name = "tabRights";
            this.tabRights.Padding = new System.Windows.Forms.Padding(3);
            this.tabRights.Size = new System.Drawing.Size(633, 480);
            this.tabRights.TabIndex = 0;
            this.tabRights.Text = "Rights";
            this.tabRights.UseVisualStyleBackColor = true;
            // 
            // dataGridView_Rights_individual
            // 
            this.dataGridView_Rights_individual.AllowUserToAddRows = false;
            this.dataGridView_Rights_individual.AllowUserToDeleteRows = false;
            this.dataGridView_Rights_individual.AllowUserToOrderColumns = true;
            this.dataGridView_Rights_individual.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_Rights_individual.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView_Rights_individual.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.dataGridView_Rights_individual.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Rights_individual.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_Rights_individual.Name = "dataGridView_Rights_individual";
            this.dataGridView_Rights_individual.ReadOnly = true;
            this.dataGridView_Rights_individual.Size = new System.Drawing.Size(633, 480);
            this.dataGridView_Rights_individual.TabIndex = 2;
            // 
            // tabBrowser
            // 
            this.tabBrowser.Controls.Add(this.webBrowser);
            this.tabBrowser.Location = new System.Drawing.Point(4, 22);
            this.tabBrowser.Name = "tabBrowser";
            this.tabBrowser.Padding = new System.Windows.Forms.Padding(3);
            this.tabBrowser.Size = new System.Drawing.Size(633, 480);
            this.tabBrowser.TabIndex = 1;
            this.tabBrowser.Text = "Browser";
            this.tabBrowser.UseVisualStyleBackColor = true;
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(3, 3);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(627, 474);
            this.webBrowser.TabIndex = 4;
            // 
            // buttonGetAll
            // 
            this.buttonGetAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonGetAll.Location = new System.Drawing.Point(474, 2);
            this.buttonGetAll.Name = "buttonGetAll";
            this.buttonGetAll.Size = new System.Drawing.Size(75, 23);
            this.buttonGetAll.TabIndex = 3;
            this.buttonGetAll.Text = "Get all Sites";
            this.buttonGetAll.UseVisualStyleBackColor = true;
            this.buttonGetAll.Click += new System.EventHandler(this.buttonGetAll_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "csv";
            this.saveFileDialog.FileName = "SharePointUserRights.txt";
            this.saveFileDialog.Filter = "*.txt|*.txt|*.csv|*.csv|All files (*.*)|*.*";
            this.saveFileDialog.Title = "Export Rights to .csv";
            // 
            // labelPath
            // 
            this.labelPath.AutoSize = true;
            this.labelPath.Location = new System.Drawing.Point(3, 6);
            this.labelPath.Name = "labelPath";
            this.labelPath.Size = new System.Drawing.Size(51, 13);
            this.labelPath.TabIndex = 10;
            this.labelPath.Text = "labelPath";
            this.labelPath.TextChanged += new System.EventHandler(this.labelPath_TextChanged);
            // 
            // panelPath
            // 
            this.panelPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPath.Controls.Add(this.labelPath);
            this.panelPath.Controls.Add(this.buttonGetAll);
            this.panelPath.Controls.Add(this.butExport);
            this.panelPath.Location = new System.Drawing.Point(8, 3);
            this.panelPath.Name = "panelPath";
            this.panelPath.Size = new System.Drawing.Size(632, 29);
            this.panelPath.TabIndex = 11;
            this.panelPath.Visible = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(971, 573);
            this.Controls.Add(this.splitContainer1);
            this.MinimumSize = new System.Drawing.Size(900, 600);
            this.Name = "Form1";
            this.Text = "SharePoint UserRights";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabRights.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Rights_individual)).EndInit();
            this.tabBrowser.ResumeLayout(false);
            this.panelPath.ResumeLayout(false);
            this.panelPath.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView _TV;
        private System.Windows.Forms.TextBox tbRootUrl;
        private System.Windows.Forms.Button button_Start;
        private System.Windows.Forms.DataGridView dataGridView_Rights_individual;
        private System.Windows.Forms.Button buttonGetAll;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.TextBox tbUserName;
        private System.Windows.Forms.CheckBox cbAuth;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabRights;
        private System.Windows.Forms.TabPage tabBrowser;
        private System.Windows.Forms.Button butExport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.CheckBox cBExpandGroups;
        private System.Windows.Forms.CheckBox cBShowLimitedAccess;
        private System.Windows.Forms.Label labelPath;
        private System.Windows.Forms.Panel panelPath;
    }
}
