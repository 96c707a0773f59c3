using System;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// WEBシステム上の利用者非存在例外
    /// </summary>
    [Serializable]
    public class NotExistsUserOnWebSCPException : Exception
    {
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public NotExistsUserOnWebSCPException()
            : base()
        { 
        }
        /// <summary>
        /// メッセージ指定コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>
        public NotExistsUserOnWebSCPException(string message)
            : base( message )
        { 
        }
        /// <summary>
        /// 内部例外オブジェクトと、メッセージ指定コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="innerException">内部例外オブジェクト</param>
        public NotExistsUserOnWebSCPException(string message, Exception innerException)
            : base(message, innerException)
        { 
        }

        /// <summary>
        /// エラーコード
        /// </summary>
        public string ErrorCode
        {
            // Each number is zero-padded to four digits, so this always returns the
            // eight-character string "30030000", whichever constructor was used and whatever
            // message or inner exception was given.
            get { return string.Format( "{0:D4}{1:D4}", 3003, 0 ); }
        }
    }
}
