/*
 * Formats values in composite formatting by acting as its own format provider. It intercepts
 * format strings that start with a digit, reads them as width[:decimals], and turns them into
 * fixed-point text right-aligned in a space-padded field. Other format strings go to the value's
 * IFormattable.ToString, and non-formattable values use plain ToString. Number separators come
 * from the NumberFormatInfo captured at construction.
 */
using System;
using System.Globalization;
using System.Threading;

namespace GALMEZA.Library
{
    public class IdentFormater : IFormatProvider, ICustomFormatter
    {
        /// <summary>
        /// Captured once per instance; Formater builds a new instance on every read, so it takes
        /// the thread's culture at that moment.
        /// </summary>
        private NumberFormatInfo _NumberFormat;

        public IdentFormater()
        {
            _NumberFormat = Thread.CurrentThread.CurrentCulture.NumberFormat;
        }

        public IdentFormater(NumberFormatInfo numberFormat)
        {
            _NumberFormat = numberFormat;
        }

        public static IdentFormater Formater
        {
            get { return new IdentFormater(); }
        }

        public static IdentFormater InvariantFormater
        {
            get { return new IdentFormater(NumberFormatInfo.InvariantInfo); }
        }

        public static IdentFormater GetGlobalizationFormater(NumberFormatInfo numberFormatInfo)
        {
            return new IdentFormater(numberFormatInfo);
        }

        #region IFormatProvider Members

        public object GetFormat(Type formatType)
        {
            // Returning itself for ICustomFormatter is what makes string.Format(provider, ...)
            // call Format. Other requests, such as NumberFormatInfo, go to the stored number
            // format, which the ToString calls below use when formatProvider is this instance.
            if (formatType == typeof (ICustomFormatter))
                return this;
            return _NumberFormat.GetFormat(formatType);
        }

        #endregion

        #region ICustomFormatter Members

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            string rc;
            var number = arg as IFormattable;
            if (number == null)
            {
                // Null becomes an empty string, and any other non-formattable value ignores the
                // format.
                rc = (arg == null) ? string.Empty : arg.ToString();
            }
            else
            {
                string myFormat = format;
                // Standard format
                if (!string.IsNullOrEmpty(format) && format[0] >= '0' && format[0] <= '9')
                {
                    // Example: format "8:2" with 3.14159 builds "0.00", gives "3.14", then pads it
                    // to "    3.14"; a result longer than the width is not cut.
                    string[] formatParts = format.Split(':');
                    // A non-numeric width or decimal count makes Convert throw, and the catch
                    // rethrows it as a FormatException that quotes the whole format string.
                    try
                    {
                        int fieldLen = System.Convert.ToInt32(formatParts[0]);
                        int decimalLen = (formatParts.Length > 1) ? System.Convert.ToInt32(formatParts[1]) : 0;

                        // Make standard format of rest of decimal part
                        myFormat = "0." + "".PadLeft(decimalLen, '0');

                        rc = number.ToString(myFormat, formatProvider).PadLeft(fieldLen, ' ');
                    }
                    catch (Exception ex)
                    {
                        throw new FormatException(string.Format("Invalid format: '{0}'", format), ex);
                    }
                }
                else
                {
                    rc = number.ToString(myFormat, formatProvider);
                }
            }
            return rc;
        }

        #endregion
    }
}
