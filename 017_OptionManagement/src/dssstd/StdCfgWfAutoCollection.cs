/*
 * Fixes the automatic collection settings, with two numeric values chosen by the module type given
 * at construction. The group and user entries read as empty strings, and the rule list reads as a
 * new empty list. For ModuleType.typeTM the activation flag and the folder value read as 1, and
 * for every other module type they read as 0. The module type is only set in the constructor.
 */
using System.Xml;
using System.Collections;

namespace OptionManagement.dssstd
{
    // ユーザー情報クラス
    class StdCfgWfAutoCollection : CfgWfAutoCollection
    {
        private ModuleType _moduleType;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xmlDoc">XMLドキュメント</param>
        public StdCfgWfAutoCollection(XmlDocument xmlDoc, ModuleType uiModelType)
            : base(xmlDoc)
        {
            // The module type is stored so that the two numeric getters below can choose between 0
            // and 1 on each read.
            this._moduleType = uiModelType;
        }

        #region プロパティのオーバロード

        /// <summary>
        /// 自動回収：グループ情報
        /// </summary>
        public override string strAutomaticCollectionGroup
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 自動回収：ユーザー情報
        /// </summary>
        public override string strAutomaticCollectionUser
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 自動回収：自動回収機能を使用する・しない
        /// </summary>
        public override uint uiAutomaticCollectionActivateAutomaticCollectionFunction
        {
            get
            {
                // For example, an instance built with typeTM returns 1 here, and an instance built
                // with any other module type returns 0.
                if (ModuleType.typeTM != this._moduleType)
                {
                    return 0;
                }
                return 1;
            }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 自動回収：自動回収用フォルダ
        /// </summary>
        public override uint uiAutomaticCollectionFunctionValue
        {
            get
            {
                if (ModuleType.typeTM != this._moduleType)
                {
                    return 0;
                }
                return 1;
            }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 自動回収ルール
        /// </summary>
        public override ArrayList cntAutomaticCollectionRuleList
        {
            get
            {
                ArrayList arrDummy = new ArrayList();
                return arrDummy;
            }
            set { /* Dummy */ }
        }
        #endregion
    }
}
