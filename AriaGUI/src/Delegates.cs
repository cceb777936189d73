/*
 * Declares the callback signatures for reporting progress and status and for starting or stopping
 * scans, syncs, cable syncs and timers; none of them returns a value. The sign-in and register
 * callbacks pass a NET_STATUS with an extra integer, and the progress callbacks pass either a
 * count or a current and total pair.
 */
namespace AriaGUI
{
    internal delegate void IndexUploadProgressEventDelegate(int i_count);

    internal delegate void RegisterEventDelegate(NET_STATUS currentState,
        int i_info);

    internal delegate void SignInEventDelegate(NET_STATUS currentState,
        int i_info);

    internal delegate void SignOutEventDelegate();

    internal delegate void SongScanProgressDelegate(int i_count);

    /// <summary>
    /// Takes the current position and the total as a pair; for example 3 and 10 for the third of
    /// ten songs.
    /// </summary>
    internal delegate void SongSynchedDelegate(int i_current, int i_total);

    internal delegate void SongUploadedDelegate(int i_current, int i_total);

    internal delegate void StartCableSyncDelegate();

    /// <summary>
    /// The three start-timer delegates take a single integer interval, while their stop
    /// counterparts take no arguments.
    /// </summary>
    internal delegate void StartDispatchTimerDelegate(int i_interval);

    internal delegate void StartMonitorTimerDelegate(int i_interval);

    internal delegate void StartScanDelegate();

    internal delegate void StartScanTimerDelegate(int i_interval);

    internal delegate void StartSyncDelegate();

    internal delegate void StatusOnlineDelegate();

    internal delegate void StatusOfflineDelegate(int i_info);

    internal delegate void StopCableSyncDelegate();

    internal delegate void StopDispatchTimerDelegate();

    internal delegate void StopMonitorTimerDelegate();

    internal delegate void StopScanDelegate();

    internal delegate void StopScanTimerDelegate();

    internal delegate void StopSyncDelegate();

    internal delegate void CreateAccountDelegate();
}
