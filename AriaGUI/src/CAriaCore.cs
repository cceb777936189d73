/*
 * Wraps a native core library behind static methods that the rest of the program calls, keeping
 * the core handle, the window handle and the running flags in CSettings rather than in this class.
 * Init must run first, after CSettings.WinProcHandle is set, because every other wrapper does
 * nothing while CSettings.AriaHandle is zero. The asynchronous requests (register, sign-in,
 * upgrade check, session token) pass the window handle as their callback target, and the constants
 * below name the notification ids and their status codes. The start/stop pairs record thread state
 * in CSettings flags, so a repeated start skips the native call.
 */
using System;
using System.Runtime.InteropServices;

namespace AriaGUI
{
    internal static class CAriaCoreApi
    {
        /// <summary>
        /// Must be a compile-time constant because attribute arguments require one, and every
        /// DllImport below names it.
        /// </summary>
        internal const string mstr_aria_dll = ".\\ariacoredll.dll";

        // aria message ids
        private const int ARIAMSG_BASE = 0x500;
        /// <summary>
        /// Each message id is an offset from ARIAMSG_BASE, e.g. 0x500 + 1 = 0x501 (1281) for
        /// sign-in complete, and the constants after it are the status values for that message.
        /// Codes restart at 0 for each message, so ARIA_SIGNIN_SUCCEED and ARIA_REG_SUCCEED are
        /// both 0 and a status value is meaningful only together with its message id.
        /// </summary>
        internal const int ARIAMSG_SIGN_IN_COMPLETE = (ARIAMSG_BASE + 1);
        internal const int ARIA_SIGNIN_SUCCEED = 0;
        internal const int ARIA_SIGNIN_NETWORK_ERROR = 1;
        internal const int ARIA_SIGNIN_APP_FAIL = 2;
        /// <summary>
        /// Unlike the small 0–2 codes around it, this value is not derived from ARIAMSG_BASE; 665
        /// and 626 further down are likewise standalone numbers.
        /// </summary>
        internal const int ARIA_STATUS_ACCOUNT_PAIRED_TO_OTHER_PC = 652;
        internal const int ARIAMSG_SONG_UPLOADED = (ARIAMSG_BASE + 2);
        internal const int ARIAMSG_ONLINE_STATUS_CHANGE = (ARIAMSG_BASE + 3);
        internal const int ARIA_APP_OFFLINE = 0;
        internal const int ARIA_APP_ONLINE = 1;
        internal const int ARIA_STATUS_ACCOUNT_HIJACKED = 665;
        internal const int ARIA_STATUS_INVALID_HASH = 626;
        internal const int ARIAMSG_REG_COMPLETE = (ARIAMSG_BASE + 4);
        internal const int ARIA_REG_SUCCEED = 0;
        internal const int ARIA_REG_NETWORK_ERROR = 1;
        internal const int ARIA_REG_APP_FAIL = 2;
        internal const int ARIAMSG_SYNC_STATUS_CHANGE = (ARIAMSG_BASE + 5);
        internal const int ARIA_NOT_SYNCING = 0;
        internal const int ARIA_SYNCING = 1;
        internal const int ARIAMSG_SCAN_STATUS_CHANGE = (ARIAMSG_BASE + 6);
        internal const int ARIA_NOT_SCANNING = 0;
        internal const int ARIA_SCANNING = 1;
        internal const int ARIAMSG_UPGRADE_CHECK_COMPLETE = (ARIAMSG_BASE + 7);
        internal const int ARIA_NO_UPGRADE_AVAILABLE = 0;
        internal const int ARIA_UPGRADE_AVAILABLE = 1;
        /// <summary>
        /// These reuse 0 and 1 from the availability pair just above, so the number alone cannot
        /// tell which pair a value belongs to.
        /// </summary>
        internal const int ARIA_OPTIONAL_UPGRADE = 0;
        internal const int ARIA_FORCE_UPGRADE = 1;
        internal const int ARIAMSG_ACCOUNT_STORAGE_STATUS = (ARIAMSG_BASE + 8);
        internal const int ARIA_ACCOUNT_STORAGE_AVAILABLE = 0;
        internal const int ARIA_ACCOUNT_STORAGE_FULL = 1;
        internal const int ARIAMSG_SESSION_TOKEN_REQUEST_COMPLETE = (ARIAMSG_BASE + 9);
        internal const int ARIA_SESSION_TOKEN_SUCCEED = 0;
        internal const int ARIA_SESSION_TOKEN_NETWORK_ERROR = 1;
        internal const int ARIA_SESSION_TOKEN_APP_FAIL = 2;
        internal const int ARIAMSG_ARIA_DEVICE_CONNECTION_STATUS = (ARIAMSG_BASE + 10);
        internal const int ARIA_DEVICE_DISCONNECTED = 0;
        internal const int ARIA_DEVICE_CONNECTED = 1;
        internal const int ARIAMSG_CABLE_SYNC_STATUS = (ARIAMSG_BASE + 11);
        internal const int ARIA_CABLE_SYNC_START = 0;
        internal const int ARIA_CABLE_SYNC_STOP = 1;
        internal const int ARIA_CABLE_SYNC_ERROR = 2;
        /// <summary>
        /// Equals ARIA_CABLE_SYNC_STOP (1), so both names match the same value.
        /// </summary>
        internal const int ARIA_CABLE_SYNC_STATUS_FULL = 1;
        /// <summary>
        /// From here through ARIAMSG_INDEX_UPLOADING (0x500 + 16) the ids have no status constants
        /// defined beside them.
        /// </summary>
        internal const int ARIAMSG_CABLE_SYNC_PROGRESS = (ARIAMSG_BASE+12);
        internal const int ARIAMSG_UNABLE_TO_UPLOAD_DB = (ARIAMSG_BASE+13);
        internal const int ARIAMSG_MESSAGE_BOX = (ARIAMSG_BASE + 14);
        internal const int ARIAMSG_SCAN_PROGRESS = (ARIAMSG_BASE + 15);
        internal const int ARIAMSG_INDEX_UPLOADING = (ARIAMSG_BASE + 16);

        // global common variables
        internal static StatusOnlineDelegate StatusOnlineEvent;
        /// <summary>
        /// Each delegate field stays null until a handler is attached, which is why SignOut tests
        /// it for null before invoking it.
        /// </summary>
        internal static StatusOfflineDelegate StatusOfflineEvent;
        internal static StartSyncDelegate StartSyncEvent;
        internal static StopSyncDelegate StopSyncEvent;
        internal static StartCableSyncDelegate StartCableSyncEvent;
        internal static StopCableSyncDelegate StopCableSyncEvent;
        internal static StartScanDelegate StartScanEvent;
        internal static StopScanDelegate StopScanEvent;
        internal static SignInEventDelegate SignInEvent;
        internal static SignOutEventDelegate SignOutEvent;
        internal static RegisterEventDelegate RegisterEvent;    

        //native core APIs

        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_Init", CharSet = CharSet.Unicode)]
        static extern IntPtr AriaCore_Init(IntPtr hCBGlobal, string szAppVer);

        /// <summary>
        /// Members without an access modifier are private, so these native entry points are
        /// reachable only through the internal wrappers below; none of them take strings, so no
        /// CharSet is needed.
        /// </summary>
        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_Cleanup")]
        static extern void AriaCore_Cleanup(IntPtr hcore);

        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_StartDispatchThread")]
        static extern Boolean AriaCore_StartDispatchThread(IntPtr hcore);

        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_StopDispatchThread")]
        static extern void AriaCore_StopDispatchThread(IntPtr hcore);

        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_StartScanThread")]
        static extern Boolean AriaCore_StartScanThread(IntPtr hcore);

        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_StopScanThread")]
        static extern void AriaCore_StopScanThread(IntPtr hcore);

        // API to synchronously kick-off single full scan
        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_DoFullScan")]
        static extern void AriaCore_DoFullScan(IntPtr hcore);

        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_StartMonitor")]
        static extern Boolean AriaCore_StartMonitor(IntPtr hcore);

        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_StopMonitor")]
        static extern void AriaCore_StopMonitor(IntPtr hcore);

        /// <summary>
        /// CharSet.Unicode marshals the user name and password as UTF-16 strings; force is an int
        /// because the wrapper converts its bool to 1 or 0.
        /// </summary>
        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_AsyncSignInRequest", CharSet = CharSet.Unicode)]
        static extern void AriaCore_AsyncSignInRequest(IntPtr hcore, string szUser, string password, int force, IntPtr hCallBack);

        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_AsyncRegisterRequest", CharSet = CharSet.Unicode)]
        static extern void AriaCore_AsyncRegisterRequest(IntPtr hcore, string szUser, string password, IntPtr hCallBack);

        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_GetRequestErrorCode")]
        static extern int AriaCore_GetRequestErrorCode(IntPtr hcore, int requestId);

        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_RefRequestErrorDescription", CharSet = CharSet.Unicode)]
        static extern string AriaCore_RefRequestErrorDescription(IntPtr hcore, int requestId);

        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_GetAriaResponseCode")]
        static extern int AriaCore_GetAriaResponseCode (IntPtr hcore, int requestId);

        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_GetAriaResponseDescription", CharSet = CharSet.Unicode)]
        static extern string AriaCore_GetAriaResponseDescription(IntPtr hcore, int requestId);

        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_SetCallbackHandle")]
        static extern void AriaCore_SetCallbackHandle(IntPtr hcore, IntPtr hCBGlobal);

        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_ResetUserInfo")]
        static extern void AriaCore_ResetUserInfo(IntPtr hcore);

        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_AsyncUpgradeCheck")]
        static extern void AriaCore_AsyncUpgradeCheck(IntPtr hcore, IntPtr hCallBack);

        /// <summary>
        /// The return value is declared as a wide-character string, so the marshaler builds a
        /// managed string from the native pointer; a null pointer yields null.
        /// </summary>
        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_GetUpgradeUrl", CharSet=CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.LPWStr)]
        static extern string AriaCore_GetUpgradeUrl(IntPtr hcore);

        // get an asynchronous session token

        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_AsyncSessionTokenRequest")]
        static extern void AriaCore_AsyncSessionTokenRequest(IntPtr hcore, IntPtr hCallBack);

        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_GetSessionToken", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.LPWStr)]
        static extern string AriaCore_GetSessionToken(IntPtr hcore);

        // given a message identifier, return a message box text
        // just to provide standard translations of the core errors into text
        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_GetMessageText", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.LPWStr)]
        static extern string AriaCore_GetMessageText(IntPtr hcore, int msgId);

        // given a message identifier, return a message box title
        // just to provide standard translations of the core errors into text
        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_GetMessageTitle", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.LPWStr)]
        static extern string AriaCore_GetMessageTitle(IntPtr hcore, int msgId);

        // retrieve core's status:
        // 0 if core is not syncing
        // 1 if core is syncing
        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_GetCoreStatus")]
        static extern int AriaCore_GetCoreStatus(IntPtr hcore, int msgType);

        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_ResetSongs")]
        static extern void AriaCore_ResetSongs(IntPtr hcore);

        // notify the core that the USB volume is added
        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_OnVolumeAdded")]
        static extern void AriaCore_OnVolumeAdded(IntPtr hcore);

        // notify the core that the USB volume is removed
        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_OnVolumeRemoved")]
        static extern void AriaCore_OnVolumeRemoved(IntPtr hcore);

        // do cable sync procesure
        [DllImport(mstr_aria_dll, EntryPoint = "AriaCore_DoCableSync")]
        static extern void AriaCore_DoCableSync(IntPtr hcore);

        //----------------All the CSharp Core APIs Starts here ------------------//
        internal static IntPtr Init()
        {
            // Both conditions are needed: without a window handle there is nowhere to route
            // callbacks, and the IsCoreInitialized check makes a second call return the cached
            // handle instead of creating another core.
            if ((CSettings.WinProcHandle != IntPtr.Zero) && (!CSettings.IsCoreInitialized))
            {
                // The managed assembly's four-part version string is passed to the core as the
                // application version.
                IntPtr retHandle = AriaCore_Init(CSettings.WinProcHandle, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
                // On a zero result nothing is recorded, IsCoreInitialized stays false, and the
                // current CSettings.AriaHandle is returned, so a later call tries the native init
                // again.
                if (retHandle != IntPtr.Zero)
                {
                    CSettings.IsCoreInitialized = true;
                    CSettings.AriaHandle = retHandle;
                    return retHandle;
                }
            }
            return CSettings.AriaHandle;
        }

        /// <summary>
        /// Calls the native cleanup only when a core handle exists.
        /// </summary>
        internal static void CleanUp()
        {
            if (CSettings.AriaHandle != IntPtr.Zero)
            {
                AriaCore_Cleanup(CSettings.AriaHandle);
            }           
        }

        internal static void ResetSongs()
        {
            if (CSettings.AriaHandle != IntPtr.Zero)
                AriaCore_ResetSongs(CSettings.AriaHandle);
        }

        internal static void Register()
        {
            // The account name and password come from CSettings.AttemptAccountName and
            // AttemptPassword, which must be filled in before this call; if either handle is zero,
            // nothing happens and NetStatus keeps its old value.
            if ((CSettings.WinProcHandle != IntPtr.Zero) && (CSettings.AriaHandle != IntPtr.Zero))
            {
                // Registration sets the same SIGNING_IN status as SignIn, before the asynchronous
                // request is issued.
                CSettings.NetStatus = NET_STATUS.SIGNING_IN;
                AriaCore_AsyncRegisterRequest(CSettings.AriaHandle, CSettings.AttemptAccountName, CSettings.AttemptPassword, CSettings.WinProcHandle);
            }
        }

        internal static void SignIn(bool b_force)
        {
            if ((CSettings.WinProcHandle != IntPtr.Zero) && (CSettings.AriaHandle != IntPtr.Zero))
            {
                CSettings.NetStatus = NET_STATUS.SIGNING_IN;
                // b_force true becomes 1 and false becomes 0 for the native int parameter.
                AriaCore_AsyncSignInRequest(CSettings.AriaHandle, CSettings.AttemptAccountName, CSettings.AttemptPassword, b_force ? 1 : 0, CSettings.WinProcHandle);
            }
        }

        internal static void SignOut()
        {
            // No native call is made here; sign-out only updates status, notifies handlers and
            // stops the timers.
            CSettings.NetStatus = NET_STATUS.SIGNING_OUT;
            // The offline handler is invoked directly only while the dispatch flag is false.
            if ((!CSettings.IsDispatching)  && (StatusOfflineEvent != null) )
                StatusOfflineEvent(ARIA_APP_OFFLINE);

            // The three timers are stopped before SignOutEvent fires, so its handlers run after
            // the dispatch, monitor and scan timer stop events have been raised.
            if (CUtility.StopDispatchTimerEvent != null) 
                CUtility.StopDispatchTimerEvent();
            if (CUtility.StopMonitorTimerEvent != null) 
                CUtility.StopMonitorTimerEvent();
            if (CUtility.StopScanTimerEvent != null) 
                CUtility.StopScanTimerEvent();
            if(SignOutEvent != null)
                SignOutEvent();
        }

        internal static Boolean StartDispatch()
        {
            // If already dispatching, the native start is skipped and true is returned; with no
            // core handle the current flag is returned unchanged.
            if ((CSettings.AriaHandle != IntPtr.Zero) && (!CSettings.IsDispatching))
                CSettings.IsDispatching = AriaCore_StartDispatchThread(CSettings.AriaHandle);
            return CSettings.IsDispatching;
        }

        internal static Boolean StopDispatch()
        {
            if (CSettings.AriaHandle != IntPtr.Zero)
            {
                // After the native stop the flag is cleared, so with a valid handle this always
                // returns false.
                AriaCore_StopDispatchThread(CSettings.AriaHandle);
                CSettings.IsDispatching = false;
            }
            return CSettings.IsDispatching;
        }

        internal static Boolean StartScan()
        {
            // Same pattern as StartDispatch, using the IsScanning flag and the scan thread.
            if ((CSettings.AriaHandle != IntPtr.Zero) && (!CSettings.IsScanning))
                CSettings.IsScanning = AriaCore_StartScanThread(CSettings.AriaHandle);
            return CSettings.IsScanning;
        }

        internal static Boolean StopScan()
        {
            if (CSettings.AriaHandle != IntPtr.Zero)
            {
                // The flag is cleared after the native stop, so a later StartScan will call into
                // the core again.
                AriaCore_StopScanThread(CSettings.AriaHandle);
                CSettings.IsScanning = false;
            }
            return CSettings.IsScanning;
        }

        internal static Boolean StartMonitor()
        {
            // Same pattern as StartDispatch, using the IsMonitoring flag.
            if ((CSettings.AriaHandle != IntPtr.Zero) && (!CSettings.IsMonitoring))
                CSettings.IsMonitoring = AriaCore_StartMonitor(CSettings.AriaHandle);
            return CSettings.IsMonitoring;
        }

        internal static Boolean StopMonitor()
        {
            if (CSettings.AriaHandle != IntPtr.Zero)
            {
                // As with the other stop methods, the result is false whenever a core handle
                // exists.
                AriaCore_StopMonitor(CSettings.AriaHandle);
                CSettings.IsMonitoring = false;
            }
            return CSettings.IsMonitoring;
        }

        internal static void DoFullScan()
        {
            if (CSettings.AriaHandle != IntPtr.Zero)
            {
                // Does not read or change IsScanning, so it runs regardless of whether the scan
                // thread is started.
                AriaCore_DoFullScan(CSettings.AriaHandle);
            }
        }

        internal static void UpdateCallbackHandle()
        {
            if ((CSettings.WinProcHandle != IntPtr.Zero) && (CSettings.AriaHandle != IntPtr.Zero))
            {
                // Re-registers the current window handle with an existing core, for use when
                // WinProcHandle changes after Init.
                AriaCore_SetCallbackHandle(CSettings.AriaHandle, CSettings.WinProcHandle);
            }
        }

        internal static void ResetUserInfo()
        {
            if (CSettings.AriaHandle != IntPtr.Zero)
            {
                AriaCore_ResetUserInfo(CSettings.AriaHandle);
            }
        }

        internal static void CheckForUpdates()
        {
            if ((CSettings.WinProcHandle != IntPtr.Zero) && (CSettings.AriaHandle != IntPtr.Zero))
            {
                // CheckingUpdate is set before the request is issued and is not cleared by this
                // class.
                CSettings.CheckingUpdate = true;
                AriaCore_AsyncUpgradeCheck(CSettings.AriaHandle, CSettings.WinProcHandle);
            }
        }

        /// <summary>
        /// Returns an empty string when no core exists or the native call throws; a null native
        /// result is passed through as null.
        /// </summary>
        internal static string UpgradeURL()
        {
            if (CSettings.AriaHandle != IntPtr.Zero)
            {
                string url = null;
                try
                {
                    url = AriaCore_GetUpgradeUrl(CSettings.AriaHandle);
                }
                catch (System.Exception )
                {
                    url = String.Empty;
                }
                return url;
            }
            return String.Empty;
        }
    ///////////////////////////////////////////////////////////
        internal static void SessionTokenRequest()
        {
            // Needs both handles, like the other asynchronous requests, because the window handle
            // is passed as the callback target.
            if ((CSettings.WinProcHandle != IntPtr.Zero) && (CSettings.AriaHandle != IntPtr.Zero))
            {
                AriaCore_AsyncSessionTokenRequest(CSettings.AriaHandle, CSettings.WinProcHandle);
            }
        }
        /// <summary>
        /// Same empty-string fallback as UpgradeURL, so callers should test for both empty and
        /// null.
        /// </summary>
        internal static string GetSessionToken()
        {
            if (CSettings.AriaHandle != IntPtr.Zero)
            {
                string token = null;
                try
                {
                    token = AriaCore_GetSessionToken(CSettings.AriaHandle);
                }
                catch (System.Exception)
                {
                    token = String.Empty;
                }
                return token;
            }
            return String.Empty;
        }
    ///////////////////////////////////////////////////////////
        internal static string GetMessageText(int msgId)
        {
            // Looks up text for the given msgId through the core, falling back to an empty string
            // when there is no core or the call throws.
            if (CSettings.AriaHandle != IntPtr.Zero)
            {
                string msgText = null;
                try
                {
                    msgText = AriaCore_GetMessageText(CSettings.AriaHandle, msgId);
                }
                catch (System.Exception )
                {
                    msgText = String.Empty;
                }
                return msgText;
            }
            return String.Empty;        
        }
        internal static string GetMessageTitle(int msgId)
        {
            // Mirrors GetMessageText for the title, with the same fallbacks.
            if (CSettings.AriaHandle != IntPtr.Zero)
            {
                string msgTitle = null;
                try
                {
                    msgTitle = AriaCore_GetMessageTitle(CSettings.AriaHandle, msgId);
                }
                catch (System.Exception)
                {
                    msgTitle = String.Empty;
                }
                return msgTitle;
            }
            return String.Empty;
        }

        internal static void VolumeAdded()
        {
            // Forwards the volume-added notification to the core only when a core handle exists.
            if (CSettings.AriaHandle != IntPtr.Zero)
            {
                AriaCore_OnVolumeAdded(CSettings.AriaHandle);
            }
        }

        internal static void VolumeRemoved()
        {
            // Counterpart of VolumeAdded, with the same handle check.
            if (CSettings.AriaHandle != IntPtr.Zero)
            {
                AriaCore_OnVolumeRemoved(CSettings.AriaHandle);
            }
        }

        internal static void DoCableSync()
        {
            // Starts the native cable sync only when a core handle exists; no CSettings flag is
            // changed here.
            if (CSettings.AriaHandle != IntPtr.Zero)
            {
                AriaCore_DoCableSync(CSettings.AriaHandle);
            }
        }
        ///////////////////////////////////////////////////////////
    }
}
