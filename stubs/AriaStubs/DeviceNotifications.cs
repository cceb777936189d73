// Stand-in for user32's device notifications: watches the folder of plugged volumes and posts
// WM_DEVICECHANGE to the registered window when a volume folder appears or goes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace AriaStubs
{
    internal sealed class DeviceNotifications
    {
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int POLL_MS = 300;

        private readonly IntPtr window;
        private readonly ManualResetEvent stop = new ManualResetEvent(false);

        internal DeviceNotifications(IntPtr window)
        {
            this.window = window;
            Thread watcher = new Thread(Watch);
            watcher.IsBackground = true;
            watcher.Start();
        }

        internal void Stop()
        {
            stop.Set();
        }

        private static HashSet<string> Volumes()
        {
            Directory.CreateDirectory(DataFolder.Volumes);
            return new HashSet<string>(Directory.GetDirectories(DataFolder.Volumes));
        }

        private void Watch()
        {
            HashSet<string> known = Volumes();
            while (!stop.WaitOne(POLL_MS))
            {
                HashSet<string> now = Volumes();
                // Each new volume folder gives one DBT_DEVICEARRIVAL with lParam 0. In real
                // Windows, lParam for this event points to a DEV_BROADCAST_HDR that describes the
                // device.
                foreach (string volume in now)
                    if (!known.Contains(volume))
                        Window.Post(window, WM_DEVICECHANGE, DBT_DEVICEARRIVAL, 0);
                foreach (string volume in known)
                    if (!now.Contains(volume))
                        Window.Post(window, WM_DEVICECHANGE, DBT_DEVICEREMOVECOMPLETE, 0);
                known = now;
            }
        }
    }
}
