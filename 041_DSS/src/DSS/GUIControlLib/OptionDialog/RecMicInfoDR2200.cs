/*
 * Describes one recording controller model for the option dialog by filling the fields inherited
 * from RecMicInfo: a generation number, the device picture and its hit-mask picture, a connection
 * type, a dictionary of per-button drawing data and an ordered list of assignable functions. The
 * constructor sets the scalar fields and images first, then calls the two private reset methods.
 * Each reset method builds a fresh collection and fills it in a fixed order. Nothing in this class
 * reads those fields back; they are left for RecMicInfo and its callers.
 */
using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using System.Collections.Generic;
using System.Drawing;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>録音コントローラ DR-2200 の情報を参照するクラス</summary>
    /// <history version="1.5.1">新規作成</history>
    class RecMicInfoDR2200 : RecMicInfo
    {
        #region コンストラクタ
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public RecMicInfoDR2200()
        {
            //世代
            this.generation = 1;

            //録音コントローラ画像
            this.imgRecMic = Accessor.GetImage("DR2200");
            // The hit-mask resource name is the device image name with "_HitMask" appended; both
            // are fetched by string key through Accessor.GetImage here, before either reset method
            // runs.
            this.imgHitMask = Accessor.GetImage("DR2200_HitMask");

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
            // STOP, PLAY and REV share REC's point (62, 68), and these four are the only calls
            // that pass a second image; every later button passes null for it.
            AddButtonDrawInfo(PhysicalButtonID.STOP, Color.FromArgb(0x00, 0xA2, 0xE8), new Point(62, 68), Accessor.GetImage("RecMic1Parts0086"), Accessor.GetImage("RecMic1Parts0082"));
            AddButtonDrawInfo(PhysicalButtonID.PLAY, Color.FromArgb(0x22, 0xB1, 0x4C), new Point(62, 68), Accessor.GetImage("RecMic1Parts0085"), Accessor.GetImage("RecMic1Parts0081"));
            AddButtonDrawInfo(PhysicalButtonID.REV, Color.FromArgb(0xFF, 0x7F, 0x27), new Point(62, 68), Accessor.GetImage("RecMic1Parts0084"), Accessor.GetImage("RecMic1Parts0080"));
            // From NEW on, each button has its own point: the left column uses x = 30 and the
            // right x = 93, paired by row, with NEW/INSERT at y = 104 and REW/FF at y = 139.
            AddButtonDrawInfo(PhysicalButtonID.NEW, Color.FromArgb(0x70, 0x92, 0xBE), new Point(30, 104), Accessor.GetImage("RecMic1Parts0068"), null);
            AddButtonDrawInfo(PhysicalButtonID.INSERT, Color.FromArgb(0x99, 0xD9, 0xEA), new Point(93, 104), Accessor.GetImage("RecMic1Parts0069"), null);
            AddButtonDrawInfo(PhysicalButtonID.REW, Color.FromArgb(0xB5, 0xE6, 0x1D), new Point(30, 139), Accessor.GetImage("RecMic1Parts0070"), null);
            AddButtonDrawInfo(PhysicalButtonID.FF, Color.FromArgb(0xFF, 0xC9, 0x0E), new Point(93, 139), Accessor.GetImage("RecMic1Parts0071"), null);
            // The volume pair sits at y = 88, above NEW and INSERT at 104, even though it is added
            // after them, so the order of these calls is not the order on screen.
            AddButtonDrawInfo(PhysicalButtonID.VOLUME_DOWN, Color.FromArgb(0x88, 0x00, 0x15), new Point(30, 88), Accessor.GetImage("RecMic1Parts0066"), null);
            AddButtonDrawInfo(PhysicalButtonID.VOLUME_UP, Color.FromArgb(0xA3, 0x49, 0xA4), new Point(93, 88), Accessor.GetImage("RecMic1Parts0067"), null);
            // The mouse pair is the lowest entry in the two columns, at y = 174, and MOUSE_R uses
            // x = 95 rather than 93.
            AddButtonDrawInfo(PhysicalButtonID.MOUSE_L, Color.FromArgb(0xFF, 0xAE, 0xC9), new Point(30, 174), Accessor.GetImage("RecMic1Parts0072"), null);
            AddButtonDrawInfo(PhysicalButtonID.MOUSE_R, Color.FromArgb(0xB9, 0x7A, 0x57), new Point(95, 174), Accessor.GetImage("RecMic1Parts0074"), null);
            // BUTTON_A to BUTTON_D run along y = 240 at x = 36, 57, 77 and 97, about 20 pixels
            // apart.
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_A, Color.FromArgb(0xFF, 0xFF, 0x00), new Point(36, 240), Accessor.GetImage("RecMic1Parts0076"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_B, Color.FromArgb(0x00, 0xFF, 0x00), new Point(57, 240), Accessor.GetImage("RecMic1Parts0077"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_C, Color.FromArgb(0x00, 0x00, 0xFF), new Point(77, 240), Accessor.GetImage("RecMic1Parts0078"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_D, Color.FromArgb(0xFF, 0x00, 0x00), new Point(97, 240), Accessor.GetImage("RecMic1Parts0079"), null);
            // BUTTON_E is set apart at (171, 212). Across all 17 calls, no two buttons share a
            // colour.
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
            // The list was just created empty, so its entries appear exactly in the order of these
            // Add calls, starting with NEW above.
            lstSupportedFunctionIds.Add(FunctionButtonID.INSERT_REC);
            lstSupportedFunctionIds.Add(FunctionButtonID.REC);
            lstSupportedFunctionIds.Add(FunctionButtonID.STOP);
            lstSupportedFunctionIds.Add(FunctionButtonID.PLAY);
            lstSupportedFunctionIds.Add(FunctionButtonID.REV);
            lstSupportedFunctionIds.Add(FunctionButtonID.REW);
            lstSupportedFunctionIds.Add(FunctionButtonID.FF);
            lstSupportedFunctionIds.Add(FunctionButtonID.VOLUME_DOWN);
            lstSupportedFunctionIds.Add(FunctionButtonID.VOLUME_UP);
            // MouseL, MouseR and MouseWheel are FunctionButtonID values, a separate enum from the
            // PhysicalButtonID values MOUSE_L and MOUSE_R used for drawing.
            lstSupportedFunctionIds.Add(FunctionButtonID.MouseL);
            lstSupportedFunctionIds.Add(FunctionButtonID.MouseR);
            lstSupportedFunctionIds.Add(FunctionButtonID.MouseWheel);
            // CUSTOM_A to CUSTOM_E share their letters with the five physical buttons BUTTON_A to
            // BUTTON_E drawn above.
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_A);
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_B);
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_C);
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_D);
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_E);
            lstSupportedFunctionIds.Add(FunctionButtonID.MUTE);
            lstSupportedFunctionIds.Add(FunctionButtonID.Application);
            // Disable is added last, after MUTE and Application, making 21 functions for this
            // model.
            lstSupportedFunctionIds.Add(FunctionButtonID.Disable);
        }
        #endregion
    }
}
