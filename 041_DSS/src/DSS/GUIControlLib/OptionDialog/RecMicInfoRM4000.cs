/*
 * Fills the RecMicInfo fields for a generation-2 controller that uses ButtonType.Keyboard, with
 * its own device and hit-mask images. As in the other models, the constructor sets the scalar
 * fields and images and then calls the two private reset methods. Each reset method replaces a
 * collection and fills it in a fixed order. Its layout has no STOP, REV or mouse buttons; instead
 * it has INDEX and three extra buttons, BUTTON_F to BUTTON_H, with CUSTOM_F to CUSTOM_H functions
 * in the list.
 */
using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using System.Collections.Generic;
using System.Drawing;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>録音コントローラ RM-4000 の情報を参照するクラス</summary>
    /// <history version="1.5.1">新規作成</history>
    class RecMicInfoRM4000 : RecMicInfo
    {
        #region コンストラクタ
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public RecMicInfoRM4000()
        {
            //世代
            this.generation = 2;

            //録音コントローラ画像
            this.imgRecMic = Accessor.GetImage("RM4000");
            // The hit-mask image name is the device image name with "_HitMask" appended, and it is
            // loaded right after the device image.
            this.imgHitMask = Accessor.GetImage("RM4000_HitMask");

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
            // Unlike the generation-1 classes, REC and PLAY each get their own point, (62, 122)
            // and (62, 153), and no call here passes a second image.
            AddButtonDrawInfo(PhysicalButtonID.PLAY, Color.FromArgb(0x00, 0xA2, 0xE8), new Point(62, 153), Accessor.GetImage("RecMic2Parts0037"), null);
            // NEW, INDEX and INSERT form one row at y = 104, at x = 32, 62 and 90, though INDEX is
            // added last of the three.
            AddButtonDrawInfo(PhysicalButtonID.NEW, Color.FromArgb(0x88, 0x00, 0x15), new Point(32, 104), Accessor.GetImage("RecMic2Parts0031"), null);
            AddButtonDrawInfo(PhysicalButtonID.INSERT, Color.FromArgb(0xA3, 0x49, 0xA4), new Point(90, 104), Accessor.GetImage("RecMic2Parts0033"), null);
            AddButtonDrawInfo(PhysicalButtonID.INDEX, Color.FromArgb(0xFF, 0x7F, 0x27), new Point(62, 104), Accessor.GetImage("RecMic2Parts0032"), null);
            // REW and FF sit at y = 127 on the outer columns, with REC between them at x = 62.
            AddButtonDrawInfo(PhysicalButtonID.REW, Color.FromArgb(0xED, 0x1C, 0x24), new Point(32, 127), Accessor.GetImage("RecMic2Parts0035"), null);
            AddButtonDrawInfo(PhysicalButtonID.FF, Color.FromArgb(0x70, 0x92, 0xBE), new Point(90, 127), Accessor.GetImage("RecMic2Parts0036"), null);
            // BUTTON_F, BUTTON_G and BUTTON_H form a row near y = 193; G is placed one pixel
            // lower, at (61, 194), and is the only button drawn with black.
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_F, Color.FromArgb(0x99, 0xD9, 0xEA), new Point(32, 193), Accessor.GetImage("RecMic2Parts0038"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_G, Color.FromArgb(0x00, 0x00, 0x00), new Point(61, 194), Accessor.GetImage("RecMic2Parts0039"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_H, Color.FromArgb(0xB5, 0xE6, 0x1D), new Point(91, 193), Accessor.GetImage("RecMic2Parts0040"), null);
            // BUTTON_A to BUTTON_D form a two-by-two block: A and B on the left at y = 224 and
            // 241, and C and D on the right at the same heights, so the calls alternate columns.
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_A, Color.FromArgb(0xFF, 0xC9, 0x0E), new Point(32, 224), Accessor.GetImage("RecMic2Parts0042"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_B, Color.FromArgb(0xFF, 0xAE, 0xC9), new Point(32, 241), Accessor.GetImage("RecMic2Parts0044"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_C, Color.FromArgb(0xB9, 0x7A, 0x57), new Point(90, 224), Accessor.GetImage("RecMic2Parts0043"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_D, Color.FromArgb(0x00, 0xFF, 0xFF), new Point(90, 241), Accessor.GetImage("RecMic2Parts0045"), null);
            // BUTTON_E is set apart at (169, 209), making 15 drawn buttons, each with a different
            // colour.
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
            // Entries follow the order of these Add calls, since each one appends to the list just
            // created.
            lstSupportedFunctionIds.Add(FunctionButtonID.INSERT_REC);
            lstSupportedFunctionIds.Add(FunctionButtonID.REC);
            lstSupportedFunctionIds.Add(FunctionButtonID.PLAY);
            // INDEX appears in this list but not in the DR classes.
            lstSupportedFunctionIds.Add(FunctionButtonID.INDEX);
            lstSupportedFunctionIds.Add(FunctionButtonID.REW);
            lstSupportedFunctionIds.Add(FunctionButtonID.FF);
            lstSupportedFunctionIds.Add(FunctionButtonID.VOLUME_DOWN);
            lstSupportedFunctionIds.Add(FunctionButtonID.VOLUME_UP);
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_A);
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_B);
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_C);
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_D);
            // CUSTOM_F to CUSTOM_H are added after CUSTOM_D and before CUSTOM_E, so E is the last
            // custom function in this list even though its letter comes first.
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_F);
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_G);
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_H);
            lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_E);
            lstSupportedFunctionIds.Add(FunctionButtonID.MUTE);
            // Disable is the 19th and last entry; this model's list has no Application entry.
            lstSupportedFunctionIds.Add(FunctionButtonID.Disable);
        }
        #endregion
    }
}
