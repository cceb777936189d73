// Stand-in entry points: native/ariastub.c calls these static methods for each export of the
// sync core (AriaCore_*) and of user32 (RegisterDeviceNotification, UnregisterDeviceNotification).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace AriaStubs
{
    public static class Exports
    {
        private static readonly Dictionary<long, Core> cores = new Dictionary<long, Core>();
        private static readonly Dictionary<long, DeviceNotifications> notifications = new Dictionary<long, DeviceNotifications>();
        private static long lastHandle;

        private static long NewHandle()
        {
            return Interlocked.Increment(ref lastHandle);
        }

        private static Core Find(IntPtr core)
        {
            lock (cores)
            {
                Core found;
                return cores.TryGetValue(core.ToInt64(), out found) ? found : null;
            }
        }

        public static IntPtr Init(IntPtr window, string version)
        {
            long handle = NewHandle();
            lock (cores) { cores[handle] = new Core(window, version); }
            return new IntPtr(handle);
        }

        public static void Cleanup(IntPtr core)
        {
            Core found = Find(core);
            if (found == null) return;
            lock (cores) { cores.Remove(core.ToInt64()); }
            found.Cleanup();
        }

        public static bool StartDispatchThread(IntPtr core) { Core c = Find(core); return c != null && c.StartDispatch(); }
        public static void StopDispatchThread(IntPtr core) { Core c = Find(core); if (c != null) c.StopDispatch(); }
        public static bool StartScanThread(IntPtr core) { Core c = Find(core); return c != null && c.StartScan(); }
        public static void StopScanThread(IntPtr core) { Core c = Find(core); if (c != null) c.StopScan(); }
        public static void DoFullScan(IntPtr core) { Core c = Find(core); if (c != null) c.Scan(); }
        public static bool StartMonitor(IntPtr core) { Core c = Find(core); return c != null && c.StartMonitor(); }
        public static void StopMonitor(IntPtr core) { Core c = Find(core); if (c != null) c.StopMonitor(); }
        public static void ResetUserInfo(IntPtr core) { Core c = Find(core); if (c != null) c.ResetUserInfo(); }
        public static void ResetSongs(IntPtr core) { Core c = Find(core); if (c != null) c.ResetSongs(); }
        public static void OnVolumeAdded(IntPtr core) { Core c = Find(core); if (c != null) c.OnVolumeAdded(); }
        public static void OnVolumeRemoved(IntPtr core) { Core c = Find(core); if (c != null) c.OnVolumeRemoved(); }
        public static void DoCableSync(IntPtr core) { Core c = Find(core); if (c != null) c.StartCableSync(); }
        public static string GetUpgradeUrl(IntPtr core) { Core c = Find(core); return c == null ? null : c.UpgradeUrl; }
        public static string GetSessionToken(IntPtr core) { Core c = Find(core); return c == null ? null : c.SessionToken; }
        public static string GetMessageText(IntPtr core, int id) { Core c = Find(core); return c == null ? null : c.MessageText(id); }
        public static string GetMessageTitle(IntPtr core, int id) { Core c = Find(core); return c == null ? null : c.MessageTitle(id); }

        public static void SetCallbackHandle(IntPtr core, IntPtr window)
        {
            Core c = Find(core);
            if (c != null) c.Window = window;
        }

        public static void AsyncSignInRequest(IntPtr core, string user, string password, int force, IntPtr window)
        {
            Core c = Find(core);
            if (c != null) c.Async(window, delegate { c.SignIn(user, password, force != 0); });
        }

        public static void AsyncRegisterRequest(IntPtr core, string user, string password, IntPtr window)
        {
            Core c = Find(core);
            if (c != null) c.Async(window, delegate { c.Register(user, password); });
        }

        public static void AsyncUpgradeCheck(IntPtr core, IntPtr window)
        {
            Core c = Find(core);
            if (c != null) c.Async(window, c.CheckUpgrade);
        }

        public static void AsyncSessionTokenRequest(IntPtr core, IntPtr window)
        {
            Core c = Find(core);
            if (c != null) c.Async(window, c.RequestSessionToken);
        }

        /// <summary>
        /// The deviceType argument is ignored, so every registration watches the volumes folder and
        /// posts volume arrivals and removals. The user32 RegisterDeviceNotification instead takes
        /// a notification filter that chooses which device events reach the window.
        /// </summary>
        public static IntPtr RegisterDeviceNotification(IntPtr window, int deviceType)
        {
            long handle = NewHandle();
            lock (notifications) { notifications[handle] = new DeviceNotifications(window); }
            return new IntPtr(handle);
        }

        public static bool UnregisterDeviceNotification(IntPtr handle)
        {
            DeviceNotifications found;
            lock (notifications)
            {
                if (!notifications.TryGetValue(handle.ToInt64(), out found)) return false;
                notifications.Remove(handle.ToInt64());
            }
            found.Stop();
            return true;
        }
    }

    /// <summary>
    /// Posts window messages to the program's window through Windows Forms' own message queue.
    /// </summary>
    internal static class Window
    {
        private static readonly Type msgType = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
        private static readonly MethodInfo postMessage = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod(
            "PostMessage", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null,
            new Type[] { typeof(IntPtr), msgType, typeof(IntPtr), typeof(IntPtr) }, null);

        internal static void Post(IntPtr window, int msg, int wParam, int lParam)
        {
            try
            {
                postMessage.Invoke(null, new object[] { window, Enum.ToObject(msgType, msg), new IntPtr(wParam), new IntPtr(lParam) });
            }
            catch (Exception)
            {
                // the window is gone
            }
        }
    }
}
