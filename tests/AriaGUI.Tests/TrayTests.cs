/*
 * Checks the tray menu and the status line of the setup form. Status reads TxtSyncStatus, whose
 * text the notify icon also shows, and GetMore is the menu item offered when storage is full. Post
 * sends the app numbered messages with two arguments, and each test waits for the status text they
 * produce. The remaining tests check the menu's web links, that the preferences form is opened
 * once and reused, and that exit or the quit message shut the program down.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace AriaGUI.Tests
{
    public class TrayTests : AppTest
    {
        private string Status { get { return Get<ToolStripTextBox>(Setup, "TxtSyncStatus").Text; } }

        private ToolStripMenuItem GetMore { get { return Get<ToolStripMenuItem>(Setup, "MenuItemGetMore"); } }

        [Fact]
        public void AFullStorageShowsFullAndTheGetMoreItem()
        {
            Account(EMAIL, PASSWORD, null);
            // A quota of 25 lets only two of the three songs fit, so the status reads Full: 2 of 3
            // songs.
            File.WriteAllText(Path.Combine(Service(EMAIL), "quota"), "25");
            Start();
            Get<RadioButton>(Setup, "RadioYesAccount").Checked = true;
            Click(Setup, "BtnStep1Next");
            Type(Setup, "TxtStep2BEmail", EMAIL);
            Type(Setup, "TxtStep2BPassword", PASSWORD);
            Click(Setup, "BtnStep2BNext");
            Until(() => Get<Panel>(Setup, "PnlStep3").Visible, "step 3");
            // The folder is added to the list directly rather than through the browse dialog.
            Get<ListBox>(Setup, "LstBxFolders").Items.Add(Songs("music", 3));
            Click(Setup, "BtnStep3Next");
            Click(Setup, "BtnDone");

            Until(() => Status == "Full: 2 of 3 songs", "the full storage");
            Assert.Equal(Status, Get<NotifyIcon>(Setup, "NtfyIcnMirovia").Text);
            Assert.True(GetMore.Available && GetMore.Enabled);
            Assert.Equal(2, Uploaded(EMAIL));
            Until(() => Saw("Your music is being uploaded."), "the upload balloon");
        }

        [Fact]
        public void TheCoresProgressMessagesShowInTheStatusLine()
        {
            Start();
            // Each code has its own wording: 1295 reports songs found, 1296 a percentage, 1282
            // uploaded out of a total, and 1288 with 1 switches to Full and keeps the last counts,
            // while 1288 with 0 switches back.
            Post(1295, 7, 0);
            Until(() => Status == "Scanning: 7 songs found", "the scan count");
            Post(1296, 40, 0);
            Until(() => Status == "Uploading Song Index: 40%", "the index percent");
            Post(1282, 3, 7);
            Until(() => Status == "Uploaded: 3 of 7 songs", "the upload count");
            Post(1288, 1, 0);
            Until(() => Status == "Full: 3 of 7 songs" && GetMore.Available, "the full storage");
            Post(1288, 0, 0);
            Until(() => Status == "Uploaded: 3 of 7 songs" && !GetMore.Available, "storage available again");
            Assert.Equal(Status, Get<NotifyIcon>(Setup, "NtfyIcnMirovia").Text);
        }

        [Fact]
        public void TheMenuOpensTheWebSiteWithASessionTokenAndThePreferences()
        {
            SetUp(1);
            Click(Setup, "MenuItemGotoMirovia");
            Until(() => Opened.Contains("https://www.mirovia.example?token="), "the site with a token");

            // Offline, the same item opens the plain site without a token.
            Offline(true);
            Click(Setup, "MenuItemGotoMirovia");
            Until(() => Opened.Contains("http://www.mirovia.example\n"), "the plain site");

            // GetMore only appears after a full-storage message, so one is posted first.
            Post(1288, 1, 0);
            Until(() => GetMore.Available, "the get more item");
            Click(Setup, "MenuItemGetMore");
            Until(() => Opened.Contains("page=MyAccount&args=MyAccount|plan-info"), "the plan page");

            FormPreference first = Preferences();
            Assert.True(first.Visible && CUtility.IsPreferencesOpen);
            // A second Preferences call returns the same open form.
            Assert.Same(first, Preferences());
            first.Close();
            Assert.False(CUtility.IsPreferencesOpen);
        }

        [Fact]
        public void ExitStopsTheCoreAndHidesTheTrayIcon()
        {
            SetUp(1);
            Preferences();
            NotifyIcon icon = Get<NotifyIcon>(Setup, "NtfyIcnMirovia");
            // Exit disposes the form before Click returns, so no wait is needed, and it also hides
            // the icon, stops dispatching, scanning and monitoring, and closes preferences.
            Click(Setup, "MenuItemExit");
            Assert.True(Setup.IsDisposed);
            Assert.False(icon.Visible);
            Assert.False(CSettings.IsDispatching || CSettings.IsScanning || CSettings.IsMonitoring);
            Assert.False(CUtility.IsPreferencesOpen);
        }

        [Fact]
        public void TheQuitMessageEndsTheProgram()
        {
            SetUp(1);
            // USER_QUIT ends the program only later, hence the wait with Until.
            Post(FormSetup.USER_QUIT, 0, 0);
            Until(() => Setup.IsDisposed, "the end of the program");
            Assert.False(CSettings.IsDispatching || CSettings.IsScanning);
        }
    }
}
