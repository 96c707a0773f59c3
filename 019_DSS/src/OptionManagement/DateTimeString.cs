/*
 * Converts between DateTime and text of the form yyyy-MM-ddTHH:mm:ss.fff, with DateTime.MinValue
 * standing for no value in both directions: GetValue returns it for empty or unreadable text, and
 * GetString returns null for it.
 */
using System;
using System.Text;

namespace OptionManagement
{
	public class DateTimeString
	{
		public static DateTime GetValue( string value )
		{
			if (value == null || value == "")
			{
				return DateTime.MinValue;
			}
			// Turning 'T' into '-' lets one split give year, month, day and time; any other count
			// of parts, such as a date alone, returns MinValue.
			System.Collections.Generic.List<string> dateParts = new System.Collections.Generic.List<string>(value.Replace('T','-').Split('-'));
			System.Collections.Generic.List<string> timeParts = null;

			if (dateParts.Count != 4)
			{
				return DateTime.MinValue;
			}
			timeParts = new System.Collections.Generic.List<string>(dateParts[3].Split(':'));
			if (timeParts.Count != 3)
			{
				return DateTime.MinValue;
			}

			// If the seconds part has no '.', the milliseconds are 0.
			string strMillisecond = "0";
			if (timeParts[2].LastIndexOf('.') >= 0)
			{
				// The digits after the last '.' are read as a whole number of milliseconds.
				// GetString always writes three digits, so its output reads back to the same
				// millisecond.
				strMillisecond = timeParts[2].Substring(timeParts[2].LastIndexOf('.')+1);
				timeParts[2] = timeParts[2].Substring(0,timeParts[2].LastIndexOf('.'));
			}

			DateTime ret = DateTime.MinValue;
			// Any part that int.Parse cannot read, or that the DateTime constructor rejects as out
			// of range, is caught and leaves MinValue.
			try
			{
				int year = int.Parse(dateParts[0]);
				int month = int.Parse(dateParts[1]);
				int day = int.Parse(dateParts[2]);
				int hour = int.Parse(timeParts[0]);
				int minute = int.Parse(timeParts[1]);
				int second = int.Parse(timeParts[2]);
				int millisecond = int.Parse(strMillisecond);

				ret = new DateTime(year, month, day, hour, minute, second, millisecond);
			}
			catch(Exception)
			{
			}
			return ret;
			
		}
		public static string GetString(DateTime dateTime)
		{
			if (dateTime == DateTime.MinValue)
			{
				return null;
			}
			// The "s" format writes no fraction and no time zone, so the DateTimeKind is not kept,
			// and GetValue returns Unspecified.
			StringBuilder builder = new StringBuilder(dateTime.ToString("s"));
			builder.Append('.');
			builder.Append( string.Format("{0:D03}", dateTime.Millisecond ));
			return builder.ToString();
		}
	}
}
