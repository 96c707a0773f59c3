/*
 * Supplies the option dialog with the layout and function set of one recording controller by
 * filling fields inherited from RecMicInfo. The constructor assigns generation 1, the device and
 * hit-mask images and ButtonType.Key1. It then runs two private reset methods, each of which
 * replaces a collection with a fresh one and fills it in order. The drawing entries and the
 * function list match the DR2200 class call for call, except that BARCODE is added to the function
 * list.
 */
using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using System.Collections.Generic;
using System.Drawing;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>録音コントローラ DR-2300 の情報を参照するクラス</summary>
    /// <history version="1.5.1">新規作成</history>
    class RecMicInfoDR2300 : RecMicInfo
    {
        #region コンストラクタ
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public RecMicInfoDR2300()
        {
            //世代
            this.generation = 1;

            //録音コントローラ画像
            this.imgRecMic = Accessor.GetImage("DR2300");
            // Both images are loaded by name through Accessor.GetImage during construction, before
            // any button data exists.
            this.imgHitMask = Accessor.GetImage("DR2300_HitMask");

            //録音コントローラ接続方式
            this.buttonType = ButtonType.Key1;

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
            AddButtonDrawInfo(PhysicalButtonID.REC, Color.FromArgb(0x3F, 0x48, 0xCC), new Point(62, 68), Accessor.GetImage("RecMic1Parts0087"), Accessor.GetImage("RecMic1Parts0083"));
            // STOP, PLAY and REV reuse REC's point (62, 68) and, like REC, pass a second image
            // where every later call passes null.
            AddButtonDrawInfo(PhysicalButtonID.STOP, Color.FromArgb(0x00, 0xA2, 0xE8), new Point(62, 68), Accessor.GetImage("RecMic1Parts0086"), Accessor.GetImage("RecMic1Parts0082"));
            AddButtonDrawInfo(PhysicalButtonID.PLAY, Color.FromArgb(0x22, 0xB1, 0x4C), new Point(62, 68), Accessor.GetImage("RecMic1Parts0085"), Accessor.GetImage("RecMic1Parts0081"));
            AddButtonDrawInfo(PhysicalButtonID.REV, Color.FromArgb(0xFF, 0x7F, 0x27), new Point(62, 68), Accessor.GetImage("RecMic1Parts0084"), Accessor.GetImage("RecMic1Parts0080"));
            // NEW and INSERT open the two side columns at y = 104, with x = 30 on the left and 93
            // on the right.
            AddButtonDrawInfo(PhysicalButtonID.NEW, Color.FromArgb(0x70, 0x92, 0xBE), new Point(30, 104), Accessor.GetImage("RecMic1Parts0068"), null);
            AddButtonDrawInfo(PhysicalButtonID.INSERT, Color.FromArgb(0x99, 0xD9, 0xEA), new Point(93, 104), Accessor.GetImage("RecMic1Parts0069"), null);
            // REW and FF sit one row lower, at y = 139.
            AddButtonDrawInfo(PhysicalButtonID.REW, Color.FromArgb(0xB5, 0xE6, 0x1D), new Point(30, 139), Accessor.GetImage("RecMic1Parts0070"), null);
            AddButtonDrawInfo(PhysicalButtonID.FF, Color.FromArgb(0xFF, 0xC9, 0x0E), new Point(93, 139), Accessor.GetImage("RecMic1Parts0071"), null);
            // VOLUME_DOWN and VOLUME_UP sit at y = 88, higher than NEW and INSERT though added
            // after them, so call order says nothing about layout.
            AddButtonDrawInfo(PhysicalButtonID.VOLUME_DOWN, Color.FromArgb(0x88, 0x00, 0x15), new Point(30, 88), Accessor.GetImage("RecMic1Parts0066"), null);
            AddButtonDrawInfo(PhysicalButtonID.VOLUME_UP, Color.FromArgb(0xA3, 0x49, 0xA4), new Point(93, 88), Accessor.GetImage("RecMic1Parts0067"), null);
            // The mouse buttons are at y = 174; MOUSE_R uses x = 95 rather than the column's 93.
            AddButtonDrawInfo(PhysicalButtonID.MOUSE_L, Color.FromArgb(0xFF, 0xAE, 0xC9), new Point(30, 174), Accessor.GetImage("RecMic1Parts0072"), null);
            AddButtonDrawInfo(PhysicalButtonID.MOUSE_R, Color.FromArgb(0xB9, 0x7A, 0x57), new Point(95, 174), Accessor.GetImage("RecMic1Parts0074"), null);
            // BUTTON_A to BUTTON_D form a row at y = 240, stepping roughly 20 pixels from x = 36
            // to 97.
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_A, Color.FromArgb(0xFF, 0xFF, 0x00), new Point(36, 240), Accessor.GetImage("RecMic1Parts0076"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_B, Color.FromArgb(0x00, 0xFF, 0x00), new Point(57, 240), Accessor.GetImage("RecMic1Parts0077"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_C, Color.FromArgb(0x00, 0x00, 0xFF), new Point(77, 240), Accessor.GetImage("RecMic1Parts0078"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_D, Color.FromArgb(0xFF, 0x00, 0x00), new Point(97, 240), Accessor.GetImage("RecMic1Parts0079"), null);
            // BUTTON_E stands alone at (171, 212); it is the 17th entry and, like the rest, has a
            // colour used by no other button here.
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_E, Color.FromArgb(0x00, 0xFF, 0xFF), new Point(171, 212), Accessor.GetImage("RecMic1Parts0075"), null);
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
            // Each Add appends to the list just created, so the order of these calls is the order
            // the list holds, beginning with NEW.
            lstSupportedFunctionIds.Add(FunctionButtonID.INSERT_REC);
            lstSupportedFunctionIds.Add(FunctionButtonID.REC);
            lstSupportedFunctionIds.Add(FunctionButtonID.STOP);
            lstSupportedFunctionIds.Add(FunctionButtonID.PLAY);
            lstSupportedFunctionIds.Add(FunctionButtonID.REV);
            lstSupportedFunctionIds.Add(FunctionButtonID.REW);
            lstSupportedFunctionIds.Add(FunctionButtonID.FF);
            lstSupportedFunctionIds.Add(FunctionButtonID.VOLUME_DOWN);
            lstSupportedFunctionIds.Add(FunctionButtonID.VOLUME_UP);
            lstSupportedFunctionIds.Add(FunctionButtonID.MouseL);
            lstSupportedFunctionIds.Add(FunctionButtonID.MouseR);
            lstSupportedFunctionIds.Add(FunctionButtonID.MouseWheel);
            // CUSTOM_A to CUSTOM_E share their letters with the physical BUTTON_A to BUTTON_E
            // drawn above.
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_A);
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_B);
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_C);
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_D);
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_E);
            // BARCODE is the one entry this model has beyond the DR2200 list, placed between
            // CUSTOM_E and MUTE.
            lstSupportedFunctionIds.Add(FunctionButtonID.BARCODE);
            lstSupportedFunctionIds.Add(FunctionButtonID.MUTE);
            lstSupportedFunctionIds.Add(FunctionButtonID.Application);
            // Disable closes the list as the 22nd entry.
            lstSupportedFunctionIds.Add(FunctionButtonID.Disable);
        }
        #endregion
    }
}
