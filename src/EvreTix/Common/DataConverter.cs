using System;

namespace EvreTix.Common
{
    /// <summary>
    /// Turns values read from requests, settings, XML files and data rows into numbers and dates.
    /// </summary>
    public static class DataConverter
    {
        /// <summary>
        /// The value as an int, rounded when it has a fraction; 0 when it isn't a number.
        /// </summary>
        public static int CLng(object input)
        {
            double value = CDouble(input);
            if (value > int.MaxValue || value < int.MinValue)
            {
                return 0;
            }
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// The value as a double; 0 when it isn't a number.
        /// </summary>
        public static double CDouble(object input)
        {
            double value;
            if (input == null || !double.TryParse(input.ToString(), out value))
            {
                return 0;
            }
            return value;
        }

        /// <summary>
        /// The value as a date; DateTime.MinValue when it isn't one.
        /// </summary>
        public static DateTime CDate(object input)
        {
            if (input is DateTime)
            {
                return (DateTime)input;
            }
            DateTime value;
            if (input == null || !DateTime.TryParse(input.ToString(), out value))
            {
                return DateTime.MinValue;
            }
            return value;
        }
    }
}
