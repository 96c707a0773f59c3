/*
 * Receives the callbacks of a WAV conversion and turns them into a cancel signal and a final
 * status. The caller sets canceled to stop the work. The next Begin or Progress call then throws
 * CancelException, a COMException whose HResult is the user-cancelled code. End records a normal
 * finish and FileControlError records an error with its HRESULT. Both results are read back
 * through EndConvertToWav and ErrorCode.
 */
namespace Minoza.Audio.Command.DownloadDictation
{
    using System.Runtime.InteropServices;

    using interop.SoltaRel;

    /// <summary>
    /// OAProgressEventクラスの動作を上書したクラス
    /// </summary>
    public class ProgressNotificationConvertToWav : OAProgressEvent, IOAProgressEvent
    {
        /// <summary>
        /// Public field checked by Begin and Progress, so setting it takes effect only at the next
        /// callback.
        /// </summary>
        public bool canceled = false;

        /// <summary>
        /// Stays CONVERT_TO_WAV_EXECUTE until End or FileControlError runs.
        /// </summary>
        private convertToWavStatus endConvertToWav = convertToWavStatus.CONVERT_TO_WAV_EXECUTE;

        private int errorCode = 0;

        /// <summary>
        /// WAV変換完了情報
        /// </summary>
        public convertToWavStatus EndConvertToWav
        {
            get
            {
                return this.endConvertToWav;
            }
        }

        /// <summary>
        /// エラーコード(EndConvertToWav == CONVERT_TO_WAV_ERROR のみ有効)
        /// </summary>
        public int ErrorCode
        {
            get
            {
                return this.errorCode;
            }
        }

        /// <summary>
        /// WAV変換開始時の呼出し
        /// </summary>
        public void Begin()
        {
            if (this.canceled)
            {
                // Cancellation reaches the converter by throwing out of the callback. The
                // exception carries E_OA_USER_CANCELLED_SINGLE_OPERATION as its HResult.
                throw new CancelException();
            }
        }

        /// <summary>
        /// WAV変換進捗時の呼出し
        /// </summary>
        public void Progress(OAFile targetFile, uint percentSingle, uint percentTotal)
        {
            if (this.canceled)
            {
                throw new CancelException();
            }
        }

        /// <summary> 
        /// WAV変換終了時の呼出し。正常終了状態
        /// </summary>
        public void End()
        {
            this.endConvertToWav = convertToWavStatus.CONVERT_TO_WAV_NORMAL_END;
        }

        /// <summary>
        /// WAV変換終了時の呼出し。ファイル操作エラー終了状態
        /// </summary>
        public void FileControlError(OAFile oaFile, oaOperationCode opCode, int hr)
        {
            // A later End call would set the status back to normal end, while errorCode keeps hr.
            this.errorCode = hr;
            this.endConvertToWav = convertToWavStatus.CONVERT_TO_WAV_ERROR;
        }

        /// <summary>
        /// この例外が起きたら終了する
        /// </summary>
        [System.Serializable]
        public class CancelException : COMException
        {
            /// <summary>
            /// 操作キャンセルの HResult
            /// </summary>
            private const int OperationCencelHResult = unchecked((int)E_OA_USER_CANCELLED.E_OA_USER_CANCELLED_SINGLE_OPERATION);

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public CancelException()
            {
                // The unchecked conversion keeps the high-bit code as a negative int, which is the
                // form HResult stores.
                this.HResult = OperationCencelHResult;
            }
        }

        private enum E_OA_USER_CANCELLED
        {
            E_OA_USER_CANCELLED_SINGLE_OPERATION = unchecked((int)0x80042800),
            E_OA_USER_CANCELLED_ALL_OPERATION = unchecked((int)0x80042801),
        }

        /// <summary>
        /// WAV変換完了ステータス
        /// </summary>
        public enum convertToWavStatus : int
        {
            /// <summary>
            /// 実行中
            /// </summary>
            CONVERT_TO_WAV_EXECUTE = 0,
            /// <summary>
            /// 正常終了
            /// </summary>
            CONVERT_TO_WAV_NORMAL_END = 1,
            /// <summary>
            /// キャンセル終了
            /// </summary>
            CONVERT_TO_WAV_CANCEL_END = 2,
            /// <summary>
            /// エラー終了
            /// </summary>
            CONVERT_TO_WAV_ERROR = 3
        }
    }
}
