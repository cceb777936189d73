using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AriaGUI
{
    /// <summary>
    /// Shared helpers of the tray UI: the timer and progress events, the registry access behind
    /// CSettings, the protection of the stored credentials and the sign-in form checks.
    /// </summary>
    internal static class CUtility
    {
        /// <summary>
        /// Key under HKEY_CURRENT_USER that holds every preference. The core reads the same key.
        /// </summary>
        internal const string SETTINGS_KEY = @"Software\AriaGUI";

        // global common events
        internal static StartDispatchTimerDelegate StartDispatchTimerEvent;
        internal static StopDispatchTimerDelegate StopDispatchTimerEvent;
        internal static StartMonitorTimerDelegate StartMonitorTimerEvent;
        internal static StopMonitorTimerDelegate StopMonitorTimerEvent;
        internal static StartScanTimerDelegate StartScanTimerEvent;
        internal static StopScanTimerDelegate StopScanTimerEvent;
        internal static SongUploadedDelegate SongUploadedEvent;
        internal static SongSynchedDelegate SongSynchedEvent;
        internal static SongScanProgressDelegate SongScanProgressEvent;
        internal static IndexUploadProgressEventDelegate IndexUploadProgressEvent;

        internal static bool IsPreferencesOpen
        {
            get { return mb_preferences_open; }
            set { mb_preferences_open = value; }
        }
        private static bool mb_preferences_open = false;

        internal static bool WasUploadEditorLinkClicked
        {
            get { return mb_upload_editor_clicked; }
            set { mb_upload_editor_clicked = value; }
        }
        private static bool mb_upload_editor_clicked = false;

        private static readonly Regex EMAIL_PATTERN = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        /// <summary>
        /// Opens the page in the user's browser. Where the system has no handler for links, the
        /// desktop's opener (xdg-open) is asked; a machine with neither leaves the link unopened.
        /// </summary>
        internal static void OpenLink(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Win32Exception)
            {
                try
                {
                    Process.Start("xdg-open", "\"" + url + "\"");
                }
                catch (Win32Exception)
                {
                }
            }
        }

        #region registry

        internal static bool GetRegDWORD(string name)
        {
            object value = GetRegValue(name);
            return (value is int) && ((int)value != (int)RegBool.FALSE);
        }

        internal static void SetRegDWORD(string name, bool value)
        {
            SetRegValue(name, value ? (int)RegBool.TRUE : (int)RegBool.FALSE, RegistryValueKind.DWord);
        }

        internal static byte[] GetRegBINARY(string name)
        {
            byte[] value = GetRegValue(name) as byte[];
            return value ?? new byte[0];
        }

        internal static void SetRegBINARY(string name, byte[] value)
        {
            SetRegValue(name, value ?? new byte[0], RegistryValueKind.Binary);
        }

        internal static string GetRegEXPANDSZ(string name)
        {
            return Environment.ExpandEnvironmentVariables(GetRegSZ(name));
        }

        internal static void SetRegEXPANDSZ(string name, string value)
        {
            SetRegValue(name, value ?? String.Empty, RegistryValueKind.ExpandString);
        }

        internal static string GetRegSZ(string name)
        {
            object value = GetRegValue(name);
            return value == null ? String.Empty : value.ToString();
        }

        private static object GetRegValue(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SETTINGS_KEY))
            {
                // Unexpanded, because an empty expand-string value cannot be expanded here.
                return key == null ? null : key.GetValue(name, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
            }
        }

        private static void SetRegValue(string name, object value, RegistryValueKind kind)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SETTINGS_KEY))
            {
                key.SetValue(name, value, kind);
            }
        }

        #endregion

        /// <summary>
        /// Protects the text for the current user only.
        /// </summary>
        internal static byte[] Encrypt(string text)
        {
            return ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.CurrentUser);
        }

        internal static string Decrypt(byte[] data)
        {
            if (data == null || data.Length == 0)
                return String.Empty;

            return Encoding.UTF8.GetString(ProtectedData.Unprotect(data, null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Both boxes are checked, so every error shows at once; a good box has its error cleared.
        /// </summary>
        internal static bool CheckSignInCredentials(TextBox email, TextBox password, ErrorProvider errors)
        {
            bool b_valid = true;

            if (email.Text.Trim() == String.Empty)
            {
                errors.SetError(email, "Please enter your email address.");
                b_valid = false;
            }
            else if (!EMAIL_PATTERN.IsMatch(email.Text.Trim()))
            {
                errors.SetError(email, "Please enter a valid email address.");
                b_valid = false;
            }
            else
            {
                errors.SetError(email, String.Empty);
            }

            if (password.Text == String.Empty)
            {
                errors.SetError(password, "Please enter your password.");
                b_valid = false;
            }
            else
            {
                errors.SetError(password, String.Empty);
            }

            return b_valid;
        }

        /// <summary>
        /// Scan and monitor start again after i_interval milliseconds, so a changed music source is
        /// read anew.
        /// </summary>
        internal static void RestartThreads(int i_interval)
        {
            if (StopScanTimerEvent != null) { StopScanTimerEvent(); }
            if (StopMonitorTimerEvent != null) { StopMonitorTimerEvent(); }

            if (StartScanTimerEvent != null) { StartScanTimerEvent(i_interval); }
            if (CSettings.AutoSync && StartMonitorTimerEvent != null) { StartMonitorTimerEvent(i_interval); }
        }
    }
}
