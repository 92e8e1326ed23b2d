using System.Drawing;

namespace SH_VBoxServiceTrayApp.Properties
{
    /// <summary>
    /// The tray's embedded resources.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The tray icon: a blank placeholder.
        /// </summary>
        internal static Icon vboxtrinketicon_hd
        {
            get { return new Icon(typeof(Resources), "vboxtrinketicon_hd.ico"); }
        }
    }
}
