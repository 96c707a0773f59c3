using System;
using Microsoft.Win32;

namespace DSS.FTP
{
	/// <summary>
	/// Every failure code shares the 0xE1E8 prefix and differs in the low byte, in steps of 0x10.
	/// </summary>
	public enum EnumDSSFTPResult : uint
	{
		/// <summary>
		/// 正常
		/// </summary>
		EFTPNormal				= 0x0,// 正常
		/// <summary>
		/// FTP打开文件错误
		/// </summary>
		EFTPOpenDirectoryError	= 0xE1E80010, // "FtpOpenDirectory Error";
		/// <summary>
		/// FTP连接错误
		/// </summary>
		EFTPConnectError		= 0xE1E80020, // "FtpConnect Error";
		/// <summary>
		/// FTP登录错误
		/// </summary>
		EFTPLoginError			= 0xE1E80030, // "FtpLogin Error";
		/// <summary>
		/// FTP创建文件错误
		/// </summary>
		EFTPCreateDirectoryError= 0xE1E80040, // "FtpCreateDirectory Error";
		/// <summary>
		/// FTP写文件错误
		/// </summary>
		EFTPPutFileError		= 0xE1E80050, // "FtpPutFile Error";
		/// <summary>
		/// FTP上传文件挂起
		/// </summary>
		EFTPPutFileDisconnectError = 0xE1E80060, // "Timeout 超时!!!";
		/// <summary>
		/// FTP修改文件错误
		/// </summary>
		EFTPPutFileTmpRenameError	=0xE1E80070, // "FtpPutFileTmpRename Error";
		/// <summary>
		/// FTP取文件错误
		/// </summary>
		EFTPGetFileError			=0xE1E80080, // "FtpGetFile Error";
		/// <summary>
		/// FTP删除文件错误
		/// </summary>
		EFTPDeleteFileError		=0xE1E80090, // "FtpDeleteFile Error";
		/// <summary>
		/// FTP通讯CLOSE错误
		/// </summary>
		EFTPCloseDirectoryError	=0xE1E800A0, // "FtpCloseDirectory Error";
		/// <summary>
		/// FTP上传结束改文件名错误
		/// </summary>
		EFTPPutFileRenameError		=0xE1E800B0, // "FtpPutFileRename Error";
		/// <summary>
		/// FTP通讯错误
		/// </summary>
		EFTPExceptionError		=0xE1E800C0, // "FtpNetCOMM Error";
		/// <summary>
		/// FTP未知错误
		/// </summary>
		EFTPUnknownError		=0xE1E800D0, // "UNKNOWN ERROR";
	}

	/// <summary>
	/// Values match the permission flags in FtpClient and must be kept in step with them.
	/// </summary>
	public struct ftpPermissions
	{
		public const uint fileOwnerRead = 0x00000400;
		public const uint fileOwnerWrite = 0x00000200;
		public const uint fileOwnerExecute = 0x00000100;
		public const uint fileGroupRead = 0x00000040;
		public const uint fileGroupWrite = 0x00000020;
		public const uint fileGroupExecute = 0x00000010;
		public const uint fileWorldRead = 0x00000004;
		public const uint fileWorldWrite = 0x00000002;
		public const uint fileWorldExecute = 0x00000001;
	}

	
	/// <summary>
	/// Settings are read from the current user's hive, so each Windows user has separate values.
	/// </summary>
	internal class FTPRegReader
	{
		private const string cReg = @"SOFTWARE\Minoza\ODMSR8\TransferSetting\FTPSetting";

		private const string cIntervalReg = "RetryInterval";
		private const string cTimesReg = "RetryTimes";

		/// <summary>
		/// 功能实现：取上传间隔
		/// </summary>
		/// <returns>上传间隔</returns>
		public static int GetInterval()
		{
			// Fallback of 100 applies when the key is missing or reading fails.
			var result = 100;
			try
			{
				var reg = Registry.CurrentUser.OpenSubKey(cReg, false);
				if (reg != null)
				{
					// The cast needs a DWORD value; a string or other type throws, the catch
					// swallows it, and the default is kept.
					result = (int)reg.GetValue(cIntervalReg, 100);
				}
			}
			catch (Exception)
			{

			}
			return result;
		}

		/// <summary>
		/// 功能实现：取上传次数
		/// </summary>
		/// <returns>上传次数</returns>
		public static int GetTimes()
		{
			// Fallback of 20 applies when the key is missing or reading fails.
			var result = 20;
			try
			{
				var reg = Registry.CurrentUser.OpenSubKey(cReg, false);
				if (reg != null)
				{
					// Any value that is not a DWORD throws on the cast and leaves the default of
					// 20.
					result = (int)reg.GetValue(cTimesReg, 20);
				}
			}
			catch (Exception)
			{

			}
			return result;
		}

	}

}
