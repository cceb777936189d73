namespace AriaGUI
{
    partial class FormPreference
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.LinkLabel LnkMirovia;
        private System.Windows.Forms.TabControl TabCtrlPreference;
        private System.Windows.Forms.TabPage TabLibrary;
        private System.Windows.Forms.TabPage TabSettings;
        private System.Windows.Forms.TabPage TabAccounts;
        private System.Windows.Forms.CheckBox ChkBxITunesSync;
        private System.Windows.Forms.CheckBox ChkBxWMPSync;
        private System.Windows.Forms.Button BtnAddFolder;
        private System.Windows.Forms.Button BtnUpdate;
        private System.Windows.Forms.CheckBox ChkBxAutoMonitor;
        private System.Windows.Forms.TextBox TxtServerSize;
        private System.Windows.Forms.TextBox TxtTransSpeed;
        private System.Windows.Forms.TextBox TxtTransAvgSpeed;
        private System.Windows.Forms.TextBox TxtTransSync;
        private System.Windows.Forms.TextBox TxtTransTime;
        private System.Windows.Forms.FolderBrowserDialog DlgBrowseMusicFolder;
        private System.Windows.Forms.Button BtnSignout;
        private System.Windows.Forms.TextBox TxtAccountName;
        private System.Windows.Forms.Panel PnlSignedIn;
        private System.Windows.Forms.Panel PnlSignedOut;
        private System.Windows.Forms.LinkLabel LnkPassword;
        private System.Windows.Forms.ErrorProvider EPSignIn;
        private System.Windows.Forms.Button BtnSignIn;
        private System.Windows.Forms.TextBox TxtEmail;
        private System.Windows.Forms.TextBox TxtPassword;
        public System.Windows.Forms.Button BtnSyncNow;
        private System.Windows.Forms.ListBox LstBxFolders;
        private System.Windows.Forms.Button BtnRemove;
        private System.Windows.Forms.Label LblSelect;
        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Button BtnReset;
        private System.Windows.Forms.TextBox TxtVersion;
        private System.Windows.Forms.CheckBox ChkBxSync;
        private System.Windows.Forms.LinkLabel LnkHelp;
        private System.Windows.Forms.LinkLabel LnkEditList;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPreference));
            this.BtnOK = new System.Windows.Forms.Button();
            this.LblSelect = new System.Windows.Forms.Label();
            this.BtnRemove = new System.Windows.Forms.Button();
            this.ChkBxITunesSync = new System.Windows.Forms.CheckBox();
            this.BtnAddFolder = new System.Windows.Forms.Button();
            this.LstBxFolders = new System.Windows.Forms.ListBox();
            this.ChkBxWMPSync = new System.Windows.Forms.CheckBox();
            this.ChkBxAutoMonitor = new System.Windows.Forms.CheckBox();
            this.BtnSyncNow = new System.Windows.Forms.Button();
            this.BtnUpdate = new System.Windows.Forms.Button();
            this.TxtServerSize = new System.Windows.Forms.TextBox();
            this.TxtTransTime = new System.Windows.Forms.TextBox();
            this.TxtTransSpeed = new System.Windows.Forms.TextBox();
            this.TxtTransAvgSpeed = new System.Windows.Forms.TextBox();
            this.TxtTransSync = new System.Windows.Forms.TextBox();
            this.BtnSignIn = new System.Windows.Forms.Button();
            this.TxtEmail = new System.Windows.Forms.TextBox();
            this.TxtPassword = new System.Windows.Forms.TextBox();
            this.BtnReset = new System.Windows.Forms.Button();
            this.ChkBxSync = new System.Windows.Forms.CheckBox();
            this.LnkMirovia = new System.Windows.Forms.LinkLabel();
            this.TabCtrlPreference = new System.Windows.Forms.TabControl();
            this.TabLibrary = new System.Windows.Forms.TabPage();
            this.TabSettings = new System.Windows.Forms.TabPage();
            this.TabAccounts = new System.Windows.Forms.TabPage();
            this.PnlSignedOut = new System.Windows.Forms.Panel();
            this.LnkPassword = new System.Windows.Forms.LinkLabel();
            this.PnlSignedIn = new System.Windows.Forms.Panel();
            this.BtnSignout = new System.Windows.Forms.Button();
            this.TxtAccountName = new System.Windows.Forms.TextBox();
            this.DlgBrowseMusicFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.EPSignIn = new System.Windows.Forms.ErrorProvider(this.components);
            this.TxtVersion = new System.Windows.Forms.TextBox();
            this.LnkHelp = new System.Windows.Forms.LinkLabel();
            this.LnkEditList = new System.Windows.Forms.LinkLabel();
            System.Windows.Forms.GroupBox GrpBxLibrary = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.TextBox TxtAutoSync = new System.Windows.Forms.TextBox();
            System.Windows.Forms.TextBox TxtUpdate = new System.Windows.Forms.TextBox();
            System.Windows.Forms.GroupBox GrpBxSettingSync = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox GrpBxUpdate = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox GrpBxServerStats = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label LblServerSize = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox GrpBxTranserStats = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label LblTransTime = new System.Windows.Forms.Label();
            System.Windows.Forms.Label LblTransSpeed = new System.Windows.Forms.Label();
            System.Windows.Forms.Label LblTransSync = new System.Windows.Forms.Label();
            System.Windows.Forms.Label LblTransAvgSpeed = new System.Windows.Forms.Label();
            System.Windows.Forms.Label LblSignout = new System.Windows.Forms.Label();
            System.Windows.Forms.Label LblMakeAccount = new System.Windows.Forms.Label();
            System.Windows.Forms.Label LblEmail = new System.Windows.Forms.Label();
            System.Windows.Forms.Label LblPassword = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox GrpBxSignIn = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.PictureBox PicMirovia = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.GroupBox GrpBxReset = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.TextBox TxtReset = new System.Windows.Forms.TextBox();
            System.Windows.Forms.Label LblVersion = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox GrpBxSync = new System.Windows.Forms.GroupBox();
            GrpBxLibrary.SuspendLayout();
            GrpBxSettingSync.SuspendLayout();
            GrpBxUpdate.SuspendLayout();
            GrpBxServerStats.SuspendLayout();
            GrpBxTranserStats.SuspendLayout();
            GrpBxSignIn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(PicMirovia)).BeginInit();
            GrpBxReset.SuspendLayout();
            GrpBxSync.SuspendLayout();
            this.TabCtrlPreference.SuspendLayout();
            this.TabLibrary.SuspendLayout();
            this.TabSettings.SuspendLayout();
            this.TabAccounts.SuspendLayout();
            this.PnlSignedOut.SuspendLayout();
            this.PnlSignedIn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EPSignIn)).BeginInit();
            this.SuspendLayout();
            // 
            // GrpBxLibrary
            // 
            resources.ApplyResources(GrpBxLibrary, "GrpBxLibrary");
            GrpBxLibrary.CausesValidation = false;
            GrpBxLibrary.Controls.Add(this.LnkEditList);
            GrpBxLibrary.Controls.Add(this.BtnOK);
            GrpBxLibrary.Controls.Add(this.LblSelect);
            GrpBxLibrary.Controls.Add(this.BtnRemove);
            GrpBxLibrary.Controls.Add(this.ChkBxITunesSync);
            GrpBxLibrary.Controls.Add(this.BtnAddFolder);
            GrpBxLibrary.Controls.Add(this.LstBxFolders);
            GrpBxLibrary.Controls.Add(this.ChkBxWMPSync);
            GrpBxLibrary.Name = "GrpBxLibrary";
            GrpBxLibrary.TabStop = false;
            // 
            // BtnOK
            // 
            resources.ApplyResources(this.BtnOK, "BtnOK");
            this.BtnOK.CausesValidation = false;
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.UseVisualStyleBackColor = true;
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // LblSelect
            // 
            resources.ApplyResources(this.LblSelect, "LblSelect");
            this.LblSelect.Name = "LblSelect";
            // 
            // BtnRemove
            // 
            resources.ApplyResources(this.BtnRemove, "BtnRemove");
            this.BtnRemove.CausesValidation = false;
            this.BtnRemove.Name = "BtnRemove";
            this.BtnRemove.UseVisualStyleBackColor = true;
            this.BtnRemove.Click += new System.EventHandler(this.BtnRemove_Click);
            // 
            // ChkBxITunesSync
            // 
            resources.ApplyResources(this.ChkBxITunesSync, "ChkBxITunesSync");
            this.ChkBxITunesSync.CausesValidation = false;
            this.ChkBxITunesSync.Name = "ChkBxITunesSync";
            this.ChkBxITunesSync.UseVisualStyleBackColor = true;
            this.ChkBxITunesSync.CheckedChanged += new System.EventHandler(this.ChkBxITunesSync_CheckedChanged);
            // 
            // BtnAddFolder
            // 
            resources.ApplyResources(this.BtnAddFolder, "BtnAddFolder");
            this.BtnAddFolder.CausesValidation = false;
            this.BtnAddFolder.Name = "BtnAddFolder";
            this.BtnAddFolder.UseVisualStyleBackColor = true;
            this.BtnAddFolder.Click += new System.EventHandler(this.BtnAddFolder_Click);
            // 
            // LstBxFolders
            // 
            resources.ApplyResources(this.LstBxFolders, "LstBxFolders");
            this.LstBxFolders.Name = "LstBxFolders";
            // 
            // ChkBxWMPSync
            // 
            resources.ApplyResources(this.ChkBxWMPSync, "ChkBxWMPSync");
            this.ChkBxWMPSync.CausesValidation = false;
            this.ChkBxWMPSync.Name = "ChkBxWMPSync";
            this.ChkBxWMPSync.UseVisualStyleBackColor = true;
            this.ChkBxWMPSync.CheckedChanged += new System.EventHandler(this.ChkBxWMPSync_CheckedChanged);
            // 
            // TxtAutoSync
            // 
            TxtAutoSync.BackColor = System.Drawing.SystemColors.ControlLightLight;
            TxtAutoSync.BorderStyle = System.Windows.Forms.BorderStyle.None;
            TxtAutoSync.CausesValidation = false;
            resources.ApplyResources(TxtAutoSync, "TxtAutoSync");
            TxtAutoSync.Name = "TxtAutoSync";
            TxtAutoSync.ReadOnly = true;
            TxtAutoSync.TabStop = false;
            // 
            // TxtUpdate
            // 
            TxtUpdate.BackColor = System.Drawing.SystemColors.ControlLightLight;
            TxtUpdate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            TxtUpdate.CausesValidation = false;
            resources.ApplyResources(TxtUpdate, "TxtUpdate");
            TxtUpdate.Name = "TxtUpdate";
            TxtUpdate.ReadOnly = true;
            TxtUpdate.TabStop = false;
            // 
            // GrpBxSettingSync
            // 
            resources.ApplyResources(GrpBxSettingSync, "GrpBxSettingSync");
            GrpBxSettingSync.CausesValidation = false;
            GrpBxSettingSync.Controls.Add(this.ChkBxAutoMonitor);
            GrpBxSettingSync.Controls.Add(TxtAutoSync);
            GrpBxSettingSync.Controls.Add(this.BtnSyncNow);
            GrpBxSettingSync.Name = "GrpBxSettingSync";
            GrpBxSettingSync.TabStop = false;
            // 
            // ChkBxAutoMonitor
            // 
            resources.ApplyResources(this.ChkBxAutoMonitor, "ChkBxAutoMonitor");
            this.ChkBxAutoMonitor.CausesValidation = false;
            this.ChkBxAutoMonitor.Checked = true;
            this.ChkBxAutoMonitor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkBxAutoMonitor.Name = "ChkBxAutoMonitor";
            this.ChkBxAutoMonitor.UseVisualStyleBackColor = true;
            this.ChkBxAutoMonitor.CheckedChanged += new System.EventHandler(this.ChkBxAutoMonitor_CheckedChanged);
            // 
            // BtnSyncNow
            // 
            resources.ApplyResources(this.BtnSyncNow, "BtnSyncNow");
            this.BtnSyncNow.CausesValidation = false;
            this.BtnSyncNow.Name = "BtnSyncNow";
            this.BtnSyncNow.UseVisualStyleBackColor = true;
            this.BtnSyncNow.Click += new System.EventHandler(this.BtnSyncNow_Click);
            // 
            // GrpBxUpdate
            // 
            resources.ApplyResources(GrpBxUpdate, "GrpBxUpdate");
            GrpBxUpdate.CausesValidation = false;
            GrpBxUpdate.Controls.Add(this.BtnUpdate);
            GrpBxUpdate.Controls.Add(TxtUpdate);
            GrpBxUpdate.Name = "GrpBxUpdate";
            GrpBxUpdate.TabStop = false;
            // 
            // BtnUpdate
            // 
            resources.ApplyResources(this.BtnUpdate, "BtnUpdate");
            this.BtnUpdate.CausesValidation = false;
            this.BtnUpdate.Name = "BtnUpdate";
            this.BtnUpdate.UseVisualStyleBackColor = true;
            this.BtnUpdate.Click += new System.EventHandler(this.BtnUpdate_Click);
            // 
            // GrpBxServerStats
            // 
            resources.ApplyResources(GrpBxServerStats, "GrpBxServerStats");
            GrpBxServerStats.CausesValidation = false;
            GrpBxServerStats.Controls.Add(this.TxtServerSize);
            GrpBxServerStats.Controls.Add(LblServerSize);
            GrpBxServerStats.Name = "GrpBxServerStats";
            GrpBxServerStats.TabStop = false;
            // 
            // TxtServerSize
            // 
            this.TxtServerSize.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.TxtServerSize.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtServerSize.CausesValidation = false;
            resources.ApplyResources(this.TxtServerSize, "TxtServerSize");
            this.TxtServerSize.Name = "TxtServerSize";
            this.TxtServerSize.ReadOnly = true;
            this.TxtServerSize.TabStop = false;
            // 
            // LblServerSize
            // 
            resources.ApplyResources(LblServerSize, "LblServerSize");
            LblServerSize.CausesValidation = false;
            LblServerSize.Name = "LblServerSize";
            // 
            // GrpBxTranserStats
            // 
            resources.ApplyResources(GrpBxTranserStats, "GrpBxTranserStats");
            GrpBxTranserStats.CausesValidation = false;
            GrpBxTranserStats.Controls.Add(this.TxtTransTime);
            GrpBxTranserStats.Controls.Add(LblTransTime);
            GrpBxTranserStats.Controls.Add(this.TxtTransSpeed);
            GrpBxTranserStats.Controls.Add(this.TxtTransAvgSpeed);
            GrpBxTranserStats.Controls.Add(this.TxtTransSync);
            GrpBxTranserStats.Controls.Add(LblTransSpeed);
            GrpBxTranserStats.Controls.Add(LblTransSync);
            GrpBxTranserStats.Controls.Add(LblTransAvgSpeed);
            GrpBxTranserStats.Name = "GrpBxTranserStats";
            GrpBxTranserStats.TabStop = false;
            // 
            // TxtTransTime
            // 
            this.TxtTransTime.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.TxtTransTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtTransTime.CausesValidation = false;
            resources.ApplyResources(this.TxtTransTime, "TxtTransTime");
            this.TxtTransTime.Name = "TxtTransTime";
            this.TxtTransTime.ReadOnly = true;
            this.TxtTransTime.TabStop = false;
            // 
            // LblTransTime
            // 
            resources.ApplyResources(LblTransTime, "LblTransTime");
            LblTransTime.CausesValidation = false;
            LblTransTime.Name = "LblTransTime";
            // 
            // TxtTransSpeed
            // 
            this.TxtTransSpeed.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.TxtTransSpeed.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtTransSpeed.CausesValidation = false;
            resources.ApplyResources(this.TxtTransSpeed, "TxtTransSpeed");
            this.TxtTransSpeed.Name = "TxtTransSpeed";
            this.TxtTransSpeed.ReadOnly = true;
            this.TxtTransSpeed.TabStop = false;
            // 
            // TxtTransAvgSpeed
            // 
            this.TxtTransAvgSpeed.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.TxtTransAvgSpeed.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtTransAvgSpeed.CausesValidation = false;
            resources.ApplyResources(this.TxtTransAvgSpeed, "TxtTransAvgSpeed");
            this.TxtTransAvgSpeed.Name = "TxtTransAvgSpeed";
            this.TxtTransAvgSpeed.ReadOnly = true;
            this.TxtTransAvgSpeed.TabStop = false;
            // 
            // TxtTransSync
            // 
            this.TxtTransSync.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.TxtTransSync.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtTransSync.CausesValidation = false;
            resources.ApplyResources(this.TxtTransSync, "TxtTransSync");
            this.TxtTransSync.Name = "TxtTransSync";
            this.TxtTransSync.ReadOnly = true;
            this.TxtTransSync.TabStop = false;
            // 
            // LblTransSpeed
            // 
            resources.ApplyResources(LblTransSpeed, "LblTransSpeed");
            LblTransSpeed.CausesValidation = false;
            LblTransSpeed.Name = "LblTransSpeed";
            // 
            // LblTransSync
            // 
            resources.ApplyResources(LblTransSync, "LblTransSync");
            LblTransSync.CausesValidation = false;
            LblTransSync.Name = "LblTransSync";
            // 
            // LblTransAvgSpeed
            // 
            resources.ApplyResources(LblTransAvgSpeed, "LblTransAvgSpeed");
            LblTransAvgSpeed.CausesValidation = false;
            LblTransAvgSpeed.Name = "LblTransAvgSpeed";
            // 
            // LblSignout
            // 
            resources.ApplyResources(LblSignout, "LblSignout");
            LblSignout.CausesValidation = false;
            LblSignout.Name = "LblSignout";
            // 
            // LblMakeAccount
            // 
            resources.ApplyResources(LblMakeAccount, "LblMakeAccount");
            LblMakeAccount.CausesValidation = false;
            LblMakeAccount.Name = "LblMakeAccount";
            // 
            // LblEmail
            // 
            resources.ApplyResources(LblEmail, "LblEmail");
            LblEmail.CausesValidation = false;
            LblEmail.Name = "LblEmail";
            // 
            // LblPassword
            // 
            resources.ApplyResources(LblPassword, "LblPassword");
            LblPassword.CausesValidation = false;
            LblPassword.Name = "LblPassword";
            // 
            // GrpBxSignIn
            // 
            resources.ApplyResources(GrpBxSignIn, "GrpBxSignIn");
            GrpBxSignIn.CausesValidation = false;
            GrpBxSignIn.Controls.Add(this.BtnSignIn);
            GrpBxSignIn.Controls.Add(LblEmail);
            GrpBxSignIn.Controls.Add(this.TxtEmail);
            GrpBxSignIn.Controls.Add(LblPassword);
            GrpBxSignIn.Controls.Add(this.TxtPassword);
            GrpBxSignIn.Name = "GrpBxSignIn";
            GrpBxSignIn.TabStop = false;
            // 
            // BtnSignIn
            // 
            resources.ApplyResources(this.BtnSignIn, "BtnSignIn");
            this.BtnSignIn.CausesValidation = false;
            this.BtnSignIn.Name = "BtnSignIn";
            this.BtnSignIn.UseVisualStyleBackColor = true;
            this.BtnSignIn.Click += new System.EventHandler(this.BtnSignIn_Click);
            // 
            // TxtEmail
            // 
            resources.ApplyResources(this.TxtEmail, "TxtEmail");
            this.TxtEmail.CausesValidation = false;
            this.TxtEmail.Name = "TxtEmail";
            // 
            // TxtPassword
            // 
            resources.ApplyResources(this.TxtPassword, "TxtPassword");
            this.TxtPassword.CausesValidation = false;
            this.TxtPassword.Name = "TxtPassword";
            this.TxtPassword.UseSystemPasswordChar = true;
            // 
            // PicMirovia
            // 
            PicMirovia.Image = AriaGUI.Properties.Resources.miroVia_gray;
            resources.ApplyResources(PicMirovia, "PicMirovia");
            PicMirovia.Name = "PicMirovia";
            PicMirovia.TabStop = false;
            PicMirovia.DoubleClick += new System.EventHandler(this.PicMirovia_DoubleClick);
            // 
            // GrpBxReset
            // 
            resources.ApplyResources(GrpBxReset, "GrpBxReset");
            GrpBxReset.CausesValidation = false;
            GrpBxReset.Controls.Add(this.BtnReset);
            GrpBxReset.Controls.Add(TxtReset);
            GrpBxReset.Name = "GrpBxReset";
            GrpBxReset.TabStop = false;
            // 
            // BtnReset
            // 
            resources.ApplyResources(this.BtnReset, "BtnReset");
            this.BtnReset.CausesValidation = false;
            this.BtnReset.Name = "BtnReset";
            this.BtnReset.UseVisualStyleBackColor = true;
            this.BtnReset.Click += new System.EventHandler(this.BtnReset_Click);
            // 
            // TxtReset
            // 
            TxtReset.BackColor = System.Drawing.SystemColors.ControlLightLight;
            TxtReset.BorderStyle = System.Windows.Forms.BorderStyle.None;
            TxtReset.CausesValidation = false;
            resources.ApplyResources(TxtReset, "TxtReset");
            TxtReset.Name = "TxtReset";
            TxtReset.ReadOnly = true;
            TxtReset.TabStop = false;
            // 
            // LblVersion
            // 
            resources.ApplyResources(LblVersion, "LblVersion");
            LblVersion.CausesValidation = false;
            LblVersion.Name = "LblVersion";
            // 
            // GrpBxSync
            // 
            resources.ApplyResources(GrpBxSync, "GrpBxSync");
            GrpBxSync.CausesValidation = false;
            GrpBxSync.Controls.Add(this.ChkBxSync);
            GrpBxSync.Name = "GrpBxSync";
            GrpBxSync.TabStop = false;
            // 
            // ChkBxSync
            // 
            resources.ApplyResources(this.ChkBxSync, "ChkBxSync");
            this.ChkBxSync.Name = "ChkBxSync";
            this.ChkBxSync.UseVisualStyleBackColor = true;
            this.ChkBxSync.CheckedChanged += new System.EventHandler(this.ChkBxSync_CheckedChanged);
            // 
            // LnkMirovia
            // 
            resources.ApplyResources(this.LnkMirovia, "LnkMirovia");
            this.LnkMirovia.CausesValidation = false;
            this.LnkMirovia.Name = "LnkMirovia";
            this.LnkMirovia.TabStop = true;
            this.LnkMirovia.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkMirovia_LinkClicked);
            // 
            // TabCtrlPreference
            // 
            resources.ApplyResources(this.TabCtrlPreference, "TabCtrlPreference");
            this.TabCtrlPreference.CausesValidation = false;
            this.TabCtrlPreference.Controls.Add(this.TabLibrary);
            this.TabCtrlPreference.Controls.Add(this.TabSettings);
            this.TabCtrlPreference.Controls.Add(this.TabAccounts);
            this.TabCtrlPreference.Name = "TabCtrlPreference";
            this.TabCtrlPreference.SelectedIndex = 0;
            this.TabCtrlPreference.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.TabCtrlPreference.Selected += new System.Windows.Forms.TabControlEventHandler(this.TabCtrlPreference_Selected);
            // 
            // TabLibrary
            // 
            this.TabLibrary.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.TabLibrary.CausesValidation = false;
            this.TabLibrary.Controls.Add(GrpBxLibrary);
            resources.ApplyResources(this.TabLibrary, "TabLibrary");
            this.TabLibrary.Name = "TabLibrary";
            // 
            // TabSettings
            // 
            this.TabSettings.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.TabSettings.CausesValidation = false;
            this.TabSettings.Controls.Add(GrpBxSync);
            this.TabSettings.Controls.Add(GrpBxReset);
            this.TabSettings.Controls.Add(GrpBxUpdate);
            this.TabSettings.Controls.Add(GrpBxSettingSync);
            resources.ApplyResources(this.TabSettings, "TabSettings");
            this.TabSettings.Name = "TabSettings";
            // 
            // TabAccounts
            // 
            this.TabAccounts.CausesValidation = false;
            this.TabAccounts.Controls.Add(this.PnlSignedOut);
            this.TabAccounts.Controls.Add(this.PnlSignedIn);
            resources.ApplyResources(this.TabAccounts, "TabAccounts");
            this.TabAccounts.Name = "TabAccounts";
            this.TabAccounts.UseVisualStyleBackColor = true;
            // 
            // PnlSignedOut
            // 
            this.PnlSignedOut.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.PnlSignedOut.CausesValidation = false;
            this.PnlSignedOut.Controls.Add(GrpBxSignIn);
            this.PnlSignedOut.Controls.Add(LblMakeAccount);
            this.PnlSignedOut.Controls.Add(this.LnkPassword);
            resources.ApplyResources(this.PnlSignedOut, "PnlSignedOut");
            this.PnlSignedOut.Name = "PnlSignedOut";
            // 
            // LnkPassword
            // 
            resources.ApplyResources(this.LnkPassword, "LnkPassword");
            this.LnkPassword.CausesValidation = false;
            this.LnkPassword.Name = "LnkPassword";
            this.LnkPassword.TabStop = true;
            this.LnkPassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkPassword_LinkClicked);
            // 
            // PnlSignedIn
            // 
            this.PnlSignedIn.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.PnlSignedIn.CausesValidation = false;
            this.PnlSignedIn.Controls.Add(LblSignout);
            this.PnlSignedIn.Controls.Add(GrpBxTranserStats);
            this.PnlSignedIn.Controls.Add(this.BtnSignout);
            this.PnlSignedIn.Controls.Add(GrpBxServerStats);
            this.PnlSignedIn.Controls.Add(this.TxtAccountName);
            resources.ApplyResources(this.PnlSignedIn, "PnlSignedIn");
            this.PnlSignedIn.Name = "PnlSignedIn";
            // 
            // BtnSignout
            // 
            resources.ApplyResources(this.BtnSignout, "BtnSignout");
            this.BtnSignout.CausesValidation = false;
            this.BtnSignout.Name = "BtnSignout";
            this.BtnSignout.UseVisualStyleBackColor = true;
            this.BtnSignout.Click += new System.EventHandler(this.BtnSignout_Click);
            // 
            // TxtAccountName
            // 
            this.TxtAccountName.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.TxtAccountName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtAccountName.CausesValidation = false;
            resources.ApplyResources(this.TxtAccountName, "TxtAccountName");
            this.TxtAccountName.Name = "TxtAccountName";
            this.TxtAccountName.ReadOnly = true;
            this.TxtAccountName.TabStop = false;
            // 
            // DlgBrowseMusicFolder
            // 
            this.DlgBrowseMusicFolder.RootFolder = System.Environment.SpecialFolder.Desktop;
            this.DlgBrowseMusicFolder.ShowNewFolderButton = false;
            // 
            // EPSignIn
            // 
            this.EPSignIn.ContainerControl = this;
            // 
            // TxtVersion
            // 
            this.TxtVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtVersion.CausesValidation = false;
            resources.ApplyResources(this.TxtVersion, "TxtVersion");
            this.TxtVersion.Name = "TxtVersion";
            this.TxtVersion.ReadOnly = true;
            // 
            // LnkHelp
            // 
            resources.ApplyResources(this.LnkHelp, "LnkHelp");
            this.LnkHelp.CausesValidation = false;
            this.LnkHelp.Name = "LnkHelp";
            this.LnkHelp.TabStop = true;
            this.LnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkHelp_LinkClicked);
            // 
            // LnkEditList
            // 
            resources.ApplyResources(this.LnkEditList, "LnkEditList");
            this.LnkEditList.Name = "LnkEditList";
            this.LnkEditList.TabStop = true;
            this.LnkEditList.UseCompatibleTextRendering = true;
            this.LnkEditList.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkEditList_LinkClicked);
            // 
            // FormPreference
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.Controls.Add(this.LnkHelp);
            this.Controls.Add(this.TxtVersion);
            this.Controls.Add(LblVersion);
            this.Controls.Add(this.TabCtrlPreference);
            this.Controls.Add(this.LnkMirovia);
            this.Controls.Add(PicMirovia);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPreference";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPreference_FormClosed);
            GrpBxLibrary.ResumeLayout(false);
            GrpBxLibrary.PerformLayout();
            GrpBxSettingSync.ResumeLayout(false);
            GrpBxSettingSync.PerformLayout();
            GrpBxUpdate.ResumeLayout(false);
            GrpBxUpdate.PerformLayout();
            GrpBxServerStats.ResumeLayout(false);
            GrpBxServerStats.PerformLayout();
            GrpBxTranserStats.ResumeLayout(false);
            GrpBxTranserStats.PerformLayout();
            GrpBxSignIn.ResumeLayout(false);
            GrpBxSignIn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(PicMirovia)).EndInit();
            GrpBxReset.ResumeLayout(false);
            GrpBxReset.PerformLayout();
            GrpBxSync.ResumeLayout(false);
            GrpBxSync.PerformLayout();
            this.TabCtrlPreference.ResumeLayout(false);
            this.TabLibrary.ResumeLayout(false);
            this.TabSettings.ResumeLayout(false);
            this.TabAccounts.ResumeLayout(false);
            this.PnlSignedOut.ResumeLayout(false);
            this.PnlSignedOut.PerformLayout();
            this.PnlSignedIn.ResumeLayout(false);
            this.PnlSignedIn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EPSignIn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
