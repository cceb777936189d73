/*
 * Holds process-wide state as static members of CSettings, in two kinds. Session values such as
 * network status, song counters, attempted and confirmed account strings and window handles live
 * only in static fields. Flags, a credentials byte array and library paths are read through
 * CUtility helpers on every get and written through them on every set, each under a fixed value
 * name. Assigning NetStatus recomputes IconState through SetIconState, so the icon follows the
 * network status until IconState is assigned directly. Three enums give the network status, the
 * notify-icon state and a two-valued flag.
 */
using System;

namespace AriaGUI
{
    /// <summary>
    /// default(NET_STATUS) is 0, which is SIGNING_IN; m_netstatus is given SIGNED_OUT explicitly
    /// instead.
    /// </summary>
    internal enum NET_STATUS
    {
        SIGNING_IN,
        SIGNED_IN,
        ONLINE,
        OFFLINE,
        SIGNING_OUT,
        SIGNED_OUT
    }

    /// <summary>
    /// In this class SetIconState yields only DISABLED or ENABLED; UPLOADING and CABLE_SYNCING are
    /// reached only by assigning IconState directly.
    /// </summary>
    internal enum NOTIFYICON_STATE
    {
        DISABLED,
        ENABLED,
        UPLOADING,
        CABLE_SYNCING
    }

    /// <summary>
    /// Members take the implicit values FALSE = 0 and TRUE = 1.
    /// </summary>
    internal enum RegBool
    {
        FALSE,
        TRUE
    }

    internal static class CSettings
    {
        /// <summary>
        /// A value set here holds only until the next NetStatus assignment, which overwrites
        /// m_IconState through SetIconState.
        /// </summary>
        internal static NOTIFYICON_STATE IconState
        {
            get { return m_IconState; }
            set { m_IconState = value; }
        }

        internal static int UploadedSongs
        {
            get { return mi_uploaded_songs; }
            set { mi_uploaded_songs = value; }
        }
        private static int mi_uploaded_songs = 0;

        internal static int TotalSongs
        {
            get { return mi_total_songs; }
            set { mi_total_songs = value; }
        }
        private static int mi_total_songs = 0;

        internal static bool CheckingUpdate
        {
            get { return mb_checking_update; }
            set { mb_checking_update = value; }
        }
        private static bool mb_checking_update = false;

        internal static bool HasNotifiedUpload
        {
            get { return mb_has_notified_upload; }
            set { mb_has_notified_upload = value; }
        }
        private static bool mb_has_notified_upload = false;

        internal static bool KeepPreferences
        {
            get { return mb_keep_preferences; }
            set { mb_keep_preferences = value; }
        }
        private static bool mb_keep_preferences = true;

        internal static bool IsCoreInitialized
        {
            get { return mb_coreinitialized; }
            set { mb_coreinitialized = value; }
        }
        private static bool mb_coreinitialized = false;

        internal static bool IsDispatching
        {
            get { return mb_dispatching; }
            set { mb_dispatching = value; }
        }
        private static bool mb_dispatching = false;

        internal static bool IsScanning
        {
            get { return mb_scanning; }
            set { mb_scanning = value; }
        }
        private static bool mb_scanning = false;

        internal static bool IsMonitoring
        {
            get { return mb_monitoring; }
            set { mb_monitoring = value; }
        }
        private static bool mb_monitoring = false;

        /// <summary>
        /// Returns the constant value name "AutoSync" under which the flag is stored, not the flag
        /// itself; read AutoSync for the current value.
        /// </summary>
        internal static string GetValueAutoSync
        {
            get { return ValueAutoSync; }
        }

        internal static NET_STATUS NetStatus
        {
            get { return m_netstatus; }
            // The field is assigned first because SetIconState reads m_netstatus rather than
            // taking the new value as an argument; reversing the two statements would map the
            // previous status.
            set { m_netstatus = value; SetIconState(); }
        }

        internal static bool IsNewUser
        {
            get { return mb_newuser_signingin; }
            set { mb_newuser_signingin = value; }
        }

        internal static string AttemptAccountName
        {
            get { return mstr_attempt_account_name; }
            set { mstr_attempt_account_name = value; }
        }

        internal static string AttemptPassword
        {
            get { return mstr_attempt_password; }
            set { mstr_attempt_password = value; }
        }

        internal static string AccountName
        {
            get { return mstr_account_name; }
            set { mstr_account_name = value; }
        }

        internal static string Password
        {
            get { return mstr_password; }
            set { mstr_password = value; }
        }

        internal static IntPtr WinProcHandle
        {
            get { return mptr_handle; }
            set { mptr_handle = value; }
        }

        internal static IntPtr AriaHandle
        {
            get { return mptr_ariahandle; }
            set { mptr_ariahandle = value; }
        }

        internal static bool IsInitialized
        {
            // Each get calls CUtility.GetRegDWORD again and caches the result in mb_initialized,
            // so a change made elsewhere is seen on the next read. The set only writes through
            // SetRegDWORD and leaves the cached field stale until the next get.
            get { return mb_initialized = CUtility.GetRegDWORD(ValueInitialized); }
            set { CUtility.SetRegDWORD(ValueInitialized, value); }
        }
        private const string ValueInitialized = "Initialized";
        /// <summary>
        /// Read once when the class is first initialized, then refreshed only by the IsInitialized
        /// getter; the constant above is available at that point because it is a const.
        /// </summary>
        private static bool mb_initialized = CUtility.GetRegDWORD(CSettings.ValueInitialized);

        internal static bool UseWMPLib
        {
            // Same pattern as IsInitialized: a fresh read on every get, cached in mb_usewmplib,
            // with a write-through set under WMPSync.
            get { return mb_usewmplib = CUtility.GetRegDWORD(ValueWMPSync); }
            set { CUtility.SetRegDWORD(ValueWMPSync, value); }
        }
        private const string ValueITunesSync = "ITunesSync";
        private const string ValueWMPSync = "WMPSync";
        private static bool mb_usewmplib = CUtility.GetRegDWORD(CSettings.ValueWMPSync);
        internal static bool UseITunesLib
        {
            // Same read-on-get and write-through-set pattern, under ITunesSync, cached in
            // mb_useituneslib.
            get { return mb_useituneslib = CUtility.GetRegDWORD(ValueITunesSync); }
            set { CUtility.SetRegDWORD(ValueITunesSync, value); }
        }
        private static bool mb_useituneslib = CUtility.GetRegDWORD(CSettings.ValueITunesSync);

        internal static bool DontAsk
        {
            // DontAsk, DontAskReset and DontAskSync are three independent flags, each stored under
            // its own value name.
            get { return mb_dontask = CUtility.GetRegDWORD(ValueDontAsk); }
            set { CUtility.SetRegDWORD(ValueDontAsk, value); }
        }
        private const string ValueDontAsk = "DontAsk";
        private static bool mb_dontask = CUtility.GetRegDWORD(CSettings.ValueDontAsk);

        internal static bool DontAskReset
        {
            get { return mb_dontaskreset = CUtility.GetRegDWORD(ValueDontAskReset); }
            set { CUtility.SetRegDWORD(ValueDontAskReset, value); }
        }
        private const string ValueDontAskReset = "DontAskReset";
        private static bool mb_dontaskreset = CUtility.GetRegDWORD(CSettings.ValueDontAskReset);

        internal static bool DontAskSync
        {
            get { return mb_dontasksync = CUtility.GetRegDWORD(ValueDontAskSync); }
            set { CUtility.SetRegDWORD(ValueDontAskSync, value); }
        }
        private const string ValueDontAskSync = "DontAskSync";
        private static bool mb_dontasksync = CUtility.GetRegDWORD(CSettings.ValueDontAskSync);

        internal static byte[] MyCredentials
        {
            // Every get returns the array freshly produced by CUtility.GetRegBINARY and also
            // caches it in mba_mycredentials; the setter hands the caller's array to SetRegBINARY.
            get { return mba_mycredentials = CUtility.GetRegBINARY(ValueCredentials); }
            set { CUtility.SetRegBINARY(ValueCredentials, value); }
        }
        private const string ValueCredentials = "Credentials";
        private static byte[] mba_mycredentials = CUtility.GetRegBINARY(CSettings.ValueCredentials);

        public static string MyLibPaths
        {
            // Read through GetRegEXPANDSZ rather than GetRegSZ, with the result cached in
            // msz_mylibpaths on each get.
            get { return msz_mylibpaths = CUtility.GetRegEXPANDSZ(ValuePersonalPaths); }
            set { CUtility.SetRegEXPANDSZ(ValuePersonalPaths, value); }
        }
        private const string ValuePersonalPaths = "PersonalPaths";
        private static string msz_mylibpaths = CUtility.GetRegEXPANDSZ(CSettings.ValuePersonalPaths);

        internal static bool AutoSync
        {
            // Reads the flag stored under "AutoSync", the same name that GetValueAutoSync returns.
            get { return mb_autosync = CUtility.GetRegDWORD(ValueAutoSync); }
            set { CUtility.SetRegDWORD(ValueAutoSync, value); }
        }
        private const string ValueAutoSync = "AutoSync";
        private static bool mb_autosync = CUtility.GetRegDWORD(CSettings.ValueAutoSync);

        internal static bool DoesHashExist
        {
            get
            {
                // Returns false only when CUtility.GetRegSZ gives back String.Empty for
                // mirovia_hash; any other result counts as an existing hash. The hash text itself
                // is not exposed by this class.
                if (CUtility.GetRegSZ(ValueMiroviaHash) == String.Empty)
                    return false;
                else
                    return true;
            }
        }
        private const string ValueMiroviaHash = "mirovia_hash";

        private static NOTIFYICON_STATE m_IconState = NOTIFYICON_STATE.DISABLED;

        /// <summary>
        /// SIGNED_OUT maps to DISABLED and the other five statuses map to ENABLED. For example,
        /// setting NetStatus to OFFLINE or SIGNING_OUT still leaves the icon ENABLED.
        /// </summary>
        private static void SetIconState()
        {
            switch (m_netstatus)
            {
                case NET_STATUS.ONLINE:
                    m_IconState = NOTIFYICON_STATE.ENABLED;
                    break;
                case NET_STATUS.OFFLINE:
                    m_IconState = NOTIFYICON_STATE.ENABLED;
                    break;
                case NET_STATUS.SIGNED_OUT:
                    m_IconState = NOTIFYICON_STATE.DISABLED;
                    break;
                case NET_STATUS.SIGNING_OUT:
                    m_IconState = NOTIFYICON_STATE.ENABLED;
                    break;
                case NET_STATUS.SIGNED_IN:
                    m_IconState = NOTIFYICON_STATE.ENABLED;
                    break;
                case NET_STATUS.SIGNING_IN:
                    m_IconState = NOTIFYICON_STATE.ENABLED;
                    break;
            }
        }

        /// <summary>
        /// The Conditional attribute keeps calls to this method only in builds that define the
        /// DEBUG symbol.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private static void CheckNetStatusTransition(NET_STATUS initial, NET_STATUS goal)
        {
            switch (initial)
            {
                case NET_STATUS.SIGNING_IN:
                    break;

                case NET_STATUS.SIGNED_IN:
                    break;

                case NET_STATUS.ONLINE:
                    break;

                case NET_STATUS.OFFLINE:
                    break;

                case NET_STATUS.SIGNING_OUT:
                    break;

                case NET_STATUS.SIGNED_OUT:
                    break;
            }
        }
        /// <summary>
        /// Starts as SIGNED_OUT, which matches m_IconState starting as DISABLED under the mapping
        /// in SetIconState.
        /// </summary>
        private static NET_STATUS m_netstatus = NET_STATUS.SIGNED_OUT;

        private static bool mb_newuser_signingin = false;
        private static string mstr_attempt_account_name = String.Empty;
        private static string mstr_attempt_password = String.Empty;
        private static string mstr_account_name = String.Empty;
        private static string mstr_password = String.Empty;
        /// <summary>
        /// Both handles stay IntPtr.Zero until a caller assigns them through WinProcHandle or
        /// AriaHandle.
        /// </summary>
        private static IntPtr mptr_handle = IntPtr.Zero;
        private static IntPtr mptr_ariahandle = IntPtr.Zero;
    }
}
