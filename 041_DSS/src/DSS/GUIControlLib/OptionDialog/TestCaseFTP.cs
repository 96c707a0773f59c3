/*
 * Checks an FTP setup in three steps. It connects to the server, then uploads, downloads and
 * deletes a temporary file in the dictation directory, and does the same again in the document
 * directory. Each step reports Running and then Success or Failed for index 0, 1 or 2, matching
 * the order in which the constructor adds the step names. FtpConnect, ForDictation and ForDocument
 * must be set before Execute is called.
 */
using System;
using System.Security;
using System.IO;
using System.Text;
using System.Management;
using System.Data;
using System.Data.SqlClient;
using DSS.GUIResourceLib;
using DSS.FTP;
using SOLLATRA.FTP;
using DssFTP = SOLLATRA.FTP.RalroVel;

namespace DSS.GUIControlLib.OptionDialog
{
	public class TestCaseFTP : TestCaseBase
	{
		#region members
		FtpConnect _stFtpConnect;
		string _strDictationDirectory;
		string _strDocumentDirectory;

		public FtpConnect FtpConnect
		{
			get
			{
				return this._stFtpConnect;
			}
			set
			{
				_stFtpConnect = value;
			}
		}
 		
		public string ForDictation
		{
			get
			{
				return this._strDictationDirectory;
			}
			set
			{
				_strDictationDirectory = value;
			}
		}

		public string ForDocument
		{
			get
			{
				return this._strDocumentDirectory;
			}
			set
			{
				_strDocumentDirectory = value;
			}
		}

		#endregion

		/// <summary>
		/// The three names are added in step order, because UpdateStatus addresses steps by index.
		/// </summary>
		public TestCaseFTP():base()
		{
			_arrTestList.Add (Glossary.GetString (1499));
			_arrTestList.Add (Glossary.GetString (1502));
			_arrTestList.Add (Glossary.GetString (1505));
		}

		/// <summary>
		/// While a step runs, enumResult is ignored; once it is done, only EFTPNormal counts as
		/// Success, and every other code counts as Failed.
		/// </summary>
		private void UpdateStatus(int intIndex, bool blnRunning, EnumDSSFTPResult enumResult)
		{
			if(blnRunning == true)
			{
				this.OnChangeTestStatus(intIndex,TestCaseBase.TestStatus.Running);
			}
			else
			{
				TestStatus enumStatus = (enumResult==EnumDSSFTPResult.EFTPNormal)?TestStatus.Success:TestStatus.Failed;
				this.OnChangeTestStatus(intIndex, enumStatus);
			}
		}

		public override bool Execute()
		{
			this.UpdateStatus(0,true,EnumDSSFTPResult.EFTPUnknownError);
			DssFTP objFTP = new DssFTP();
			EnumDSSFTPResult enumResult = objFTP.Connect(this._stFtpConnect);
			this.UpdateStatus(0,false,enumResult);
			// If the connection fails, both transfer steps are marked Failed without being tried,
			// and Execute returns false.
			if(enumResult != EnumDSSFTPResult.EFTPNormal)
			{
				this.UpdateStatus(1,false,EnumDSSFTPResult.EFTPUnknownError);
				this.UpdateStatus(2,false,EnumDSSFTPResult.EFTPUnknownError);
				return false;
			}
			
			//Create temporary file for test
			String strUploadSource = Path.GetTempFileName();
			// A temp file with short fixed text gives the round trip something to upload.
			File.AppendAllText(strUploadSource, "DORVETRO");

			//test dictation FTP configurations
			this.UpdateStatus(1,true,EnumDSSFTPResult.EFTPUnknownError);
			String strFileName = Path.GetFileName(strUploadSource);
			String strUploadDestination = _strDictationDirectory+"/"+strFileName;

			//upload
			enumResult = objFTP.Upload(strUploadSource,strUploadDestination);
			//download
			String strDownloadDestination = Path.GetTempFileName();
			// The step's status comes from this download result; the upload result above is
			// overwritten before it is reported.
			enumResult = objFTP.Download(strDownloadDestination, strUploadDestination);
			//delete
			objFTP.Delete (strUploadDestination);
			
			//delete the file downloaded in current folder
			File.Delete (strDownloadDestination);
			this.UpdateStatus(1,false,enumResult);


			//test document FTP configurations
			this.UpdateStatus(2,true,EnumDSSFTPResult.EFTPUnknownError);

			strUploadDestination = _strDocumentDirectory+"/"+strFileName;
			//upload
			enumResult = objFTP.Upload(strUploadSource,strUploadDestination);
			//download
			strDownloadDestination = Path.GetTempFileName();
			enumResult = objFTP.Download(strDownloadDestination, strUploadDestination);
			//delete
			objFTP.Delete (strUploadDestination);
			
			//delete the file downloaded in current folder
			File.Delete (strDownloadDestination);
			this.UpdateStatus(2,false,enumResult);

			//disconnect
			objFTP.Disconnect();

			//delete temp file
			File.Delete(strUploadSource);

			// Returns true whenever the connection succeeds, even if a transfer step was marked
			// Failed.
			return true;
		}

	}
}
