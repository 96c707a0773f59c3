namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>録音コントローラ RM-4015 の情報を参照するクラス</summary>
    /// <history version="1.5.1">新規作成</history>
    class RecMicInfoRM4015 : RecMicInfoRM4010
    {
        #region コンストラクタ
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public RecMicInfoRM4015()
        {
            //4015は4010と同じなので、基本処理は継承する。
        }
        #endregion
    }
}
