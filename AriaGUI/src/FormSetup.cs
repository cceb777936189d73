/*
 * Runs the first-time setup wizard and also serves as the hidden window through which the core
 * library reports back, by posting messages to its handle. The wizard moves through panels: Step 1
 * leads to 2A (create an account) or 2B (sign in), then to Step 3 (choose music sources), then to
 * Done. After the core replies, the form is hidden in the notification area. WndProc turns each
 * core message into a static event on CAriaCoreApi or CUtility. The form subscribes to those
 * events once, the first time its handle is created. A worker thread repaints the tray icon every
 * second from CSettings.IconState. Three retry timers keep trying to start the core's dispatch,
 * scan and monitor jobs until each one succeeds. Closing the form stops the thread and the core
 * jobs, then disposes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;

using System.IO;
using System.Security;
using System.Security.Permissions;

using System.Runtime;
using System.Runtime.InteropServices;


namespace AriaGUI
{
    [CLSCompliant(true)]
    public partial class FormSetup : Form
    {
        /// <summary>
        /// Prefix of the status line shown in the tray menu text box and the icon tooltip. It is
        /// set to "Uploaded", "Full" or "Direct Sync" by the storage message and the progress
        /// handlers. A storage message whose WParam matches neither case keeps the last prefix.
        /// </summary>
        private string m_sz_transfer_status = "Uploaded";
        /// <summary>
        /// Duration in milliseconds passed to every ShowBalloonTip call in this form.
        /// </summary>
        private const int I_BALLOON_TIME = 2000;
        /// <summary>
        /// Interval handed to CUtility.RestartThreads once the wizard's Done button is pressed.
        /// </summary>
        private const int I_SCAN_INTERVAL = 5000;
        public const int WM_CLOSE = 0x0010;
        public const int WM_QUIT = 0x0012;
        private const int WM_USER = 0x0400;
        /// <summary>
        /// WndProc answers this message id with Application.Exit before any other check, so it
        /// still works during a forced update.
        /// </summary>
        public const int USER_QUIT = 44971;
        /// <summary>
        /// Marker passed as i_info when an online status message signs the user in on its own;
        /// OnSignInEvent then does not call StartThreads.
        /// </summary>
        private const int ARIA_AUTO_SIGNIN = 332038;
        public const string TITLE = "miroVia Setup";
        /// <summary>
        /// The single preferences window; OpenPreferences creates it only while
        /// CUtility.IsPreferencesOpen is false and reuses it otherwise.
        /// </summary>
        private FormPreference preferences;
        /// <summary>
        /// Cleared just before an automatic sign-in so OnSignInEvent skips one success balloon;
        /// OnSignInEvent sets it back to true after any successful sign-in.
        /// </summary>
        private bool mb_show_signin_balloon = true;

        /// <summary>
        /// The core's window messages, ARIAMSG_BASE (0x500, above WM_USER) plus 1 to 16, by
        /// what this window does with them.
        /// </summary>
        private const int WM_SIGN_IN = CAriaCoreApi.ARIAMSG_SIGN_IN_COMPLETE;
        private const int WM_SONG_UPLOADED = CAriaCoreApi.ARIAMSG_SONG_UPLOADED;
        private const int WM_STATUS = CAriaCoreApi.ARIAMSG_ONLINE_STATUS_CHANGE;
        private const int WM_REGISTER = CAriaCoreApi.ARIAMSG_REG_COMPLETE;
        private const int WM_SYNC = CAriaCoreApi.ARIAMSG_SYNC_STATUS_CHANGE;
        private const int WM_SCAN = CAriaCoreApi.ARIAMSG_SCAN_STATUS_CHANGE;
        private const int WM_CHECK_UPDATE = CAriaCoreApi.ARIAMSG_UPGRADE_CHECK_COMPLETE;
        private const int WM_STORAGE = CAriaCoreApi.ARIAMSG_ACCOUNT_STORAGE_STATUS;
        private const int WM_SESSION_TOKEN = CAriaCoreApi.ARIAMSG_SESSION_TOKEN_REQUEST_COMPLETE;
        /// <summary>
        /// Handled with a modal confirmation dialog rather than an event, so the message loop waits
        /// on the user's answer.
        /// </summary>
        private const int WM_DEVICE_CONNECTION = CAriaCoreApi.ARIAMSG_ARIA_DEVICE_CONNECTION_STATUS;
        private const int WM_CABLE_STATUS = CAriaCoreApi.ARIAMSG_CABLE_SYNC_STATUS;
        private const int WM_SONG_SYNCHED = CAriaCoreApi.ARIAMSG_CABLE_SYNC_PROGRESS;
        private const int WM_UNABLE_TO_UPLOAD_DB = CAriaCoreApi.ARIAMSG_UNABLE_TO_UPLOAD_DB;
        private const int WM_MESSAGE = CAriaCoreApi.ARIAMSG_MESSAGE_BOX;
        private const int WM_SCAN_PROGRESS = CAriaCoreApi.ARIAMSG_SCAN_PROGRESS;
        private const int WM_INDEX_UPLOAD_PROGRESS = CAriaCoreApi.ARIAMSG_INDEX_UPLOADING;

        /// <summary>
        /// Status code that, arriving as the LParam of an offline message, is handled as a sign-out
        /// with the "login expired" balloon.
        /// </summary>
        private const int ARIA_WS_LOGOUT = CAriaCoreApi.ARIA_STATUS_INVALID_HASH;
        /// <summary>
        /// Status code that, arriving as the LParam of an offline message, is handled as a sign-out
        /// caused by the account being used on another computer.
        /// </summary>
        private const int ARIA_WS_LOGOUT_OTHER_AGENT = CAriaCoreApi.ARIA_STATUS_ACCOUNT_HIJACKED;

        // the thread that animates the tray icon
        private Thread SynchronizeIconThread;
        /// <summary>
        /// Polled by the icon thread on every loop; FormClosing sets it before stopping that thread
        /// so the loop ends even if the interrupt is missed.
        /// </summary>
        bool mb_terminating;
        /// <summary>
        /// Set by a required-upgrade message; from then on WndProc skips every core message, while
        /// USER_QUIT and USB parsing still run.
        /// </summary>
        bool mb_forced_update;
        /// <summary>
        /// Counts handle creations. Core initialization and event subscription happen only when it
        /// is 0, so a recreated handle neither initializes the core twice nor adds duplicate
        /// handlers.
        /// </summary>
        private int mi_num_create_handle;

        #region constructor
        /// <summary>
        /// Under code access security this demands unrestricted file I/O permission from callers
        /// before the constructor runs.
        /// </summary>
        [FileIOPermissionAttribute(SecurityAction.Demand, Unrestricted = true)]
        public FormSetup()
        {
            // Must run first: it creates the LinkLabels whose Links collections are used below and
            // the NotifyIcon that the icon thread updates.
            InitializeComponent();
            this.Icon = AriaGUI.Properties.Resources.mirovia;

            // Both LinkClicked handlers open e.Link.LinkData, so these assignments supply the
            // targets the two links open.
            LnkMiroVia.Links[0].LinkData = "http://www.mirovia.example";
            LnkTnC.Links[0].LinkData = "http://www.mirovia.example/music/terms";

            this.Text = TITLE;
 
            // start the icon thread
            SynchronizeIconThread = new Thread(new ThreadStart(FlashNotificationIcon));

            // The thread is not marked as background, so the process keeps running until it ends;
            // FormClosing stops it through mb_terminating and StopNotifyIconThread.
            SynchronizeIconThread.Start();
        }
        #endregion
        /// <summary>
        /// Polls CSettings.IconState once a second. The two steady states set a fixed icon. The
        /// uploading and cable states alternate between two icons on successive ticks, so each
        /// frame stays for one second and the cycle lasts two. Any exception, including the
        /// ThreadInterruptedException raised by StopNotifyIconThread during Sleep, ends the loop
        /// silently.
        /// </summary>
        private void FlashNotificationIcon()
        {
            // Toggled only in the flashing states and kept across state changes, so the first
            // frame after entering a flashing state depends on where the last flash stopped.
            bool b_flash = false;

            try
            {
                while (!mb_terminating)
                {
                    // A state with no case here leaves the current icon unchanged for that tick.
                    switch (CSettings.IconState)
                    {
                        case NOTIFYICON_STATE.DISABLED:
                            {
                                UpdateIconInvoke(AriaGUI.Properties.Resources.GrayDisabled);
                                break;
                            }
                        case NOTIFYICON_STATE.ENABLED:
                            {
                                UpdateIconInvoke(AriaGUI.Properties.Resources.GrayEnabled);
                                break;
                            }
                        case NOTIFYICON_STATE.UPLOADING:
                            {
                                // Example: with b_flash false the first tick shows GrayUp70, the
                                // next tick GrayUp30, then GrayUp70 again.
                                UpdateIconInvoke(b_flash ? AriaGUI.Properties.Resources.GrayUp30 : AriaGUI.Properties.Resources.GrayUp70);
                                b_flash = !b_flash;
                                break;
                            }
                        case NOTIFYICON_STATE.CABLE_SYNCING:
                            {
                                // Same alternation as uploading, but the second frame is the USB
                                // icon instead of GrayUp70.
                                UpdateIconInvoke(b_flash ? AriaGUI.Properties.Resources.GrayUp30 : AriaGUI.Properties.Resources.UsbMirovia);
                                b_flash = !b_flash;
                                break;
                            }
                    }
                    // The thread spends almost all its time here, so this is where Interrupt from
                    // StopNotifyIconThread takes effect.
                    Thread.Sleep(1000);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Signature used to post UpdateIconInvoke back onto the thread that owns the form's
        /// handle.
        /// </summary>
        private delegate void UpdateNotifyIconCallback(Icon icon);

        /// <summary>
        /// Called from the icon thread. When called off the UI thread it re-posts itself with
        /// BeginInvoke and returns at once; on the UI thread it sets the tray icon.
        /// </summary>
        void UpdateIconInvoke(Icon icon)
        {
            // Must draw controls in the thread that created the control's Handle (winproc thread).
            if (this.InvokeRequired)
            {
                UpdateNotifyIconCallback d = new UpdateNotifyIconCallback(UpdateIconInvoke);
                // BeginInvoke does not wait for the UI thread. With Invoke, the worker could block
                // while the UI thread sits in Join inside StopNotifyIconThread, and neither thread
                // would ever finish.
                this.BeginInvoke(d, new object[] { icon });
                return;
            }
            // this is executed on the thread that owns the handle
            if(NtfyIcnMirovia != null)
                NtfyIcnMirovia.Icon = icon;
        }

        /// <summary>
        /// Stops the icon thread: Interrupt wakes it out of Sleep and Join waits for it to finish.
        /// If either call throws, Abort is used instead. The field is cleared in every case, so a
        /// second call does nothing.
        /// </summary>
        void StopNotifyIconThread()
        {
            try
            {
                if (SynchronizeIconThread != null)
                {
                    // Interrupt only acts when the thread blocks in Sleep. If the thread is busy,
                    // mb_terminating, already set by the caller, ends the loop at its next check.
                    SynchronizeIconThread.Interrupt();
                    SynchronizeIconThread.Join();
                }
            }
            catch (Exception)
            {
                if (SynchronizeIconThread != null)
                {
                    SynchronizeIconThread.Abort();
                }
            }
            finally
            {
                SynchronizeIconThread = null;
            }
        }

        /// <summary>
        /// Called when the form is first shown. Once setup has completed, the form goes straight to
        /// the tray and Preferences is enabled. Otherwise the wizard becomes visible by raising the
        /// opacity, which the designer sets to 0 so the form stays unseen until this choice is
        /// made.
        /// </summary>
        internal void HideSetupUI()
        {
            if (CSettings.IsInitialized)
            {
                // ShowInTaskbar recreates the window handle; changed after Hide, Mono maps the new
                // window again, so it is changed first.
                ShowInTaskbar = false;
                Hide();
                // This flag also gates the tray icon's double-click, so preferences can only be
                // reached after setup.
                MenuItemPreference.Enabled = true;
                WindowState = FormWindowState.Minimized;
            }
            else
            {
                LstBxFolders.Items.Clear();
                base.Opacity = 100;
            }
        }

        /// <summary>
        /// Creates the preferences window only when none is marked open, then brings it forward.
        /// Setting TopMost to true and back to false raises it above other windows without leaving
        /// it always on top.
        /// </summary>
        private void OpenPreferences()
        {
            if (!CUtility.IsPreferencesOpen)
            {
                CUtility.IsPreferencesOpen = true;
                preferences = new FormPreference();
            }

            preferences.Show();
            preferences.Focus();
            preferences.TopMost = true;
            preferences.TopMost = false;
        }

        /// <summary>
        /// Starts the three retry timers through CUtility events, each at a 1000 ms interval
        /// instead of the designer default. The monitor timer starts only when AutoSync is on. The
        /// events are null until OnHandleCreated subscribes to them, so a call before then starts
        /// nothing.
        /// </summary>
        private static void StartThreads()
        {
            if (CUtility.StartScanTimerEvent != null)
            {
                // Example: the scan timer's designer interval of 60000 ms is replaced by 1000, so
                // the first StartScan attempt comes about one second later.
                CUtility.StartScanTimerEvent(1000);
            }

            if (CUtility.StartDispatchTimerEvent != null)
            {
                CUtility.StartDispatchTimerEvent(1000);
            }

            if (CSettings.AutoSync && CUtility.StartMonitorTimerEvent != null)
            {
                CUtility.StartMonitorTimerEvent(1000);
            }
        }

        /// <summary>
        /// The core posts its notifications to this window's handle, so this switch runs on the UI
        /// thread. The event handlers it calls can therefore touch controls directly.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // There is no return after Exit, so the message still goes through the switch below
            // and on to the base WndProc.
            if (m.Msg == USER_QUIT)
                Application.Exit();

            if (!mb_forced_update)
            {
                int i_info;

                switch (m.Msg)
                {
                    // WParam selects the outcome. NetStatus is assigned inside the call's
                    // argument, so the global state changes before the handler runs and the
                    // handler receives the new value.
                    case WM_SIGN_IN:
                        switch (m.WParam.ToInt32())
                        {
                            case (int)WM_SIGN_IN_WPARAM.SUCCESS:
                                if (CAriaCoreApi.SignInEvent != null)
                                {
                                    CAriaCoreApi.SignInEvent((CSettings.NetStatus = NET_STATUS.SIGNED_IN), 0);
                                }
                                break;
                            case (int)WM_SIGN_IN_WPARAM.ALREADY_LOGIN:
                                if (CAriaCoreApi.SignInEvent != null)
                                {
                                    // A failed sign-in leaves the program signed out, so it can be retried.
                                    // The LParam code is passed on as i_info. In OnSignInEvent,
                                    // 652 leads to the deauthorization prompt, and 1 to the
                                    // network-error box.
                                    CAriaCoreApi.SignInEvent((CSettings.NetStatus = NET_STATUS.SIGNED_OUT), m.LParam.ToInt32());
                                }
                                break;
                            // Passing ARIA_SIGNIN_NETWORK_ERROR makes OnSignInEvent show the
                            // network-error box instead of the generic failure.
                            case (int)WM_SIGN_IN_WPARAM.NETWORK_ERROR:
                                if (CAriaCoreApi.SignInEvent != null)
                                {
                                    CAriaCoreApi.SignInEvent((CSettings.NetStatus = NET_STATUS.SIGNED_OUT), CAriaCoreApi.ARIA_SIGNIN_NETWORK_ERROR);
                                }
                                break;
                        }
                        break;
                    // A failed registration moves NetStatus to SIGNING_IN rather than SIGNED_OUT.
                    // OnRegisterEvent sees a state other than SIGNED_IN and uses i_info to choose
                    // the message: the network code gives the network box, 0 the "different email"
                    // box.
                    case WM_REGISTER:
                        switch (m.WParam.ToInt32())
                        {
                            case (int)WM_REGISTER_WPARAM.SUCCESS:
                                if (CAriaCoreApi.RegisterEvent != null)
                                {
                                    CAriaCoreApi.RegisterEvent((CSettings.NetStatus = NET_STATUS.SIGNED_IN), 0);
                                }
                                break;
                            case (int)WM_REGISTER_WPARAM.FAIL:
                                if (CAriaCoreApi.RegisterEvent != null)
                                {
                                    CAriaCoreApi.RegisterEvent((CSettings.NetStatus = NET_STATUS.SIGNING_IN), 0);
                                }
                                break;
                            case (int)WM_REGISTER_WPARAM.NETWORK_ERROR:
                                if (CAriaCoreApi.RegisterEvent != null)
                                {
                                    CAriaCoreApi.RegisterEvent((CSettings.NetStatus = NET_STATUS.SIGNING_IN), CAriaCoreApi.ARIA_REG_NETWORK_ERROR);
                                }
                                break;
                        }
                        break;
                    case WM_STATUS:
                        switch (m.WParam.ToInt32())
                        {
                            // Coming online while signed out counts as an automatic sign-in. The
                            // success balloon is suppressed, and ARIA_AUTO_SIGNIN keeps
                            // OnSignInEvent from restarting the timers. StatusOnlineEvent then
                            // runs and changes NetStatus from SIGNED_IN to ONLINE, so the order of
                            // these two calls matters.
                            case (int)WM_STATUS_WPARAM.ONLINE:
                                if (CSettings.NetStatus == NET_STATUS.SIGNED_OUT)
                                {
                                    mb_show_signin_balloon = false;
                                    if (CAriaCoreApi.SignInEvent != null)
                                    {
                                        CAriaCoreApi.SignInEvent((CSettings.NetStatus = NET_STATUS.SIGNED_IN), ARIA_AUTO_SIGNIN);
                                    }
                                }

                                if (CAriaCoreApi.StatusOnlineEvent != null)
                                {
                                    CAriaCoreApi.StatusOnlineEvent();
                                }
                                break;
                            // Forwarded only while ONLINE or SIGNING_OUT; in any other state the
                            // message is ignored. LParam carries the reason code that
                            // OnStatusOffline compares with the two logout codes.
                            case (int)WM_STATUS_WPARAM.OFFLINE:
                                if (((CSettings.NetStatus == NET_STATUS.ONLINE) || (CSettings.NetStatus == NET_STATUS.SIGNING_OUT)) &&
                                    (CAriaCoreApi.StatusOfflineEvent != null))
                                {
                                    CAriaCoreApi.StatusOfflineEvent(m.LParam.ToInt32());
                                }
                                break;
                        }
                        break;
                    // Start and stop only switch the tray icon between its uploading and enabled
                    // states through the handlers.
                    case WM_SYNC:
                        switch (m.WParam.ToInt32())
                        {
                            case (int)WM_SYNC_WPARAM.START:
                                {
                                    if (CAriaCoreApi.StartSyncEvent != null)
                                    {
                                        CAriaCoreApi.StartSyncEvent();
                                    }
                                    break;
                                }
                            case (int)WM_SYNC_WPARAM.STOP:
                                {
                                    if (CAriaCoreApi.StopSyncEvent != null)
                                    {
                                        CAriaCoreApi.StopSyncEvent();
                                    }
                                    break;
                                }
                        }
                        break;
                    // WParam is the uploaded count and LParam the total. Both are kept in
                    // CSettings so the storage status line can show them later.
                    case WM_SONG_UPLOADED:
                        CSettings.UploadedSongs = m.WParam.ToInt32();
                        CSettings.TotalSongs = m.LParam.ToInt32();

                        if (CUtility.SongUploadedEvent != null)
                        {
                            CUtility.SongUploadedEvent(m.WParam.ToInt32(), m.LParam.ToInt32());
                        }
                        break;
                    case WM_SCAN_PROGRESS:
                        if (CUtility.SongScanProgressEvent != null)
                        {
                            CUtility.SongScanProgressEvent(m.WParam.ToInt32());
                        }
                        break;
                    case WM_INDEX_UPLOAD_PROGRESS:
                        if (CUtility.IndexUploadProgressEvent != null)
                        {
                            CUtility.IndexUploadProgressEvent(m.WParam.ToInt32());
                        }
                        break;
                    case WM_SCAN:
                        switch (m.WParam.ToInt32())
                        {
                            case (int)WM_SCAN_WPARAM.START_SCAN:
                                {
                                    if (CAriaCoreApi.StartScanEvent != null)
                                    {
                                        CAriaCoreApi.StartScanEvent();
                                    }
                                    break;
                                }
                            case (int)WM_SCAN_WPARAM.STOP_SCAN:
                                {
                                    if (CAriaCoreApi.StopScanEvent != null)
                                    {
                                        CAriaCoreApi.StopScanEvent();
                                    }
                                    break;
                                }
                        }
                        break;
                    // An optional update prompts only when the user asked for the check
                    // (CheckingUpdate). A required update always prompts, blocks further core
                    // messages and closes the form whatever the answer.
                    case WM_CHECK_UPDATE:
                        switch (m.WParam.ToInt32())
                        {
                            case (int)WM_UPDATE_WPARAM.UPDATE_AVAILABLE:
                                switch (m.LParam.ToInt32())
                                {
                                    case (int)WM_UPDATE_LPARAM.OPTIONAL:
                                        if (CSettings.CheckingUpdate)
                                            if (DialogResult.OK == MessageBox.Show("Click OK to install the latest music Uploader.", "A new version is available", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
                                            {
                                                CUtility.OpenLink(CAriaCoreApi.UpgradeURL());
                                            }
                                        break;
                                    case (int)WM_UPDATE_LPARAM.REQUIRED:
                                        mb_forced_update = true;
                                        if (DialogResult.OK == MessageBox.Show("Please install the required upgrade before continuing.. it only takes a minute!", "miroVia Upgrade", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
                                            CUtility.OpenLink(CAriaCoreApi.UpgradeURL());
                                        // Close runs FormSetup_FormClosing, which stops the core
                                        // jobs and disposes the form.
                                        Close();
                                        break;
                                }
                                break;
                            case (int)WM_UPDATE_WPARAM.NO_UPDATE:
                                if (CSettings.CheckingUpdate)
                                    MessageBox.Show("The miroVia service is up to date.\nCurrent version: " + Assembly.GetExecutingAssembly().GetName().Version.ToString(), "Service is up to date", MessageBoxButtons.OK);
                                break;
                        }

                        // Cleared after any update reply, so a later check that the user did not
                        // request stays silent.
                        CSettings.CheckingUpdate = false;
                        break;
                    case WM_STORAGE:
                        switch (m.WParam.ToInt32())
                        {
                            case (int)WM_STORAGE_WPARAM.UPLOADED:
                                m_sz_transfer_status = "Uploaded";
                                MenuItemGetMore.Enabled = false;
                                MenuItemGetMore.Visible = false;
                                break;
                            case (int)WM_STORAGE_WPARAM.FULL:
                                m_sz_transfer_status = "Full";
                                MenuItemGetMore.Enabled = true;
                                MenuItemGetMore.Visible = true;
                                break;
                        }
                        // Example: prefix "Full" with 120 uploaded of 500 gives "Full: 120 of 500
                        // songs", which is also copied into the tray tooltip.
                        TxtSyncStatus.Text = m_sz_transfer_status + ": " + CSettings.UploadedSongs + " of " + CSettings.TotalSongs + " songs";
                        NtfyIcnMirovia.Text = TxtSyncStatus.Text;
                        break;
                    case WM_SESSION_TOKEN:
                        // Only a granted request gives a session token. After a network error or a
                        // failure it stays empty and the plain home page opens.
                        String sessionToken = String.Empty;

                        switch (m.WParam.ToInt32())
                        {
                            case (int)WM_SESSION_TOKEN_WPARAM.SUCCESS:
                                // Only the SUCCESS reply reads a token; the other two cases leave
                                // it empty on purpose.
                                sessionToken = CAriaCoreApi.GetSessionToken();
                                break;
                            case (int)WM_SESSION_TOKEN_WPARAM.NETWORK_ERROR:
                                break;
                            case (int)WM_SESSION_TOKEN_WPARAM.FAIL:
                                break;
                        }

                        if (sessionToken == String.Empty)
                        {
                            CUtility.OpenLink("http://www.mirovia.example");
                        }
                        else if (CUtility.WasUploadEditorLinkClicked)
                        {
                            // The flag is set outside this form and reset here, so only one token
                            // reply opens the upload editor; later replies open the plain page
                            // with the token.
                            CUtility.OpenLink("https://www.mirovia.example/music/player?" + sessionToken + "#page=UploadEditor&args=UploadEditor%7Cupload-editor%7C478");
                            CUtility.WasUploadEditorLinkClicked = false;
                        }
                        else
                        {
                            CUtility.OpenLink("https://www.mirovia.example?" + sessionToken);
                        }

                        break;
                    case WM_DEVICE_CONNECTION:
                        switch (m.WParam.ToInt32())
                        {
                            case (int)WM_DEVICE_CONNECTION_WPARAM.DISCONNECTED:
                                break;

                            case (int)WM_DEVICE_CONNECTION_WPARAM.CONNECTED:
                                // When DontAskSync is set, no prompt appears and no cable sync is
                                // started here.
                                if (!CSettings.DontAskSync)
                                {
                                    FormConfirmChange confirmDirectSync = new FormConfirmChange("Direct Sync copies music to the device in the original file format/quality (it will not take up miroVia cloud storage space). Syncing will stop when the storage limit assigned to miroVia has been reached. Continue?", "miroVia Direct Sync", "No", "Yes");
                                    DialogResult userOption = confirmDirectSync.ShowDialog();
                                    // The "don't ask" choice is stored whatever button was
                                    // pressed. Declining with the box checked therefore stops
                                    // later connections from offering a sync.
                                    CSettings.DontAskSync = confirmDirectSync.DontAsk;

                                    // Only an OK result starts the cable sync; any other result
                                    // leaves the device untouched.
                                    if (userOption == DialogResult.OK)
                                    {
                                        CAriaCoreApi.DoCableSync();
                                    }
                                }
                                break;
                        }
                        break;
                    case WM_CABLE_STATUS:
                        switch (m.WParam.ToInt32())
                        {
                            case (int)WM_CABLE_STATUS_WPARAM.SYNC_START:
                                if (CAriaCoreApi.StartCableSyncEvent != null)
                                {
                                    CAriaCoreApi.StartCableSyncEvent();
                                }
                                break;
                            case (int)WM_CABLE_STATUS_WPARAM.SYNC_COMPLETE:
                                if (CAriaCoreApi.StopCableSyncEvent != null)
                                {
                                    CAriaCoreApi.StopCableSyncEvent();
                                }
                                // The completion balloon is shown here rather than in
                                // OnStopCableSyncEvent, which also runs for failures.
                                NtfyIcnMirovia.ShowBalloonTip(
                                    I_BALLOON_TIME,
                                    "Direct Sync",
                                    "Sync complete.",
                                    ToolTipIcon.Info);
                                break;
                            case (int)WM_CABLE_STATUS_WPARAM.SYNC_FAILED:
                                if (CAriaCoreApi.StopCableSyncEvent != null)
                                {
                                    CAriaCoreApi.StopCableSyncEvent();
                                }

                                // LParam tells a full device apart from any other failure, and the
                                // two get different balloon texts.
                                if (m.LParam.ToInt32() == (int)WM_CABLE_STATUS_LPARAM.DEVICE_FULL)
                                {
                                    NtfyIcnMirovia.ShowBalloonTip(
                                        I_BALLOON_TIME,
                                        "Direct Sync",
                                        "Sync Stopped - device full.",
                                        ToolTipIcon.Warning);
                                }
                                else
                                {
                                    NtfyIcnMirovia.ShowBalloonTip(
                                        I_BALLOON_TIME,
                                        "Direct Sync",
                                        "Sync interrupted.",
                                        ToolTipIcon.Warning);
                                }

                                break;
                        }

                        break;
                    case WM_SONG_SYNCHED:
                        // The same CSettings counters as uploads are reused, so a later storage
                        // message shows the cable-sync counts.
                        CSettings.UploadedSongs = m.WParam.ToInt32();
                        CSettings.TotalSongs = m.LParam.ToInt32();

                        if (CUtility.SongSynchedEvent != null)
                        {
                            CUtility.SongSynchedEvent(m.WParam.ToInt32(), m.LParam.ToInt32());
                        }
                        break;
                    case WM_UNABLE_TO_UPLOAD_DB:
                        // Shown modally, so message handling in this window pauses until the error
                        // form closes.
                        FormError errorForm = new FormError();
                        errorForm.ShowDialog();
                        break;
                    case WM_MESSAGE:
                        i_info = m.WParam.ToInt32();
                        // WParam is a message id for which the core supplies both the text and the
                        // title.
                        System.Windows.Forms.MessageBox.Show(CAriaCoreApi.GetMessageText(i_info), CAriaCoreApi.GetMessageTitle(i_info));
                        break;
                }
            }

            // Every message reaches the USB port parser, even during a forced update, so volume
            // arrival and removal events keep firing.
            AriaUsbPort.ParseMessages(m);
            base.WndProc(ref m);
        }

        /// <summary>
        /// Runs on every handle creation, including recreations caused by changes such as
        /// ShowInTaskbar.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            // The new handle is registered for USB notifications and stored as the core's callback
            // target before anything else. After a recreation the core would otherwise post to a
            // window that no longer exists.
            AriaUsbPort.RegisterHandle(this.Handle);
            CSettings.WinProcHandle = this.Handle;

            if (CSettings.IsCoreInitialized)
            {
                // Points an already running core at the recreated handle; on a first start the
                // core is initialized further below instead.
                CAriaCoreApi.UpdateCallbackHandle();
            }

            base.OnHandleCreated(e);

            // One-time setup: initialize the core and subscribe every handler exactly once.
            if (mi_num_create_handle == 0)
            {
                CSettings.AriaHandle = CAriaCoreApi.Init();

                // Handlers are added with +=, so running this block a second time would call each
                // handler twice per message.
                CAriaCoreApi.SignInEvent += new SignInEventDelegate(OnSignInEvent);
                CAriaCoreApi.RegisterEvent += new RegisterEventDelegate(OnRegisterEvent);
                CAriaCoreApi.StatusOnlineEvent += new StatusOnlineDelegate(OnStatusOnline);
                CAriaCoreApi.StatusOfflineEvent += new StatusOfflineDelegate(OnStatusOffline);
                CAriaCoreApi.StartSyncEvent += new StartSyncDelegate(OnStartSyncEvent);
                CAriaCoreApi.StopSyncEvent += new StopSyncDelegate(OnStopSyncEvent);
                CAriaCoreApi.StartCableSyncEvent += new StartCableSyncDelegate(OnStartCableSyncEvent);
                CAriaCoreApi.StopCableSyncEvent += new StopCableSyncDelegate(OnStopCableSyncEvent);
                CUtility.StartDispatchTimerEvent += new StartDispatchTimerDelegate(OnStartDispatchTimer);
                CUtility.StopDispatchTimerEvent += new StopDispatchTimerDelegate(OnStopDispatchTimer);
                CUtility.StartMonitorTimerEvent += new StartMonitorTimerDelegate(OnStartMonitorTimer);
                CUtility.StopMonitorTimerEvent += new StopMonitorTimerDelegate(OnStopMonitorTimer);
                CUtility.StartScanTimerEvent += new StartScanTimerDelegate(OnStartScanTimer);
                CUtility.StopScanTimerEvent += new StopScanTimerDelegate(OnStopScanTimer);
                CUtility.SongUploadedEvent += new SongUploadedDelegate(OnSongUploaded);
                CUtility.SongSynchedEvent += new SongSynchedDelegate(OnSongSynched);
                CUtility.SongScanProgressEvent += new SongScanProgressDelegate(OnSongScanProgress);
                CUtility.IndexUploadProgressEvent += new IndexUploadProgressEventDelegate(OnIndexUploadProgress);

                if (CSettings.DoesHashExist)
                {
                    MenuItemPreference.Enabled = true;

                    CSettings.AttemptAccountName =
                        (CUtility.Decrypt(CSettings.MyCredentials)).Split(new char[] { '|' }, 2)
                        [0];

                    if (CUtility.Decrypt(CSettings.MyCredentials).Split(new char[] { '|' }, 2).Length > 1)
                    {
                        CSettings.AttemptPassword =
                            (CUtility.Decrypt(CSettings.MyCredentials)).Split(new char[] { '|' }, 2)
                            [1];
                    }

                    
                    // Only a signed-out state moves to SIGNING_IN; any other state is left as is.
                    if (CSettings.NetStatus == NET_STATUS.SIGNED_OUT)
                    {
                        CSettings.NetStatus = NET_STATUS.SIGNING_IN;
                    }

                    // Called after the subscriptions above, because it works only through the
                    // timer events they hook up.
                    StartThreads();
                }
            }

            mi_num_create_handle++;
        }

        private void FormSetup_Shown(object sender, EventArgs e)
        {
            HideSetupUI();
        }

        /// <summary>
        /// Step 1 leads to the registration panel (2A) or the sign-in panel (2B), depending on the
        /// radio choice; the designer checks RadioNoAccount by default.
        /// </summary>
        private void BtnStep1Next_Click(object sender, EventArgs e)
        {
            PnlStep1.Hide();

            if (RadioNoAccount.Checked)
                PnlStep2A.Show();
            else if (RadioYesAccount.Checked)
                PnlStep2B.Show();
        }

        /// <summary>
        /// Returning to Step 1 clears the error icons and the typed email and password fields.
        /// </summary>
        private void BtnStep2ABack_Click(object sender, EventArgs e)
        {
            EPSignIn.Clear();
            TxtStep2AEmail.Text = String.Empty;
            TxtStep2APassword.Text = String.Empty;
            TxtVerifyPassword.Text = String.Empty;
            PnlStep2A.Hide();
            PnlStep1.Show();
        }

        /// <summary>
        /// Both match checks run, so a mismatch in the password and one in the email are flagged
        /// together. The general credential check runs only when both pairs match, because
        /// &amp;&amp; stops at a false value.
        /// </summary>
        private void BtnStep2ANext_Click(object sender, EventArgs e)
        {
            Boolean hasError = false;
            if (TxtStep2APassword.Text != TxtVerifyPassword.Text)
            {
                EPSignIn.SetError(TxtVerifyPassword, "Password does not match.");
                hasError = true;
            }
            if (TxtStep2AEmail.Text != TxtVerifyEmail.Text)
            {
                EPSignIn.SetError(TxtVerifyEmail, "The email addresses you entered don’t match. Please re-enter.");
                hasError = true;
            }

            if (!hasError && CUtility.CheckSignInCredentials(TxtStep2AEmail, TxtStep2APassword, EPSignIn))
            {
                // The panel stays disabled until OnRegisterEvent re-enables it, which blocks a
                // second submission while the core is working.
                PnlStep2A.Enabled = false;
                CSettings.AttemptAccountName = TxtStep2AEmail.Text;
                CSettings.AttemptPassword = TxtStep2APassword.Text;
                // Clears the core's user details before registering with the attempt values set
                // just above.
                CAriaCoreApi.ResetUserInfo();
                CAriaCoreApi.Register();
            }
        }

        private void BtnStep2BBack_Click(object sender, EventArgs e)
        {
            EPSignIn.Clear();
            TxtStep2BEmail.Text = "";
            TxtStep2BPassword.Text = "";
            PnlStep2B.Hide();
            PnlStep1.Show();
        }

        /// <summary>
        /// Sign-in: if the typed email and password equal the stored pair, IsNewUser is false.
        /// Otherwise the typed values become the attempt and IsNewUser is true, and OnSignInEvent
        /// then stores the new pair encrypted.
        /// </summary>
        private void BtnStep2BNext_Click(object sender, EventArgs e)
        {
            if (CUtility.CheckSignInCredentials(TxtStep2BEmail, TxtStep2BPassword, EPSignIn))
            {
                PnlStep2B.Enabled = false;
                // The length is 2 only when the stored string contains a '|'; anything else is
                // treated as having no stored pair.
                if (CUtility.Decrypt(CSettings.MyCredentials).Split(new char[] { '|' }, 2).Length == 2)
                {
                    CSettings.AttemptAccountName =
                        CUtility.Decrypt(CSettings.MyCredentials).Split(new char[] { '|' }, 2)
                        [0];

                    CSettings.AttemptPassword =
                        CUtility.Decrypt(CSettings.MyCredentials).Split(new char[] { '|' }, 2)
                        [1];
                }
                else
                {
                    CSettings.AttemptAccountName = "";
                    CSettings.AttemptPassword = "";
                }


                if (TxtStep2BEmail.Text == CSettings.AttemptAccountName && TxtStep2BPassword.Text == CSettings.AttemptPassword)
                {
                    CSettings.IsNewUser = false;
                }
                else
                {
                    CSettings.IsNewUser = true;
                    CSettings.AttemptAccountName = TxtStep2BEmail.Text;
                    CSettings.AttemptPassword = TxtStep2BPassword.Text;
                }

                CAriaCoreApi.ResetUserInfo();
                // false means no deauthorization of another PC; OnSignInEvent calls SignIn(true)
                // after the user agrees to that prompt.
                CAriaCoreApi.SignIn(false);
            }
        }

        /// <summary>
        /// Goes back to whichever Step 2 panel the radio choice selects; after a registration this
        /// button is hidden.
        /// </summary>
        private void BtnStep3Back_Click(object sender, EventArgs e)
        {
            PnlStep3.Hide();

            if (RadioNoAccount.Checked)
                PnlStep2A.Show();
            else if (RadioYesAccount.Checked)
                PnlStep2B.Show();
        }

        private void BtnStep3Next_Click(object sender, EventArgs e)
        {
            // At least one library checkbox or one folder must be chosen before the wizard can
            // finish.
            if (!ChkBxITunesSync.Checked && !ChkBxWMPSync.Checked && LstBxFolders.Items.Count == 0)
            {
                MessageBox.Show("Please select music to upload", "miroVia",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            PnlStep3.Hide();
            PnlDone.Show();
        }

        private void ChkBxTnC_CheckedChanged(object sender, EventArgs e)
        {
            // The registration Next button follows the terms checkbox, so registration can only be
            // submitted while it is checked.
            BtnStep2ANext.Enabled = ChkBxTnC.Checked;
        }

        private void BtnDoneBack_Click(object sender, EventArgs e)
        {
            PnlDone.Hide();
            PnlStep3.Show();
        }

        /// <summary>
        /// Saves the library choices. Folders are joined with '|' and the trailing separator is
        /// trimmed. Example: "C:\A" and "D:\B" give "C:\A|D:\B|", stored as "C:\A|D:\B"; an empty
        /// list stores "". The form then goes to the tray and the core jobs restart.
        /// </summary>
        private void BtnDone_Click(object sender, EventArgs e)
        {
            CSettings.UseWMPLib = ChkBxWMPSync.Checked;
            CSettings.UseITunesLib = ChkBxITunesSync.Checked;

            string sz_lib_paths = string.Empty;
            foreach (string s_path in LstBxFolders.Items)
            {
                sz_lib_paths += (s_path + "|");
            }

            CSettings.MyLibPaths = sz_lib_paths.TrimEnd(new char[] { '|' });

            // ShowInTaskbar is changed before the form is hidden, the same order HideSetupUI uses.
            ShowInTaskbar = false;
            MenuItemPreference.Enabled = true;
            WindowState = FormWindowState.Minimized;
            Visible = false;
            // The reply arrives as WM_SESSION_TOKEN, and WndProc opens the web page for it.
            CAriaCoreApi.SessionTokenRequest();
            CUtility.RestartThreads(I_SCAN_INTERVAL);
        }

        [FileIOPermissionAttribute(SecurityAction.Demand, Unrestricted = true)]
        private void BtnAddFolder_Click(object sender, EventArgs e)
        {
            // Starts as Cancel so an unchanged value counts as no choice.
            DialogResult result = DialogResult.Cancel;
            DriveInfo di = null;
            string sz_drive = string.Empty;

            // The folder dialog is reopened until the chosen path starts with a letter a–z (or, on a
            // system without drive letters, the root "/") or the user cancels. For example,
            // "D:\Music" gives "d" and is accepted, while
            // "\\server\music" starts with '\' and is rejected. An empty SelectedPath makes
            // Substring throw; this is caught and rejected the same way.
            do
            {
                result = DlgBrowseMusicFolder.ShowDialog();

                if (result != DialogResult.Cancel)
                {
                    try
                    {
                        sz_drive = DlgBrowseMusicFolder.SelectedPath.ToLower().Substring(0, 1); // first letter of the drive
                    }
                    catch (Exception)
                    {
                        sz_drive = string.Empty;
                    }

                    di = null;

                    if (sz_drive.Length > 0 && ((sz_drive.ToCharArray()[0] >= 'a' && sz_drive.ToCharArray()[0] <= 'z') || sz_drive == "/"))
                    {
                        // A non-null DriveInfo marks the path as acceptable and ends the loop.
                        di = new DriveInfo(sz_drive);
                    }
                }
            }
            while ((result == DialogResult.OK) && (di == null));

            // Contains compares with exact, case-sensitive string equality, so "D:\Music" and
            // "d:\music" would both be added.
            if ((result == DialogResult.OK) && (!LstBxFolders.Items.Contains(DlgBrowseMusicFolder.SelectedPath)))
                LstBxFolders.Items.Add(DlgBrowseMusicFolder.SelectedPath);
        }

        private void BtnRemove_Click(object sender, EventArgs e)
        {
            // Does nothing when no folder is selected.
            if (this.LstBxFolders.SelectedItem != null)
            {
                this.LstBxFolders.Items.Remove(this.LstBxFolders.SelectedItem);
            }
        }

        private void MenuItemPreference_Click(object sender, EventArgs e)
        {
            OpenPreferences();
        }

        private void MenuItemGetMore_Click(object sender, EventArgs e)
        {
            // This menu item is visible only after a storage message reports full.
            CUtility.OpenLink("http://www.mirovia.example/music/player#page=MyAccount&args=MyAccount|plan-info");
        }

        private void NtfyIcnMirovia_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Preferences is enabled only once setup is done, so double-clicking during the wizard
            // does nothing.
            if (MenuItemPreference.Enabled)
                OpenPreferences();
        }

        private void LnkForgotPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CUtility.OpenLink("http://www.mirovia.example/#forgotpassword");
        }

        private void LnkMirovia_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Marks the clicked link visited and opens the LinkData set in the constructor.
            LnkMiroVia.Links[LnkMiroVia.Links.IndexOf(e.Link)].Visited = true;
            CUtility.OpenLink(e.Link.LinkData.ToString());
        }

        private void LnkTnC_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LnkTnC.Links[LnkTnC.Links.IndexOf(e.Link)].Visited = true;
            CUtility.OpenLink(e.Link.LinkData.ToString());
        }

        /// <summary>
        /// Shutdown order: close preferences and set the terminate flag before stopping the icon
        /// thread. The core's dispatch, scan and monitor jobs are stopped before CleanUp. The tray
        /// icon is then hidden and the form disposed. The close is never cancelled here.
        /// </summary>
        private void FormSetup_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CUtility.IsPreferencesOpen)
            {
                preferences.Close();
            }

            mb_terminating = true;
            StopNotifyIconThread();

            CAriaCoreApi.StopDispatch();
            CAriaCoreApi.StopScan();
            CAriaCoreApi.StopMonitor();
            CAriaCoreApi.CleanUp();
            // Hiding the icon removes it from the notification area at once instead of leaving it
            // there after exit.
            NtfyIcnMirovia.Visible = false;
            this.Dispose();
        }

        private void MenuItemGotoMirovia_Click(object sender, EventArgs e)
        {
            // Only the request is sent here; the browser opens when the token reply reaches
            // WndProc.
            CAriaCoreApi.SessionTokenRequest();
        }

        private void MenuItemExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each tick retries StartDispatch. The timer stops on the first success, otherwise it
        /// tries again after the interval (10000 ms from the designer, 1000 once StartThreads sets
        /// it).
        /// </summary>
        private void TmrDispatchRetry_Tick(object sender, EventArgs e)
        {
            if (CAriaCoreApi.StartDispatch())
                TmrDispatchRetry.Stop();
        }

        private void TmrScanRetry_Tick(object sender, EventArgs e)
        {
            // Same retry pattern for the scan job; the designer interval is 60000 ms.
            if (CAriaCoreApi.StartScan())
                TmrScanRetry.Stop();
        }

        private void TmrMonitorRetry_Tick(object sender, EventArgs e)
        {
            // Same retry pattern for the monitor job; the designer interval is 5000 ms.
            if (CAriaCoreApi.StartMonitor())
                TmrMonitorRetry.Stop();
        }

        /// <summary>
        /// Upload progress resets the prefix to "Uploaded", so a later storage message reuses it;
        /// the tooltip mirrors the menu text.
        /// </summary>
        private void OnSongUploaded(int i_current, int i_total)
        {
            m_sz_transfer_status = "Uploaded";
            TxtSyncStatus.Text = m_sz_transfer_status + ": " + i_current + " of " + i_total + " songs";
            NtfyIcnMirovia.Text = TxtSyncStatus.Text;
        }

        private void OnSongScanProgress(int i_count)
        {
            // Scan progress overwrites the status line without changing m_sz_transfer_status.
            TxtSyncStatus.Text = "Scanning: " + i_count + " songs found";
            NtfyIcnMirovia.Text = TxtSyncStatus.Text;
        }

        private void OnIndexUploadProgress(int i_percent)
        {
            TxtSyncStatus.Text = "Uploading Song Index: " + i_percent + "%";
            NtfyIcnMirovia.Text = TxtSyncStatus.Text;
        }

        private void OnSongSynched(int i_current, int i_total)
        {
            m_sz_transfer_status = "Direct Sync";
            TxtSyncStatus.Text = m_sz_transfer_status + ": " + i_current + " of " + i_total + " songs";
            NtfyIcnMirovia.Text = TxtSyncStatus.Text;
        }

        /// <summary>
        /// Re-enables the registration panel if the wizard is showing. On success it moves to Step
        /// 3 with Back hidden, so registration cannot be repeated. It then marks setup done, saves
        /// the account encrypted and starts the timers. On failure it shows a message chosen by
        /// i_info.
        /// </summary>
        private void OnRegisterEvent(NET_STATUS currentState, int i_info)
        {
            if (this.Visible)
                PnlStep2A.Enabled = true;

            if (currentState == NET_STATUS.SIGNED_IN)
            {
                NtfyIcnMirovia.ShowBalloonTip(
                I_BALLOON_TIME, "Registration",
                "You have successfully registered.",
                ToolTipIcon.Info);

                if (this.Visible)
                {
                    EPSignIn.Clear();
                    PnlStep2A.Hide();
                    BtnStep3Back.Enabled = false;
                    BtnStep3Back.Visible = false;
                    PnlStep3.Show();
                }

                CSettings.IsInitialized = true;
                CSettings.AccountName = CSettings.AttemptAccountName;
                CSettings.Password = CSettings.AttemptPassword;
                // Stored as "account|password", the format OnHandleCreated and BtnStep2BNext split
                // at the first '|'.
                CSettings.MyCredentials = CUtility.Encrypt(CSettings.AccountName + "|" + CSettings.Password);
                StartThreads();
            }
            else
            {
                if (i_info == CAriaCoreApi.ARIA_REG_NETWORK_ERROR)
                {
                    MessageBox.Show("A network error has occured.\nPlease try again.",
                                    "Registration",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show("Registration has failed.\nPlease try a different email address.",
                    "Registration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Re-enables the sign-in panel if the wizard is showing. On success it advances the wizard
        /// and copies the attempt into the account, saving it only when IsNewUser. On failure it
        /// shows a message chosen by i_info; for a deauthorization prompt that the user accepts, it
        /// retries the sign-in.
        /// </summary>
        private void OnSignInEvent(NET_STATUS currentState, int i_info)
        {
            if (this.Visible)
                PnlStep2B.Enabled = true;

            if (currentState == NET_STATUS.SIGNED_IN)
            {
                if (mb_show_signin_balloon)
                {
                    NtfyIcnMirovia.ShowBalloonTip(
                    I_BALLOON_TIME, "Sign In",
                    "You have successfully signed in.",
                    ToolTipIcon.Info);
                }

                // Reset after every successful sign-in, so only the one automatic sign-in loses
                // its balloon.
                mb_show_signin_balloon = true;

                if (this.Visible)
                {
                    EPSignIn.Clear();
                    PnlStep2B.Hide();
                    PnlStep3.Show();
                }

                CSettings.IsInitialized = true;
                CSettings.AccountName = CSettings.AttemptAccountName;
                CSettings.Password = CSettings.AttemptPassword;

                if (CSettings.IsNewUser)
                {
                    CSettings.MyCredentials = CUtility.Encrypt(CSettings.AccountName + "|" + CSettings.Password);
                }

                // An automatic sign-in skips StartThreads; only sign-ins from the wizard or a
                // retry start the timers here.
                if (i_info != ARIA_AUTO_SIGNIN)
                {
                    StartThreads();
                }
            }
            else
            {
                if (i_info == CAriaCoreApi.ARIA_SIGNIN_NETWORK_ERROR)
                {
                    MessageBox.Show("A network error has occured.\nPlease try again.",
                                    "Sign In",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
                else if (i_info == CAriaCoreApi.ARIA_STATUS_ACCOUNT_PAIRED_TO_OTHER_PC)
                {
                    // On OK, the dispatch, monitor and scan jobs are stopped before retrying with
                    // SignIn(true). Cancel leaves the program signed out.
                    if (DialogResult.OK == MessageBox.Show("Only one PC can be associated with an miroVia account.\n\nThe previous PC will be deauthorized from this account. All previous data will be removed from the server. Do you wish to continue?", "Deauthorization Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation))
                    {
                        CAriaCoreApi.StopDispatch();       // Dispatch timer ... retries if any upload errors.
                        CAriaCoreApi.StopMonitor();
                        CAriaCoreApi.StopScan();

                        CAriaCoreApi.SignIn(true);
                    }
                }
                else
                {
                    MessageBox.Show("Sign in has failed.",
                                    "Sign In",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    // When the wizard is hidden, preferences open so the user can enter
                    // credentials again.
                    if (!this.Visible)
                    {
                        this.OpenPreferences();
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the balloon text by reason code. An expired login or use on another computer
        /// also opens preferences if the form is hidden. Any other code gets the plain notice.
        /// NetStatus becomes SIGNED_OUT in every case.
        /// </summary>
        private void OnSignOutEvent(int i_info)
        {
            switch (i_info)
            {
                case ARIA_WS_LOGOUT_OTHER_AGENT:
                    NtfyIcnMirovia.ShowBalloonTip(
                       I_BALLOON_TIME, "Sign Out Notice",
                       "You have been signed out of miroVia because you\nsigned into this account on another computer.",
                       ToolTipIcon.Info);

                    if (!this.Visible)
                    {
                        this.OpenPreferences();
                    }
                    break;
                case ARIA_WS_LOGOUT:
                    NtfyIcnMirovia.ShowBalloonTip(
                       I_BALLOON_TIME, "Sign Out Notice",
                       "Your current login has expired.",
                       ToolTipIcon.Info);

                    if (!this.Visible)
                    {
                        this.OpenPreferences();
                    }
                    break;
                default:
                    NtfyIcnMirovia.ShowBalloonTip(
                       I_BALLOON_TIME, "Sign Out Notice",
                       "You have signed out.",
                       ToolTipIcon.Info);
                    break;
            }
            CSettings.NetStatus = NET_STATUS.SIGNED_OUT;
        }

        private void OnStatusOnline()
        {
            CSettings.NetStatus = NET_STATUS.ONLINE;
        }

        private void OnStatusOffline(int i_info)
        {
            // A sign-out the user started, or either logout code, is handled as a sign-out. Any
            // other offline reason only sets OFFLINE, with no balloon.
            if (CSettings.NetStatus == NET_STATUS.SIGNING_OUT ||
                i_info == ARIA_WS_LOGOUT_OTHER_AGENT ||
                i_info == ARIA_WS_LOGOUT)
            {
                OnSignOutEvent(i_info);
            }
            else
            {
                CSettings.NetStatus = NET_STATUS.OFFLINE;
            }
        }

        private void OnStartSyncEvent()
        {
            // The icon thread sees this state on its next tick and starts flashing.
            CSettings.IconState = NOTIFYICON_STATE.UPLOADING;

            // HasNotifiedUpload limits the upload balloon to once; a cable sync also sets it.
            if (!CSettings.HasNotifiedUpload)
            {
                NtfyIcnMirovia.ShowBalloonTip(
                I_BALLOON_TIME,
                "miroVia",
                "Your music is being uploaded.",
                ToolTipIcon.Info);

                CSettings.HasNotifiedUpload = true;
            }
        }

        private void OnStopSyncEvent()
        {
            CSettings.IconState = NOTIFYICON_STATE.ENABLED;
        }

        private void OnStartCableSyncEvent()
        {
            CSettings.IconState = NOTIFYICON_STATE.CABLE_SYNCING;

            NtfyIcnMirovia.ShowBalloonTip(
                I_BALLOON_TIME,
                "Direct Sync",
                "Sync in progress.",
                ToolTipIcon.Info);

            // Setting this flag means a later upload start will not show its own balloon.
            CSettings.HasNotifiedUpload = true;
        }

        private void OnStopCableSyncEvent()
        {
            // Resets only while still in the cable state, so a stop that arrives after uploading
            // has started does not overwrite UPLOADING.
            if (CSettings.IconState == NOTIFYICON_STATE.CABLE_SYNCING)
            {
                CSettings.IconState = NOTIFYICON_STATE.ENABLED;
            }
        }

        private void OnStartDispatchTimer(int i_interval)
        {
            // The interval is set before Start so the first attempt uses the new value.
            TmrDispatchRetry.Interval = i_interval;
            TmrDispatchRetry.Start();
        }

        private void OnStopDispatchTimer()
        {
            // Stops retrying first, then stops the core job itself.
            TmrDispatchRetry.Stop();
            CAriaCoreApi.StopDispatch();
        }

        private void OnStartMonitorTimer(int i_interval)
        {
            TmrMonitorRetry.Interval = i_interval;
            TmrMonitorRetry.Start();
        }

        private void OnStopMonitorTimer()
        {
            // Same order as the dispatch stop: the retry timer, then the monitor job.
            TmrMonitorRetry.Stop();
            CAriaCoreApi.StopMonitor();
        }

        private void OnStartScanTimer(int i_interval)
        {
            TmrScanRetry.Interval = i_interval;
            TmrScanRetry.Start();
        }

        private void OnStopScanTimer()
        {
            // Same order: the retry timer, then the scan job.
            TmrScanRetry.Stop();
            CAriaCoreApi.StopScan();
        }

        private void AriaUsbPort_OnVolumeArrived(object sender, EventArgs e)
        {
            // USB volume events parsed in WndProc are forwarded to the core as added and removed
            // volumes.
            CAriaCoreApi.VolumeAdded();
        }

        private void AriaUsbPort_OnVolumeRemoved(object sender, EventArgs e)
        {
            CAriaCoreApi.VolumeRemoved();
        }
    }
}
