/*
 * Process-wide singleton that broadcasts a change of language selection. Pages subscribe to
 * LangCmbSelChangedEH in their constructors, and NotifyLangCmbSelChanged calls every subscriber.
 */
namespace LauncherR8Std
{
	public class GlobalNotify
	{
        private static GlobalNotify m_instance;

        private GlobalNotify()
		{
		}

        public static GlobalNotify GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new GlobalNotify();
            }
            return m_instance;
        }

        public void NotifyLangCmbSelChanged()
        {
            // With no subscribers the event is null, so this check keeps the call from throwing
            // NullReferenceException.
            if (LangCmbSelChangedEH != null)
            {
                LangCmbSelChangedEH();
            }
        }

        /// <summary>言語コンボの選択が変更されたときのイベント</summary>
        public delegate void CallLangCmbSelChangedEH();

        /// <summary>言語コンボの選択が変更されたときのイベントハンドラ</summary>
        public event CallLangCmbSelChangedEH LangCmbSelChangedEH;
    }
}
