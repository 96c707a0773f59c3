/*
 * Formats log lines as tab-separated columns: a yyyy/MM/dd date, an HH:mm:ss.fff local time,
 * [LEVEL], class, method and then the message, e.g. <date>\t<time>\t[INFO]\tRunner\tStart\tready.
 * The exception overload returns a list whose first entry is that line. Six tagged lines follow
 * for the exception, then the same for each inner exception, indented one step deeper.
 */
using System;
using System.Text;
using System.Collections;

namespace Minoza.Audio.WCSLogger
{
	/// <summary>
	/// Insert the summary here.
	/// </summary>
	internal class MessageFormatter
	{
		internal static string MessageFormat(string level, string className, string methodName, string message)
		{
			StringBuilder srcBuffer = new StringBuilder();

			// Date Time
			srcBuffer.Append(GetDataTime());
			// Level className methodName message
			srcBuffer.AppendFormat("[{0}]\t{1}\t{2}\t", level, className, methodName);
			srcBuffer.Append(message);
					
			return srcBuffer.ToString();
		}

		internal static string MessageFormat(string level, string className, string methodName, string format, params object[] args)
		{
			StringBuilder srcBuffer = new StringBuilder();
			
			// Date Time
			srcBuffer.Append(GetDataTime());
			// Level className methodName message
			srcBuffer.AppendFormat("[{0}]\t{1}\t{2}\t", level, className, methodName);
			if (format != null)
			{
				srcBuffer.AppendFormat(format, args);
			}
			else
			{
				// With a null format, each argument is appended followed by a space, so "a", "b"
				// gives "a b ".
				foreach (string Argument in args)
				{
					srcBuffer.AppendFormat("{0} ", Argument);
				}
			}

			return srcBuffer.ToString();
		}

		internal static ArrayList MessageFormat(string level, string className, string methodName, string message, Exception exception)
		{
			ArrayList ret = new ArrayList();
			ret.Add(MessageFormat(level, className, methodName, message));

			int indent = 0;
			ExceptionFormat(ret, exception, indent);
			return ret;
		}

		internal static void ExceptionFormat(ArrayList list, Exception exception, int indent)
		{
			StringBuilder buffer = new StringBuilder();
			// Five tabs skip the date, time, level, class and method columns, so exception lines
			// start under the message; each nesting level adds four spaces.
			buffer.Append("\t\t\t\t\t");

			for (int i = 0; i < indent; i++)
			{
				buffer.Append("    ");
			}

			if (exception != null)
			{
				// Every line break in the stack trace is followed by the prefix and tag, so each
				// frame line gets the same indent and label as the first.
				string stackTrace = exception.StackTrace.Replace("\r\n", "\r\n" + buffer + "[Exception:StackTrace] ");										
				list.Add(buffer + "[Exception:Message] " + exception.Message);
				list.Add(buffer + "[Exception:Source] " + exception.Source);
				list.Add(buffer + "[Exception:StackTrace] " + stackTrace);
				list.Add(buffer + "[Exception:TargetSite.Module] " + (exception.TargetSite == null ? null : exception.TargetSite.Module));
				// A missing TargetSite prints as an empty value on the Module and Name lines but
				// as the word null on the DeclaringType line.
				string type = exception.TargetSite != null && exception.TargetSite.DeclaringType != null ? exception.TargetSite.DeclaringType.FullName : "null";
				list.Add(buffer + "[Exception:TargetSite.DeclaringType] " + type);
				list.Add(buffer + "[Exception:TargetSite.Name] " + (exception.TargetSite == null ? null : exception.TargetSite.Name));

				Exception innerExcepton = exception.InnerException;
				if (innerExcepton != null)
				{
					indent = indent + 1;
					ExceptionFormat(list, innerExcepton, indent);
				}
			}
			else
			{
				list.Add(buffer + "[Exception] null");
			}
		}

		private static String GetDataTime()
		{
			DateTime now = DateTime.Now;
			return string.Format("{0:d4}/{1:d2}/{2:d2}\t{3:d2}:{4:d2}:{5:d2}.{6:d3}\t",
					 now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond);
		}
	}
}
