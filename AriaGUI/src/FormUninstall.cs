/*
 * Shows one checkbox and, when Continue is pressed, copies its state into
 * CSettings.KeepPreferences before closing the form.
 */
using System;
using System.Windows.Forms;

namespace AriaGUI
{
    public partial class FormUninstall : Form
    {
        public FormUninstall()
        {
            InitializeComponent();
        }

        private void BtnContinue_Click(object sender, EventArgs e)
        {
            CSettings.KeepPreferences = this.ChkBxKeepPreference.Checked;
            this.Close();
        }
    }
}
