using System.Windows.Forms;

namespace AriaGUI
{
    /// <summary>
    /// Tells the user that the song index could not be uploaded to the service.
    /// </summary>
    public partial class FormError : Form
    {
        public FormError()
        {
            InitializeComponent();
            this.Icon = AriaGUI.Properties.Resources.mirovia;
        }
    }
}
