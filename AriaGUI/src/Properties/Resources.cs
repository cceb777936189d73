namespace AriaGUI.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The program's icons and images, read from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    // The name must match the embedded resources, or the first GetObject throws
                    // MissingManifestResourceException.
                    resourceMan = new ResourceManager("AriaGUI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// While null, lookups use the current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// A name absent from the resources gives null, which the cast passes through; an entry of
        /// another type throws InvalidCastException.
        /// </summary>
        internal static Icon mirovia { get { return (Icon)ResourceManager.GetObject("mirovia", Culture); } }

        internal static Icon GrayDisabled { get { return (Icon)ResourceManager.GetObject("GrayDisabled", Culture); } }

        internal static Icon GrayEnabled { get { return (Icon)ResourceManager.GetObject("GrayEnabled", Culture); } }

        internal static Icon GrayUp30 { get { return (Icon)ResourceManager.GetObject("GrayUp30", Culture); } }

        internal static Icon GrayUp70 { get { return (Icon)ResourceManager.GetObject("GrayUp70", Culture); } }

        internal static Icon UsbMirovia { get { return (Icon)ResourceManager.GetObject("UsbMirovia", Culture); } }

        internal static Bitmap pc_setup_background { get { return (Bitmap)ResourceManager.GetObject("pc_setup_background", Culture); } }

        internal static Bitmap pc_setup_background_last_step { get { return (Bitmap)ResourceManager.GetObject("pc_setup_background_last_step", Culture); } }

        internal static Bitmap miroVia_gray { get { return (Bitmap)ResourceManager.GetObject("miroVia_gray", Culture); } }
    }
}
