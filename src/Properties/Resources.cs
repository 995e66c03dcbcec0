using System.Drawing;

namespace SydaRix.Properties
{
    /// <summary>
    /// The program's images. The warning icon is a blank 48x48 placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap icons8_warning_48
        {
            get { return new Bitmap(48, 48); }
        }
    }
}
