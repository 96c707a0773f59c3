using OptionManagement;

using DSS.PlayerLib;
using DSS.FileOperationLib.Log;

namespace CoreAudioLib.Utility
{
    /// <summary>
    /// DSS録音制御クラス
    /// </summary>
    public class DSSFileOperator : WMAFileOperator
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="outputFormat">出力オプション</param>
        /// <param name="writedBytes">書き込んだバイト数</param>
        public DSSFileOperator(AudioFormat outputFormat, long writedBytes)
            : base(outputFormat, writedBytes)
        {
        }
    }
}
