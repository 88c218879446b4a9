using System.Resources;

namespace MinimizeToSystemTrayLibrary.Properties
{
    /// <summary>
    /// Strings from LocalizedResources.resx, for the current UI culture; other cultures add
    /// LocalizedResources.&lt;culture&gt;.resx beside it.
    /// </summary>
    internal static class LocalizedResources
    {
        private static readonly ResourceManager _resourceManager = new ResourceManager(typeof(LocalizedResources));

        internal static string DefaultToolTip
        {
            get
            {
                return _resourceManager.GetString(nameof(DefaultToolTip));
            }
        }
    }
}
