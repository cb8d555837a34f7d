/*
 * Elric's embedded resources.
 */
using System.Drawing;

namespace Seltano.Tools.Elric.Properties
{
    internal static class Resources
    {
        private static Icon appIcon;

        internal static Icon AppIcon
        {
            get
            {
                // The icon is read from the embedded stream on first use. The same Icon object is
                // returned on every later call.
                if (appIcon == null)
                    appIcon = new Icon(typeof(Resources).Assembly.GetManifestResourceStream("Seltano.Tools.Elric.Resources.AppIcon.ico"));
                return appIcon;
            }
        }
    }
}
