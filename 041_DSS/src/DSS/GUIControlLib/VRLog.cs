using System;
using System.Reflection;
using DSS.DSSLogger;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// Static front of the DSS.DSSLogger file logger for the speech recognition (VR) component of
	/// the programs' windows: the same levels and forms as Log, always written to the VR log.
	/// </summary>
	public class VRLog
	{
		public enum LogType
		{
			Debug,
			Info,
			Warn,
			Error,
			Fatal,
			Trace = Debug,
		}

		private static IDssLog dssLog;

		private static IDssLog GetInstance()
		{
			if (dssLog == null)
			{
				dssLog = LogManager.GetFileLogger(ComponentType.VR);
			}
			return dssLog;
		}

		public static void Output(LogType type, string className, string methodName, string message)
		{
			Output(type, className, methodName, "{0}", message);
		}

		public static void Output(LogType type, string className, string methodName, string format, params object[] args)
		{
			IDssLog log = GetInstance();
			if (log == null)
			{
				return;
			}
			switch (type)
			{
				case LogType.Debug:
					log.Debug(className, methodName, format, args);
					break;
				case LogType.Info:
					log.Info(className, methodName, format, args);
					break;
				case LogType.Warn:
					log.Warn(className, methodName, format, args);
					break;
				case LogType.Error:
					log.Error(className, methodName, format, args);
					break;
				case LogType.Fatal:
					log.Fatal(className, methodName, format, args);
					break;
			}
		}

		public static void Output(LogType type, string className, string methodName, string message, Exception exception)
		{
			IDssLog log = GetInstance();
			if (log == null)
			{
				return;
			}
			switch (type)
			{
				case LogType.Debug:
					log.Debug(className, methodName, message, exception);
					break;
				case LogType.Info:
					log.Info(className, methodName, message, exception);
					break;
				case LogType.Warn:
					log.Warn(className, methodName, message, exception);
					break;
				case LogType.Error:
					log.Error(className, methodName, message, exception);
					break;
				case LogType.Fatal:
					log.Fatal(className, methodName, message, exception);
					break;
			}
		}

		/// <summary>a line written with the main log's level (the same levels, in the same order)</summary>
		public static void Output(Log.LogType type, MethodBase method, string message)
		{
			Output((LogType)(int)type, method, message);
		}

		public static void Output(LogType type, MethodBase method, string message)
		{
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
	}
}
