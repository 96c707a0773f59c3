/*
 * Saves one device element to a standalone XML file and loads such files back into the option
 * manager for a fixed set of device names. Saving wraps the device XML in a Device/DeviceList
 * root. Before that it trims a template application list to entries whose path contains the given
 * sub-category, and it empties the device's element table down to the one element being saved.
 * Loading walks every Device/DeviceList/Device node and skips names outside the list built in the
 * constructor. Each element is then either added through CreateSettingElement or merged into the
 * existing element with MergeApplicationControlSetting, and the device is handed back with
 * SetCfgDvDevice.
 */
using DSS.GUIResourceLib;
using OptionManagement;
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Xml;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// ダイレクトレック用環境設定ファイル入出力クラス
    /// </summary>
    public class DirectrecSettingFile
    {
        #region private定数定義
        //**********************************************************
        //* 定数定義
        //**********************************************************
        /// <summary>
        /// 機器情報要素定数
        /// </summary>
        private const string cDEVICE = "Device";
        /// <summary>
        /// 機器リスト要素定数
        /// </summary>
        private const string cDEVICELIST = "DeviceList";
        
        /// <summary>
        /// 機器情報要素パス定数
        /// </summary>
        private const string cDEVICE_LIST_XPATH = "Device/DeviceList/Device";
        /// <summary>
        /// 機器エレメント要素パス定数
        /// </summary>
        private const string cDEVICE_ELEMENT_XPATH = "Device/DeviceList/Device/ElementList/Element";
        /// <summary>
        /// 機器エレメントリスト要素パス定数
        /// </summary>
        private const string cDEVICE_ELEMENTLIST_XPATH = "Device/DeviceList/Device/ElementList";
        /// <summary>
        /// 機器エレメントタイプ属性XPath
        /// </summary>
        private const string cDEVICE_ELEMENT_TYPE_XPATH = "@type";
        /// <summary>
        /// 機器エレメントID属性XPath
        /// </summary>
        private const string cDEVICE_ELEMENT_ID_XPATH = "@id";
        #endregion

        #region privateメンバ変数
        /// <summary>
        /// 対象機器名リスト
        /// </summary>
        private string[] _targetDeviceNameList;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DirectrecSettingFile()
        {
            // 対象機器リスト
            this._targetDeviceNameList = new string[]
            {
                Glossary.GetString(2265),
                Glossary.GetString(2266),
                Glossary.GetString(2267),
                Glossary.GetString(2268),
                Glossary.GetString(2505),
                Glossary.GetString(2506),
                Glossary.GetString(2507),
                Glossary.GetString(2508),
                Glossary.GetString(2509),
            };
        }
        #endregion

        #region privateメソッド
        /// <summary>
        /// エレメント生成
        /// </summary>
        /// <param name="objCfgDvDevice">デバイスオブジェクト</param>
        /// <param name="objCfgDvElement">エレメントオブジェクト</param>
        private void CreateSettingElement(ref OptionManagement.CfgDvDevice objCfgDvDevice, OptionManagement.CfgDvElement objCfgDvElement)
        {
            // 機器設定ハッシュテーブル設定
            Hashtable hstTable = objCfgDvDevice.hstElementList;

            // 新規登録
            // 機器タイプ判定
            uint uiType = objCfgDvElement.uiType;
            // The hashtable key is the element id written as a decimal string.
            string strKey = objCfgDvElement.uiId.ToString();
            // Only type 303 produces a stored element. Every other type falls through to default
            // and is ignored, so a non-303 element that is in a loaded file but not in the option
            // manager is dropped without error.
            switch (uiType)
            {
                // ダイレクトレック
                case 303:
                    // The cast to XmlData throws InvalidCastException if the element does not
                    // derive from it. The stored object is a new instance built from that XML, not
                    // the source element itself.
                    OptionManagement.CfgDvElmtDRDirectrec DtreElm = new CfgDvElmtDRDirectrec(((XmlData)objCfgDvElement).XML);
                    // The indexer adds or replaces, so an entry already under this id is
                    // overwritten instead of raising the duplicate-key error that Hashtable.Add
                    // would.
                    hstTable[strKey] = DtreElm;
                    break;
                default:
                    break;
            }

            // The table is stored back through the property after the edit, as after every table
            // change in this class.
            objCfgDvDevice.hstElementList = hstTable;
        }
        #endregion

        #region publicメソッド
        /// <summary>
        /// デバイスエレメント情報出力
        /// </summary>
        /// <param name="strFileName">書き出し先file名</param>
        /// <returns>出力結果(True:成功、False:失敗)</returns>
        public bool SaveDeviceSettingElement(string strFileName, string strSubCategoryName, OptionManagement.CfgDvDevice objCfgDvDevice, OptionManagement.CfgDvElement objCfgDvElement)
        {
            // XML Document生成
            XmlDocument objDoc = new XmlDocument();

            // XMLDocument宣言出力
            XmlDeclaration xmlDecl = objDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            // The declaration is appended before the root element because XmlDocument accepts it
            // only as the first node.
            objDoc.AppendChild(xmlDecl);

            // deviceノード
            XmlNode xmlDeviceNode = objDoc.CreateNode(XmlNodeType.Element, cDEVICE, "");
            // elementlistノード
            XmlNode xmlElementListNode = objDoc.CreateNode(XmlNodeType.Element, cDEVICELIST, "");
            // DeviceList stays empty until its InnerXml is replaced by the device XML at the end.
            // The file therefore reads Device/DeviceList/<device XML root>, which
            // LoadDeviceSettingElement finds only if that root is named Device.
            xmlDeviceNode.AppendChild(xmlElementListNode);

            // ルート要素作成
            objDoc.AppendChild(xmlDeviceNode);

            // ダイレクトレックの場合、要素の中からテンプレートアプリケーションのみを抽出して
            // リストに追加する
            if (objCfgDvElement is CfgDvElmtDRTemplateApp)
            {
                // テンプレートアプリケーションを取得
                OptionManagement.CfgDvElmtDRTemplateApp objTemplateApp = (OptionManagement.CfgDvElmtDRTemplateApp)objCfgDvElement;
                // Indexes are collected first and removed afterwards because an ArrayList cannot
                // change while foreach enumerates it; removing inside the loop would throw
                // InvalidOperationException.
                ArrayList arrRemoveTarget = new ArrayList();
                int iLocation = 0;
                foreach (CfgDvTemplateApplication objTemplate in objTemplateApp.arrTemplateApplicationList)
                {
                    // 保存対象外だった場合（サブカテゴリ名が含まれない）
                    if (!objTemplate.strApplicationPath.Contains(strSubCategoryName))
                    {
                        // A path is kept only when it contains strSubCategoryName as an ordinal,
                        // case-sensitive substring. An empty sub-category name matches every path
                        // and keeps them all, and a null one makes Contains throw.
                        arrRemoveTarget.Add(iLocation);
                    }
                    iLocation++;
                }
                // 保存対象外の要素を除去
                ArrayList newList = objTemplateApp.arrTemplateApplicationList;
                // Removal runs from the highest index down so that earlier removals don't shift
                // later targets. Example: [a, b, c] with b and c rejected gives indexes [1, 2];
                // removing 2 then 1 leaves [a]. Ascending order would remove b, leave [a, c], then
                // fail on index 2.
                for (int i = arrRemoveTarget.Count - 1; i >= 0; i--)
                {
                    newList.RemoveAt((int)arrRemoveTarget[i]);
                }
                // If filtering leaves nothing, the next line returns false before any file is
                // written, so an existing file at strFileName is left as it was.
                objTemplateApp.arrTemplateApplicationList = newList;

                // 要素0の場合はスキップ
                if (objTemplateApp.arrTemplateApplicationList.Count == 0) return false;

                // 上書き
                objCfgDvElement = objTemplateApp;
            }

            // エレメント追加
            // 機器設定ハッシュテーブル取得
            Hashtable hstTable = objCfgDvDevice.hstElementList;

            // エレメント格納
            hstTable.Clear();
            // The table was just cleared, so Add cannot hit a duplicate key. The saved device
            // therefore carries only this element, keyed by its id as a decimal string.
            hstTable.Add(objCfgDvElement.uiId.ToString(), objCfgDvElement);
            // 機器設定ハッシュテーブル格納
            objCfgDvDevice.hstElementList= hstTable;

            // 出力
            xmlElementListNode.InnerXml = ((XmlData)objCfgDvDevice).XML.OuterXml;
            // Save overwrites any existing file and lets I/O and path exceptions propagate instead
            // of returning false.
            objDoc.Save(strFileName);

            // True means the file was written; false comes only from a template list filtered down
            // to empty.
            return true;
        }

        /// <summary>
        /// デバイスエレメント情報入力
        /// </summary>
        /// <param name="strFileName">入力file名</param>
        /// <returns>入力結果(True:成功、False:失敗)</returns>
        public bool LoadDeviceSettingElement(string strFileName, OptionManagement.IOptionManager objOptionManager)
        {
            XmlDocument objDoc = new XmlDocument();
            // A missing file or malformed XML throws from Load rather than producing a false
            // result.
            objDoc.Load(strFileName);

            OptionManagement.CfgDvDevice objSrcDvDevice = null;

            // The path is relative to the document node, so it matches only Device elements under
            // a Device root and a DeviceList child, the layout that SaveDeviceSettingElement
            // writes.
            XmlNodeList objNodeList = objDoc.SelectNodes(cDEVICE_LIST_XPATH);
            foreach (XmlNode xmlElem in objNodeList)
            {
                // Each matched node is copied into its own XmlDocument, with the node as root,
                // because CfgDvDevice is constructed from a document.
                XmlDocument objDoc2 = new XmlDocument();
                objDoc2.LoadXml(xmlElem.OuterXml);
                objSrcDvDevice = new CfgDvDevice(objDoc2);

                // The name is checked against the constructor's list by exact, case-sensitive
                // equality; a device not in the list is skipped and does not change the result.
                string strDviceName = objSrcDvDevice.strName;
                if (string.IsNullOrEmpty(strDviceName))
                {
                    // A nameless device aborts the whole load with false. Devices earlier in the
                    // file have already been passed to SetCfgDvDevice, so the import can be partly
                    // applied.
                    return false;
                }

                // 要素の中でマイクに関わるものは無いので、マイク情報の書き換え処理は無し

                // 対象機器かチェック
                if (this._targetDeviceNameList.Contains(strDviceName))
                {
                    OptionManagement.CfgDvDevice objCfgDvDevice = null;
                    // The option manager's current device is the merge target: source elements
                    // only add to or update what it already holds.
                    objOptionManager.GetCfgDvDevice(strDviceName, out objCfgDvDevice);
                    // A device the option manager cannot supply stops the load with false, again
                    // after any earlier devices were applied.
                    if (objCfgDvDevice == null)
                    {
                        // 取得に失敗しているので処理を中断
                        return false;
                    }
                    
                    // 機器設定ハッシュテーブル取得
                    Hashtable hstTable = objCfgDvDevice.hstElementList;

                    // エレメント格納
                    foreach (DictionaryEntry dicItem in objSrcDvDevice.hstElementList)
                    {
                        // Keys are cast to string, matching the decimal-id keys written by this
                        // class; a key of any other type throws InvalidCastException.
                        string strKey = (string)dicItem.Key;
                        OptionManagement.CfgDvElement objSrcElement = (OptionManagement.CfgDvElement)dicItem.Value;
                        // A null lookup means the option manager has no element under this id yet.
                        OptionManagement.CfgDvElement objCfgDvElement = (OptionManagement.CfgDvElement)objCfgDvDevice.hstElementList[strKey];

                        // オプション管理に未設定の情報だった場合
                        if (objCfgDvElement == null)
                        {
                            // 新規追加
                            CreateSettingElement(ref objCfgDvDevice, objSrcElement);
                        }
                        else
                        {
                            // ダイレクトレックで要素がタイプ303の場合
                            if (objSrcElement.uiType == 303)
                            {
                                // ボタン設定なし（UIからの設定変更時のみ存在）の場合は上書きしない
                                if (((OptionManagement.CfgDvElmtDRDirectrec)objSrcElement).arrButtonList.Count != 0)
                                {
                                    // ボタン情報の差し替え
                                    MergeApplicationControlSetting(ref objCfgDvElement, objSrcElement);
                                }
                            }

                            // The existing element, merged or not, is written back under its key.
                            // If the source element is not type 303 or has no buttons, the current
                            // element stays unchanged.
                            hstTable[strKey] = objCfgDvElement;
                        }
                    }

                    // 機器設定ハッシュテーブル格納
                    objCfgDvDevice.hstElementList = hstTable;

                    // オプションセット
                    objOptionManager.SetCfgDvDevice(objCfgDvDevice);
                }
            }

            // True also covers a file with no Device nodes or no target devices, in which case
            // nothing is changed.
            return true;
        }

        /// <summary>
        /// DR用の復元処理
        /// 読み込んだデータ（loadElement）を保存データ（saveElement）にマージし、
        /// 保存データを返却する
        /// </summary>
        private void MergeApplicationControlSetting(ref OptionManagement.CfgDvElement objSaveElement, 
            OptionManagement.CfgDvElement objLoadElement)
        {

            // Either side null leaves the saved element as it is.
            if (objSaveElement == null || objLoadElement == null) return;
            // The type test is exact, so a subclass of CfgDvElmtDRDirectrec on either side also
            // makes the merge do nothing.
            if (objSaveElement.GetType() != typeof(OptionManagement.CfgDvElmtDRDirectrec) ||
                objLoadElement.GetType() != typeof(OptionManagement.CfgDvElmtDRDirectrec)) return;

            ArrayList arrSaveList = ((OptionManagement.CfgDvElmtDRDirectrec)objSaveElement).arrButtonList;
            ArrayList arrLoadList = ((OptionManagement.CfgDvElmtDRDirectrec)objLoadElement).arrButtonList;

            // An empty list on either side leaves the saved buttons unchanged.
            if (arrSaveList.Count == 0 || arrLoadList.Count == 0) return;

            // Only entries already in the saved list can change. A loaded assignment with no
            // counterpart is ignored, so buttons are never added or removed.
            foreach (OptionManagement.CfgDvButtonAssign saveAssign in arrSaveList)
            {
                foreach (OptionManagement.CfgDvButtonAssign loadAssign in arrLoadList)
                {
                    // A match needs the same id, shift and ctrl, plus a non-zero loaded command
                    // and a loaded feature name. Example: saved (id 5, shift 0, ctrl 0, command 1)
                    // and loaded (5, 0, 0, command 7, name set) give saved command 7; a loaded
                    // shift of 1 would not match.
                    if (
                        saveAssign.uiId == loadAssign.uiId
                        && saveAssign.uiShift == loadAssign.uiShift
                        && saveAssign.uiCtrl == loadAssign.uiCtrl
                        && loadAssign.uiCommand != 0  // 値が設定されている場合のみ差し替えを行う
                        && !string.IsNullOrEmpty(loadAssign.strFeatureName)  // 値が設定されている場合のみ差し替えを行う

                        )
                    {
                        // 該当コントローラに関する設定であるので値を上書きする
                        saveAssign.uiCommand = loadAssign.uiCommand;
                        // Member assignment on a foreach variable compiles only for a reference
                        // type, so the change lands on the object held in arrSaveList.
                        saveAssign.strFeatureName = loadAssign.strFeatureName;
                        // The scan stops at the first matching loaded entry, so later duplicates
                        // with the same id, shift and ctrl are never applied.
                        break;
                    }
                }
            }

            ((OptionManagement.CfgDvElmtDRDirectrec)objSaveElement).arrButtonList = arrSaveList;
        }
        #endregion
    }
}
