namespace AriaGUI
{
    /// <summary>
    /// WParam and LParam values of the core's window messages, as FormSetup.WndProc reads them.
    /// Each value is the core's ARIA_* constant of that message.
    /// </summary>
    internal enum WM_SIGN_IN_WPARAM
    {
        /// <summary>
        /// Members take their values from CAriaCoreApi, so renumbering belongs there, and each must
        /// stay a compile-time integer constant.
        /// </summary>
        SUCCESS = CAriaCoreApi.ARIA_SIGNIN_SUCCEED,
        NETWORK_ERROR = CAriaCoreApi.ARIA_SIGNIN_NETWORK_ERROR,
        /// <summary>
        /// Every ARIA_SIGNIN_APP_FAIL reads as ALREADY_LOGIN, whatever its cause.
        /// </summary>
        ALREADY_LOGIN = CAriaCoreApi.ARIA_SIGNIN_APP_FAIL
    }

    internal enum WM_REGISTER_WPARAM
    {
        SUCCESS = CAriaCoreApi.ARIA_REG_SUCCEED,
        NETWORK_ERROR = CAriaCoreApi.ARIA_REG_NETWORK_ERROR,
        FAIL = CAriaCoreApi.ARIA_REG_APP_FAIL
    }

    internal enum WM_STATUS_WPARAM
    {
        OFFLINE = CAriaCoreApi.ARIA_APP_OFFLINE,
        ONLINE = CAriaCoreApi.ARIA_APP_ONLINE
    }

    internal enum WM_SYNC_WPARAM
    {
        STOP = CAriaCoreApi.ARIA_NOT_SYNCING,
        START = CAriaCoreApi.ARIA_SYNCING
    }

    internal enum WM_SCAN_WPARAM
    {
        STOP_SCAN = CAriaCoreApi.ARIA_NOT_SCANNING,
        START_SCAN = CAriaCoreApi.ARIA_SCANNING
    }

    internal enum WM_UPDATE_WPARAM
    {
        NO_UPDATE = CAriaCoreApi.ARIA_NO_UPGRADE_AVAILABLE,
        UPDATE_AVAILABLE = CAriaCoreApi.ARIA_UPGRADE_AVAILABLE
    }

    internal enum WM_UPDATE_LPARAM
    {
        OPTIONAL = CAriaCoreApi.ARIA_OPTIONAL_UPGRADE,
        REQUIRED = CAriaCoreApi.ARIA_FORCE_UPGRADE
    }

    internal enum WM_STORAGE_WPARAM
    {
        /// <summary>
        /// UPLOADED has the value of ARIA_ACCOUNT_STORAGE_AVAILABLE.
        /// </summary>
        UPLOADED = CAriaCoreApi.ARIA_ACCOUNT_STORAGE_AVAILABLE,
        FULL = CAriaCoreApi.ARIA_ACCOUNT_STORAGE_FULL
    }

    internal enum WM_SESSION_TOKEN_WPARAM
    {
        SUCCESS = CAriaCoreApi.ARIA_SESSION_TOKEN_SUCCEED,
        NETWORK_ERROR = CAriaCoreApi.ARIA_SESSION_TOKEN_NETWORK_ERROR,
        FAIL = CAriaCoreApi.ARIA_SESSION_TOKEN_APP_FAIL
    }

    internal enum WM_DEVICE_CONNECTION_WPARAM
    {
        DISCONNECTED = CAriaCoreApi.ARIA_DEVICE_DISCONNECTED,
        CONNECTED = CAriaCoreApi.ARIA_DEVICE_CONNECTED
    }

    internal enum WM_CABLE_STATUS_WPARAM
    {
        SYNC_START = CAriaCoreApi.ARIA_CABLE_SYNC_START,
        /// <summary>
        /// SYNC_COMPLETE is the core's ARIA_CABLE_SYNC_STOP value.
        /// </summary>
        SYNC_COMPLETE = CAriaCoreApi.ARIA_CABLE_SYNC_STOP,
        SYNC_FAILED = CAriaCoreApi.ARIA_CABLE_SYNC_ERROR
    }

    /// <summary>
    /// Only one LParam value is named; any other casts to an unnamed value of this enum.
    /// </summary>
    internal enum WM_CABLE_STATUS_LPARAM
    {
        DEVICE_FULL = CAriaCoreApi.ARIA_CABLE_SYNC_STATUS_FULL
    }
}
