/*
 * A drop-down for the dictation list whose handler methods relay menu clicks to public events for
 * the image carousel, file information, dlnSuppress and file-name input. Its write-only properties
 * enable or disable the matching menu items. Each On method raises its event only when a handler
 * is attached, so a click with no subscriber does nothing.
 */
using System;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// 一覧ﾃﾞｨｸﾃｰｼｮﾝ画面のメニュー「一覧を操作」のプルダウンメニューです
    /// </summary>
    public partial class WorkControlDropdownMenu : System.Windows.Forms.ToolStripDropDownMenu
    {
        /// <summary>
        /// Designer用Constructor
        /// </summary>
        public WorkControlDropdownMenu()
        {
            // The setters below write to imageCarousel, fileInformation and InputName, so those
            // items must be assigned before any setter is used.
            InitializeComponent();
        }

        #region イベント
        /// <summary>
        /// 画像カルーセル表示
        /// </summary>
        public event EventHandler imageCarouselView = null;
        /// <summary>
        /// ファイル情報表示
        /// </summary>
        public event EventHandler fileInformationView = null;
        /// <summary>
        /// ﾌｧｲﾙ情報表示通知メソッド
        /// </summary>
		public void OnFileInformationView(object sender, EventArgs e)
		{
            // The original sender and arguments are passed through unchanged.
            if (fileInformationView != null)
            {
                fileInformationView(sender, e);
            }
        }

		/// <summary>
		/// 回収画像カルーセル表示通知メソッド
		/// </summary>
		public void OnImageCarouselView(object sender, EventArgs e)
		{
            if (imageCarouselView != null)
            {
                imageCarouselView(sender, e);
            }
        }


        /// <summary>
        /// ﾀﾞｳﾝﾛｰﾄﾞポップアップ抑止設定
        /// </summary>
        public event EventHandler dlnSuppress = null;
        /// <summary>
        /// ﾀﾞｳﾝﾛｰﾄﾞポップアップ抑止設定通知メソッド
        /// </summary>
        public void OndlnSuppress(Object sender, EventArgs e)
        {
            if (dlnSuppress != null)
            {
                // Unlike the other relays, the sender is replaced by this menu and a fresh
                // EventArgs is sent, so handlers cannot see which item was clicked.
                dlnSuppress(this, new EventArgs());
            }
        }

        /// <summary>
        /// ﾌｧｲﾙ名を入力メニューのイベント
        /// </summary>
        public event ClickEventHandler inputName = null;
        /// <summary>
        /// ﾌｧｲﾙ名を入力メニュー通知メソッド
        /// </summary>
        public void OninputName(object sender, EventArgs e)
        {
            // The original sender is kept, but the incoming arguments are replaced by a new
            // EventArgs.
            if (this.inputName != null) inputName(sender, new EventArgs());
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 画像カルーセル表示を有効にするかどうかを設定します
        /// </summary>
        public bool ViewImageCarousel
        {
            set
            {
                // True enables the item and false greys it out. The property has no getter, so the
                // current state cannot be read back through it.
                this.imageCarousel.Enabled = value;
            }
        }

        /// <summary>
        /// ﾌｧｲﾙ情報を有効にするかどうかを設定します
        /// </summary>
        public bool ViewFileInformation
        {
            set
            {
                this.fileInformation.Enabled = value;
            }
        }


        /// <summary>
        /// ﾌｧｲﾙ名を入力を表示するかどうかを設定します
        /// </summary>
        public bool InputNameMenu
        {
            set
            {
                this.InputName.Enabled = value;
            }
        }
        #endregion
    }
}
