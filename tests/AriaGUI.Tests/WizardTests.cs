/*
 * Walks the first-run wizard on the setup form through its panels: PnlStep1 leads to PnlStep2A for
 * a new account or PnlStep2B for an existing one, and both lead to PnlStep3 to pick music and then
 * to PnlDone. Tests fill in fields, click the step buttons and check the visible panels, the error
 * provider texts, the stored CSettings and the account folder given by Service. Account creates an
 * account on the service side beforehand, with an optional computer name, Offline makes the
 * service unreachable, and Reply answers dialogs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AriaGUI.Tests
{
    public class WizardTests : AppTest
    {
        [Fact]
        public void FirstStartShowsTheWizardAndAStoredAccountStartsInTheTrayOnline()
        {
            // On a first Start only step 1 is shown and MenuItemPreference stays disabled.
            Start();
            Assert.True(Setup.Visible);
            Assert.True(Panel("PnlStep1").Visible);
            Assert.False(Panel("PnlStep2A").Visible || Panel("PnlStep2B").Visible || Panel("PnlStep3").Visible || Panel("PnlDone").Visible);
            Assert.False(Get<ToolStripMenuItem>(Setup, "MenuItemPreference").Enabled);

            // Once the wizard has run, a restart goes straight to the tray and comes online with
            // the stored account.
            Wizard(2);
            Restart();
            Until(() => CSettings.NetStatus == NET_STATUS.ONLINE, "coming online");
            Assert.False(Setup.Visible);
            Assert.True(Get<ToolStripMenuItem>(Setup, "MenuItemPreference").Enabled);
            Assert.Equal(EMAIL, CSettings.AttemptAccountName);
        }

        [Fact]
        public void CreatingAnAccountLeadsToStep3AndStoresTheCredentials()
        {
            Start();
            Click(Setup, "BtnStep1Next");
            Assert.True(Panel("PnlStep2A").Visible);
            FillStep2A(EMAIL, EMAIL, PASSWORD, PASSWORD);
            Get<CheckBox>(Setup, "ChkBxTnC").Checked = true;
            Click(Setup, "BtnStep2ANext");

            Until(() => Panel("PnlStep3").Visible, "step 3");
            // Credentials are stored encrypted, as the email and password joined by a pipe.
            Assert.Equal(EMAIL + "|" + PASSWORD, CUtility.Decrypt(CSettings.MyCredentials));
            Assert.True(CSettings.IsInitialized);
            Assert.True(CSettings.DoesHashExist);
            // BtnStep3Back is hidden, so step 3 cannot go back to account creation.
            Assert.False(Get<Button>(Setup, "BtnStep3Back").Visible);
            Until(() => Saw("You have successfully registered."), "the balloon");
        }

        [Fact]
        public void CreatingAnAccountIsStoppedByEachWrongEntry()
        {
            Start();
            Click(Setup, "BtnStep1Next");
            // BtnStep2ANext stays disabled until ChkBxTnC is checked.
            Assert.False(Get<Button>(Setup, "BtnStep2ANext").Enabled);
            Get<CheckBox>(Setup, "ChkBxTnC").Checked = true;
            ErrorProvider errors = Get<ErrorProvider>(Setup, "EPSignIn");

            // Each wrong entry sets an error on its own text box through EPSignIn: mismatched
            // confirmation fields, an address without an @, and an empty password.
            FillStep2A(EMAIL, "other@example.com", PASSWORD, "other");
            Click(Setup, "BtnStep2ANext");
            Assert.NotEqual("", errors.GetError(Get<TextBox>(Setup, "TxtVerifyEmail")));
            Assert.NotEqual("", errors.GetError(Get<TextBox>(Setup, "TxtVerifyPassword")));

            FillStep2A("ann.example.com", "ann.example.com", PASSWORD, PASSWORD);
            Click(Setup, "BtnStep2ANext");
            Assert.NotEqual("", errors.GetError(Get<TextBox>(Setup, "TxtStep2AEmail")));

            FillStep2A(EMAIL, EMAIL, "", "");
            Click(Setup, "BtnStep2ANext");
            // Once the email is valid, its error is cleared.
            Assert.Equal("", errors.GetError(Get<TextBox>(Setup, "TxtStep2AEmail")));
            Assert.NotEqual("", errors.GetError(Get<TextBox>(Setup, "TxtStep2APassword")));

            // After a pause the panel is still enabled and no account folder has been created.
            Pump(500);
            Assert.True(Get<Panel>(Setup, "PnlStep2A").Enabled);
            Assert.False(Directory.Exists(Service(EMAIL)));
        }

        [Fact]
        public void CreatingAnAccountReportsATakenEmailAndAnUnreachableService()
        {
            // An existing account for EMAIL makes registration fail, and later a second address
            // with the service offline gives the network error.
            Account(EMAIL, "other", null);
            Start();
            Click(Setup, "BtnStep1Next");
            FillStep2A(EMAIL, EMAIL, PASSWORD, PASSWORD);
            Get<CheckBox>(Setup, "ChkBxTnC").Checked = true;
            Click(Setup, "BtnStep2ANext");
            Until(() => Saw("Registration has failed."), "the failure box");

            Offline(true);
            FillStep2A("bob@example.com", "bob@example.com", PASSWORD, PASSWORD);
            Click(Setup, "BtnStep2ANext");
            Until(() => Saw("A network error has occured."), "the network box");
            // A failure leaves step 2A visible and enabled for another try.
            Assert.True(Panel("PnlStep2A").Visible && Panel("PnlStep2A").Enabled);
            Assert.False(CSettings.IsInitialized);
        }

        private void SignIn(string password)
        {
            Type(Setup, "TxtStep2BEmail", EMAIL);
            Type(Setup, "TxtStep2BPassword", password);
            Click(Setup, "BtnStep2BNext");
        }

        [Fact]
        public void SigningInToAnAccountOfAnotherPCAsksToDeauthorizeItThenForcesTheSignIn()
        {
            Account(EMAIL, PASSWORD, "other-pc");
            Start();
            Get<RadioButton>(Setup, "RadioYesAccount").Checked = true;
            Click(Setup, "BtnStep1Next");
            Assert.True(Panel("PnlStep2B").Visible);

            // Cancelling the deauthorization warning keeps the wizard on step 2B, while OK signs
            // in and writes this machine's name into the account's pc file.
            Reply = f => DialogResult.Cancel;
            SignIn(PASSWORD);
            Until(() => Saw("Deauthorization Warning"), "the deauthorization question");
            Pump(300);
            Assert.False(Panel("PnlStep3").Visible);

            Reply = f => DialogResult.OK;
            SignIn(PASSWORD);
            Until(() => Panel("PnlStep3").Visible, "step 3");
            Assert.Equal(Environment.MachineName, File.ReadAllText(Path.Combine(Service(EMAIL), "pc")));
            Assert.Equal(EMAIL + "|" + PASSWORD, CUtility.Decrypt(CSettings.MyCredentials));
        }

        [Fact]
        public void SigningInReportsAWrongPasswordAndAnUnreachableService()
        {
            Account(EMAIL, PASSWORD, null);
            Start();
            Get<RadioButton>(Setup, "RadioYesAccount").Checked = true;
            Click(Setup, "BtnStep1Next");

            SignIn("wrong");
            Until(() => Saw("Sign in has failed."), "the failure box");
            // A wrong password fails outright without the deauthorization question.
            Assert.False(Saw("Deauthorization"));

            Offline(true);
            SignIn(PASSWORD);
            Until(() => Saw("A network error has occured."), "the network box");
            Assert.True(Panel("PnlStep2B").Visible && Panel("PnlStep2B").Enabled);
        }

        [Fact]
        public void ChoosingTheMusicSavesTheSourcesAndUploadsThem()
        {
            Start();
            Click(Setup, "BtnStep1Next");
            FillStep2A(EMAIL, EMAIL, PASSWORD, PASSWORD);
            Get<CheckBox>(Setup, "ChkBxTnC").Checked = true;
            Click(Setup, "BtnStep2ANext");
            Until(() => Panel("PnlStep3").Visible, "step 3");

            Click(Setup, "BtnStep3Next");
            // Step 3 refuses to move on while no music is chosen.
            Assert.True(Saw("Please select music to upload"));
            Assert.True(Panel("PnlStep3").Visible);

            string music = Songs("music", 3);
            Songs(Path.Combine("libraries", "wmp"), 1);
            FolderBrowserDialog dialog = Get<FolderBrowserDialog>(Setup, "DlgBrowseMusicFolder");
            int asked = 0;
            string[] entries = null;
            // The first browse returns a network share path, which is refused and the dialog shown
            // again; the second returns the local music folder, so the list ends with only that
            // folder.
            Reply = f => { entries = Entries(f); dialog.SelectedPath = ++asked == 1 ? @"\\server\music" : music; return DialogResult.OK; };
            Click(Setup, "BtnAddFolder");
            Assert.Equal(2, asked);
            Assert.Contains("My Computer", entries); // folders beyond the desktop can be chosen
            Assert.Equal(new object[] { music }, Get<ListBox>(Setup, "LstBxFolders").Items.Cast<object>());
            // The one song under libraries/wmp brings the total to four uploads once ChkBxWMPSync
            // is ticked.
            Get<CheckBox>(Setup, "ChkBxWMPSync").Checked = true;

            Click(Setup, "BtnStep3Next");
            Assert.True(Panel("PnlDone").Visible);
            Click(Setup, "BtnDone");
            Assert.False(Setup.Visible);
            // BtnDone hides the form and stores the chosen folder and source flags.
            Assert.Equal(music, CSettings.MyLibPaths);
            Assert.True(CSettings.UseWMPLib);
            Assert.False(CSettings.UseITunesLib);
            Until(() => Uploaded(EMAIL) == 4, "the upload of the chosen songs");
        }
    }
}
