/*
 * Gives typed access to the icons and the bottom background image stored as embedded resources.
 * The ResourceManager is created on first use.
 */
namespace AlnoMex.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// 程序的图标与图片资源
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // The base name must match the embedded .resources name, or GetObject throws
                // MissingManifestResourceException.
                if (resourceMan == null)
                    resourceMan = new ResourceManager("AlnoMex.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Icon notifyIcon1
        {
            // A name missing from the resources gives null, so these properties return null rather
            // than throwing.
            get { return (Icon)ResourceManager.GetObject("notifyIcon1"); }
        }

        internal static Icon notifyIcon2
        {
            get { return (Icon)ResourceManager.GetObject("notifyIcon2"); }
        }

        internal static Icon OM
        {
            get { return (Icon)ResourceManager.GetObject("OM"); }
        }

        internal static Bitmap bottom_bg
        {
            get { return (Bitmap)ResourceManager.GetObject("bottom_bg"); }
        }
    }
}
