/*
 * Sends the windows' log lines to one shared IDssLog. CreateInstance stores the file logger that
 * LogManager gives for a component in a static field. Every Output overload ends in one of two
 * methods, which switch on the level and call the matching IDssLog method: one passes a format and
 * arguments, the other a message and an exception. The MethodBase overloads fill in the class and
 * method names, and OutputAndAssert logs first and then asserts.
 */
using System;
using System.Reflection;
using DSS.DSSLogger;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// Static front of the DSS.DSSLogger file logger for the programs' windows. CreateInstance
	/// chooses the component once; each Output call chooses the level from its LogType. Output
	/// before CreateInstance logs nothing.
	/// </summary>
	public class Log
	{
		/// <summary>
		/// The five levels, and the other spellings that the callers use for them.
		/// </summary>
		public enum LogType
		{
			Debug,
			Info,
			Warn,
			Error,
			Fatal,
			/// <summary>
			/// Each alias takes the value of one of the five levels, so the five-case switches
			/// below handle every name.
			/// </summary>
			DEBUG = Debug,
			Trace = Debug,
			TRACE = Debug,
			METHOD = Debug,
			INFO = Info,
			INF = Info,
			INFORM = Info,
			INFORMATION = Info,
			SHORTCUT = Info,
			RELEASE_LOG = Info,
			WARN = Warn,
			WRN = Warn,
			ERROR = Error,
			ERR = Error,
			EXC = Error,
			RELEASE_ERROR = Error,
			FATAL = Fatal,
		}

		/// <summary>
		/// Null until CreateInstance runs; a later call replaces it, so all callers share the
		/// logger made last.
		/// </summary>
		private static IDssLog dssLog;

		public static void CreateInstance(ComponentType component)
		{
			dssLog = LogManager.GetFileLogger(component);
		}

		public static void Output(LogType type, string className, string methodName, string message)
		{
			// The message is passed as the argument of the fixed format "{0}", never as the format
			// itself.
			Output(type, className, methodName, "{0}", message);
		}

		public static void Output(LogType type, string className, string methodName, string format, params object[] args)
		{
			if (dssLog == null)
			{
				return;
			}
			// A value outside the five, such as a cast number, matches no case, and nothing is
			// logged.
			switch (type)
			{
				case LogType.Debug:
					dssLog.Debug(className, methodName, format, args);
					break;
				case LogType.Info:
					dssLog.Info(className, methodName, format, args);
					break;
				case LogType.Warn:
					dssLog.Warn(className, methodName, format, args);
					break;
				case LogType.Error:
					dssLog.Error(className, methodName, format, args);
					break;
				case LogType.Fatal:
					dssLog.Fatal(className, methodName, format, args);
					break;
			}
		}

		public static void Output(LogType type, string className, string methodName, string message, Exception exception)
		{
			if (dssLog == null)
			{
				return;
			}
			switch (type)
			{
				case LogType.Debug:
					dssLog.Debug(className, methodName, message, exception);
					break;
				case LogType.Info:
					dssLog.Info(className, methodName, message, exception);
					break;
				case LogType.Warn:
					dssLog.Warn(className, methodName, message, exception);
					break;
				case LogType.Error:
					dssLog.Error(className, methodName, message, exception);
					break;
				case LogType.Fatal:
					dssLog.Fatal(className, methodName, message, exception);
					break;
			}
		}

		public static void Output(LogType type, MethodBase method, string message)
		{
			// The class name is the declaring type's short name, without its namespace.
			Output(type, method.DeclaringType.Name, method.Name, message);
		}

		public static void Output(LogType type, MethodBase method, string format, params object[] args)
		{
			Output(type, method.DeclaringType.Name, method.Name, format, args);
		}

		public static void Output(LogType type, MethodBase method, string message, Exception exception)
		{
			Output(type, method.DeclaringType.Name, method.Name, message, exception);
		}

		/// <summary>
		/// Logs a case that should not happen and asserts on it in a debug build.
		/// </summary>
		public static void OutputAndAssert(LogType type, MethodBase method, string message)
		{
			Output(type, method, message);
			// Debug.Assert is compiled only into builds with DEBUG defined, so a release build
			// just logs.
			System.Diagnostics.Debug.Assert(false, message);
		}

		public static void OutputAndAssert(LogType type, MethodBase method, string format, params object[] args)
		{
			Output(type, method, format, args);
			// The assert text is formatted here with string.Format, so in a debug build a format
			// that does not fit args throws FormatException.
			System.Diagnostics.Debug.Assert(false, string.Format(format, args));
		}

		public static void OutputAndAssert(LogType type, MethodBase method, string message, Exception exception)
		{
			Output(type, method, message, exception);
			// The exception's full ToString text becomes the assert's detail message.
			System.Diagnostics.Debug.Assert(false, message, exception.ToString());
		}
	}
}
