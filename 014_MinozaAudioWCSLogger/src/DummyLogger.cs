/*
 * A do-nothing logger that satisfies this library's IDssLog and the DSS and SOLLATRA logger
 * interfaces at once, so one object can serve for any of them. LogManager hands it out after
 * ReleaseLogger has run and whenever building a file logger throws. In the failure case it is
 * cached per component, so later requests keep getting the same dummy.
 */
using System;
using System.Reflection;


namespace Minoza.Audio.WCSLogger
{
	/// <summary>
	/// ダミーロガー.<br/>
	/// ファイル出力を行っていないときの何もしないロガー。
	/// </summary>
	internal class DummyLogger : IDssLog, DSS.DSSLogger.IDssLog, SOLLATRA.SOLLATRALogger.ISollatraLog
	{
		/// <summary>
		/// Every logging method has an empty body; arguments are neither checked nor formatted, so
		/// even null formats or arguments are accepted.
		/// </summary>
		public void Debug(string className, string methodName, string message)
		{}

		public void Debug(string className, string methodName, string message, Exception exception)
		{}
	
		public void Debug(string className, string methodName, String format, params Object[] args)
		{}

		public void Info(MethodBase method, string message)
		{}

		public void Info(MethodBase method, string message, Exception exception)
		{}

		public void Info(MethodBase method, string format, params object[] args)
		{}

		public void Info(string className, string methodName, string message)
		{}

		public void Info(string className, string methodName, string message, Exception exception)
		{}

		public void Info(string className, string methodName, string format, params object[] args)
		{}

		public void Warn(MethodBase method, string message)
		{}

		public void Warn(MethodBase method, string format, params object[] args)
		{}
	
		public void Warn(MethodBase method, string messade, Exception ex)
		{}

		public void Warn(string className, string methodName, string message)
		{}

		public void Warn(string className, string methodName, string message, Exception exception)
		{}
	
		public void Warn(string className, string methodName, String format, params Object[] args)

		{}

		public void Error(MethodBase method, string message)
		{}

		public void Error(MethodBase method, string message, Exception exception)
		{}

		public void Error(MethodBase method, string format, params object[] args)
		{}

		public void Error(string className, string methodName, string message)
		{}

		public void Error(string className, string methodName, string message, Exception exception)
		{}

		public void Error(string className, string methodName, string format, params object[] args)
		{}
        
		public void Fatal(string className, string methodName, string message)
		{}
	
		public void Fatal(string className, string methodName, string message, Exception exception)
		{}
	
		public void Fatal(string className, string methodName, string format, params Object[] args)
		{}
	
		/// <summary>
		/// Always false, so LogManager.IsEnableLogging reports logging off for a component whose
		/// logger failed or was released.
		/// </summary>
		public bool IsEnableLogging
		{
			get { return false; }
		}
		
		/// <summary>
		/// Receivers are dropped, so no setting change is ever reported to them.
		/// </summary>
		public void AddSettingChangeReceiver(LoggingSettingChangeReceiver receiver)
		{}

		/// <summary>
		/// Empty, so ReleaseLogger can dispose cached dummies together with real loggers.
		/// </summary>
		public void Dispose()
		{}
	}
}
