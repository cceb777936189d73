using System;
using System.Windows.Forms;

namespace AriaGUI
{
    /// <summary>
    /// Asks the user to confirm a change. OK and Cancel close it with their DialogResult, and the
    /// "don't ask again" box is read back through DontAsk.
    /// </summary>
    public partial class FormConfirmChange : Form
    {
        public FormConfirmChange()
        {
            InitializeComponent();
            this.Icon = AriaGUI.Properties.Resources.mirovia;
        }

        public FormConfirmChange(string message)
            : this()
        {
            LblMessage.Text = message;
        }

        public FormConfirmChange(string message, string title, string cancelText, string okText)
            : this(message)
        {
            this.Text = title;
            BtnCancel.Text = cancelText;
            BtnOK.Text = okText;
        }

        internal bool DontAsk
        {
            get { return ChkBxDontAsk.Checked; }
        }
    }
}
