/*
 * Reads the inbox list of the default mail profile through the SOLLATRA mail library. The method
 * connects with the default profile's name and copies the returned list. It reports each outcome
 * as an enum value: the out list stays null on every path except Success.
 */
using System;
using System.Collections.Generic;

using SOLLATRA.Mail;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// Outlook（既定のプロファイル）の受信トレイの一覧を取得します。
	/// </summary>
	public static class OutlookProfileManager
	{
		/// <summary>
		/// 既定のプロファイルでログオンし、すべての受信トレイの情報を取得します。
		/// </summary>
		/// <param name="arrAllInboxInfo">受信トレイの情報（取得できなければ null）</param>
		public static EnumGetAllInboxInfoListResult GetAllInboxInfoList(out List<OutlookInboxInfo> arrAllInboxInfo)
		{
			arrAllInboxInfo = null;
			try
			{
				MailConnect connect = new MailConnect();
				connect.hostName = SOLLATRAMail.GetDefalutProfileName();

				GalraZo outlook = GalraZo.CreateInstance();
				// A connection that does not return the normal result ends with LogonProfileError,
				// and no list is read.
				if (outlook.Connect(EnumMailType.OUTLOOK, connect) != EnumSOLLATRAMailResult.EnumEMailNormal)
				{
					return EnumGetAllInboxInfoListResult.LogonProfileError;
				}
				arrAllInboxInfo = new List<OutlookInboxInfo>(outlook.GetAllInboxInfoList());
				outlook.Disconnect();
				return EnumGetAllInboxInfoListResult.Success;
			}
			catch (Exception ex)
			{
				// Any exception is logged and reported as Failure, with the out list still null.
				Log.Output(Log.LogType.Error, "OutlookProfileManager", "GetAllInboxInfoList", ex.Message);
				return EnumGetAllInboxInfoListResult.Failure;
			}
		}
	}
}
