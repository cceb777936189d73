using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace AriaGUI.Tests
{
    /// <summary>
    /// Runs the program's forms on the test thread against the stand-ins, with a fresh data folder
    /// and settings key for each test. Every modal dialog is answered by Reply and noted in Seen,
    /// and every balloon is noted in Seen, so that none hangs a test.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        protected const string EMAIL = "ann@example.com", PASSWORD = "secret";
        protected readonly string Data;
        /// <summary>
        /// Dialogs add entries of the form "title: text" and balloons add "balloon: text". Saw
        /// matches any entry by substring.
        /// </summary>
        protected readonly List<string> Seen = new List<string>();
        /// <summary>
        /// The default answers every dialog with OK. A test may replace this to pick a result per
        /// form, or to fill a dialog's controls before it closes.
        /// </summary>
        protected Func<Form, DialogResult> Reply = f => DialogResult.OK;
        protected FormSetup Setup;
        /// <summary>
        /// A Windows Forms timer ticks only while this thread pumps messages, through Pump, Until
        /// or a modal dialog's own loop. Dialogs are therefore answered only during such waits.
        /// </summary>
        private readonly System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer();
        /// <summary>
        /// Holds the dialogs already answered, so that a dialog still visible in the ticks before
        /// it closes is not answered or noted twice.
        /// </summary>
        private readonly HashSet<Form> handled = new HashSet<Form>();
        /// <summary>
        /// Holds the last text seen on each balloon window, so a tip that stays up over many ticks
        /// is noted only once.
        /// </summary>
        private readonly Dictionary<Form, string> balloons = new Dictionary<Form, string>();

        protected AppTest()
        {
            Data = Path.Combine(Path.GetTempPath(), "aria-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Data);
            Environment.SetEnvironmentVariable("ARIA_STUB_DATA", Data);
            // Passing false means a missing key is not an error, so a test starts without stored
            // settings either way.
            Registry.CurrentUser.DeleteSubKeyTree(CUtility.SETTINGS_KEY, false);
            ResetStatics();
            watcher.Interval = 50;
            watcher.Tick += delegate { Watch(); };
            watcher.Start();
        }

        public void Dispose()
        {
            if (Setup != null && !Setup.IsDisposed)
                Setup.Close();
            // Lets the close and its handlers run before the timer stops, so dialogs raised while
            // closing are still answered.
            Pump(100);
            watcher.Stop();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
            ResetStatics();
            // If deleting fails with an IOException, the folder is left in the temp directory
            // instead of failing the test.
            try { Directory.Delete(Data, true); } catch (IOException) { }
        }

        private static void ResetStatics()
        {
            // Clears every non-public static delegate field of CAriaCoreApi and CUtility, so
            // nothing held from the last run is reused.
            foreach (Type t in new[] { typeof(CAriaCoreApi), typeof(CUtility) })
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType))
                        f.SetValue(null, null);
            // Puts CSettings back to a signed-out program with nothing uploaded. A new CSettings
            // member that must start fresh for each test needs a line here too.
            CSettings.NetStatus = NET_STATUS.SIGNED_OUT;
            CSettings.IsCoreInitialized = CSettings.IsDispatching = CSettings.IsScanning = CSettings.IsMonitoring = false;
            CSettings.CheckingUpdate = CSettings.HasNotifiedUpload = CSettings.IsNewUser = false;
            CSettings.KeepPreferences = true;
            CSettings.AriaHandle = CSettings.WinProcHandle = IntPtr.Zero;
            CSettings.AccountName = CSettings.Password = CSettings.AttemptAccountName = CSettings.AttemptPassword = String.Empty;
            CSettings.UploadedSongs = CSettings.TotalSongs = 0;
            CUtility.IsPreferencesOpen = CUtility.WasUploadEditorLinkClicked = false;
        }

        private void Watch()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // Hidden forms are skipped; a dialog that was hidden has already left handled
                // through its VisibleChanged handler.
                if (!f.Visible)
                    continue;
                if (f.GetType().Name == "BalloonWindow")
                {
                    // one balloon window shows each tip in turn
                    string shown;
                    // A text change on the same window counts as a new tip. "A", then "B", then
                    // "A" again gives three entries, while "A" held over ten ticks gives one.
                    if (!balloons.TryGetValue(f, out shown) || shown != f.Text)
                        Seen.Add("balloon: " + f.Text);
                    balloons[f] = f.Text;
                }
                else if (f.Modal && handled.Add(f))
                {
                    // a dialog object may be shown again: it is answered anew once hidden
                    f.VisibleChanged += delegate { if (!f.Visible) handled.Remove(f); };
                    // A message box keeps its text in the private field msgbox_text. Other dialogs
                    // are described by their labels' texts joined with spaces, so a dialog titled
                    // "Error" with labels "x" and "y" gives "Error: x y".
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Seen.Add(f.Text + ": " + (text != null ? text.GetValue(f)
                        : String.Join(" ", f.Controls.OfType<Label>().Select(l => l.Text))));
                    // Setting DialogResult on a modal form closes it and ends its ShowDialog with
                    // that result. Reply sees the form first, so it can still change the dialog's
                    // controls.
                    f.DialogResult = Reply(f);
                }
            }
        }

        protected bool Saw(string text)
        {
            return Seen.Any(s => s.Contains(text));
        }

        protected static void Pump(int ms)
        {
            // Runs the message loop for the given time in steps of about 10 ms, so timer ticks,
            // posted messages and dialog answers take place on this thread.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The condition is checked before each pump. Once the deadline (10 s by default) passes,
        /// the assertion fails and lists everything in Seen, so the message shows which dialogs or
        /// balloons appeared instead.
        /// </summary>
        protected void Until(Func<bool> condition, string what, int ms = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + what + "; seen: " + String.Join(" | ", Seen));
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        protected static T Get<T>(object owner, string name)
        {
            // The field is looked up by exact name on the owner's runtime type. A wrong name makes
            // GetField return null, which ends in a NullReferenceException here.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        protected static void Click(object owner, string name)
        {
            // Menu and toolbar items are clicked as ToolStripItem. Any other control is cast to
            // Button, so any other type throws InvalidCastException.
            object item = Get<object>(owner, name);
            if (item is ToolStripItem)
                ((ToolStripItem)item).PerformClick();
            else
                ((Button)item).PerformClick();
        }

        protected static void Link(object owner, string name)
        {
            LinkLabel link = Get<LinkLabel>(owner, name);
            // This calls the handler directly and depends on it being named after the field as
            // name_LinkClicked. The label's first link is passed as the clicked one.
            owner.GetType().GetMethod(name + "_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(owner, new object[] { link, new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        protected static void Type(object owner, string name, string text)
        {
            // Setting Text raises TextChanged but no key events, so handlers that listen only to
            // keys do not run.
            Get<TextBox>(owner, name).Text = text;
        }

        /// <summary>
        /// The entries under the top of a folder dialog's tree, as the user sees them.
        /// </summary>
        protected static string[] Entries(Form dialog)
        {
            // Single throws unless the dialog holds exactly one TreeView. The entries are the
            // children of its first root node.
            TreeNode top = dialog.Controls.OfType<TreeView>().Single().Nodes[0];
            return top.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        protected static void Tick(Form dialog, string box)
        {
            // This toggles the box rather than setting it, so two calls leave it as it was.
            Get<CheckBox>(dialog, box).Checked = !Get<CheckBox>(dialog, box).Checked;
        }

        #region the stand-ins' data

        protected string Service(string email)
        {
            return Path.Combine(Data, "service", "accounts", email);
        }

        protected void Account(string email, string password, string pc)
        {
            // Builds the same files as Service.Create. Passing a null pc leaves the account
            // unpaired, so Service.PairedPC reads null for it.
            Directory.CreateDirectory(Path.Combine(Service(email), "songs"));
            File.WriteAllText(Path.Combine(Service(email), "password"), password);
            if (pc != null)
                File.WriteAllText(Path.Combine(Service(email), "pc"), pc);
        }

        protected void Offline(bool offline)
        {
            string path = Path.Combine(Data, "service", "offline");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Only the marker file's presence matters to Service.Reachable. File.Delete does
            // nothing when the file is missing, so going online twice is harmless.
            if (offline) File.WriteAllText(path, String.Empty); else File.Delete(path);
        }

        protected string Songs(string folder, int count)
        {
            string path = Path.Combine(Data, folder);
            Directory.CreateDirectory(path);
            for (int i = 1; i <= count; i++)
                File.WriteAllText(Path.Combine(path, Path.GetFileName(folder) + "-song" + i + ".mp3"), "0123456789");
            return path;
        }

        protected int Uploaded(string email)
        {
            string songs = Path.Combine(Service(email), "songs");
            // Counts the uploaded song files; an account without a songs folder gives 0.
            return Directory.Exists(songs) ? Directory.GetFiles(songs).Length : 0;
        }

        protected string Opened
        {
            get
            {
                string log = Path.Combine(Data, "browser.log");
                // The whole log text is returned, or an empty string when no log exists yet.
                return File.Exists(log) ? File.ReadAllText(log) : String.Empty;
            }
        }

        #endregion

        #region the program

        /// <summary>
        /// Ends the program and starts it again, as a new process would.
        /// </summary>
        protected void Restart()
        {
            Setup.Close();
            // Pump lets the close finish before the statics are cleared. The registry key and data
            // folder are kept, so stored settings and service files carry into the new start.
            Pump(300);
            ResetStatics();
            Start();
        }

        protected void Start()
        {
            Setup = new FormSetup();
            Setup.Show();
            // Gives the new form time to load and handle its first messages before the test drives
            // it.
            Pump(200);
        }

        protected Panel Panel(string name)
        {
            return Get<Panel>(Setup, name);
        }

        protected void FillStep2A(string email, string verifyEmail, string password, string verifyPassword)
        {
            Type(Setup, "TxtStep2AEmail", email);
            Type(Setup, "TxtVerifyEmail", verifyEmail);
            Type(Setup, "TxtStep2APassword", password);
            Type(Setup, "TxtVerifyPassword", verifyPassword);
        }

        /// <summary>
        /// A first start that creates the account, chooses the folder "music" with the given
        /// songs and finishes the wizard, which leaves the program in the tray.
        /// </summary>
        protected void SetUp(int songs)
        {
            Start();
            Wizard(songs);
        }

        protected void Wizard(int songs)
        {
            Click(Setup, "BtnStep1Next");
            FillStep2A(EMAIL, EMAIL, PASSWORD, PASSWORD);
            Get<CheckBox>(Setup, "ChkBxTnC").Checked = true;
            Click(Setup, "BtnStep2ANext");
            Until(() => Panel("PnlStep3").Visible, "step 3");
            // Adds the folder path straight to the list, bypassing the folder dialog.
            Get<ListBox>(Setup, "LstBxFolders").Items.Add(Songs("music", songs));
            Click(Setup, "BtnStep3Next");
            Click(Setup, "BtnDone");
            Until(() => CSettings.NetStatus == NET_STATUS.ONLINE && Uploaded(EMAIL) == songs && CSettings.UploadedSongs == songs, "the first upload");
        }

        protected FormPreference Preferences(int tab = 0)
        {
            Click(Setup, "MenuItemPreference");
            // Reads the form that the menu click stores in Setup's field "preferences", then
            // selects the given tab by index.
            FormPreference prefs = Get<FormPreference>(Setup, "preferences");
            Get<TabControl>(prefs, "TabCtrlPreference").SelectedIndex = tab;
            Pump(100);
            return prefs;
        }

        /// <summary>
        /// An internal enum of the Windows Forms assembly. Enum.ToObject turns a plain int into it
        /// for PostMessage.
        /// </summary>
        protected static readonly Type MsgType = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");

        /// <summary>
        /// Posts a window message to the program's window, as the core does.
        /// </summary>
        protected void Post(int msg, int wParam, int lParam)
        {
            // Posting to Setup.Handle creates the handle if it does not exist yet. The message is
            // handled only once this thread pumps, for example in Pump or Until.
            typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI")
                .GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null,
                    new[] { typeof(IntPtr), MsgType, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { Setup.Handle, Enum.ToObject(MsgType, msg), new IntPtr(wParam), new IntPtr(lParam) });
        }

        #endregion
    }
}
