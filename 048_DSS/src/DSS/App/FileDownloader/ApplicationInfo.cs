using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
	/// <summary>アプリケーション情報をまとめたクラス.</summary>
	public class ApplicationInfo
	{
		/// <summary>製品説明を取得する</summary>
		/// <returns>製品説明</returns>
		public static string GetApplicationShortName()
		{
			// GetEntryAssembly can return null when no managed entry point exists; the resulting
			// exception falls into the catch and yields an empty string.
			try
			{
				// 製品名を取得する.
				return FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileDescription;
			}
			catch (Exception e)
			{
				DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Exception", e);
				return string.Empty;
			}
		}

		/// <summary>アプリケーション名を取得する</summary>
		/// <returns>アプリケーション名</returns>
		public static string GetApplicationLongName()
		{
			try
			{
				// アプリケーション名を取得する.
				return Application.ProductName;
			}
			catch (Exception e)
			{
				DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Exception", e);
				return string.Empty;
			}
		}

		/// <summary>著作権を取得する</summary>
		/// <returns>著作権</returns>
		public static string GetCopyright()
		{
			try
			{
				object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
				if (null == attributes)
				{
					return string.Empty;
				}
				else
				{
					string copyRight = string.Empty;
					if (0 < attributes.Length)
					{
						copyRight = ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
					}
					return copyRight;
				}
			}
			catch (Exception e)
			{
				DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Exception", e);
				return string.Empty;
			}
		}
	}
}
