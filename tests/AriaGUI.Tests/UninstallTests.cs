/*
 * Checks that Program.Uninstall asks whether to keep preferences: the first answer, which just
 * clicks BtnContinue, keeps the settings key, and the second, which also ticks
 * ChkBxKeepPreference, removes it.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace AriaGUI.Tests
{
    public class UninstallTests : AppTest
    {
        /// <summary>
        /// Looks for CUtility.SETTINGS_KEY in the current user's registry, and a missing key counts
        /// as settings deleted.
        /// </summary>
        private static bool SettingsKept
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(CUtility.SETTINGS_KEY))
                    return key != null;
            }
        }

        [Fact]
        public void TheUninstallQuestionKeepsOrDeletesTheSettings()
        {
            CSettings.AutoSync = true;
            Reply = f => { Click(f, "BtnContinue"); return DialogResult.OK; };
            Program.Uninstall();
            Assert.True(Saw("Keep preferences?"));
            Assert.True(SettingsKept);

            Reply = f => { Tick(f, "ChkBxKeepPreference"); Click(f, "BtnContinue"); return DialogResult.OK; };
            Program.Uninstall();
            Assert.False(SettingsKept);
        }
    }
}
