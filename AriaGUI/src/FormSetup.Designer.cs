namespace AriaGUI
{
    partial class FormSetup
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
            System.Windows.Forms.Label LblHaveAccount;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetup));
            System.Windows.Forms.GroupBox GrpBxStep2B;
            System.Windows.Forms.Label LblSignIn;
            System.Windows.Forms.Label LblForgotPassword;
            System.Windows.Forms.Label LblStep2BEmail;
            System.Windows.Forms.Label LblStep2BPassword;
            System.Windows.Forms.GroupBox GrpBxStep2A;
            System.Windows.Forms.Label LblVerifyEmail;
            System.Windows.Forms.Label LblVerifyPassword;
            System.Windows.Forms.Label LblCreateAccount;
            System.Windows.Forms.Label LblStep2AEmail;
            System.Windows.Forms.Label LblStep2APassword;
            System.Windows.Forms.Label LblLibrary;
            System.Windows.Forms.GroupBox GrpBxStep3;
            System.Windows.Forms.Label LblFolderSelect;
            System.Windows.Forms.Label LblCongrats;
            System.Windows.Forms.GroupBox GrpBxDone;
            System.Windows.Forms.Label LblMsptLn1;
            System.Windows.Forms.Panel PnlSetup;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
            this.LnkForgotPassword = new System.Windows.Forms.LinkLabel();
            this.TxtStep2BEmail = new System.Windows.Forms.TextBox();
            this.TxtStep2BPassword = new System.Windows.Forms.TextBox();
            this.TxtVerifyEmail = new System.Windows.Forms.TextBox();
            this.LnkTnC = new System.Windows.Forms.LinkLabel();
            this.ChkBxTnC = new System.Windows.Forms.CheckBox();
            this.TxtVerifyPassword = new System.Windows.Forms.TextBox();
            this.TxtStep2AEmail = new System.Windows.Forms.TextBox();
            this.TxtStep2APassword = new System.Windows.Forms.TextBox();
            this.LstBxFolders = new System.Windows.Forms.ListBox();
            this.BtnRemove = new System.Windows.Forms.Button();
            this.BtnAddFolder = new System.Windows.Forms.Button();
            this.ChkBxITunesSync = new System.Windows.Forms.CheckBox();
            this.ChkBxWMPSync = new System.Windows.Forms.CheckBox();
            this.LnkMiroVia = new System.Windows.Forms.LinkLabel();
            this.PnlStep1 = new System.Windows.Forms.Panel();
            this.BtnStep1Next = new System.Windows.Forms.Button();
            this.GrpBxStep1 = new System.Windows.Forms.GroupBox();
            this.RadioYesAccount = new System.Windows.Forms.RadioButton();
            this.RadioNoAccount = new System.Windows.Forms.RadioButton();
            this.PnlStep3 = new System.Windows.Forms.Panel();
            this.BtnStep3Next = new System.Windows.Forms.Button();
            this.BtnStep3Back = new System.Windows.Forms.Button();
            this.PnlDone = new System.Windows.Forms.Panel();
            this.BtnDone = new System.Windows.Forms.Button();
            this.BtnDoneBack = new System.Windows.Forms.Button();
            this.PnlStep2A = new System.Windows.Forms.Panel();
            this.BtnStep2ABack = new System.Windows.Forms.Button();
            this.BtnStep2ANext = new System.Windows.Forms.Button();
            this.PnlStep2B = new System.Windows.Forms.Panel();
            this.BtnStep2BNext = new System.Windows.Forms.Button();
            this.BtnStep2BBack = new System.Windows.Forms.Button();
            this.DlgBrowseMusicFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.EPSignIn = new System.Windows.Forms.ErrorProvider(this.components);
            this.CntxStrpNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.TxtSyncStatus = new System.Windows.Forms.ToolStripTextBox();
            this.MenuItemGetMore = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemGotoMirovia = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemPreference = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.NtfyIcnMirovia = new System.Windows.Forms.NotifyIcon(this.components);
            this.TmrDispatchRetry = new System.Windows.Forms.Timer(this.components);
            this.TmrScanRetry = new System.Windows.Forms.Timer(this.components);
            this.TmrMonitorRetry = new System.Windows.Forms.Timer(this.components);
            this.AriaUsbPort = new AriaUSBLibrary.CAriaUsbPort(this.components);
            this.label1 = new System.Windows.Forms.Label();
            LblHaveAccount = new System.Windows.Forms.Label();
            GrpBxStep2B = new System.Windows.Forms.GroupBox();
            LblSignIn = new System.Windows.Forms.Label();
            LblForgotPassword = new System.Windows.Forms.Label();
            LblStep2BEmail = new System.Windows.Forms.Label();
            LblStep2BPassword = new System.Windows.Forms.Label();
            GrpBxStep2A = new System.Windows.Forms.GroupBox();
            LblVerifyEmail = new System.Windows.Forms.Label();
            LblVerifyPassword = new System.Windows.Forms.Label();
            LblCreateAccount = new System.Windows.Forms.Label();
            LblStep2AEmail = new System.Windows.Forms.Label();
            LblStep2APassword = new System.Windows.Forms.Label();
            LblLibrary = new System.Windows.Forms.Label();
            GrpBxStep3 = new System.Windows.Forms.GroupBox();
            LblFolderSelect = new System.Windows.Forms.Label();
            LblCongrats = new System.Windows.Forms.Label();
            GrpBxDone = new System.Windows.Forms.GroupBox();
            LblMsptLn1 = new System.Windows.Forms.Label();
            PnlSetup = new System.Windows.Forms.Panel();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            GrpBxStep2B.SuspendLayout();
            GrpBxStep2A.SuspendLayout();
            GrpBxStep3.SuspendLayout();
            GrpBxDone.SuspendLayout();
            PnlSetup.SuspendLayout();
            this.PnlStep1.SuspendLayout();
            this.GrpBxStep1.SuspendLayout();
            this.PnlStep3.SuspendLayout();
            this.PnlDone.SuspendLayout();
            this.PnlStep2A.SuspendLayout();
            this.PnlStep2B.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EPSignIn)).BeginInit();
            this.CntxStrpNotify.SuspendLayout();
            this.SuspendLayout();
            // 
            // LblHaveAccount
            // 
            resources.ApplyResources(LblHaveAccount, "LblHaveAccount");
            LblHaveAccount.BackColor = System.Drawing.Color.Transparent;
            LblHaveAccount.CausesValidation = false;
            LblHaveAccount.Name = "LblHaveAccount";
            // 
            // GrpBxStep2B
            // 
            resources.ApplyResources(GrpBxStep2B, "GrpBxStep2B");
            GrpBxStep2B.BackColor = System.Drawing.Color.Transparent;
            GrpBxStep2B.CausesValidation = false;
            GrpBxStep2B.Controls.Add(this.LnkForgotPassword);
            GrpBxStep2B.Controls.Add(LblSignIn);
            GrpBxStep2B.Controls.Add(LblForgotPassword);
            GrpBxStep2B.Controls.Add(LblStep2BEmail);
            GrpBxStep2B.Controls.Add(this.TxtStep2BEmail);
            GrpBxStep2B.Controls.Add(LblStep2BPassword);
            GrpBxStep2B.Controls.Add(this.TxtStep2BPassword);
            GrpBxStep2B.Name = "GrpBxStep2B";
            GrpBxStep2B.TabStop = false;
            // 
            // LnkForgotPassword
            // 
            resources.ApplyResources(this.LnkForgotPassword, "LnkForgotPassword");
            this.LnkForgotPassword.BackColor = System.Drawing.Color.Transparent;
            this.LnkForgotPassword.CausesValidation = false;
            this.LnkForgotPassword.Name = "LnkForgotPassword";
            this.LnkForgotPassword.TabStop = true;
            this.LnkForgotPassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkForgotPassword_LinkClicked);
            // 
            // LblSignIn
            // 
            resources.ApplyResources(LblSignIn, "LblSignIn");
            LblSignIn.BackColor = System.Drawing.Color.Transparent;
            LblSignIn.CausesValidation = false;
            LblSignIn.Name = "LblSignIn";
            // 
            // LblForgotPassword
            // 
            resources.ApplyResources(LblForgotPassword, "LblForgotPassword");
            LblForgotPassword.BackColor = System.Drawing.Color.Transparent;
            LblForgotPassword.CausesValidation = false;
            LblForgotPassword.Name = "LblForgotPassword";
            // 
            // LblStep2BEmail
            // 
            resources.ApplyResources(LblStep2BEmail, "LblStep2BEmail");
            LblStep2BEmail.BackColor = System.Drawing.Color.Transparent;
            LblStep2BEmail.CausesValidation = false;
            LblStep2BEmail.Name = "LblStep2BEmail";
            // 
            // TxtStep2BEmail
            // 
            resources.ApplyResources(this.TxtStep2BEmail, "TxtStep2BEmail");
            this.TxtStep2BEmail.CausesValidation = false;
            this.TxtStep2BEmail.Name = "TxtStep2BEmail";
            // 
            // LblStep2BPassword
            // 
            resources.ApplyResources(LblStep2BPassword, "LblStep2BPassword");
            LblStep2BPassword.BackColor = System.Drawing.Color.Transparent;
            LblStep2BPassword.CausesValidation = false;
            LblStep2BPassword.Name = "LblStep2BPassword";
            // 
            // TxtStep2BPassword
            // 
            resources.ApplyResources(this.TxtStep2BPassword, "TxtStep2BPassword");
            this.TxtStep2BPassword.CausesValidation = false;
            this.TxtStep2BPassword.Name = "TxtStep2BPassword";
            this.TxtStep2BPassword.UseSystemPasswordChar = true;
            // 
            // GrpBxStep2A
            // 
            resources.ApplyResources(GrpBxStep2A, "GrpBxStep2A");
            GrpBxStep2A.BackColor = System.Drawing.Color.Transparent;
            GrpBxStep2A.CausesValidation = false;
            GrpBxStep2A.Controls.Add(LblVerifyEmail);
            GrpBxStep2A.Controls.Add(this.TxtVerifyEmail);
            GrpBxStep2A.Controls.Add(this.LnkTnC);
            GrpBxStep2A.Controls.Add(this.ChkBxTnC);
            GrpBxStep2A.Controls.Add(this.TxtVerifyPassword);
            GrpBxStep2A.Controls.Add(LblVerifyPassword);
            GrpBxStep2A.Controls.Add(LblCreateAccount);
            GrpBxStep2A.Controls.Add(LblStep2AEmail);
            GrpBxStep2A.Controls.Add(this.TxtStep2AEmail);
            GrpBxStep2A.Controls.Add(LblStep2APassword);
            GrpBxStep2A.Controls.Add(this.TxtStep2APassword);
            GrpBxStep2A.Name = "GrpBxStep2A";
            GrpBxStep2A.TabStop = false;
            // 
            // LblVerifyEmail
            // 
            resources.ApplyResources(LblVerifyEmail, "LblVerifyEmail");
            LblVerifyEmail.BackColor = System.Drawing.Color.Transparent;
            LblVerifyEmail.CausesValidation = false;
            LblVerifyEmail.Name = "LblVerifyEmail";
            // 
            // TxtVerifyEmail
            // 
            resources.ApplyResources(this.TxtVerifyEmail, "TxtVerifyEmail");
            this.TxtVerifyEmail.CausesValidation = false;
            this.TxtVerifyEmail.Name = "TxtVerifyEmail";
            // 
            // LnkTnC
            // 
            resources.ApplyResources(this.LnkTnC, "LnkTnC");
            this.LnkTnC.Name = "LnkTnC";
            this.LnkTnC.TabStop = true;
            this.LnkTnC.UseCompatibleTextRendering = true;
            this.LnkTnC.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkTnC_LinkClicked);
            // 
            // ChkBxTnC
            // 
            resources.ApplyResources(this.ChkBxTnC, "ChkBxTnC");
            this.ChkBxTnC.Name = "ChkBxTnC";
            this.ChkBxTnC.UseVisualStyleBackColor = true;
            this.ChkBxTnC.CheckedChanged += new System.EventHandler(this.ChkBxTnC_CheckedChanged);
            // 
            // TxtVerifyPassword
            // 
            resources.ApplyResources(this.TxtVerifyPassword, "TxtVerifyPassword");
            this.TxtVerifyPassword.CausesValidation = false;
            this.TxtVerifyPassword.Name = "TxtVerifyPassword";
            this.TxtVerifyPassword.UseSystemPasswordChar = true;
            // 
            // LblVerifyPassword
            // 
            resources.ApplyResources(LblVerifyPassword, "LblVerifyPassword");
            LblVerifyPassword.BackColor = System.Drawing.Color.Transparent;
            LblVerifyPassword.CausesValidation = false;
            LblVerifyPassword.Name = "LblVerifyPassword";
            // 
            // LblCreateAccount
            // 
            resources.ApplyResources(LblCreateAccount, "LblCreateAccount");
            LblCreateAccount.BackColor = System.Drawing.Color.Transparent;
            LblCreateAccount.CausesValidation = false;
            LblCreateAccount.Name = "LblCreateAccount";
            // 
            // LblStep2AEmail
            // 
            resources.ApplyResources(LblStep2AEmail, "LblStep2AEmail");
            LblStep2AEmail.BackColor = System.Drawing.Color.Transparent;
            LblStep2AEmail.CausesValidation = false;
            LblStep2AEmail.Name = "LblStep2AEmail";
            // 
            // TxtStep2AEmail
            // 
            resources.ApplyResources(this.TxtStep2AEmail, "TxtStep2AEmail");
            this.TxtStep2AEmail.CausesValidation = false;
            this.TxtStep2AEmail.Name = "TxtStep2AEmail";
            // 
            // LblStep2APassword
            // 
            resources.ApplyResources(LblStep2APassword, "LblStep2APassword");
            LblStep2APassword.BackColor = System.Drawing.Color.Transparent;
            LblStep2APassword.CausesValidation = false;
            LblStep2APassword.Name = "LblStep2APassword";
            // 
            // TxtStep2APassword
            // 
            resources.ApplyResources(this.TxtStep2APassword, "TxtStep2APassword");
            this.TxtStep2APassword.CausesValidation = false;
            this.TxtStep2APassword.Name = "TxtStep2APassword";
            this.TxtStep2APassword.UseSystemPasswordChar = true;
            // 
            // LblLibrary
            // 
            LblLibrary.AutoEllipsis = true;
            resources.ApplyResources(LblLibrary, "LblLibrary");
            LblLibrary.BackColor = System.Drawing.Color.Transparent;
            LblLibrary.CausesValidation = false;
            LblLibrary.Name = "LblLibrary";
            // 
            // GrpBxStep3
            // 
            resources.ApplyResources(GrpBxStep3, "GrpBxStep3");
            GrpBxStep3.BackColor = System.Drawing.Color.Transparent;
            GrpBxStep3.CausesValidation = false;
            GrpBxStep3.Controls.Add(LblFolderSelect);
            GrpBxStep3.Controls.Add(this.LstBxFolders);
            GrpBxStep3.Controls.Add(this.BtnRemove);
            GrpBxStep3.Controls.Add(LblLibrary);
            GrpBxStep3.Controls.Add(this.BtnAddFolder);
            GrpBxStep3.Controls.Add(this.ChkBxITunesSync);
            GrpBxStep3.Controls.Add(this.ChkBxWMPSync);
            GrpBxStep3.Name = "GrpBxStep3";
            GrpBxStep3.TabStop = false;
            // 
            // LblFolderSelect
            // 
            resources.ApplyResources(LblFolderSelect, "LblFolderSelect");
            LblFolderSelect.CausesValidation = false;
            LblFolderSelect.Name = "LblFolderSelect";
            // 
            // LstBxFolders
            // 
            resources.ApplyResources(this.LstBxFolders, "LstBxFolders");
            this.LstBxFolders.Name = "LstBxFolders";
            // 
            // BtnRemove
            // 
            resources.ApplyResources(this.BtnRemove, "BtnRemove");
            this.BtnRemove.CausesValidation = false;
            this.BtnRemove.Name = "BtnRemove";
            this.BtnRemove.UseVisualStyleBackColor = true;
            this.BtnRemove.Click += new System.EventHandler(this.BtnRemove_Click);
            // 
            // BtnAddFolder
            // 
            resources.ApplyResources(this.BtnAddFolder, "BtnAddFolder");
            this.BtnAddFolder.CausesValidation = false;
            this.BtnAddFolder.Name = "BtnAddFolder";
            this.BtnAddFolder.UseVisualStyleBackColor = true;
            this.BtnAddFolder.Click += new System.EventHandler(this.BtnAddFolder_Click);
            // 
            // ChkBxITunesSync
            // 
            resources.ApplyResources(this.ChkBxITunesSync, "ChkBxITunesSync");
            this.ChkBxITunesSync.BackColor = System.Drawing.Color.Transparent;
            this.ChkBxITunesSync.CausesValidation = false;
            this.ChkBxITunesSync.Name = "ChkBxITunesSync";
            this.ChkBxITunesSync.UseVisualStyleBackColor = false;
            // 
            // ChkBxWMPSync
            // 
            resources.ApplyResources(this.ChkBxWMPSync, "ChkBxWMPSync");
            this.ChkBxWMPSync.BackColor = System.Drawing.Color.Transparent;
            this.ChkBxWMPSync.CausesValidation = false;
            this.ChkBxWMPSync.Name = "ChkBxWMPSync";
            this.ChkBxWMPSync.UseVisualStyleBackColor = false;
            // 
            // LblCongrats
            // 
            resources.ApplyResources(LblCongrats, "LblCongrats");
            LblCongrats.BackColor = System.Drawing.Color.Transparent;
            LblCongrats.CausesValidation = false;
            LblCongrats.Name = "LblCongrats";
            // 
            // GrpBxDone
            // 
            resources.ApplyResources(GrpBxDone, "GrpBxDone");
            GrpBxDone.BackColor = System.Drawing.Color.Transparent;
            GrpBxDone.CausesValidation = false;
            GrpBxDone.Controls.Add(this.LnkMiroVia);
            GrpBxDone.Controls.Add(LblMsptLn1);
            GrpBxDone.Controls.Add(LblCongrats);
            GrpBxDone.Name = "GrpBxDone";
            GrpBxDone.TabStop = false;
            // 
            // LnkMiroVia
            // 
            resources.ApplyResources(this.LnkMiroVia, "LnkMiroVia");
            this.LnkMiroVia.BackColor = System.Drawing.Color.Transparent;
            this.LnkMiroVia.CausesValidation = false;
            this.LnkMiroVia.Name = "LnkMiroVia";
            this.LnkMiroVia.TabStop = true;
            this.LnkMiroVia.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkMirovia_LinkClicked);
            // 
            // LblMsptLn1
            // 
            resources.ApplyResources(LblMsptLn1, "LblMsptLn1");
            LblMsptLn1.BackColor = System.Drawing.Color.Transparent;
            LblMsptLn1.CausesValidation = false;
            LblMsptLn1.Name = "LblMsptLn1";
            // 
            // PnlSetup
            // 
            PnlSetup.CausesValidation = false;
            PnlSetup.Controls.Add(this.PnlStep1);
            PnlSetup.Controls.Add(this.PnlStep3);
            PnlSetup.Controls.Add(this.PnlDone);
            PnlSetup.Controls.Add(this.PnlStep2A);
            PnlSetup.Controls.Add(this.PnlStep2B);
            resources.ApplyResources(PnlSetup, "PnlSetup");
            PnlSetup.Name = "PnlSetup";
            // 
            // PnlStep1
            // 
            this.PnlStep1.BackgroundImage = global::AriaGUI.Properties.Resources.pc_setup_background;
            resources.ApplyResources(this.PnlStep1, "PnlStep1");
            this.PnlStep1.CausesValidation = false;
            this.PnlStep1.Controls.Add(this.BtnStep1Next);
            this.PnlStep1.Controls.Add(this.GrpBxStep1);
            this.PnlStep1.Name = "PnlStep1";
            // 
            // BtnStep1Next
            // 
            resources.ApplyResources(this.BtnStep1Next, "BtnStep1Next");
            this.BtnStep1Next.CausesValidation = false;
            this.BtnStep1Next.Name = "BtnStep1Next";
            this.BtnStep1Next.UseVisualStyleBackColor = true;
            this.BtnStep1Next.Click += new System.EventHandler(this.BtnStep1Next_Click);
            // 
            // GrpBxStep1
            // 
            resources.ApplyResources(this.GrpBxStep1, "GrpBxStep1");
            this.GrpBxStep1.BackColor = System.Drawing.Color.Transparent;
            this.GrpBxStep1.CausesValidation = false;
            this.GrpBxStep1.Controls.Add(this.label1);
            this.GrpBxStep1.Controls.Add(this.RadioYesAccount);
            this.GrpBxStep1.Controls.Add(this.RadioNoAccount);
            this.GrpBxStep1.Controls.Add(LblHaveAccount);
            this.GrpBxStep1.Name = "GrpBxStep1";
            this.GrpBxStep1.TabStop = false;
            // 
            // RadioYesAccount
            // 
            resources.ApplyResources(this.RadioYesAccount, "RadioYesAccount");
            this.RadioYesAccount.BackColor = System.Drawing.Color.Transparent;
            this.RadioYesAccount.CausesValidation = false;
            this.RadioYesAccount.Name = "RadioYesAccount";
            this.RadioYesAccount.TabStop = true;
            this.RadioYesAccount.UseVisualStyleBackColor = false;
            // 
            // RadioNoAccount
            // 
            resources.ApplyResources(this.RadioNoAccount, "RadioNoAccount");
            this.RadioNoAccount.BackColor = System.Drawing.Color.Transparent;
            this.RadioNoAccount.CausesValidation = false;
            this.RadioNoAccount.Checked = true;
            this.RadioNoAccount.Name = "RadioNoAccount";
            this.RadioNoAccount.TabStop = true;
            this.RadioNoAccount.UseVisualStyleBackColor = false;
            // 
            // PnlStep3
            // 
            this.PnlStep3.BackgroundImage = global::AriaGUI.Properties.Resources.pc_setup_background;
            resources.ApplyResources(this.PnlStep3, "PnlStep3");
            this.PnlStep3.CausesValidation = false;
            this.PnlStep3.Controls.Add(GrpBxStep3);
            this.PnlStep3.Controls.Add(this.BtnStep3Next);
            this.PnlStep3.Controls.Add(this.BtnStep3Back);
            this.PnlStep3.Name = "PnlStep3";
            // 
            // BtnStep3Next
            // 
            resources.ApplyResources(this.BtnStep3Next, "BtnStep3Next");
            this.BtnStep3Next.CausesValidation = false;
            this.BtnStep3Next.Name = "BtnStep3Next";
            this.BtnStep3Next.UseVisualStyleBackColor = true;
            this.BtnStep3Next.Click += new System.EventHandler(this.BtnStep3Next_Click);
            // 
            // BtnStep3Back
            // 
            resources.ApplyResources(this.BtnStep3Back, "BtnStep3Back");
            this.BtnStep3Back.CausesValidation = false;
            this.BtnStep3Back.Name = "BtnStep3Back";
            this.BtnStep3Back.UseVisualStyleBackColor = true;
            this.BtnStep3Back.Click += new System.EventHandler(this.BtnStep3Back_Click);
            // 
            // PnlDone
            // 
            this.PnlDone.BackgroundImage = global::AriaGUI.Properties.Resources.pc_setup_background_last_step;
            resources.ApplyResources(this.PnlDone, "PnlDone");
            this.PnlDone.CausesValidation = false;
            this.PnlDone.Controls.Add(GrpBxDone);
            this.PnlDone.Controls.Add(this.BtnDone);
            this.PnlDone.Controls.Add(this.BtnDoneBack);
            this.PnlDone.Name = "PnlDone";
            // 
            // BtnDone
            // 
            resources.ApplyResources(this.BtnDone, "BtnDone");
            this.BtnDone.CausesValidation = false;
            this.BtnDone.Name = "BtnDone";
            this.BtnDone.UseVisualStyleBackColor = true;
            this.BtnDone.Click += new System.EventHandler(this.BtnDone_Click);
            // 
            // BtnDoneBack
            // 
            resources.ApplyResources(this.BtnDoneBack, "BtnDoneBack");
            this.BtnDoneBack.CausesValidation = false;
            this.BtnDoneBack.Name = "BtnDoneBack";
            this.BtnDoneBack.UseVisualStyleBackColor = true;
            this.BtnDoneBack.Click += new System.EventHandler(this.BtnDoneBack_Click);
            // 
            // PnlStep2A
            // 
            this.PnlStep2A.BackgroundImage = global::AriaGUI.Properties.Resources.pc_setup_background;
            resources.ApplyResources(this.PnlStep2A, "PnlStep2A");
            this.PnlStep2A.CausesValidation = false;
            this.PnlStep2A.Controls.Add(GrpBxStep2A);
            this.PnlStep2A.Controls.Add(this.BtnStep2ABack);
            this.PnlStep2A.Controls.Add(this.BtnStep2ANext);
            this.PnlStep2A.Name = "PnlStep2A";
            // 
            // BtnStep2ABack
            // 
            resources.ApplyResources(this.BtnStep2ABack, "BtnStep2ABack");
            this.BtnStep2ABack.CausesValidation = false;
            this.BtnStep2ABack.Name = "BtnStep2ABack";
            this.BtnStep2ABack.UseVisualStyleBackColor = true;
            this.BtnStep2ABack.Click += new System.EventHandler(this.BtnStep2ABack_Click);
            // 
            // BtnStep2ANext
            // 
            resources.ApplyResources(this.BtnStep2ANext, "BtnStep2ANext");
            this.BtnStep2ANext.CausesValidation = false;
            this.BtnStep2ANext.Name = "BtnStep2ANext";
            this.BtnStep2ANext.UseVisualStyleBackColor = true;
            this.BtnStep2ANext.Click += new System.EventHandler(this.BtnStep2ANext_Click);
            // 
            // PnlStep2B
            // 
            this.PnlStep2B.BackgroundImage = global::AriaGUI.Properties.Resources.pc_setup_background;
            resources.ApplyResources(this.PnlStep2B, "PnlStep2B");
            this.PnlStep2B.CausesValidation = false;
            this.PnlStep2B.Controls.Add(GrpBxStep2B);
            this.PnlStep2B.Controls.Add(this.BtnStep2BNext);
            this.PnlStep2B.Controls.Add(this.BtnStep2BBack);
            this.PnlStep2B.Name = "PnlStep2B";
            // 
            // BtnStep2BNext
            // 
            resources.ApplyResources(this.BtnStep2BNext, "BtnStep2BNext");
            this.BtnStep2BNext.CausesValidation = false;
            this.BtnStep2BNext.Name = "BtnStep2BNext";
            this.BtnStep2BNext.UseVisualStyleBackColor = true;
            this.BtnStep2BNext.Click += new System.EventHandler(this.BtnStep2BNext_Click);
            // 
            // BtnStep2BBack
            // 
            resources.ApplyResources(this.BtnStep2BBack, "BtnStep2BBack");
            this.BtnStep2BBack.CausesValidation = false;
            this.BtnStep2BBack.Name = "BtnStep2BBack";
            this.BtnStep2BBack.UseVisualStyleBackColor = true;
            this.BtnStep2BBack.Click += new System.EventHandler(this.BtnStep2BBack_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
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
            // CntxStrpNotify
            // 
            this.CntxStrpNotify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TxtSyncStatus,
            this.MenuItemGetMore,
            toolStripSeparator1,
            this.MenuItemGotoMirovia,
            toolStripSeparator2,
            this.MenuItemPreference,
            this.MenuItemExit});
            this.CntxStrpNotify.Name = "CntxStrpNotify";
            this.CntxStrpNotify.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.CntxStrpNotify.ShowImageMargin = false;
            resources.ApplyResources(this.CntxStrpNotify, "CntxStrpNotify");
            // 
            // TxtSyncStatus
            // 
            this.TxtSyncStatus.BackColor = System.Drawing.SystemColors.Window;
            this.TxtSyncStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtSyncStatus.CausesValidation = false;
            this.TxtSyncStatus.Name = "TxtSyncStatus";
            this.TxtSyncStatus.ReadOnly = true;
            resources.ApplyResources(this.TxtSyncStatus, "TxtSyncStatus");
            // 
            // MenuItemGetMore
            // 
            resources.ApplyResources(this.MenuItemGetMore, "MenuItemGetMore");
            this.MenuItemGetMore.Name = "MenuItemGetMore";
            this.MenuItemGetMore.Click += new System.EventHandler(this.MenuItemGetMore_Click);
            // 
            // MenuItemGotoMirovia
            // 
            resources.ApplyResources(this.MenuItemGotoMirovia, "MenuItemGotoMirovia");
            this.MenuItemGotoMirovia.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.MenuItemGotoMirovia.Name = "MenuItemGotoMirovia";
            this.MenuItemGotoMirovia.Click += new System.EventHandler(this.MenuItemGotoMirovia_Click);
            // 
            // MenuItemPreference
            // 
            this.MenuItemPreference.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.MenuItemPreference, "MenuItemPreference");
            this.MenuItemPreference.Name = "MenuItemPreference";
            this.MenuItemPreference.Click += new System.EventHandler(this.MenuItemPreference_Click);
            // 
            // MenuItemExit
            // 
            this.MenuItemExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.MenuItemExit.Name = "MenuItemExit";
            resources.ApplyResources(this.MenuItemExit, "MenuItemExit");
            this.MenuItemExit.Click += new System.EventHandler(this.MenuItemExit_Click);
            // 
            // NtfyIcnMirovia
            // 
            this.NtfyIcnMirovia.ContextMenuStrip = this.CntxStrpNotify;
            resources.ApplyResources(this.NtfyIcnMirovia, "NtfyIcnMirovia");
            this.NtfyIcnMirovia.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NtfyIcnMirovia_MouseDoubleClick);
            // 
            // TmrDispatchRetry
            // 
            this.TmrDispatchRetry.Interval = 10000;
            this.TmrDispatchRetry.Tick += new System.EventHandler(this.TmrDispatchRetry_Tick);
            // 
            // TmrScanRetry
            // 
            this.TmrScanRetry.Interval = 60000;
            this.TmrScanRetry.Tick += new System.EventHandler(this.TmrScanRetry_Tick);
            // 
            // TmrMonitorRetry
            // 
            this.TmrMonitorRetry.Interval = 5000;
            this.TmrMonitorRetry.Tick += new System.EventHandler(this.TmrMonitorRetry_Tick);
            // 
            // AriaUsbPort
            // 
            this.AriaUsbPort.DriveLetter = "";
            this.AriaUsbPort.OnVolumeRemoved += new System.EventHandler(this.AriaUsbPort_OnVolumeRemoved);
            this.AriaUsbPort.OnVolumeArrived += new System.EventHandler(this.AriaUsbPort_OnVolumeArrived);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FormSetup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.Controls.Add(PnlSetup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetup";
            this.Opacity = 0D;
            this.Shown += new System.EventHandler(this.FormSetup_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSetup_FormClosing);
            GrpBxStep2B.ResumeLayout(false);
            GrpBxStep2B.PerformLayout();
            GrpBxStep2A.ResumeLayout(false);
            GrpBxStep2A.PerformLayout();
            GrpBxStep3.ResumeLayout(false);
            GrpBxStep3.PerformLayout();
            GrpBxDone.ResumeLayout(false);
            GrpBxDone.PerformLayout();
            PnlSetup.ResumeLayout(false);
            this.PnlStep1.ResumeLayout(false);
            this.GrpBxStep1.ResumeLayout(false);
            this.GrpBxStep1.PerformLayout();
            this.PnlStep3.ResumeLayout(false);
            this.PnlDone.ResumeLayout(false);
            this.PnlStep2A.ResumeLayout(false);
            this.PnlStep2B.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EPSignIn)).EndInit();
            this.CntxStrpNotify.ResumeLayout(false);
            this.CntxStrpNotify.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox GrpBxStep1;
        private System.Windows.Forms.RadioButton RadioNoAccount;
        private System.Windows.Forms.RadioButton RadioYesAccount;
        private System.Windows.Forms.Button BtnStep2BBack;
        private System.Windows.Forms.TextBox TxtStep2BEmail;
        private System.Windows.Forms.TextBox TxtStep2BPassword;
        private System.Windows.Forms.Button BtnStep2BNext;
        private System.Windows.Forms.Button BtnStep1Next;
        private System.Windows.Forms.LinkLabel LnkForgotPassword;
        private System.Windows.Forms.TextBox TxtStep2AEmail;
        private System.Windows.Forms.TextBox TxtStep2APassword;
        private System.Windows.Forms.TextBox TxtVerifyPassword;
        private System.Windows.Forms.Button BtnStep2ANext;
        private System.Windows.Forms.Button BtnStep2ABack;
        private System.Windows.Forms.Button BtnAddFolder;
        private System.Windows.Forms.CheckBox ChkBxITunesSync;
        private System.Windows.Forms.CheckBox ChkBxWMPSync;
        private System.Windows.Forms.Button BtnStep3Next;
        private System.Windows.Forms.Button BtnStep3Back;
        private System.Windows.Forms.FolderBrowserDialog DlgBrowseMusicFolder;
        private System.Windows.Forms.ErrorProvider EPSignIn;
        private System.Windows.Forms.Panel PnlDone;
        private System.Windows.Forms.Button BtnDoneBack;
        private System.Windows.Forms.Button BtnDone;
        private System.Windows.Forms.Panel PnlStep1;
        private System.Windows.Forms.Panel PnlStep2A;
        private System.Windows.Forms.Panel PnlStep3;
        private System.Windows.Forms.Panel PnlStep2B;
        private System.Windows.Forms.ContextMenuStrip CntxStrpNotify;
        private System.Windows.Forms.ToolStripTextBox TxtSyncStatus;
        private System.Windows.Forms.ToolStripMenuItem MenuItemGotoMirovia;
        private System.Windows.Forms.ToolStripMenuItem MenuItemPreference;
        private System.Windows.Forms.NotifyIcon NtfyIcnMirovia;
        private AriaUSBLibrary.CAriaUsbPort AriaUsbPort;
        private System.Windows.Forms.LinkLabel LnkMiroVia;
        private System.Windows.Forms.Timer TmrDispatchRetry;
        private System.Windows.Forms.Timer TmrScanRetry;
        private System.Windows.Forms.ToolStripMenuItem MenuItemExit;
        private System.Windows.Forms.Timer TmrMonitorRetry;
        private System.Windows.Forms.Button BtnRemove;
        private System.Windows.Forms.ListBox LstBxFolders;
        private System.Windows.Forms.LinkLabel LnkTnC;
        private System.Windows.Forms.CheckBox ChkBxTnC;
        private System.Windows.Forms.ToolStripMenuItem MenuItemGetMore;
        private System.Windows.Forms.TextBox TxtVerifyEmail;
        private System.Windows.Forms.Label label1;
    }
}
