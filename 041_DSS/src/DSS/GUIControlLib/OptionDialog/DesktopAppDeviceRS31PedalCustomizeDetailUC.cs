/*
 * Lets the user assign a command to each of the four pedals (top, left, right, center) of a foot
 * switch and saves the choices into the device's option settings. SetEachProfileSettings calls
 * SetControls, which fills the four command combo boxes, hides the sub-setting boxes and draws the
 * device image. LoadOptions then finds the pedal element in the cached device, selects either the
 * stored command or a default based on the destination code, and sets the group's lock state. Each
 * command change updates that pedal's sub-setting box, and a sub-setting change calls
 * WriteBackOptions, which copies every selection back into the element and saves the device. The
 * _blnDataLoading flag stops write-back while values are set by code, and the element and its
 * hashtable key stay null until LoadOptions has found them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DSS.GUIResourceLib;
using DSS.GUIControlLib;
using DSS.GUIControlLib.OptionDialog;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// RS-31のフットスイッチペダルカスタマイズ詳細を操作するコントロールクラス
    /// </summary>
    public partial class DesktopAppDeviceRS31PedalCustomizeDetailUC : DesktopAppDeviceFootSwitchPedalCustomizeDetailUC
    {
        //--------------------------------------------------------------------------------
        //   メンバー変数
        //--------------------------------------------------------------------------------
        private const uint PEDAL_CUSTOM_INITIAL_VALUE = 2147483647u;   //  ペダル設定値の未設定値
        /// <summary>
        /// Set only by LoadOptions. While it is null, WriteBackOptions returns false, and the
        /// selection handlers pass empty sub-setting strings.
        /// </summary>
        private CfgDvElmtPedalCustomForRS31 _objCfgDvElmtPedalCustom = null;    //  ペダルカスタマイズ情報
        /// <summary>
        /// WriteBackOptions stores the edited element back under this same key, so it replaces the
        /// existing entry instead of adding a second one.
        /// </summary>
        private string _strHashtableKey;                            //  ElementType202のハッシュテーブル登録キー
        /// <summary>
        /// Filled in SetControls. The default branches of LoadOptions call Equals on it, so
        /// SetControls has to run before LoadOptions reaches any unset pedal.
        /// </summary>
        private string _destinationCode;

        #region メソッド

        #region 初期化処理

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DesktopAppDeviceRS31PedalCustomizeDetailUC()
        {
            // Texts, command lists and the image are added later by SetControls through
            // SetEachProfileSettings, not here.
            InitializeComponent();
        }

        /// <summary>
        /// フットスイッチの画像を返す
        /// </summary>
        /// <returns></returns>
        protected override Image GetGeneralFootSwitchImage()
        {
            // Resource key for the general image. SetControls scales the image returned by
            // GetFootSwitchImage to the picture box size.
            return DSS.GUIResourceLib.Accessor.GetImage("MM_RS31_withLabel");
        }

        /// <summary>
        /// フットスイッチの画像を返す（ドイツとオーストラリア）
        /// </summary>
        /// <returns></returns>
        protected override Image GetDeuFootSwitchImage()
        {
            return DSS.GUIResourceLib.Accessor.GetImage("MM_RS31_withLabelDEU");
        }

        /// <summary>
        /// コントロール表示文字列セット
        /// </summary>
        private void SetControls()
        {
            _grpPedalCustomize.Text = Glossary.GetString(1740);                                 //  1740：ペダル割当て

            lblTop.Text = Glossary.GetString(2356) + Glossary.GetString(2252);     //  2356：TOP： / 2252：ペダルの種類 :
            lblLeft.Text = Glossary.GetString(2357) + Glossary.GetString(2252);     //  2357：LEFT： / 2252：ペダルの種類 :
            lblRight.Text = Glossary.GetString(2358) + Glossary.GetString(2252);     //  2358：RIGHT： / 2252：ペダルの種類 :
            lblCenter.Text = Glossary.GetString(2359) + Glossary.GetString(2252);     //  2359：CENTER： / 2252：ペダルの種類 :

            // 再生/停止ペダルのペダルコマンド選択用のベースリスト作成
            List<PedalCommandItem> pedalCommandBaseList = new List<PedalCommandItem>();
            // The order of these adds sets the order of items in all four pedal combo boxes. Items
            // are picked by CommandId through ValueMember, so a new command can go anywhere in the
            // list without changing stored values.
            pedalCommandBaseList.Add(
                new PedalCommandItem()
                {
                    CommandName = Glossary.GetString(1757),          //  1757：短戻し
                    CommandId = CommonMethods.PedalCommand.Rew
                });
            pedalCommandBaseList.Add(
                new PedalCommandItem()
                {
                    CommandName = Glossary.GetString(1692),          //  1692：早送り
                    CommandId = CommonMethods.PedalCommand.FF
                });
            pedalCommandBaseList.Add(
                new PedalCommandItem()
                {
                    CommandName = Glossary.GetString(1885),          //  1885：再生/停止（トグル）
                    CommandId = CommonMethods.PedalCommand.PlayStop
                });
            pedalCommandBaseList.Add(
                new PedalCommandItem()
                {
                    CommandName = Glossary.GetString(2115),          //  2115：無効
                    CommandId = CommonMethods.PedalCommand.Disable
                });
            pedalCommandBaseList.Add(
                new PedalCommandItem()
                {
                    CommandName = Glossary.GetString(2116),          //  2116：インデックス挿入
                    CommandId = CommonMethods.PedalCommand.Index
                });
            pedalCommandBaseList.Add(
                new PedalCommandItem()
                {
                    CommandName = Glossary.GetString(2351),          //  2351：コメント挿入
                    CommandId = CommonMethods.PedalCommand.Comment
                });
            pedalCommandBaseList.Add(
                new PedalCommandItem()
                {
                    CommandName = Glossary.GetString(2342),          //  2342：EOF/BOF検索
                    CommandId = CommonMethods.PedalCommand.EofBof
                });
            pedalCommandBaseList.Add(
                new PedalCommandItem()
                {
                    CommandName = Glossary.GetString(2353),          //  2353：音声ファイルを終了
                    CommandId = CommonMethods.PedalCommand.FinishTranscription
                });
            pedalCommandBaseList.Add(
                new PedalCommandItem()
                {
                    CommandName = Glossary.GetString(2354),          //  2354：スピードコントロール
                    CommandId = CommonMethods.PedalCommand.SpeedControl
                });
            pedalCommandBaseList.Add(
                new PedalCommandItem()
                {
                    CommandName = Glossary.GetString(2355),          //  2355：雑音除去
                    CommandId = CommonMethods.PedalCommand.NoiseCancel
                });

            // 各フットスイッチペダルにベースリストをコピーして登録
            List<PedalCommandItem> pedalCommandInputList = new List<PedalCommandItem>();
            // Each combo box gets its own list. If they all shared one list as DataSource, they
            // would share one binding position in the form's binding context, and choosing a
            // command on one pedal would change all of them. The item objects themselves are still
            // shared.
            pedalCommandInputList.AddRange(pedalCommandBaseList);
            cboTop.DisplayMember = "CommandName";
            cboTop.ValueMember = "CommandId";
            cboTop.DataSource = pedalCommandInputList;

            pedalCommandInputList = new List<PedalCommandItem>();
            pedalCommandInputList.AddRange(pedalCommandBaseList);
            cboLeft.DisplayMember = "CommandName";
            cboLeft.ValueMember = "CommandId";
            cboLeft.DataSource = pedalCommandInputList;

            pedalCommandInputList = new List<PedalCommandItem>();
            pedalCommandInputList.AddRange(pedalCommandBaseList);
            cboRight.DisplayMember = "CommandName";
            cboRight.ValueMember = "CommandId";
            cboRight.DataSource = pedalCommandInputList;

            pedalCommandInputList = new List<PedalCommandItem>();
            pedalCommandInputList.AddRange(pedalCommandBaseList);
            cboCenter.DisplayMember = "CommandName";
            cboCenter.ValueMember = "CommandId";
            cboCenter.DataSource = pedalCommandInputList;

            // The sub-setting boxes stay hidden and disabled until a pedal's selection handler
            // passes them to SetSubFunctionComboBox.
            cboTopSub.Enabled = false;
            cboTopSub.Visible = false;
            cboLeftSub.Enabled = false;
            cboLeftSub.Visible = false;
            cboRightSub.Enabled = false;
            cboRightSub.Visible = false;
            cboCenterSub.Enabled = false;
            cboCenterSub.Visible = false;

            // While this flag is set, cboSub_SelectedIndexChanged skips WriteBackOptions.
            _blnDataLoading = true;

            // 仕向地コード取得
            CommonMethods.GetDestinationCode(out _destinationCode);

            // 画像セット
            Bitmap imageFromMemory = new Bitmap(this.GetFootSwitchImage(), this.pctDeviceImage.Size);
            this.pctDeviceImage.Image = imageFromMemory;


            _blnDataLoading = false;
        }

        #endregion

        #region オーバーライドメソッド

        /// <summary>
        /// OptionManagerへの書き戻し
        /// </summary>
        /// <returns>OptionManagerへの書き戻しに成功した場合はtrue、失敗した場合はfalse</returns>
        public override bool WriteBackOptions()
        {
            // This is returned unchanged when there is no cached device or LoadOptions found no
            // pedal element, so nothing gets written.
            bool blnWritebackOmSuccess = false;

            if (cacheDevice == null || _objCfgDvElmtPedalCustom == null)
                return blnWritebackOmSuccess;

            // The base class settings are written first. The pedal values are copied only if that
            // succeeds.
            blnWritebackOmSuccess = base.WriteBackOptions();
            if (blnWritebackOmSuccess)
            {
                #region ペダルカスタマイズの設定変更内容をキャッシュデバイスに反映
                // The selected command is stored as its numeric code. Its sub value is written
                // only for SpeedControl or NoiseCancel, so choosing another command keeps any
                // earlier sub values in the element.
                _objCfgDvElmtPedalCustom.PedalCustomizeTop = (uint)(int)cboTop.SelectedValue;
                if ((CommonMethods.PedalCommand)cboTop.SelectedValue == CommonMethods.PedalCommand.SpeedControl)
                {
                    string strTopSpeedControl = (string)cboTopSub.SelectedItem;
                    // The speed text goes through TrimPercentText before it is stored, while the
                    // noise-cancel text is stored exactly as shown in the box.
                    _objCfgDvElmtPedalCustom.PedalCustomTopSpeedControl = TrimPercentText(strTopSpeedControl);
                }
                else if ((CommonMethods.PedalCommand)cboTop.SelectedValue == CommonMethods.PedalCommand.NoiseCancel)
                {
                    _objCfgDvElmtPedalCustom.PedalCustomTopNoiseCancel = (string)cboTopSub.SelectedItem;
                }

                // Same pattern for the left pedal and its sub-setting box.
                _objCfgDvElmtPedalCustom.PedalCustomizeLeft = (uint)(int)cboLeft.SelectedValue;
                if ((CommonMethods.PedalCommand)cboLeft.SelectedValue == CommonMethods.PedalCommand.SpeedControl)
                {
                    string strLeftSpeedControl = (string)cboLeftSub.SelectedItem;
                    _objCfgDvElmtPedalCustom.PedalCustomLeftSpeedControl = TrimPercentText(strLeftSpeedControl);
                }
                else if ((CommonMethods.PedalCommand)cboLeft.SelectedValue == CommonMethods.PedalCommand.NoiseCancel)
                {
                    _objCfgDvElmtPedalCustom.PedalCustomLeftNoiseCancel = (string)cboLeftSub.SelectedItem;
                }

                // Same pattern for the right pedal.
                _objCfgDvElmtPedalCustom.PedalCustomizeRight = (uint)(int)cboRight.SelectedValue;
                if ((CommonMethods.PedalCommand)cboRight.SelectedValue == CommonMethods.PedalCommand.SpeedControl)
                {
                    string strRightSpeedControl = (string)cboRightSub.SelectedItem;
                    _objCfgDvElmtPedalCustom.PedalCustomRightSpeedControl = TrimPercentText(strRightSpeedControl);
                }
                else if ((CommonMethods.PedalCommand)cboRight.SelectedValue == CommonMethods.PedalCommand.NoiseCancel)
                {
                    _objCfgDvElmtPedalCustom.PedalCustomRightNoiseCancel = (string)cboRightSub.SelectedItem;
                }

                // Same pattern for the center pedal.
                _objCfgDvElmtPedalCustom.PedalCustomizeCenter = (uint)(int)cboCenter.SelectedValue;
                if ((CommonMethods.PedalCommand)cboCenter.SelectedValue == CommonMethods.PedalCommand.SpeedControl)
                {
                    string strCenterSpeedControl = (string)cboCenterSub.SelectedItem;
                    _objCfgDvElmtPedalCustom.PedalCustomCenterSpeedControl = TrimPercentText(strCenterSpeedControl);
                }
                else if ((CommonMethods.PedalCommand)cboCenter.SelectedValue == CommonMethods.PedalCommand.NoiseCancel)
                {
                    _objCfgDvElmtPedalCustom.PedalCustomCenterNoiseCancel = (string)cboCenterSub.SelectedItem;
                }

                // The changed element goes back into the device's element table under the key
                // found in LoadOptions, and the table is assigned back to the cached device before
                // it is saved.
                Hashtable hsElm = cacheDevice.hstElementList;
                hsElm[_strHashtableKey] = _objCfgDvElmtPedalCustom;
                cacheDevice.hstElementList = hsElm;

                // The final result becomes false if SetCfgDvDevice returns anything other than
                // SUCCESS, even when the base write-back worked.
                blnWritebackOmSuccess = (((IOptionManager)CacheOptionManager).SetCfgDvDevice(cacheDevice) == Return.SUCCESS);
                #endregion
            }

            return blnWritebackOmSuccess;
        }

        /// <summary>
        /// デバイス機種ごとのペダルカスタマイズ詳細UCの設定を行うメソッド
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            // Besides the display texts, SetControls also fills the combo boxes, reads the
            // destination code and draws the image.
            SetControls(); // コントロール表示文字列セット
        }

        /// <summary>
        /// ユーザー画面のオプション情報を取得し、サブコントロールに表示する
        /// </summary>
        protected override void LoadOptions()
        {
            // Without a cached device, neither this control's values nor base.LoadOptions are
            // loaded.
            if (cacheDevice == null)
                return;

            // Suppresses write-back from the sub-setting boxes while the selections below are set
            // by code. The command handlers still run and rebuild each sub-setting box.
            _blnDataLoading = true;

            // ペダルカスタマイズ情報を取得
            foreach (DictionaryEntry de in cacheDevice.hstElementList)
            {
                // Only an exact type match counts, and the first match wins because of the break.
                // Any later element of the same type is ignored.
                if (de.Value.GetType() == typeof(CfgDvElmtPedalCustomForRS31))
                {
                    _objCfgDvElmtPedalCustom = (CfgDvElmtPedalCustomForRS31)de.Value;
                    _strHashtableKey = de.Key.ToString();
                    break;
                }
            }

            // 設定の読み込み
            if (_objCfgDvElmtPedalCustom != null)
            {
                // TOP
                uint u = _objCfgDvElmtPedalCustom.PedalCustomizeTop;
                // An unset pedal gets a default based on destination. With every pedal unset, "4"
                // gives top SpeedControl, left FF, right Rew, center PlayStop. "6" and any other
                // code give top FF, left Rew, right PlayStop, center Disable.
                if (u != PEDAL_CUSTOM_INITIAL_VALUE) //  設定値があれば
                    cboTop.SelectedValue = (CommonMethods.PedalCommand)u;
                else
                {
                    // 設定値がなければデフォルト値を設定する
                    // 国内仕向地の場合は、スピード設定
                    if (_destinationCode.Equals("4"))
                    {
                        cboTop.SelectedValue = CommonMethods.PedalCommand.SpeedControl;
                    }
                    // 北米仕向地の場合は、FF
                    else if (_destinationCode.Equals("6"))
                    {
                        cboTop.SelectedValue = CommonMethods.PedalCommand.FF;
                    }
                    // それ以外の仕向地の場合は、FF
                    else
                    {
                        cboTop.SelectedValue = CommonMethods.PedalCommand.FF;
                    }
                }
                // Left
                u = _objCfgDvElmtPedalCustom.PedalCustomizeLeft;
                // Same unset check for the left pedal.
                if (u != PEDAL_CUSTOM_INITIAL_VALUE) //  設定値があれば
                    cboLeft.SelectedValue = (CommonMethods.PedalCommand)u;
                else
                {
                    // 設定値がなければデフォルト値を設定する
                    // 国内仕向地の場合は、FF
                    if (_destinationCode.Equals("4"))
                    {
                        cboLeft.SelectedValue = CommonMethods.PedalCommand.FF;
                    }
                    // 北米仕向地の場合は、SRW
                    else if (_destinationCode.Equals("6"))
                    {
                        cboLeft.SelectedValue = CommonMethods.PedalCommand.Rew;
                    }
                    // それ以外の仕向地の場合は、SRW
                    else
                    {
                        cboLeft.SelectedValue = CommonMethods.PedalCommand.Rew;
                    }
                }
                // Right
                u = _objCfgDvElmtPedalCustom.PedalCustomizeRight;
                // Same unset check for the right pedal.
                if (u != PEDAL_CUSTOM_INITIAL_VALUE) //  設定値があれば
                    cboRight.SelectedValue = (CommonMethods.PedalCommand)u;
                else
                {
                    // 設定値がなければデフォルト値を設定する
                    // 国内仕向地の場合は、SRW
                    if (_destinationCode.Equals("4"))
                    {
                        cboRight.SelectedValue = CommonMethods.PedalCommand.Rew;
                    }
                    // 北米仕向地の場合は、Play/stop
                    else if (_destinationCode.Equals("6"))
                    {
                        cboRight.SelectedValue = CommonMethods.PedalCommand.PlayStop;
                    }
                    // それ以外の仕向地の場合は、Play/stop
                    else
                    {
                        cboRight.SelectedValue = CommonMethods.PedalCommand.PlayStop;
                    }
                }
                // Center
                u = _objCfgDvElmtPedalCustom.PedalCustomizeCenter;
                // Same unset check for the center pedal.
                if (u != PEDAL_CUSTOM_INITIAL_VALUE) //  設定値があれば
                    cboCenter.SelectedValue = (CommonMethods.PedalCommand)u;
                else
                {
                    // 設定値がなければデフォルト値を設定する
                    // 国内仕向地の場合は、Play/stop
                    if (_destinationCode.Equals("4"))
                    {
                        cboCenter.SelectedValue = CommonMethods.PedalCommand.PlayStop;
                    }
                    // 北米仕向地の場合は、Disable
                    else if (_destinationCode.Equals("6"))
                    {
                        cboCenter.SelectedValue = CommonMethods.PedalCommand.Disable;
                    }
                    // それ以外の仕向地の場合は、Disable
                    else
                    {
                        cboCenter.SelectedValue = CommonMethods.PedalCommand.Disable;
                    }
                }


                // Locks or unlocks the group box from the element's group and user values, using
                // the base class rule.
                _grpPedalCustomize.ControlLocked = base.GetLockCondition(_objCfgDvElmtPedalCustom.PedalCustomizeGroup, _objCfgDvElmtPedalCustom.PedalCustomizeUser);
            }
            else
            {
                // In this case the combo boxes keep their earlier selections, and WriteBackOptions
                // returns false because the element is still null.
                Log.Output(Log.LogType.Error, "DeviceFootSwitchRS31PedalCustomizeDetailUC", "LoadOptions",
                    "OptionManagerにDevice/RS-31/ElementType=202のXML情報がない");
            }

            // The flag is cleared before base.LoadOptions runs, so sub-setting changes made from
            // then on write back again.
            _blnDataLoading = false;

            base.LoadOptions();
        }

        #endregion

        #endregion

        /// <summary>
        /// Public entry point that runs this control's LoadOptions from outside the class.
        /// </summary>
        public override void CallLoadOptions()
        {
            LoadOptions();
        }

        #region イベント

        /// <summary>
        /// Top選択時
        /// </summary>
        private void cboTop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Empty strings are passed to the sub-setting box when no element is loaded yet, for
            // example when a selection changes before LoadOptions has run.
            string speedControl = string.Empty;
            string noiseCancel = string.Empty;
            if (_objCfgDvElmtPedalCustom != null)
            {
                speedControl = _objCfgDvElmtPedalCustom.PedalCustomTopSpeedControl;
                noiseCancel = _objCfgDvElmtPedalCustom.PedalCustomTopNoiseCancel;
            }

            // Gives SetSubFunctionComboBox the top pedal's chosen command and its stored speed and
            // noise-cancel values, so the sub-setting box can be filled for that command.
            SetSubFunctionComboBox((CommonMethods.PedalCommand)cboTop.SelectedValue,
                cboTopSub, speedControl, noiseCancel);

            // ApplySetting runs after every command change. The command itself is saved only by a
            // later WriteBackOptions.
            ApplySetting();
        }

        /// <summary>
        /// LEFT選択時
        /// </summary>
        private void cboLeft_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same as the top handler, but uses the left pedal's stored sub values.
            string speedControl = string.Empty;
            string noiseCancel = string.Empty;
            if (_objCfgDvElmtPedalCustom != null)
            {
                speedControl = _objCfgDvElmtPedalCustom.PedalCustomLeftSpeedControl;
                noiseCancel = _objCfgDvElmtPedalCustom.PedalCustomLeftNoiseCancel;
            }

            SetSubFunctionComboBox((CommonMethods.PedalCommand)cboLeft.SelectedValue,
                cboLeftSub, speedControl, noiseCancel);

            ApplySetting();
        }

        /// <summary>
        /// RIGHT選択時
        /// </summary>
        private void cboRight_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same as the top handler, but uses the right pedal's stored sub values.
            string speedControl = string.Empty;
            string noiseCancel = string.Empty;
            if (_objCfgDvElmtPedalCustom != null)
            {
                speedControl = _objCfgDvElmtPedalCustom.PedalCustomRightSpeedControl;
                noiseCancel = _objCfgDvElmtPedalCustom.PedalCustomRightNoiseCancel;
            }

            SetSubFunctionComboBox((CommonMethods.PedalCommand)cboRight.SelectedValue,
                cboRightSub, speedControl, noiseCancel);

            ApplySetting();
        }

        /// <summary>
        /// CENTER選択時
        /// </summary>
        private void cboCenter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same as the top handler, but uses the center pedal's stored sub values.
            string speedControl = string.Empty;
            string noiseCancel = string.Empty;
            if (_objCfgDvElmtPedalCustom != null)
            {
                speedControl = _objCfgDvElmtPedalCustom.PedalCustomCenterSpeedControl;
                noiseCancel = _objCfgDvElmtPedalCustom.PedalCustomCenterNoiseCancel;
            }

            SetSubFunctionComboBox((CommonMethods.PedalCommand)cboCenter.SelectedValue,
                cboCenterSub, speedControl, noiseCancel);

            ApplySetting();
        }

        /// <summary>
        /// All four sub-setting boxes share this handler. Outside loading, a change saves every
        /// pedal at once through WriteBackOptions, including any command changes made before it.
        /// </summary>
        private void cboSub_SelectedIndexChanged(object sender, EventArgs e)
        {
            // データロード中は書き戻しをスキップ
            if (!_blnDataLoading)
                this.WriteBackOptions();

            // ApplySetting runs whether or not a write-back took place.
            ApplySetting();
        }
        #endregion
    }
}
