using System;
using System.Globalization;

namespace VisioConverter
{
    public class DecimalChecks
    {
        /// <summary>
        /// Reads a number as the other numeric settings are read, with the current culture, and
        /// rounds it to the hundredth of a drawing unit.
        /// </summary>
        public static double FixFloatToOneHundredthsOfDU(string value)
        {
            return Math.Round(double.Parse(value, NumberStyles.Any, NumberFormatInfo.CurrentInfo), 2);
        }
    }
}
