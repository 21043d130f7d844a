/*
 * Formats a height value as text, picking the number of decimals from the unit string. It then
 * turns commas into dots unless the culture is de-DE.
 */
using System;
using System.Globalization;
using System.Linq;

namespace WvvmDemo.Helpers
{
    public class UnitUtils {

        public static string ConvertHeightByUnit(double value, CultureInfo culture, string heightUnit)
        {
            String formattedValue;
            // The checks run in order, so a unit containing both "mm" and "1/1000" gets three
            // decimals. For example, 1.23456 with "mm" gives "1.235".
            if (heightUnit.Contains("mm"))
            {
                formattedValue = String.Format("{0:0.000}", Math.Round(value, 3));
            }
            else if (heightUnit.Contains("1/1000"))
            {
                formattedValue = String.Format("{0:0.0}", Math.Round(value, 1));
            }
            else
            {
                formattedValue = String.Format("{0:0.0000}", Math.Round(value, 4));
            }

            // String.Format uses the current thread culture. The passed culture only decides
            // whether commas are swapped for dots.
            if (culture.Name != "de-DE")
            {
                return formattedValue.Replace(",", ".");
            }

            return formattedValue;
        }
    }
}
