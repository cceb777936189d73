// Stand-in for the native sync core: signs in and registers against the service stand-in, scans
// the music sources from the program's settings, uploads the songs the service lacks, copies them to
// the USB player, and reports everything as the core's window messages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32;

namespace AriaStubs
{
    internal sealed class Core
    {
        private const int BASE = 0x500;
        private const int SIGN_IN_COMPLETE = BASE + 1, SONG_UPLOADED = BASE + 2, ONLINE_STATUS_CHANGE = BASE + 3,
            REG_COMPLETE = BASE + 4, SYNC_STATUS_CHANGE = BASE + 5, SCAN_STATUS_CHANGE = BASE + 6,
            UPGRADE_CHECK_COMPLETE = BASE + 7, ACCOUNT_STORAGE_STATUS = BASE + 8, SESSION_TOKEN_REQUEST_COMPLETE = BASE + 9,
            DEVICE_CONNECTION_STATUS = BASE + 10, CABLE_SYNC_STATUS = BASE + 11, CABLE_SYNC_PROGRESS = BASE + 12,
            UNABLE_TO_UPLOAD_DB = BASE + 13, MESSAGE_BOX = BASE + 14, SCAN_PROGRESS = BASE + 15, INDEX_UPLOADING = BASE + 16;
        private const int SUCCEED = 0, NETWORK_ERROR = 1, APP_FAIL = 2;
        private const int OFFLINE = 0, ONLINE = 1;
        private const int PAIRED_TO_OTHER_PC = 652, HIJACKED = 665, INVALID_HASH = 626, WRONG_CREDENTIALS = 403;
        private const int CABLE_START = 0, CABLE_STOP = 1, CABLE_ERROR = 2, CABLE_FULL = 1;

        private const string SETTINGS_KEY = @"Software\AriaGUI";
        private const int CHECK_MS = 2000;
        private const int MONITOR_MS = 1000;
        /// <summary>
        /// Time one song takes to upload or copy, so that progress can be followed.
        /// </summary>
        private const int SONG_MS = 200;
        private static readonly string[] SONG_EXTENSIONS = { ".mp3", ".m4a", ".aac", ".wma", ".wav", ".flac", ".ogg" };

        internal IntPtr Window;
        private readonly Version version;
        private readonly object scanLock = new object();
        private readonly Dictionary<int, string[]> messages = new Dictionary<int, string[]>();
        private readonly AutoResetEvent libraryChanged = new AutoResetEvent(false);
        private Worker dispatch, scan, monitor, cableSync;
        private string player;

        internal string UpgradeUrl { get; private set; }
        internal string SessionToken { get; private set; }

        internal Core(IntPtr window, string version)
        {
            Window = window;
            Version.TryParse(version, out this.version);
            Directory.CreateDirectory(DataFolder.Core);
        }

        private void Post(int msg, int wParam, int lParam)
        {
            AriaStubs.Window.Post(Window, msg, wParam, lParam);
        }

        internal void Async(IntPtr window, ThreadStart request)
        {
            Window = window;
            Thread thread = new Thread(() => Worker.Run(request));
            thread.IsBackground = true;
            thread.Start();
        }

        internal void Cleanup()
        {
            StopDispatch();
            StopScan();
            StopMonitor();
            Worker.Stop(ref cableSync);
        }

        #region account

        private static string AccountFile { get { return Path.Combine(DataFolder.Core, "account"); } }

        /// <summary>
        /// The signed-in account's email and credentials hash, or null.
        /// </summary>
        private static string[] Account
        {
            get
            {
                string text = DataFolder.ReadText(AccountFile);
                return text == null ? null : text.Split('\n').Select(s => s.Trim()).ToArray();
            }
        }

        private static void SetHash(string hash)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SETTINGS_KEY))
            {
                if (hash == null)
                    key.DeleteValue("mirovia_hash", false);
                else
                    key.SetValue("mirovia_hash", hash);
            }
        }

        private static object Setting(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SETTINGS_KEY))
            {
                return key == null ? null : key.GetValue(name, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
            }
        }

        private static bool SettingOn(string name)
        {
            object value = Setting(name);
            return value is int && (int)value != 0;
        }

        private static void SignedIn(string email, string password)
        {
            Service.Pair(email);
            string hash = Service.Hash(email, password);
            File.WriteAllText(AccountFile, email.Trim().ToLowerInvariant() + "\n" + hash);
            SetHash(hash);
        }

        internal void SignIn(string email, string password, bool force)
        {
            if (!Service.Reachable)
                Post(SIGN_IN_COMPLETE, NETWORK_ERROR, 0);
            else if (!Service.Exists(email) || Service.Password(email) != password)
                Post(SIGN_IN_COMPLETE, APP_FAIL, WRONG_CREDENTIALS);
            else if (!force && Service.PairedPC(email) != null && Service.PairedPC(email) != Service.ThisPC)
                Post(SIGN_IN_COMPLETE, APP_FAIL, PAIRED_TO_OTHER_PC);
            else
            {
                SignedIn(email, password);
                Post(SIGN_IN_COMPLETE, SUCCEED, 0);
            }
        }

        internal void Register(string email, string password)
        {
            if (!Service.Reachable)
                Post(REG_COMPLETE, NETWORK_ERROR, 0);
            else if (Service.Exists(email))
                Post(REG_COMPLETE, APP_FAIL, 0);
            else
            {
                Service.Create(email, password);
                SignedIn(email, password);
                Post(REG_COMPLETE, SUCCEED, 0);
            }
        }

        internal void ResetUserInfo()
        {
            if (File.Exists(AccountFile))
                File.Delete(AccountFile);
            SetHash(null);
        }

        internal void RequestSessionToken()
        {
            if (!Service.Reachable)
                Post(SESSION_TOKEN_REQUEST_COMPLETE, NETWORK_ERROR, 0);
            else if (Account == null)
                Post(SESSION_TOKEN_REQUEST_COMPLETE, APP_FAIL, 0);
            else
            {
                SessionToken = "token=" + Guid.NewGuid().ToString("N");
                Post(SESSION_TOKEN_REQUEST_COMPLETE, SUCCEED, 0);
            }
        }

        internal void CheckUpgrade()
        {
            if (!Service.Reachable)
            {
                Post(MESSAGE_BOX, Message("Update", "The music service could not be reached. Please try again later."), 0);
                return;
            }
            string[] latest = Service.LatestVersion();
            Version available;
            if (latest == null || !Version.TryParse(latest[0], out available) || (version != null && available <= version))
            {
                Post(UPGRADE_CHECK_COMPLETE, 0, 0);
                return;
            }
            bool required = latest.Length > 1 && latest[1].Equals("required", StringComparison.OrdinalIgnoreCase);
            UpgradeUrl = latest.Length > 2 ? latest[2] : "http://www.musicservice.example/download/" + latest[0];
            Post(UPGRADE_CHECK_COMPLETE, 1, required ? 1 : 0);
        }

        #endregion

        #region message box texts

        private int Message(string title, string text)
        {
            lock (messages)
            {
                int id = messages.Count + 1;
                messages[id] = new string[] { title, text };
                return id;
            }
        }

        internal string MessageTitle(int id)
        {
            lock (messages) { return messages.ContainsKey(id) ? messages[id][0] : String.Empty; }
        }

        internal string MessageText(int id)
        {
            lock (messages) { return messages.ContainsKey(id) ? messages[id][1] : String.Empty; }
        }

        #endregion

        #region dispatch: status checks and uploads

        internal bool StartDispatch()
        {
            if (Account == null)
                return false;
            if (dispatch == null)
                dispatch = new Worker(Dispatch);
            return true;
        }

        internal void StopDispatch()
        {
            if (Worker.Stop(ref dispatch))
                Post(ONLINE_STATUS_CHANGE, OFFLINE, 0);
        }

        /// <summary>
        /// 0 while the account is in order, else the reason that keeps it offline.
        /// </summary>
        private static int AccountProblem(string[] account)
        {
            if (account == null || !Service.Exists(account[0]))
                return INVALID_HASH;
            if (Service.PairedPC(account[0]) != Service.ThisPC)
                return HIJACKED;
            if (Service.Hash(account[0], Service.Password(account[0])) != account[1])
                return INVALID_HASH;
            return 0;
        }

        private void Dispatch(Worker self)
        {
            int posted = -1;
            bool upload = true;
            while (true)
            {
                bool reachable = Service.Reachable;
                string[] account = Account;
                int reason = reachable ? AccountProblem(account) : 0;
                bool online = reachable && reason == 0;
                int state = online ? ONLINE : -reason;
                if (state != posted)
                {
                    Post(ONLINE_STATUS_CHANGE, online ? ONLINE : OFFLINE, reason);
                    posted = state;
                }
                if (online && upload)
                {
                    Upload(self, account[0]);
                    upload = false;
                }
                int woke = WaitHandle.WaitAny(new WaitHandle[] { self.Stopping, libraryChanged }, CHECK_MS);
                if (woke == 0)
                    return;
                upload = upload || woke == 1;
            }
        }

        private void Upload(Worker self, string email)
        {
            Dictionary<string, string> songs = Library();
            string folder = Service.SongsFolder(email);
            List<string> missing = songs.Keys.Where(name => !File.Exists(Path.Combine(folder, name))).ToList();
            int uploaded = songs.Count - missing.Count;
            bool full = false;

            if (missing.Count > 0)
            {
                try
                {
                    using (StreamWriter index = new StreamWriter(Service.IndexFile(email)))
                    {
                        int written = 0;
                        foreach (string name in songs.Keys)
                        {
                            index.WriteLine(name);
                            int percent = ++written * 100 / songs.Count;
                            if (percent / 25 != (written - 1) * 100 / songs.Count / 25 || written == songs.Count)
                                Post(INDEX_UPLOADING, percent, 0);
                        }
                    }
                }
                catch (Exception)
                {
                    Post(UNABLE_TO_UPLOAD_DB, 0, 0);
                    return;
                }

                Post(SYNC_STATUS_CHANGE, 1, 0);
                long used = Service.UsedBytes(email);
                long quota = Service.Quota(email);
                foreach (string name in missing)
                {
                    if (self.Stopping.WaitOne(0))
                        break;
                    long size = new FileInfo(songs[name]).Length;
                    if (used + size > quota)
                    {
                        full = true;
                        break;
                    }
                    File.Copy(songs[name], Path.Combine(folder, name), true);
                    used += size;
                    Post(SONG_UPLOADED, ++uploaded, songs.Count);
                    Thread.Sleep(SONG_MS);
                }
                Post(SYNC_STATUS_CHANGE, 0, 0);
            }
            else
            {
                Post(SONG_UPLOADED, uploaded, songs.Count);
            }
            Post(ACCOUNT_STORAGE_STATUS, full ? 1 : 0, 0);
        }

        #endregion

        #region scan and monitor

        private static string LibraryFile { get { return Path.Combine(DataFolder.Core, "library.txt"); } }

        /// <summary>
        /// The songs of the last scan by file name; a name found twice counts once.
        /// </summary>
        private static Dictionary<string, string> Library()
        {
            Dictionary<string, string> songs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (File.Exists(LibraryFile))
                foreach (string path in File.ReadAllLines(LibraryFile))
                    if (File.Exists(path) && !songs.ContainsKey(Path.GetFileName(path)))
                        songs[Path.GetFileName(path)] = path;
            return songs;
        }

        private static List<string> Sources()
        {
            List<string> sources = new List<string>();
            object paths = Setting("PersonalPaths");
            if (paths != null)
                foreach (string path in paths.ToString().Split('|'))
                    if (path.Trim() != String.Empty)
                        sources.Add(Environment.ExpandEnvironmentVariables(path.Trim()));
            if (SettingOn("WMPSync"))
                sources.Add(DataFolder.WmpLibrary);
            if (SettingOn("ITunesSync"))
                sources.Add(DataFolder.ITunesLibrary);
            return sources;
        }

        private static IEnumerable<string> Songs(string folder)
        {
            return Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
                .Where(f => SONG_EXTENSIONS.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => f, StringComparer.Ordinal);
        }

        internal bool StartScan()
        {
            if (scan == null)
                scan = new Worker(self => Scan());
            return true;
        }

        internal void StopScan()
        {
            Worker.Stop(ref scan);
        }

        internal void Scan()
        {
            lock (scanLock)
            {
                Post(SCAN_STATUS_CHANGE, 1, 0);
                List<string> found = new List<string>();
                foreach (string source in Sources())
                {
                    if (!Directory.Exists(source))
                    {
                        Post(MESSAGE_BOX, Message("Music folder not found", "The music folder " + source + " could not be found. Its songs are not uploaded."), 0);
                        continue;
                    }
                    foreach (string song in Songs(source))
                    {
                        found.Add(song);
                        Post(SCAN_PROGRESS, found.Count, 0);
                    }
                }
                File.WriteAllLines(LibraryFile, found.ToArray());
                Post(SCAN_STATUS_CHANGE, 0, 0);
                libraryChanged.Set();
            }
        }

        private static string Snapshot()
        {
            List<string> lines = new List<string>();
            foreach (string source in Sources())
                if (Directory.Exists(source))
                    foreach (string song in Songs(source))
                    {
                        FileInfo info = new FileInfo(song);
                        lines.Add(song + "|" + info.Length + "|" + info.LastWriteTimeUtc.Ticks);
                    }
            return String.Join("\n", lines);
        }

        internal bool StartMonitor()
        {
            if (monitor == null)
            {
                // the songs as they are at the start, so that a change right after it is seen
                string last = Snapshot();
                monitor = new Worker(self => Monitor(self, last));
            }
            return true;
        }

        internal void StopMonitor()
        {
            Worker.Stop(ref monitor);
        }

        private void Monitor(Worker self, string last)
        {
            while (!self.Stopping.WaitOne(MONITOR_MS))
            {
                string now = Snapshot();
                if (now != last)
                    Scan();
                last = now;
            }
        }

        internal void ResetSongs()
        {
            if (File.Exists(LibraryFile))
                File.Delete(LibraryFile);
            string[] account = Account;
            if (account != null)
                Service.DeleteSongs(account[0]);
        }

        #endregion

        #region USB player

        /// <summary>
        /// The first plugged volume that holds the player's marker file.
        /// </summary>
        private static string FindPlayer()
        {
            if (!Directory.Exists(DataFolder.Volumes))
                return null;
            return Directory.GetDirectories(DataFolder.Volumes).OrderBy(v => v, StringComparer.Ordinal)
                .FirstOrDefault(v => File.Exists(Path.Combine(v, "player")));
        }

        internal void OnVolumeAdded()
        {
            if (player != null && Directory.Exists(player))
                return;
            player = FindPlayer();
            if (player == null)
                return;
            if (SettingOn("DontAskSync"))
                StartCableSync();
            else
                Post(DEVICE_CONNECTION_STATUS, 1, 0);
        }

        internal void OnVolumeRemoved()
        {
            if (player == null || Directory.Exists(player))
                return;
            player = null;
            Post(DEVICE_CONNECTION_STATUS, 0, 0);
        }

        internal void StartCableSync()
        {
            string volume = player;
            if (volume == null)
                return;
            Worker.Stop(ref cableSync);
            cableSync = new Worker(self => CableSync(self, volume));
        }

        private void CableSync(Worker self, string volume)
        {
            Post(CABLE_SYNC_STATUS, CABLE_START, 0);
            try
            {
                string music = Path.Combine(volume, "Music");
                Directory.CreateDirectory(music);
                Dictionary<string, string> songs = Library();
                List<string> missing = songs.Keys.Where(name => !File.Exists(Path.Combine(music, name))).ToList();
                long capacity;
                if (!long.TryParse(DataFolder.ReadText(Path.Combine(volume, "capacity")), out capacity))
                    capacity = long.MaxValue;
                long used = Directory.GetFiles(music, "*", SearchOption.AllDirectories).Sum(f => new FileInfo(f).Length);

                for (int i = 0; i < missing.Count; i++)
                {
                    if (self.Stopping.WaitOne(0) || !Directory.Exists(volume))
                    {
                        Post(CABLE_SYNC_STATUS, CABLE_ERROR, 0);
                        return;
                    }
                    long size = new FileInfo(songs[missing[i]]).Length;
                    if (used + size > capacity)
                    {
                        Post(CABLE_SYNC_STATUS, CABLE_ERROR, CABLE_FULL);
                        return;
                    }
                    File.Copy(songs[missing[i]], Path.Combine(music, missing[i]), true);
                    used += size;
                    Post(CABLE_SYNC_PROGRESS, i + 1, missing.Count);
                    Thread.Sleep(SONG_MS);
                }
                Post(CABLE_SYNC_STATUS, CABLE_STOP, 0);
            }
            catch (IOException)
            {
                // the volume went while a song was copied
                Post(CABLE_SYNC_STATUS, CABLE_ERROR, 0);
            }
        }

        #endregion
    }

    /// <summary>
    /// One background thread of the core, with the event that asks it to stop.
    /// </summary>
    internal sealed class Worker
    {
        internal readonly ManualResetEvent Stopping = new ManualResetEvent(false);
        private readonly Thread thread;

        internal Worker(Action<Worker> work)
        {
            thread = new Thread(() => Run(() => work(this)));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// A fault of the stand-in is printed, and does not end the program.
        /// </summary>
        internal static void Run(ThreadStart work)
        {
            try
            {
                work();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("core stand-in: " + e);
            }
        }

        /// <summary>
        /// Stops the worker and waits for it; true when there was one.
        /// </summary>
        internal static bool Stop(ref Worker worker)
        {
            Worker stopping = worker;
            worker = null;
            if (stopping == null)
                return false;
            stopping.Stopping.Set();
            if (Thread.CurrentThread != stopping.thread)
                stopping.thread.Join(5000);
            return true;
        }
    }
}
