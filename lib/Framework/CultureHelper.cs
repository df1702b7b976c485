/*
 * Switches the culture of the calling thread and makes it the default for threads that have no
 * culture set.
 */
using System.Globalization;

namespace Brarovo.Framework
{
    public static class CultureHelper
    {
        public static void UpdateCulture(CultureInfo culture)
        {
            CultureInfo.CurrentCulture = culture;
            CultureInfo.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
        }
    }
}
