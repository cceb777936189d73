using System.Windows.Forms;

namespace AriaGUI
{
    /// <summary>
    /// Takes no arguments and returns nothing, so callers get no creation result.
    /// </summary>
    internal delegate void CreateAccountDelegate();
}
