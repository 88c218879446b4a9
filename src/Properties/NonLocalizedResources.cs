using System.Drawing;

namespace MinimizeToSystemTrayLibrary.Properties
{
    /// <summary>
    /// Resources embedded in the assembly that are the same for every culture.
    /// </summary>
    internal static class NonLocalizedResources
    {
        /// <summary>
        /// The tray icon used when the caller passes none: a placeholder of one plain colour.
        /// </summary>
        internal static Icon Default
        {
            get
            {
                using (var stream = typeof(NonLocalizedResources).Assembly.GetManifestResourceStream(typeof(NonLocalizedResources), "Default.ico"))
                {
                    return new Icon(stream);
                }
            }
        }
    }
}
