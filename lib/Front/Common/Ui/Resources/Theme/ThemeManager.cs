using System;
using System.Windows;
using log4net;

namespace Brarovo.Front.Common.Ui.Resources.Theme
{
    public static class ThemeManager
    {
        /// <summary>
        /// A theme is a resource dictionary Themes/&lt;name&gt;.xaml of the program, laid over the
        /// generic one; with no name the generic theme stays.
        /// </summary>
        public static void ApplyTheme(string themeName)
        {
            if (string.IsNullOrEmpty(themeName))
                return;
            try
            {
                Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary
                {
                    Source = new Uri("pack://application:,,,/velvoBex.Net;component/Themes/" + themeName + ".xaml")
                });
            }
            catch (System.IO.IOException e)
            {
                LogManager.GetLogger(typeof(ThemeManager)).Warn("Theme " + themeName + " is not found; the generic theme stays.", e);
            }
        }
    }
}
