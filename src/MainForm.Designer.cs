namespace Rufini
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip msMain;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmSave;
        private System.Windows.Forms.SplitContainer scMain;
        private System.Windows.Forms.ListBox lbEntries;
        private System.Windows.Forms.TextBox tbSearch;
        private System.Windows.Forms.Label lScriptName;
        private System.Windows.Forms.ListBox lbActions;
        private System.Windows.Forms.Button bAddAction;
        private System.Windows.Forms.ToolStripMenuItem entriesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmNew;
        private System.Windows.Forms.ToolStripMenuItem tsmDelete;
        private System.Windows.Forms.ToolStripMenuItem tsmReload;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmExit;
        private System.Windows.Forms.ToolStripMenuItem actionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmDeleteAction;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmMoveActionUp;
        private System.Windows.Forms.ToolStripMenuItem tsmMoveActionDown;
        private System.Windows.Forms.ToolStripMenuItem tsmEdit;
        private System.Windows.Forms.TextBox tbEntryName;
        private System.Windows.Forms.Button bEditAction;
        private System.Windows.Forms.Button bRemoveAction;
        private System.Windows.Forms.ToolTip ttMain;
        private System.Windows.Forms.ToolStripMenuItem stringsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmEditStrings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmExportStrings;
        private System.Windows.Forms.ToolStripMenuItem tsmImportStrings;
        private System.Windows.Forms.ToolStripMenuItem tsmAddAction;
        private System.Windows.Forms.ToolStripMenuItem rufiniToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmAbout;
        private System.Windows.Forms.Label lSelectedIndex;
        private System.Windows.Forms.ToolStripMenuItem tsmSaveAs;
        private System.Windows.Forms.FolderBrowserDialog fbdSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem tsmFixStrings;
        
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmReload = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.entriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.actionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAddAction = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDeleteAction = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmMoveActionUp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmMoveActionDown = new System.Windows.Forms.ToolStripMenuItem();
            this.stringsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditStrings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmExportStrings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmImportStrings = new System.Windows.Forms.ToolStripMenuItem();
            this.rufiniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.scMain = new System.Windows.Forms.SplitContainer();
            this.lbEntries = new System.Windows.Forms.ListBox();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.lSelectedIndex = new System.Windows.Forms.Label();
            this.bEditAction = new System.Windows.Forms.Button();
            this.bRemoveAction = new System.Windows.Forms.Button();
            this.bAddAction = new System.Windows.Forms.Button();
            this.lbActions = new System.Windows.Forms.ListBox();
            this.lScriptName = new System.Windows.Forms.Label();
            this.tbEntryName = new System.Windows.Forms.TextBox();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.fbdSaveAs = new System.Windows.Forms.FolderBrowserDialog();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFixStrings = new System.Windows.Forms.ToolStripMenuItem();
            this.msMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // msMain
            // 
            this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.entriesToolStripMenuItem,
            this.actionsToolStripMenuItem,
            this.stringsToolStripMenuItem,
            this.rufiniToolStripMenuItem});
            this.msMain.Location = new System.Drawing.Point(0, 0);
            this.msMain.Name = "msMain";
            this.msMain.Size = new System.Drawing.Size(784, 24);
            this.msMain.TabIndex = 0;
            this.msMain.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmReload,
            this.tsmSave,
            this.tsmSaveAs,
            this.toolStripSeparator1,
            this.tsmExit});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // tsmReload
            // 
            this.tsmReload.Name = "tsmReload";
            this.tsmReload.Size = new System.Drawing.Size(210, 22);
            this.tsmReload.Text = "Reload";
            this.tsmReload.Click += new System.EventHandler(this.tsmReload_Click);
            // 
            // tsmSave
            // 
            this.tsmSave.Name = "tsmSave";
            this.tsmSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.tsmSave.Size = new System.Drawing.Size(210, 22);
            this.tsmSave.Text = "Save";
            this.tsmSave.Click += new System.EventHandler(this.tsmSave_Click);
            // 
            // tsmSaveAs
            // 
            this.tsmSaveAs.Name = "tsmSaveAs";
            this.tsmSaveAs.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.tsmSaveAs.Size = new System.Drawing.Size(210, 22);
            this.tsmSaveAs.Text = "Save a Copy";
            this.tsmSaveAs.Click += new System.EventHandler(this.tsmSaveAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(207, 6);
            // 
            // tsmExit
            // 
            this.tsmExit.Name = "tsmExit";
            this.tsmExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.tsmExit.Size = new System.Drawing.Size(210, 22);
            this.tsmExit.Text = "Exit";
            this.tsmExit.Click += new System.EventHandler(this.tsmExit_Click);
            // 
            // entriesToolStripMenuItem
            // 
            this.entriesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmNew,
            this.tsmDelete});
            this.entriesToolStripMenuItem.Name = "entriesToolStripMenuItem";
            this.entriesToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.entriesToolStripMenuItem.Text = "Scripts";
            // 
            // tsmNew
            // 
            this.tsmNew.Name = "tsmNew";
            this.tsmNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.tsmNew.Size = new System.Drawing.Size(141, 22);
            this.tsmNew.Text = "New";
            this.tsmNew.Click += new System.EventHandler(this.tsmNew_Click);
            // 
            // tsmDelete
            // 
            this.tsmDelete.Name = "tsmDelete";
            this.tsmDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.tsmDelete.Size = new System.Drawing.Size(141, 22);
            this.tsmDelete.Text = "Delete";
            this.tsmDelete.Click += new System.EventHandler(this.tsmDelete_Click);
            // 
            // actionsToolStripMenuItem
            // 
            this.actionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAddAction,
            this.tsmEdit,
            this.tsmDeleteAction,
            this.toolStripSeparator2,
            this.tsmMoveActionUp,
            this.tsmMoveActionDown});
            this.actionsToolStripMenuItem.Name = "actionsToolStripMenuItem";
            this.actionsToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.actionsToolStripMenuItem.Text = "Actions";
            // 
            // tsmAddAction
            // 
            this.tsmAddAction.Name = "tsmAddAction";
            this.tsmAddAction.Size = new System.Drawing.Size(202, 22);
            this.tsmAddAction.Text = "Add...";
            this.tsmAddAction.Click += new System.EventHandler(this.tsmAddAction_Click);
            // 
            // tsmEdit
            // 
            this.tsmEdit.Name = "tsmEdit";
            this.tsmEdit.Size = new System.Drawing.Size(202, 22);
            this.tsmEdit.Text = "Edit...";
            this.tsmEdit.Click += new System.EventHandler(this.tsmEdit_Click);
            // 
            // tsmDeleteAction
            // 
            this.tsmDeleteAction.Name = "tsmDeleteAction";
            this.tsmDeleteAction.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.tsmDeleteAction.Size = new System.Drawing.Size(202, 22);
            this.tsmDeleteAction.Text = "Delete";
            this.tsmDeleteAction.Click += new System.EventHandler(this.tsmDeleteAction_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(199, 6);
            // 
            // tsmMoveActionUp
            // 
            this.tsmMoveActionUp.Name = "tsmMoveActionUp";
            this.tsmMoveActionUp.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Up)));
            this.tsmMoveActionUp.Size = new System.Drawing.Size(202, 22);
            this.tsmMoveActionUp.Text = "Move up";
            this.tsmMoveActionUp.Click += new System.EventHandler(this.tsmMoveActionUp_Click);
            // 
            // tsmMoveActionDown
            // 
            this.tsmMoveActionDown.Name = "tsmMoveActionDown";
            this.tsmMoveActionDown.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Down)));
            this.tsmMoveActionDown.Size = new System.Drawing.Size(202, 22);
            this.tsmMoveActionDown.Text = "Move down";
            this.tsmMoveActionDown.Click += new System.EventHandler(this.tsmMoveActionDown_Click);
            // 
            // stringsToolStripMenuItem
            // 
            this.stringsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmEditStrings,
            this.toolStripSeparator4,
            this.tsmFixStrings,
            this.toolStripSeparator3,
            this.tsmExportStrings,
            this.tsmImportStrings});
            this.stringsToolStripMenuItem.Name = "stringsToolStripMenuItem";
            this.stringsToolStripMenuItem.Size = new System.Drawing.Size(55, 20);
            this.stringsToolStripMenuItem.Text = "Strings";
            // 
            // tsmEditStrings
            // 
            this.tsmEditStrings.Name = "tsmEditStrings";
            this.tsmEditStrings.ShortcutKeyDisplayString = "";
            this.tsmEditStrings.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.tsmEditStrings.Size = new System.Drawing.Size(183, 22);
            this.tsmEditStrings.Text = "Edit strings...";
            this.tsmEditStrings.Click += new System.EventHandler(this.editStringsToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(180, 6);
            // 
            // tsmExportStrings
            // 
            this.tsmExportStrings.Enabled = false;
            this.tsmExportStrings.Name = "tsmExportStrings";
            this.tsmExportStrings.Size = new System.Drawing.Size(183, 22);
            this.tsmExportStrings.Text = "Export strings...";
            // 
            // tsmImportStrings
            // 
            this.tsmImportStrings.Enabled = false;
            this.tsmImportStrings.Name = "tsmImportStrings";
            this.tsmImportStrings.Size = new System.Drawing.Size(183, 22);
            this.tsmImportStrings.Text = "Import strings...";
            // 
            // rufiniToolStripMenuItem
            // 
            this.rufiniToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripMenuItem,
            this.tsmAbout});
            this.rufiniToolStripMenuItem.Name = "rufiniToolStripMenuItem";
            this.rufiniToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.rufiniToolStripMenuItem.Text = "Rufini";
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Enabled = false;
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.settingsToolStripMenuItem.Text = "Settings...";
            // 
            // tsmAbout
            // 
            this.tsmAbout.Enabled = false;
            this.tsmAbout.Name = "tsmAbout";
            this.tsmAbout.Size = new System.Drawing.Size(141, 22);
            this.tsmAbout.Text = "About Rufini";
            // 
            // scMain
            // 
            this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMain.Location = new System.Drawing.Point(0, 24);
            this.scMain.Name = "scMain";
            // 
            // scMain.Panel1
            // 
            this.scMain.Panel1.Controls.Add(this.lbEntries);
            this.scMain.Panel1.Controls.Add(this.tbSearch);
            // 
            // scMain.Panel2
            // 
            this.scMain.Panel2.Controls.Add(this.lSelectedIndex);
            this.scMain.Panel2.Controls.Add(this.bEditAction);
            this.scMain.Panel2.Controls.Add(this.bRemoveAction);
            this.scMain.Panel2.Controls.Add(this.bAddAction);
            this.scMain.Panel2.Controls.Add(this.lbActions);
            this.scMain.Panel2.Controls.Add(this.lScriptName);
            this.scMain.Panel2.Controls.Add(this.tbEntryName);
            this.scMain.Panel2.Enabled = false;
            this.scMain.Size = new System.Drawing.Size(784, 437);
            this.scMain.SplitterDistance = 260;
            this.scMain.TabIndex = 1;
            this.scMain.TabStop = false;
            // 
            // lbEntries
            // 
            this.lbEntries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbEntries.FormattingEnabled = true;
            this.lbEntries.IntegralHeight = false;
            this.lbEntries.Location = new System.Drawing.Point(0, 20);
            this.lbEntries.Name = "lbEntries";
            this.lbEntries.Size = new System.Drawing.Size(260, 417);
            this.lbEntries.TabIndex = 1;
            this.lbEntries.SelectedValueChanged += new System.EventHandler(this.lbEntries_SelectedValueChanged);
            // 
            // tbSearch
            // 
            this.tbSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbSearch.Location = new System.Drawing.Point(0, 0);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(260, 20);
            this.tbSearch.TabIndex = 0;
            this.tbSearch.Text = "Search...";
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            this.tbSearch.Enter += new System.EventHandler(this.tbSearch_Enter);
            this.tbSearch.Leave += new System.EventHandler(this.tbSearch_Leave);
            this.tbSearch.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBox_PreviewKeyDown);
            // 
            // lSelectedIndex
            // 
            this.lSelectedIndex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lSelectedIndex.AutoSize = true;
            this.lSelectedIndex.Location = new System.Drawing.Point(3, 415);
            this.lSelectedIndex.Name = "lSelectedIndex";
            this.lSelectedIndex.Size = new System.Drawing.Size(30, 13);
            this.lSelectedIndex.TabIndex = 11;
            this.lSelectedIndex.Text = "Line:";
            // 
            // bEditAction
            // 
            this.bEditAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bEditAction.Image = ((System.Drawing.Image)(resources.GetObject("bEditAction.Image")));
            this.bEditAction.Location = new System.Drawing.Point(321, 410);
            this.bEditAction.Name = "bEditAction";
            this.bEditAction.Size = new System.Drawing.Size(95, 24);
            this.bEditAction.TabIndex = 10;
            this.bEditAction.Text = "Edit Action";
            this.bEditAction.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ttMain.SetToolTip(this.bEditAction, "Edit Action");
            this.bEditAction.UseVisualStyleBackColor = true;
            this.bEditAction.Click += new System.EventHandler(this.bEditAction_Click);
            // 
            // bRemoveAction
            // 
            this.bRemoveAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bRemoveAction.Image = ((System.Drawing.Image)(resources.GetObject("bRemoveAction.Image")));
            this.bRemoveAction.Location = new System.Drawing.Point(220, 410);
            this.bRemoveAction.Name = "bRemoveAction";
            this.bRemoveAction.Size = new System.Drawing.Size(95, 24);
            this.bRemoveAction.TabIndex = 9;
            this.bRemoveAction.Text = "Delete Action";
            this.bRemoveAction.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ttMain.SetToolTip(this.bRemoveAction, "Delete Action");
            this.bRemoveAction.UseVisualStyleBackColor = true;
            this.bRemoveAction.Click += new System.EventHandler(this.bRemoveAction_Click);
            // 
            // bAddAction
            // 
            this.bAddAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bAddAction.Image = ((System.Drawing.Image)(resources.GetObject("bAddAction.Image")));
            this.bAddAction.Location = new System.Drawing.Point(422, 410);
            this.bAddAction.Name = "bAddAction";
            this.bAddAction.Size = new System.Drawing.Size(95, 24);
            this.bAddAction.TabIndex = 4;
            this.bAddAction.Text = "Add Action";
            this.bAddAction.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ttMain.SetToolTip(this.bAddAction, "Add Action");
            this.bAddAction.UseVisualStyleBackColor = true;
            this.bAddAction.Click += new System.EventHandler(this.bAddAction_Click);
            // 
            // lbActions
            // 
            this.lbActions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbActions.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbActions.FormattingEnabled = true;
            this.lbActions.HorizontalScrollbar = true;
            this.lbActions.IntegralHeight = false;
            this.lbActions.ItemHeight = 15;
            this.lbActions.Location = new System.Drawing.Point(0, 20);
            this.lbActions.Name = "lbActions";
            this.lbActions.Size = new System.Drawing.Size(517, 384);
            this.lbActions.TabIndex = 2;
            this.lbActions.SelectedIndexChanged += new System.EventHandler(this.lbActions_SelectedIndexChanged);
            this.lbActions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbActions_KeyDown);
            this.lbActions.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lbActions_KeyPress);
            this.lbActions.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbActions_MouseDoubleClick);
            // 
            // lScriptName
            // 
            this.lScriptName.AutoSize = true;
            this.lScriptName.Location = new System.Drawing.Point(3, 3);
            this.lScriptName.Name = "lScriptName";
            this.lScriptName.Size = new System.Drawing.Size(68, 13);
            this.lScriptName.TabIndex = 1;
            this.lScriptName.Text = "Script Name:";
            // 
            // tbEntryName
            // 
            this.tbEntryName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEntryName.Location = new System.Drawing.Point(77, 0);
            this.tbEntryName.Name = "tbEntryName";
            this.tbEntryName.Size = new System.Drawing.Size(440, 20);
            this.tbEntryName.TabIndex = 0;
            this.ttMain.SetToolTip(this.tbEntryName, "Name of the current script");
            this.tbEntryName.TextChanged += new System.EventHandler(this.tbEntryName_TextChanged);
            this.tbEntryName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbEntryName_KeyPress);
            this.tbEntryName.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBox_PreviewKeyDown);
            // 
            // fbdSaveAs
            // 
            this.fbdSaveAs.Description = "Save the script and strings file somewhere else:";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(180, 6);
            // 
            // tsmFixStrings
            // 
            this.tsmFixStrings.Name = "tsmFixStrings";
            this.tsmFixStrings.Size = new System.Drawing.Size(183, 22);
            this.tsmFixStrings.Text = "Fix Period Strings";
            this.tsmFixStrings.Click += new System.EventHandler(this.tsmFixStrings_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.scMain);
            this.Controls.Add(this.msMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.msMain;
            this.MinimumSize = new System.Drawing.Size(550, 400);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Rufini";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.msMain.ResumeLayout(false);
            this.msMain.PerformLayout();
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel1.PerformLayout();
            this.scMain.Panel2.ResumeLayout(false);
            this.scMain.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
