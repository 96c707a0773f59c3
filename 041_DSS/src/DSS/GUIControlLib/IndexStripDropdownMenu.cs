using System;
using System.Windows.Forms;
namespace DSS.GUIControlLib
{
    /// <summary>
    /// 指示ｺﾒﾝﾄ一覧のﾒﾆｭｰ「移動」のﾌﾟﾙﾀﾞｳﾝﾒﾆｭｰです
    /// </summary>
    public partial class IndexStripDropdownMenu : System.Windows.Forms.ToolStripDropDownMenu
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IndexStripDropdownMenu()
        {
            InitializeComponent();
        }

        #region イベント

        /// <summary>
        /// 文字校正通知するイベント
        /// </summary>
        public event EventHandler characterTypoCheck = null;
        /// <summary>
        /// ﾌｧｲﾙ移動イベント
        /// </summary>
        public event EventHandler fileTranceChange = null;
        /// <summary>
        /// 先頭に移動通知するイベント
        /// </summary>
        public event EventHandler position_Top = null;
        /// <summary>
        /// 末尾に移動通知するイベント
        /// </summary>
        public event EventHandler position_Bottom = null;


        /// <summary>
        /// 先頭に移動
        /// </summary>
		/// <param name="sender">送信元オブジェクト</param>
		/// <param name="e">イベントパラメータ</param>
		public void OnPosition_Top(Object sender, EventArgs e)
		{
            if (position_Top != null)
            {
                position_Top(sender, e);
            }
        }
        /// <summary>
        /// 末尾に移動
        /// </summary>
		/// <param name="sender">送信元オブジェクト</param>
		/// <param name="e">イベントパラメータ</param>
		public void OnPosition_Bottom(Object sender, EventArgs e)
		{
            if (position_Bottom != null)
            {
                position_Bottom(sender, e);
            }
        }


        /// <summary>
        /// 文字校正通知するデリゲート
        /// </summary>
		/// <param name="sender">送信元オブジェクト</param>
		/// <param name="e">イベントパラメータ</param>
		public void OnCharacterTypoCheck(Object sender, EventArgs e)
		{
            if (characterTypoCheck != null)
            {
                characterTypoCheck(sender, e);
            }
        }
        /// <summary>
        /// ﾌｧｲﾙ移動通知デリゲート
        /// </summary>
		/// <param name="sender">送信元オブジェクト</param>
		/// <param name="e">イベントパラメータ</param>
		public void OnFileTranceChange(Object sender, EventArgs e)
		{
            if (fileTranceChange != null)
            {
                fileTranceChange(sender, e);
            }
        }
        #endregion


        #region プロパティ

        #endregion

    }
}
