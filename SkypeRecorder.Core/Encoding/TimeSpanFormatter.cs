using System;
using System.Globalization;

namespace SkypeRecorder.Core.Encoding
{
    /// <summary>
    /// Formats a TimeSpan with "hh", "mm" and "ss" as hours (all of them, past 24), minutes and
    /// seconds; anything else is formatted as usual.
    /// </summary>
    public class TimeSpanFormatter : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type formatType)
        {
            return typeof(ICustomFormatter).IsAssignableFrom(formatType) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg is TimeSpan span && !string.IsNullOrEmpty(format))
            {
                return format.Replace("hh", ((int)span.TotalHours).ToString("00", CultureInfo.InvariantCulture))
                             .Replace("mm", span.Minutes.ToString("00", CultureInfo.InvariantCulture))
                             .Replace("ss", span.Seconds.ToString("00", CultureInfo.InvariantCulture));
            }
            if (arg is IFormattable formattable)
                return formattable.ToString(format, CultureInfo.CurrentCulture);
            return arg?.ToString() ?? string.Empty;
        }
    }
}
