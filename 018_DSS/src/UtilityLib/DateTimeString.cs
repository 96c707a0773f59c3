/*
 * Converts between DateTime and text in the sortable pattern yyyy-MM-ddTHH:mm:ss followed by a dot
 * and milliseconds. DateTime.MinValue and null mark "no value" on the two sides. GetString writes
 * that form and GetValue parses it back, returning MinValue for any input it cannot read.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DSS.UtilityLib
{
    /// <summary>
    /// DateTime String Classs
    /// </summary>
    public class DateTimeString
    {
        #region constructor
        /// <summary>
        /// DateTimeString's Constructor
        /// </summary>
        public DateTimeString()
        {
        }
        #endregion
        #region function
        /// <summary>
        /// get DateTime from String
        /// </summary>
        /// <param name="value">datetime value</param>
        /// <returns>converted DateTime value</returns>
        public static DateTime GetValue(string value)
        {
            if (value == null || value == "")
            {
                return DateTime.MinValue;
            }

            // Turning T into a dash lets one split yield year, month, day and time. Input with
            // another dash, such as a -05:00 offset, gives a count other than four and returns
            // MinValue.
            string targetString = value.Replace('T', '-');
            List<string> dateTime = new List<string>(targetString.Split('-'));
            List<string> timeValue = null;

            if (dateTime.Count != 4)
            {
                return DateTime.MinValue;
            }

            timeValue = new List<string>(dateTime[3].Split(':'));
            if (timeValue.Count != 3)
            {
                return DateTime.MinValue;
            }

            string tmpMsec = "0";
            // The text after the last dot is read as a whole number of milliseconds, so .5 gives 5
            // ms and .120 gives 120 ms; without a dot the value is 0.
            int dotIndex = timeValue[2].LastIndexOf('.');
            if (dotIndex >= 0)
            {
                tmpMsec = timeValue[2].Substring(dotIndex + 1);
                timeValue[2] = timeValue[2].Substring(0, dotIndex);
            }

            DateTime conValue = DateTime.MinValue;
            try
            {
                int year = int.Parse( dateTime[0]);
                int month = int.Parse( dateTime[1]);
                int day = int.Parse( dateTime[2]);
                int hour = int.Parse( timeValue[0]);
                int min = int.Parse( timeValue[1]);
                int sec = int.Parse( timeValue[2]);
                int msec = int.Parse(tmpMsec);
                // A parse failure, such as a trailing Z, or an out-of-range part, such as a
                // seven-digit fraction, lands in the empty catch and returns MinValue.
                conValue = new DateTime(year, month, day, hour, min, sec, msec);
            }
            catch
            {

            }
            return conValue;
        }

        public static string GetString(DateTime dateTime)
        {
            if (dateTime == DateTime.MinValue)
            {
                return null;
            }

            StringBuilder fullDateString = new StringBuilder(dateTime.ToString("s"));
            fullDateString.Append('.');
            // D03 pads the millisecond to three digits, so 7 becomes 007 and GetValue reads it
            // back as 7. Ticks below a millisecond are lost.
            fullDateString.Append(String.Format("{0:D03}", dateTime.Millisecond));
            return fullDateString.ToString();
        }

        #endregion
    }
}
