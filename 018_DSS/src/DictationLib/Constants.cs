namespace DSS.DictationLib
{
	/// <summary>
	/// Values of an option item's settings (CfgWfOptionItem.uiEnable and uiInitDisplay), as the
	/// device's input button defaults number them (Default 0, Blank 1, Prev 2).
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// Text ids of the import's question whether the imported originals are deleted.
		/// </summary>
		public const int STR_MSGBOX_CANCEL_WHEN_ORG_DELETE = 932002;
		public const int STR_MSGBOX_TITLE_QUESTION = 932003;

		/// <summary>
		/// The transfer's extended status (ChangeStatusbarSettingEventArgs.extendstatus) of a mail
		/// that holds more files than may be sent at once.
		/// </summary>
		public const uint NET_TOO_FILENUM = 1;

		/// <summary>
		/// Whether the item may be entered: uiEnable.
		/// </summary>
		public enum OPTION_ITEM_INIT_ENABLE_TYPE : uint
		{
			DISABLE = 0,
		}

		/// <summary>
		/// What the item shows when a dictation is new: uiInitDisplay.
		/// </summary>
		public enum OPTION_ITEM_INIT_DISPLAY_TYPE : uint
		{
			DEFAULT = 0,
			BLANK = 1,
			LAST_INPUT_VALUE = 2,
		}
	}
}
