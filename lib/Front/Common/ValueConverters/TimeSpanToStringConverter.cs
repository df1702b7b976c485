using System;
using System.Globalization;

namespace Brarovo.Front.Common.ValueConverters
{
    /// <summary>
    /// Shows a time span as hours and minutes, for example 26:05. It does not implement WPF's
    /// IValueConverter, so that report code using it loads without WPF.
    /// </summary>
    public class TimeSpanToStringConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var span = (TimeSpan)value;
            return string.Format(CultureInfo.InvariantCulture, "{0}:{1:00}", (int)span.TotalHours, span.Minutes);
        }
    }
}
