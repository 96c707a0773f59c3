/*
 * Extends the desktop dictation page with two date values hidden from the grid, a browsable
 * override of the original location, and a read-only Document value. Document is built from the
 * dictation's linked file or, failing that, from its VRWorkDoc.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

using DSS.UtilityLib;
using DSS.DictationLib;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.Property
{
    /// <summary>
    /// DictationファイルのProperty情報を扱うクラス(SR-Common用）
    /// </summary>
    public class DictationPropertyPageForDMSRCommon : DictationPropertyPageForDM
    {
        /// <summary>
        /// 除去日時プロパティ
        /// </summary>
        [Browsable(false)]
        public DateTime DeleteDate { set; get; }

        /// <summary>
        /// Backup日時プロパティ
        /// </summary>
        [Browsable(false)]
        public DateTime BackupDate { set; get; }

        /// <summary>
        /// 原稿場所プロパティ
        /// </summary>
        /// <remarks>
        /// プロパティパネルに「参照」を表示する為に、ReadOnly属性を付加する
        /// </remarks>
        [Browsable(true)]
        public override string OriginalLocation { get { return base.OriginalLocation; } }

        /// <summary>
        /// Document名ロケーションプロパティ
        /// </summary>
        [
        ResourceCategory(Res.Id.SRCommonPropertyReference),
        ResourceDescription(Res.Id.DocumentDictationDescription),
        Browsable(true), ReadOnly(true),
        ColumnType(GeneralDataGridView.ColumnType.Document)
        ]
        public string Document
        {
            get
            {
                // The link path wins when present; a null, empty or all-space link path, for
                // example "   ", falls back to VRWorkDoc before formatting.
                string value = dictation.LinkFilePath;
                if (string.IsNullOrWhiteSpace(value))
                {
                    value = dictation.VRWorkDoc;
                }
                // The chosen path, possibly still empty, is passed to the grid helper for
                // formatting.
                return GeneralDataGridView.GetDocumentString(value);
            }
        }
    }
}
