/*
 * Describes a generation-2, ButtonType.Keyboard controller whose setup is inherited unchanged by
 * RecMicInfoRM4015, whose constructor is empty. The constructor sets the generation, images and
 * connection type, then runs the two private reset methods. These rebuild the drawing dictionary
 * and the ordered function list from scratch. The layout matches the RM4000 class, except that the
 * F, G and H positions become MOUSE_L, TRACKBALL and MOUSE_R, and the function list trades the
 * extra custom functions for mouse and scroll functions.
 */
using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using System.Collections.Generic;
using System.Drawing;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>録音コントローラ RM-4010 の情報を参照するクラス</summary>
    /// <history version="1.5.1">新規作成</history>
    class RecMicInfoRM4010 : RecMicInfo
    {
        #region コンストラクタ
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public RecMicInfoRM4010()
        {
            //世代
            this.generation = 2;

            //録音コントローラ画像
            this.imgRecMic = Accessor.GetImage("RM4010_4015");
            // Because RecMicInfoRM4015 adds nothing to its constructor, this base constructor also
            // runs for it and loads these same two images.
            this.imgHitMask = Accessor.GetImage("RM4010_4015_HitMask");

            //録音コントローラ接続方式
            this.buttonType = ButtonType.Keyboard;

            //実行ボタンの描画情報
            ResetButtonDrawInfoDictionaries();

            //サポートされる機能順序のリスト
            ResetSupportedFunctionIdList();
        }
        #endregion

        #region ボタンから機能設定
        /// <summary>
        /// ボタンの描画情報をリセットします。
        /// </summary>
        private void ResetButtonDrawInfoDictionaries()
        {
            //初期化
            this.dicButtonDrawInfo = new Dictionary<PhysicalButtonID, ButtonDrawInfo>();

            //実行ボタンを追加する
            AddButtonDrawInfo(PhysicalButtonID.REC, Color.FromArgb(0x22, 0xB1, 0x4C), new Point(62, 122), Accessor.GetImage("RecMic2Parts0034"), null);
            // REC and PLAY keep separate points, (62, 122) and (62, 153), and pass null as the
            // second image, as every call here does.
            AddButtonDrawInfo(PhysicalButtonID.PLAY, Color.FromArgb(0x00, 0xA2, 0xE8), new Point(62, 153), Accessor.GetImage("RecMic2Parts0037"), null);
            // NEW (32, 104), INSERT (90, 104) and INDEX (62, 104) share one row.
            AddButtonDrawInfo(PhysicalButtonID.NEW, Color.FromArgb(0x88, 0x00, 0x15), new Point(32, 104), Accessor.GetImage("RecMic2Parts0031"), null);
            AddButtonDrawInfo(PhysicalButtonID.INSERT, Color.FromArgb(0xA3, 0x49, 0xA4), new Point(90, 104), Accessor.GetImage("RecMic2Parts0033"), null);
            AddButtonDrawInfo(PhysicalButtonID.INDEX, Color.FromArgb(0xFF, 0x7F, 0x27), new Point(62, 104), Accessor.GetImage("RecMic2Parts0032"), null);
            // REW and FF sit at y = 127, on either side of REC.
            AddButtonDrawInfo(PhysicalButtonID.REW, Color.FromArgb(0xED, 0x1C, 0x24), new Point(32, 127), Accessor.GetImage("RecMic2Parts0035"), null);
            AddButtonDrawInfo(PhysicalButtonID.FF, Color.FromArgb(0x70, 0x92, 0xBE), new Point(90, 127), Accessor.GetImage("RecMic2Parts0036"), null);
            // MOUSE_L, MOUSE_R and TRACKBALL take the same points and colours that RM4000 gives
            // BUTTON_F, BUTTON_H and BUTTON_G, but use their own images.
            AddButtonDrawInfo(PhysicalButtonID.MOUSE_L, Color.FromArgb(0x99, 0xD9, 0xEA), new Point(32, 193), Accessor.GetImage("RecMic2Parts0048"), null);
            AddButtonDrawInfo(PhysicalButtonID.MOUSE_R, Color.FromArgb(0xB5, 0xE6, 0x1D), new Point(91, 193), Accessor.GetImage("RecMic2Parts0050"), null);
            // TRACKBALL is the only button drawn with black, and it sits one pixel below its
            // neighbours, at (61, 194).
            AddButtonDrawInfo(PhysicalButtonID.TRACKBALL, Color.FromArgb(0x00, 0x00, 0x00), new Point(61, 194), Accessor.GetImage("RecMic2Parts0049"), null);
            // BUTTON_A to BUTTON_E use the same points, colours and images as in RM4000: a
            // two-by-two block at x = 32 and 90, y = 224 and 241, plus E at (169, 209).
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_A, Color.FromArgb(0xFF, 0xC9, 0x0E), new Point(32, 224), Accessor.GetImage("RecMic2Parts0042"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_B, Color.FromArgb(0xFF, 0xAE, 0xC9), new Point(32, 241), Accessor.GetImage("RecMic2Parts0044"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_C, Color.FromArgb(0xB9, 0x7A, 0x57), new Point(90, 224), Accessor.GetImage("RecMic2Parts0043"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_D, Color.FromArgb(0x00, 0xFF, 0xFF), new Point(90, 241), Accessor.GetImage("RecMic2Parts0045"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_E, Color.FromArgb(0xFF, 0x00, 0xFF), new Point(169, 209), Accessor.GetImage("RecMic2Parts0041"), null);
        }

        /// <summary>
        /// サポートされている機能ボタンIDリストをリセットします。
        /// </summary>
        private void ResetSupportedFunctionIdList()
        {
            //初期化
            this.lstSupportedFunctionIds = new List<FunctionButtonID>();

            //サポートされている機能を追加する
            //番号規則は好きにして良いみたい
            lstSupportedFunctionIds.Add(FunctionButtonID.NEW);
            // Each Add appends to the list just created, so this call order is the order the list
            // keeps.
            lstSupportedFunctionIds.Add(FunctionButtonID.INSERT_REC);
            lstSupportedFunctionIds.Add(FunctionButtonID.REC);
            lstSupportedFunctionIds.Add(FunctionButtonID.PLAY);
            lstSupportedFunctionIds.Add(FunctionButtonID.INDEX);
            lstSupportedFunctionIds.Add(FunctionButtonID.REW);
            lstSupportedFunctionIds.Add(FunctionButtonID.FF);
            lstSupportedFunctionIds.Add(FunctionButtonID.VOLUME_DOWN);
            lstSupportedFunctionIds.Add(FunctionButtonID.VOLUME_UP);
            // MouseL, MouseR and MouseWheel stand where RM4000 lists CUSTOM_F to CUSTOM_H; they
            // are FunctionButtonID values, separate from the PhysicalButtonID mouse entries above.
            lstSupportedFunctionIds.Add(FunctionButtonID.MouseL);
            lstSupportedFunctionIds.Add(FunctionButtonID.MouseR);
            lstSupportedFunctionIds.Add(FunctionButtonID.MouseWheel);
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_A);
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_B);
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_C);
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_D);
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_E);
            lstSupportedFunctionIds.Add(FunctionButtonID.MUTE);
            // Among these classes, only this model's list includes ScrollUp and ScrollDown.
            lstSupportedFunctionIds.Add(FunctionButtonID.ScrollUp);
            lstSupportedFunctionIds.Add(FunctionButtonID.ScrollDown);
            // Disable is again last, here as the 21st entry.
            lstSupportedFunctionIds.Add(FunctionButtonID.Disable);
        }
        #endregion
    }
}
