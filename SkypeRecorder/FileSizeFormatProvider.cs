using System;

namespace SkypeRecorder
{
    public class FileSizeFormatProvider : IFormatProvider, ICustomFormatter
    {
        /// <SUMMARY>
        /// The format in which formatting is done ("fs")
        /// </SUMMARY>
        const string FileSizeFormat = "fs";
        /// <SUMMARY>
        /// Text corresponding to the size units
        /// </SUMMARY>
        readonly string[] _letters = { "B", "KB", "MB", "GB", "TB", "PB" };

        #region IFormatProvider Members
        /// <SUMMARY>
        /// Method which returns a formatter corresponding to the format type specified
        /// </SUMMARY>
        /// <PARAM name="formatType">format type</PARAM>
        /// <RETURNS>The formatter</RETURNS>
        public object GetFormat(Type formatType)
        {
            // Handing back this instance lets String.Format route every argument through Format
            // below.
            if (typeof(ICustomFormatter).IsAssignableFrom(formatType))
            {
                return this;
            }
            return null;
        }
        #endregion


        #region ICustomFormatter Members
        /// <SUMMARY>
        /// Method which does the formatting
        /// </SUMMARY>
        /// <PARAM name="format">Format to be used for formatting</PARAM>
        /// <PARAM name="arg">Argument which needs to be foramtted</PARAM>
        /// <PARAM name="formatProvider">format provider</PARAM>
        /// <RETURNS>Fromatted string</RETURNS>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            //  Check whether the format string has been specified explicitly
            if (format == null || !format.StartsWith(FileSizeFormat))
            {
                return DefaultFormat(format, arg, formatProvider);
            }

            decimal size;
            try
            {
                // Null and DBNull have no size, so they go to the default formatting.
                if (arg != null && arg != DBNull.Value)
                    size = Convert.ToDecimal(arg);
                else
                    return DefaultFormat(format, arg, formatProvider);
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                return DefaultFormat(format, arg, formatProvider);
            }
            //  Return formatted number with suffix
            byte index = 0;

            // Divides by 1024 until the value drops below it or the largest unit is reached, so
            // 1572864 becomes 1.5 and "MB", shown as "1.50MB". Sizes past PB stay in PB with a
            // large number.
            while (size >= 1024 && index < _letters.Length - 1)
            {
                index++;
                size = size / 1024;
            }

            // Everything after "fs" is the decimal-place count, so "fs" uses 2 and "fs1" uses 1. A
            // non-numeric suffix yields an invalid "N" format and makes String.Format throw.
            string precision = format.Substring(2);
            if (String.IsNullOrEmpty(precision))
                precision = "2";

            string floatFormat = "{0:N" + precision + "}";

            return String.Format(floatFormat + "{1}", size, _letters[index]);
        }


        private static string DefaultFormat(string format, object arg, IFormatProvider formatProvider)
        {
            IFormattable formattableArg = arg as IFormattable;
            if (formattableArg != null)
            {
                return formattableArg.ToString(format, formatProvider);
            }
            // Null becomes an empty string, matching how String.Format treats a null argument.
            return arg == null ? string.Empty : arg.ToString();
        }

        #endregion
    }
}
