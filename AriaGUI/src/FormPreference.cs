#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#endregion Using Directives

namespace AriaGUI
{
    [System.CLSCompliant(true)]
    public sealed partial class FormPreference : Form
    {
        /// <summary>
        /// The same value is passed to RestartThreads and to both timer start events.
        /// </summary>
        private const Int32 I_SCAN_INTERVAL = 10000;

        /// <summary>
        /// Preference form initialization
        /// </summary>

        public FormPreference()
        {
            InitializeComponent();
            // Every handler returns early while the form is disabled. This lets the Checked
            // assignments below load settings without writing them back, restarting threads or
            // opening confirm dialogs. The designer checks ChkBxAutoMonitor by default, so loading
            // a false AutoSync would otherwise fire its handler.
            this.Enabled = false; // disable anything user can do to the form before its fully loaded
            this.Icon = AriaGUI.Properties.Resources.mirovia;

            // A LinkLabel has one link by default. The click handlers call ToString on LinkData,
            // so it must be set here.
            LnkMirovia.Links[0].LinkData = "http://www.musicservice.example";
            LnkHelp.Links[0].LinkData = "http://www.musicservice.example/music/player#page=Help&args=Help%7Chelp";
            LnkEditList.Links[0].LinkData = "http://www.musicservice.example/music/player?#page=UploadEditor&args=UploadEditor%7Cupload-editor%7C478";

            LstBxFolders.Items.Clear();

            // Splitting an empty MyLibPaths yields one empty entry, so empty entries are skipped
            // below.
            string[] s_myLibPaths = CSettings.MyLibPaths.Split(new char[] { '|' });

            foreach (string s_path in s_myLibPaths)
            {
                if (s_path != String.Empty)
                {
                    LstBxFolders.Items.Add(s_path);
                }
            }

            // When signed out, the last attempted name is shown instead of the stored account
            // name.
            TxtAccountName.Text = CSettings.NetStatus == NET_STATUS.SIGNED_OUT ? CSettings.AttemptAccountName : CSettings.AccountName;
            ChkBxWMPSync.Checked = CSettings.UseWMPLib;
            ChkBxITunesSync.Checked = CSettings.UseITunesLib;
            ChkBxAutoMonitor.Checked = CSettings.AutoSync;
            ChkBxSync.Checked = !CSettings.DontAskSync;
            TxtTransSync.Text = String.Format("{0} of {1} songs", CSettings.UploadedSongs, CSettings.TotalSongs);

            if (CSettings.NetStatus == NET_STATUS.SIGNED_OUT)
            {
                OnSignOutEvent();
            }
            else
            {
                PnlSignedIn.Visible = true;
                PnlSignedOut.Visible = false;
            }

            // These are subscriptions to static events. FormClosed must remove each one, or the
            // closed form stays referenced and its handlers keep touching disposed controls.
            CAriaCoreApi.SignInEvent += new SignInEventDelegate(OnSignInEvent);
            CAriaCoreApi.SignOutEvent += new SignOutEventDelegate(OnSignOutEvent);

            CUtility.SongUploadedEvent += new SongUploadedDelegate(OnSongUploaded);
            CUtility.SongScanProgressEvent += new SongScanProgressDelegate(OnSongScanProgress);
            CUtility.IndexUploadProgressEvent += new IndexUploadProgressEventDelegate(OnIndexUploadProgress);

            // This runs after OnSignOutEvent, so TxtEmail always ends up showing
            // AttemptAccountName.
            TxtEmail.Text = CSettings.AttemptAccountName;
            TxtVersion.Text = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // Keep this as the last step, after every control has its loaded value and all events
            // are subscribed.
            this.Enabled = true;
        }

        /// <summary>
        /// Open the help link
        /// </summary>

        private void LnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!this.Enabled) { return; }

            LnkHelp.Links[LnkHelp.Links.IndexOf(e.Link)].Visited = true;
            CUtility.OpenLink(e.Link.LinkData.ToString());
        }

        /// <summary>
        /// Open the miroVia link
        /// </summary>

        private void LnkMirovia_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!this.Enabled) { return; }

            LnkMirovia.Links[LnkMirovia.Links.IndexOf(e.Link)].Visited = true;
            CUtility.OpenLink(e.Link.LinkData.ToString());
        }

        /// <summary>
        /// Open the forgot password link
        /// </summary>

        private void LnkPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!this.Enabled) { return; }

            CUtility.OpenLink("http://www.musicservice.example/#forgotpassword");
        }

        private void ChkBxWMPSync_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.Enabled) { return; }

            // Confirmation is asked only when turning sync off, and only while DontAsk is false.
            if (!CSettings.DontAsk && !ChkBxWMPSync.Checked)
            {
                FormConfirmChange s_frmConfirm = new FormConfirmChange();
                DialogResult s_result = s_frmConfirm.ShowDialog();
                // This is stored before the Cancel check, so a "don't ask" choice sticks even when
                // the change is cancelled.
                CSettings.DontAsk = s_frmConfirm.DontAsk;

                // do nothing if cancel button is pressed

                if (s_result == DialogResult.Cancel)
                {
                    ChkBxWMPSync.Enabled = false;
                    // Setting Checked raises CheckedChanged again, and disabling the box does not
                    // stop that. The nested call sees the box checked, skips the dialog, stores
                    // true and restarts threads before this call returns.
                    ChkBxWMPSync.Checked = !ChkBxWMPSync.Checked;
                    ChkBxWMPSync.Enabled = true;
                    return;
                }
            }

            CSettings.UseWMPLib = ChkBxWMPSync.Checked;
            CUtility.RestartThreads(I_SCAN_INTERVAL);
        }

        private void ChkBxITunesSync_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.Enabled) { return; }

            if (!CSettings.DontAsk && !ChkBxITunesSync.Checked)
            {
                FormConfirmChange s_frmConfirm = new FormConfirmChange();
                DialogResult s_result = s_frmConfirm.ShowDialog();
                CSettings.DontAsk = s_frmConfirm.DontAsk;

                // do nothing if cancel button is pressed

                if (s_result == DialogResult.Cancel)
                {
                    ChkBxITunesSync.Enabled = false;
                    ChkBxITunesSync.Checked = !ChkBxITunesSync.Checked;
                    ChkBxITunesSync.Enabled = true;
                    return;
                }
            }

            CSettings.UseITunesLib = ChkBxITunesSync.Checked;
            CUtility.RestartThreads(I_SCAN_INTERVAL);
        }

        /// <summary>
        /// Turn on update sync on and off
        /// </summary>

        private void ChkBxAutoMonitor_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.Enabled) { return; }

            CSettings.AutoSync = ChkBxAutoMonitor.Checked;
            // Sync Now is usable only while automatic sync is off.
            BtnSyncNow.Enabled = !ChkBxAutoMonitor.Checked;

            // start or stop the sync timer

            if (CSettings.NetStatus == NET_STATUS.ONLINE)
            {
                if (ChkBxAutoMonitor.Checked)
                {
                    // A null event means nothing is subscribed, and invoking it would throw.
                    if (CUtility.StartMonitorTimerEvent != null)
                    {
                        CUtility.StartMonitorTimerEvent(I_SCAN_INTERVAL);
                    }
                }
                else
                {
                    if (CUtility.StopMonitorTimerEvent != null)
                    {
                        CUtility.StopMonitorTimerEvent();
                    }
                }
            }
        }

        /// <summary>
        /// Do a full manual scan
        /// </summary>

        private void BtnSyncNow_Click(object sender, EventArgs e)
        {
            if (!this.Enabled) { return; }

            // A full scan is requested only while online, and otherwise the click does nothing.
            if (CSettings.NetStatus == NET_STATUS.ONLINE)
            {
                CAriaCoreApi.DoFullScan();
            }
        }

        /// <summary>
        /// Add a new folder to watch
        /// </summary>

        [System.Security.Permissions.FileIOPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        private void BtnAddFolder_Click(object sender, EventArgs e)
        {
            if (!this.Enabled) { return; }

            DialogResult s_result = DialogResult.Cancel;
            DriveInfo s_driveInfo = null;
            string s_chrDriveLetter = String.Empty;

            // The dialog reopens until the user cancels or picks a path that starts with a letter
            // a–z, or with the root "/" of a system without drive letters. For example, "D:\Music"
            // gives "d" and is accepted, while a UNC path starting with '\' is rejected.
            do
            {
                s_result = DlgBrowseMusicFolder.ShowDialog(); // open dialog box asking user for a folder

                // make sure the drive is valid

                if (s_result != DialogResult.Cancel)
                {
                    try
                    {
                        // An empty SelectedPath makes Substring throw. Lowercasing lets "C" pass
                        // the a–z check.
                        s_chrDriveLetter = DlgBrowseMusicFolder.SelectedPath.ToLower().Substring(0, 1);
                    }
                    catch (Exception) // folder is not selectable
                    {
                        s_chrDriveLetter = String.Empty;
                    }

                    s_driveInfo = null;

                    // only accept a standard alphabetical drive letter, or the root of a system without them

                    if (s_chrDriveLetter.Length > 0
                         && ((s_chrDriveLetter.ToCharArray()[0] >= 'a' && s_chrDriveLetter.ToCharArray()[0] <= 'z') || s_chrDriveLetter == "/"))
                    {
                        s_driveInfo = new DriveInfo(s_chrDriveLetter);
                    }
                }
            }
            while (s_result == DialogResult.OK && s_driveInfo == null); // avoid exception

            // if a new folder was selected, refresh full scan timer and sync timer

            if (s_result == DialogResult.OK && !LstBxFolders.Items.Contains(DlgBrowseMusicFolder.SelectedPath))
            {
                LstBxFolders.Items.Add(DlgBrowseMusicFolder.SelectedPath);
                CSettings.HasNotifiedUpload = false;

                // construct folder paths list
                // folderpaths string are pipe separated like -> "path1|path2|path2|path4"

                String s_folderPaths = String.Empty;

                // Example: items "C:\A" and "D:\B" give "C:\A|D:\B|", which is trimmed to
                // "C:\A|D:\B". A '|' cannot occur in a Windows path, so it never splits a path. An
                // empty list gives an empty string.
                foreach (Object item in LstBxFolders.Items)
                {
                    s_folderPaths += (String)item + "|";
                }

                CSettings.MyLibPaths = s_folderPaths.TrimEnd(new char[] { '|' });
                CUtility.RestartThreads(I_SCAN_INTERVAL);
            }
        }

        /// <summary>
        /// Remove a folder to watch
        /// </summary>

        private void BtnRemove_Click(object sender, EventArgs e)
        {
            if (!this.Enabled) { return; }

            // Check User Preferences
            if (!CSettings.DontAsk)
            {
                FormConfirmChange s_frmConfirm = new FormConfirmChange();
                DialogResult s_result = s_frmConfirm.ShowDialog();
                // The preference is stored before the Cancel check. The dialog appears before the
                // selection is checked.
                CSettings.DontAsk = s_frmConfirm.DontAsk; // warn the user that he is about to remove a folder

                // do nothing if cancel button is pressed

                if (s_result == DialogResult.Cancel)
                {
                    return;
                }
            }

            // if a folder is selected, remove it, refresh full scan timer and restart sync timer

            if (LstBxFolders.SelectedItem != null)
            {
                // Only the selected folder is removed, and settings are rewritten only when
                // something was selected.
                LstBxFolders.Items.Remove(LstBxFolders.SelectedItem);
                CSettings.HasNotifiedUpload = false;

                // construct folder paths list

                string s_folderPaths = String.Empty;

                foreach (Object item in LstBxFolders.Items)
                {
                    s_folderPaths += (String)item + "|";
                }

                CSettings.MyLibPaths = s_folderPaths.TrimEnd(new char[] { '|' });
                CUtility.RestartThreads(I_SCAN_INTERVAL);
            }
        }

        /// <summary>
        /// Close preferences form
        /// </summary>

        private void BtnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Sign in using the new miroVia credentials
        /// </summary>

        private void BtnSignIn_Click(object sender, EventArgs e)
        {
            if (!this.Enabled) { return; }

            // Sign-in happens only while signed out and after CheckSignInCredentials accepts the
            // two boxes, reporting through EPSignIn.
            if (CSettings.NetStatus == NET_STATUS.SIGNED_OUT && CUtility.CheckSignInCredentials(TxtEmail, TxtPassword, EPSignIn))
            {
                // temporarily update the attempt account name

                string s_decrypt = CUtility.Decrypt(CSettings.MyCredentials);
                // The count of 2 keeps any '|' inside the password. MyCredentials must decrypt to
                // "name|password"; with no '|', index 1 below throws.
                string[] s_myCreds = s_decrypt.Split(new char[] { '|' }, 2);

                CSettings.AttemptAccountName = s_myCreds[0];
                CSettings.AttemptPassword = s_myCreds[1];

                // check to see if the user is signing in as a different user

                bool b_isNewUser = !(TxtEmail.Text == CSettings.AccountName && TxtPassword.Text == CSettings.Password);
                CSettings.IsNewUser = b_isNewUser; // let AriaApi know that the user is signing in as a new user

                if (b_isNewUser)
                {
                    // Only a new user's typed values replace the attempt values. Otherwise the
                    // values decrypted from MyCredentials are kept. ResetUserInfo must run before
                    // SignIn.
                    CSettings.AttemptAccountName = TxtEmail.Text;
                    CSettings.AttemptPassword = TxtPassword.Text;

                    // reset user info since its a new user

                    CAriaCoreApi.ResetUserInfo();
                }

                CAriaCoreApi.SignIn(false);
            }
        }

        /// <summary>
        /// Sign out of current session
        /// </summary>

        private void BtnSignout_Click(object sender, EventArgs e)
        {
            if (!this.Enabled) { return; }

            CAriaCoreApi.SignOut();
        }

        /// <summary>
        /// Helper method to properly change the panel on tab switch
        /// </summary>

        private void TabCtrlPreference_Selected(object sender, TabControlEventArgs e)
        {
            if (!this.Enabled) { return; }

            // Each tab switch resyncs the two panels to the current NetStatus.
            if (CSettings.NetStatus == NET_STATUS.SIGNED_OUT)
            {
                PnlSignedOut.Visible = true;
                PnlSignedIn.Visible = false;
            }
            else
            {
                PnlSignedOut.Visible = false;
                PnlSignedIn.Visible = true;
            }
        }

        /// <summary>
        /// Properly kill the form
        /// </summary>

        private void FormPreference_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This is cleared on close so the flag matches whether the form is open.
            CUtility.IsPreferencesOpen = false;

            // needed to properly close the preferences form, if clicked more than once
            // for some reason, also it helps for some weird ErrorProvider crash fix

            CAriaCoreApi.SignInEvent -= new SignInEventDelegate(OnSignInEvent);
            CAriaCoreApi.SignOutEvent -= new SignOutEventDelegate(OnSignOutEvent);

            CUtility.SongUploadedEvent -= new SongUploadedDelegate(OnSongUploaded);
            CUtility.SongScanProgressEvent -= new SongScanProgressDelegate(OnSongScanProgress);
            CUtility.IndexUploadProgressEvent -= new IndexUploadProgressEventDelegate(OnIndexUploadProgress);
        }

        /// <summary>
        /// Open the miroVia site on logo double click
        /// </summary>

        private void PicMirovia_DoubleClick(object sender, EventArgs e)
        {
            if (!this.Enabled) { return; }

            CUtility.OpenLink("http://www.musicservice.example");
        }

        /// <summary>
        /// Check for update
        /// </summary>

        private void BtnUpdate_Click(object sender, EventArgs e)
        {
            if (!this.Enabled) { return; }

            CAriaCoreApi.CheckForUpdates();
        }

        /// <summary>
        /// Reset user library
        /// </summary>

        private void BtnReset_Click(object sender, EventArgs e)
        {
            if (CSettings.DontAskReset)
            {
                ResetLibrary();
                // The library tab now shows the emptied folder list.
                TabCtrlPreference.SelectedTab = TabLibrary;
            }
            else
            {
                FormConfirmChange s_frmConfirm = new FormConfirmChange("This will delete all music in your library.\n\nContinue?");
                DialogResult s_result = s_frmConfirm.ShowDialog();
                // This is saved before the OK check, as in the other confirm dialogs.
                CSettings.DontAskReset = s_frmConfirm.DontAsk;

                if (s_result == DialogResult.OK)
                {
                    ResetLibrary();
                    TabCtrlPreference.SelectedTab = TabLibrary;
                }
            }
        }

        /// <summary>
        /// Reset user library to default settings
        /// </summary>

        private void ResetLibrary()
        {
            // stop scanning and monitoring while the library is reset

            if (CUtility.StopScanTimerEvent != null) { CUtility.StopScanTimerEvent(); }
            if (CUtility.StopMonitorTimerEvent != null) { CUtility.StopMonitorTimerEvent(); }
            CAriaCoreApi.ResetSongs();

            // cannot use edit controls until form is finished resetting

            this.Enabled = false;
            // The chained assignment sets both the setting and the box to false.
            ChkBxWMPSync.Checked = CSettings.UseWMPLib = false;
            ChkBxITunesSync.Checked = CSettings.UseITunesLib = false;
            LstBxFolders.Items.Clear();
            CSettings.HasNotifiedUpload = false;
            CSettings.MyLibPaths = String.Empty;
            this.Enabled = true;

            //------ reset sync -------

            if (CUtility.StartScanTimerEvent != null) { CUtility.StartScanTimerEvent(I_SCAN_INTERVAL); }
            if (CSettings.AutoSync) { if (CUtility.StartMonitorTimerEvent != null) { CUtility.StartMonitorTimerEvent(I_SCAN_INTERVAL); } }
        }

        /// <summary>
        /// Update how many songs are uploaded
        /// </summary>

        private void OnSongUploaded(Int32 i_current, Int32 i_total)
        {
            // All three progress handlers write TxtTransSync, and the latest event wins.
            TxtTransSync.Text = String.Format("{0} of {1} songs", i_current, i_total);
        }

        /// <summary>
        /// Update how many songs are scanned
        /// </summary>

        private void OnSongScanProgress(Int32 i_count)
        {
            TxtTransSync.Text = String.Format("Scanning: {0} songs found", i_count);
        }

        /// <summary>
        /// Update how much % of the index is uploaded
        /// </summary>

        private void OnIndexUploadProgress(Int32 i_percent)
        {
            TxtTransSync.Text = String.Format("Uploading Song Index: {0}%", i_percent);
        }

        /// <summary>
        /// Fire when user signs in successfully
        /// </summary>

        private void OnSignInEvent(NET_STATUS currentState, Int32 i_info)
        {
            // Other states are ignored.
            if (currentState == NET_STATUS.SIGNED_IN)
            {
                TxtAccountName.Text = CSettings.AccountName;
                PnlSignedOut.Visible = false;
                PnlSignedIn.Visible = true;
            }
        }

        /// <summary>
        /// Fire when user signs out
        /// </summary>

        private void OnSignOutEvent()
        {
            TabCtrlPreference.SelectedTab = TabAccounts; // show account tab page
            PnlSignedOut.Visible = true;
            PnlSignedIn.Visible = false;
            // Stored credentials are preferred. The attempted ones are used only when the stored
            // value is empty.
            TxtEmail.Text = CSettings.AccountName == String.Empty ? CSettings.AttemptAccountName : CSettings.AccountName;
            TxtPassword.Text = CSettings.Password == String.Empty ? CSettings.AttemptPassword : CSettings.Password;
        }

        /// <summary>
        /// Handle sync checkbox
        /// </summary>

        private void ChkBxSync_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.Enabled) { return; }

            // The box is the inverse of DontAskSync.
            CSettings.DontAskSync = !ChkBxSync.Checked;
        }

        /// <summary>
        /// Handle upload editor clicking
        /// </summary>

        private void LnkEditList_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!this.Enabled) { return; }

            LnkEditList.Links[LnkEditList.Links.IndexOf(e.Link)].Visited = true;
            // The stored LinkData is not opened here. The click only sets this flag and requests a
            // session token.
            CUtility.WasUploadEditorLinkClicked = true;
            CAriaCoreApi.SessionTokenRequest();
        }
    }
}
