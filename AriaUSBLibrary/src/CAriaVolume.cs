/*
 * An internal volume type whose lookup passes a key and its own type to the inherited FindVolume
 * and casts the result.
 */
using System.Windows.Forms;

namespace AriaUSBLibrary
{
    internal class CAriaVolume : CRemovableVolume
    {
        protected override void Dispose(bool bDisposing)
        {
            base.Dispose(bDisposing);
        }
        public static CAriaVolume FindAriaVolume(string str_aria_key)
        {
            return (CAriaVolume)FindVolume( str_aria_key, typeof(CAriaVolume) );
        }
    }
}
