/*
 * Directory-level helpers that call the native file accessor and turn its FA_HRESULT codes into a
 * bool, a string array, a DateTime or an exception. Exists treats only S_OK as present and logs
 * any other code. GetFiles and GetDirectories both go through Common.GetList and differ only in
 * the search type they pass. GetCreationTime reads the status record and maps a missing directory
 * to DateTime.MinValue; any other failure is logged as a warning and raised as a bare Exception.
 */
using System;
using DSS.FileOperationLib.Log;

namespace DSS.CFAWrapperLib
{
    /// <summary>
    /// ディレクトリに対するクラス
    /// </summary>
    public class ClientDeviceDirectory  
	{
        #region 定数宣言
        /// <summary>クラス名</summary>
        private const string CLASS = "CFAWrapper.ClientDeviceDirectory";
        #endregion
		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		private ClientDeviceDirectory() { }

		/// <summary>
		/// 指定したフォルダが存在するか調べます。
		/// </summary>
		/// <param name="path">フォルダパス</param>
		/// <returns>true：存在する false:存在しなかった</returns>
		public static bool Exists(string path)
		{
			//存在の確認
			ClientFileAccesserWrapper.FA_HRESULT ret = ClientFileAccesserWrapper.FA_FileExists(path);
			// Only S_OK counts as present, so any error code, not just FA_E_NOT_EXISTS, makes this
			// return false.
			if (ret == ClientFileAccesserWrapper.FA_HRESULT.S_OK) 
			{
				return true;
			}

			// ToString("G") logs the enum member name, or the plain number when the native code is
			// not a defined member.
			Logging.Info(CLASS, "Exists", string.Format("ret = {0}, path = {1}", ret.ToString("G"), path));
			return false;
		}

        /// <summary>
        /// 指定した条件に合致するファイル一覧を取得します。
        /// </summary>
        /// <param name="path">フォルダ名</param>
        /// <returns>ファイル一覧</returns>
        public static string[] GetFiles(string path)
        {
            // Search type 0 (FA_SERCH_FILE) asks for files only; each entry comes back as path
            // plus separator plus name.
            return Common.GetList(path, ClientFileAccesserWrapper.FA_SERCH_FILE);
        }

        /// <summary>
        /// 指定した条件に合致するディレクトリ一覧を取得します。
        /// </summary>
        /// <param name="path">フォルダ名</param>
        /// <returns>ディレクトリ一覧</returns>
        public static string[] GetDirectories(string path)
        {
            return Common.GetList(path, ClientFileAccesserWrapper.FA_SERCH_FOLDER);
        }

        /// <summary>
        /// 指定したディレクトリの作成日時を取得します。
        /// </summary>
        /// <param name="path">フォルダパス</param>
        /// <returns>作成日時を表すDateTime構造体</returns>
        public static DateTime GetCreationTime(string path)
        {
            DateTime creationTime;
            ClientFileAccesserWrapper.FA_FileStatus fileStatus;
            // One native call fills the whole status record, and only the creation time is read
            // from it.
            ClientFileAccesserWrapper.FA_HRESULT ret = ClientFileAccesserWrapper.FA_GetFileStatus(path, out fileStatus);
            if (ret == ClientFileAccesserWrapper.FA_HRESULT.S_OK)
            {
                creationTime = CommonConvert.ToDateTime(fileStatus.creationTime);
            }
            else if (ret == ClientFileAccesserWrapper.FA_HRESULT.FA_E_NOT_EXISTS)
            {
                Logging.Info(CLASS, "GetCreationTime", string.Format("ret = {0}, path = {1}", ret.ToString("G"), path));
                // DateTime.MinValue marks a missing directory, so callers must compare against it
                // instead of expecting an exception.
                creationTime = DateTime.MinValue;
            }
            else
            {
                Logging.Warn(CLASS, "GetCreationTime", string.Format("ret = {0}, path = {1}", ret.ToString("G"), path));
                // The exception carries no message or code; the FA_HRESULT is only in the warning
                // log written just above.
                throw new Exception();
            }
            
            return creationTime;
        }
    }
}
