/*
 * Drives the preferences form through its controls and checks the settings each change writes to
 * CSettings, the dialogs it raises and the song count from Uploaded. Preferences is called with 0
 * for the source and folder tests, 1 for sync, update and reset, and 2 for the account tests.
 * Dialog answers are scripted through Reply, which receives the dialog form, so a reply can tick
 * its boxes or read its entries before returning a result. Waits on a delayed scan or monitor pass
 * a 15000 limit to Until.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AriaGUI.Tests
{
    public class PreferenceTests : AppTest
    {
        [Fact]
        public void TurningASourceOffAsksFirstAndCancelRestoresIt()
        {
            SetUp(1);
            CSettings.UseWMPLib = true;
            FormPreference prefs = Preferences(0);
            CheckBox wmp = Get<CheckBox>(prefs, "ChkBxWMPSync");
            Assert.True(wmp.Checked);

            // Cancelling the confirmation must leave both the box and the setting checked.
            Reply = f => DialogResult.Cancel;
            wmp.Checked = false;
            Assert.True(Saw("This will change the music in your library."));
            Assert.True(wmp.Checked && CSettings.UseWMPLib);

            // Ticking ChkBxDontAsk in the confirmation before OK stores DontAsk as well as
            // clearing the source.
            Reply = f => { Tick(f, "ChkBxDontAsk"); return DialogResult.OK; };
            wmp.Checked = false;
            Assert.False(CSettings.UseWMPLib);
            Assert.True(CSettings.DontAsk);

            // Seen is cleared so that the empty check covers only the ChkBxITunesSync toggles,
            // which raise no dialog once DontAsk is stored.
            Seen.Clear();
            Get<CheckBox>(prefs, "ChkBxITunesSync").Checked = true;
            Get<CheckBox>(prefs, "ChkBxITunesSync").Checked = false;
            Pump(200);
            Assert.Empty(Seen);
            Assert.False(CSettings.UseITunesLib);
        }

        [Fact]
        public void FoldersAreAddedAndRemovedAndUploaded()
        {
            SetUp(1);
            FormPreference prefs = Preferences(0);
            string more = Songs("more", 2);
            string[] entries = null;
            // The reply both captures the browser's entries and sets the selected path, so
            // BtnAddFolder gets the new folder when the dialog returns OK.
            Reply = f => { entries = Entries(f); Get<FolderBrowserDialog>(prefs, "DlgBrowseMusicFolder").SelectedPath = more; return DialogResult.OK; };
            Click(prefs, "BtnAddFolder");
            Assert.Contains("My Computer", entries); // folders beyond the desktop can be chosen
            // Later dialogs, including the confirmation on removal, are answered OK.
            Reply = f => DialogResult.OK;
            // MyLibPaths joins folders with a pipe, the existing music folder first and the added
            // one after it.
            Assert.Equal(Path.Combine(Data, "music") + "|" + more, CSettings.MyLibPaths);
            // Three uploads are the song from SetUp(1) plus the two in the added folder; its scan
            // starts about 10 s later, hence the 15000 limit.
            Until(() => Uploaded(EMAIL) == 3, "the upload of the added folder, scanned 10 s on", 15000);

            ListBox folders = Get<ListBox>(prefs, "LstBxFolders");
            // Index 0 is the original music folder, so after removal only the added folder
            // remains, both in the list and in MyLibPaths.
            folders.SelectedIndex = 0;
            Click(prefs, "BtnRemove");
            Assert.True(Saw("Confirm change"));
            Assert.Equal(more, CSettings.MyLibPaths);
            Assert.Equal(new object[] { more }, folders.Items.Cast<object>());
        }

        [Fact]
        public void TheEditListLinkOpensTheUploadEditorWithASessionToken()
        {
            SetUp(1);
            FormPreference prefs = Preferences(0);
            Link(prefs, "LnkEditList");
            Until(() => Opened.Contains("https://www.mirovia.example/music/player?token="), "the upload editor");
            // The editor page arguments are expected percent-encoded, while the plan page link in
            // TrayTests keeps its pipes.
            Assert.Contains("#page=UploadEditor&args=UploadEditor%7Cupload-editor%7C478", Opened);
            // Opening the editor from preferences leaves WasUploadEditorLinkClicked unset.
            Assert.False(CUtility.WasUploadEditorLinkClicked);
        }

        [Fact]
        public void AutoSyncUploadsNewSongsAndSyncNowDoesWhenItIsOff()
        {
            SetUp(1);
            FormPreference prefs = Preferences(1);
            CheckBox auto = Get<CheckBox>(prefs, "ChkBxAutoMonitor");
            auto.Checked = true;
            Assert.True(CSettings.AutoSync);
            // While auto sync is on, Sync Now is disabled, so it is only clicked once auto sync is
            // off.
            Assert.False(Get<Button>(prefs, "BtnSyncNow").Enabled);
            // The monitor starts about 10 s after auto sync is turned on, hence the 15000 limit.
            Until(() => CSettings.IsMonitoring, "the monitor, 10 s on", 15000);
            File.WriteAllText(Path.Combine(Data, "music", "new1.mp3"), "0123456789");
            Until(() => Uploaded(EMAIL) == 2, "the upload of the new song");

            // Turning auto sync off stops monitoring at once, so new2.mp3 stays unuploaded through
            // the 2500 ms pump until Sync Now.
            auto.Checked = false;
            Assert.False(CSettings.AutoSync || CSettings.IsMonitoring);
            File.WriteAllText(Path.Combine(Data, "music", "new2.mp3"), "0123456789");
            Pump(2500);
            Assert.Equal(2, Uploaded(EMAIL));
            Click(prefs, "BtnSyncNow");
            Until(() => Uploaded(EMAIL) == 3, "the upload after Sync Now");
        }

        /// <summary>
        /// Writes the one line read as the latest version: the version alone, or the version
        /// followed by optional or required, with a download address after optional.
        /// </summary>
        private void LatestVersion(string line)
        {
            File.WriteAllText(Path.Combine(Data, "service", "latest_version"), line);
        }

        [Fact]
        public void CheckingForUpdatesReportsUpToDateAvailableAndRequired()
        {
            SetUp(1);
            FormPreference prefs = Preferences(1);
            LatestVersion("1.0.0.0");
            Click(prefs, "BtnUpdate");
            Until(() => Saw("The miroVia service is up to date."), "the up to date box");

            LatestVersion("1.5.0.0 optional http://download.example/1.5");
            Click(prefs, "BtnUpdate");
            // An optional update opens its download address and leaves the program running.
            Until(() => Opened.Contains("http://download.example/1.5"), "the download page");
            Assert.True(Saw("A new version is available"));
            Assert.False(Setup.IsDisposed);

            // A required update closes the program even when its box is cancelled, and nothing
            // containing the version is opened.
            Reply = f => DialogResult.Cancel;
            LatestVersion("2.0.0.0 required");
            Click(prefs, "BtnUpdate");
            Until(() => Setup.IsDisposed, "the program to close");
            Assert.True(Saw("Please install the required upgrade"));
            Assert.DoesNotContain("2.0.0.0", Opened);
        }

        [Fact]
        public void ResettingTheLibraryAsksThenForgetsTheSourcesAndTheUploadedSongs()
        {
            SetUp(2);
            CSettings.UseWMPLib = true;
            FormPreference prefs = Preferences(1);
            // Cancel leaves both uploaded songs in place.
            Reply = f => DialogResult.Cancel;
            Click(prefs, "BtnReset");
            Assert.True(Saw("This will delete all music in your library."));
            Assert.Equal(2, Uploaded(EMAIL));

            // OK with ChkBxDontAsk ticked empties the uploads, folder paths and source flags,
            // returns the form to its first tab and stores DontAskReset.
            Reply = f => { Tick(f, "ChkBxDontAsk"); return DialogResult.OK; };
            Click(prefs, "BtnReset");
            Assert.Equal(0, Uploaded(EMAIL));
            Assert.Equal("", CSettings.MyLibPaths);
            Assert.False(CSettings.UseWMPLib);
            Assert.Empty(Get<ListBox>(prefs, "LstBxFolders").Items);
            Assert.Equal(0, Get<TabControl>(prefs, "TabCtrlPreference").SelectedIndex);
            Assert.True(CSettings.DontAskReset);
        }

        [Fact]
        public void SigningOutAndInAgainFromTheAccountsTab()
        {
            SetUp(1);
            FormPreference prefs = Preferences(2);
            Assert.True(Get<Panel>(prefs, "PnlSignedIn").Visible);
            Click(prefs, "BtnSignout");
            Until(() => CSettings.NetStatus == NET_STATUS.SIGNED_OUT && Saw("You have signed out."), "the sign-out");
            Assert.True(Get<Panel>(prefs, "PnlSignedOut").Visible);
            Assert.False(CSettings.IsDispatching);
            // After sign-out the email stays in TxtEmail, so signing in again only needs the
            // password.
            Assert.Equal(EMAIL, Get<TextBox>(prefs, "TxtEmail").Text);

            Type(prefs, "TxtPassword", PASSWORD);
            Click(prefs, "BtnSignIn");
            Until(() => CSettings.NetStatus == NET_STATUS.ONLINE, "the sign-in");
            Assert.True(Get<Panel>(prefs, "PnlSignedIn").Visible);
            Assert.Equal(EMAIL, Get<TextBox>(prefs, "TxtAccountName").Text);
        }

        [Fact]
        public void AFailedSignInFromTheAccountsTabCanBeRetried()
        {
            SetUp(1);
            FormPreference prefs = Preferences(2);
            Click(prefs, "BtnSignout");
            Until(() => CSettings.NetStatus == NET_STATUS.SIGNED_OUT && Saw("You have signed out."), "the sign-out");

            // An unreachable service gives the network error rather than a sign-in failure, and
            // each failure leaves the tab usable for the next attempt.
            Offline(true);
            Click(prefs, "BtnSignIn");
            Until(() => Saw("A network error has occured."), "the network error");
            Offline(false);
            Type(prefs, "TxtPassword", "wrong");
            Click(prefs, "BtnSignIn");
            Until(() => Saw("Sign in has failed."), "the failed sign-in");

            Type(prefs, "TxtPassword", PASSWORD);
            Click(prefs, "BtnSignIn");
            Until(() => CSettings.NetStatus == NET_STATUS.ONLINE && Saw("You have successfully signed in."), "the sign-in");
            Assert.Equal(EMAIL, Get<TextBox>(prefs, "TxtAccountName").Text);
        }

        [Fact]
        public void TheDirectSyncBoxSetsWhetherToAsk()
        {
            SetUp(1);
            FormPreference prefs = Preferences(1);
            Assert.True(Get<CheckBox>(prefs, "ChkBxSync").Checked);
            // ChkBxSync starts checked, and unchecking it stores DontAskSync, so the box means ask
            // before a direct sync.
            Get<CheckBox>(prefs, "ChkBxSync").Checked = false;
            Assert.True(CSettings.DontAskSync);
        }
    }
}
