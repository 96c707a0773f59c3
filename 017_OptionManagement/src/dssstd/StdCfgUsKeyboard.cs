/*
 * Keeps the keyboard shortcut group and user entries fixed at empty strings and post-processes the
 * category table obtained from the base class. When the table is read, every keyboard command
 * whose name is one of five listed values has its uiStorake value cleared to zero before the table
 * is returned.
 */
using System.Xml;
using System.Collections;

namespace OptionManagement.dssstd
{
    // ユーザー情報クラス
    class StdCfgUsKeyboard : CfgUsKeyboard
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xmlDoc">XMLドキュメント</param>
        public StdCfgUsKeyboard(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }

        #region プロパティのオーバロード

        /// <summary>
        /// キーボードショートカット:グループ情報
        /// </summary>
        public override string strKeyboardGroup
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// キーボードショートカット:ユーザー情報
        /// </summary>
        public override string strKeyboardUser
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// カテゴリ
        /// </summary>
        public override Hashtable cntCategory
        {
            get
            {
                // テーブルを取得する。
                Hashtable cntTable = base.cntCategory;

                // カテゴリリストを取得する。
                foreach (DictionaryEntry ent in cntTable)
                {
                    // 名前をチェックする。
                    if (ent.Value is ArrayList)
                    {
                        // Each list is expected to hold CfgUsKeyboardCommand objects, because the
                        // cast below throws InvalidCastException on any other element type.
                        ArrayList cntData = (ArrayList)ent.Value;
                        for (int i = 0; i < cntData.Count; i++)
                        {
                            CfgUsKeyboardCommand cls = (CfgUsKeyboardCommand)cntData[i];

                            // Objects are modified in place, so the returned table holds the
                            // changed commands, and reading again only sets the same zeros again.
                            if ((202 == cls.uiName) || (206 == cls.uiName) || (208 == cls.uiName) || (209 == cls.uiName) || (210 == cls.uiName)) // 再生：先頭に戻る　再生：停止　再生：連続再生 - 再生　再生：連続再生 - 先送り　再生：連続再生 - 巻き戻し
                            {
                                cls.uiStorake = 0;
                            }
                        }
                    }
                }

                return cntTable;
            }
        }
        #endregion
    }
}
