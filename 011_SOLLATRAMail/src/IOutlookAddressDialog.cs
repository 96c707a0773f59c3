namespace SOLLATRA.Mail
{
    /// <summary>
    /// アドレス選択ダイアログの表示モード
    /// </summary>
    public enum AddressDialogMode { Mail = 0, SingleName }

    /// <summary>
    /// Outlook の「ユーザーを選択する」ダイアログのラッパー。
    /// To、Cc、Bcc の選択を実現する。
    /// </summary>
    public interface IOutlookAddressDialog
    {
        /// <summary>
        /// ダイアログで選択された Recipient のリスト。
        /// </summary>
        /// <value>ダイアログで選択された Recipient のリスト</value>
        IOutlookRecipients Recipients { get; }

        /// <summary>
        /// アドレス選択ダイアログを表示する。
        /// 結果は Recipients プロパティで取り出すことができる。
        /// </summary>
        void Display(string caption, AddressDialogMode mode);
    }
}
