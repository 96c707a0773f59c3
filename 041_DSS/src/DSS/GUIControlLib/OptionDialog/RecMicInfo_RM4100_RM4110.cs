/*
 * Two device models get their display and button data here. Each constructor sets the generation,
 * a body image with its hit mask and the button type, then fills a per-button drawing table and
 * the list of assignable functions. The two classes use identical colors, points and images for
 * their shared buttons. RM4110 puts mouse-left, mouse-right and trackball entries where RM4100 has
 * buttons F, G and H, and it offers mouse and scroll functions instead of custom F, G and H.
 */
using System.Collections.Generic;
using System.Drawing;
using DSS.DeviceOperation;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// RM4100用の表示情報です。
    /// </summary>
    class RecMicInfoRM4100 : RecMicInfo
    {
        /// <summary>
        /// The fields are set first, then the two Reset methods build the draw table and the
        /// function list as new collections.
        /// </summary>
        public RecMicInfoRM4100()
        {
            // Both models in this file use generation 2.
            this.generation = 2;

            // The body image and its hit mask load under paired keys, the mask key being the body
            // key plus "_HitMask".
            this.imgRecMic = Accessor.GetImage("RM4100");

            this.imgHitMask = Accessor.GetImage("RM4100_HitMask");

            // RM4100 and RM4110 share this ButtonType value.
            this.buttonType = DSS.DeviceOperation.ButtonType.Sayusha_Nex_G;

            // ボタンの表示情報を設定
            this.ResetButtonDrawInfoDictionaries();

            // 対応機能ボタンリストを設定
            this.ResetSupportedFunctionIdList();
        }

        /// <summary>
        /// ボタンの表示情報を設定
        /// </summary>
        private void ResetButtonDrawInfoDictionaries()
        {
            // A new empty dictionary replaces any earlier one before the entries below are
            // registered.
            this.dicButtonDrawInfo = new Dictionary<PhysicalButtonID, ButtonDrawInfo>();

            // REC, STOP, PLAY and REV share point (62, 94) and are the only entries given a second
            // image; every later entry passes null for it.
            AddButtonDrawInfo(PhysicalButtonID.REC, Color.FromArgb(0x3f, 0x48, 0xcc), new Point(62, 94), Accessor.GetImage("RecMic2Parts0060"), Accessor.GetImage("RecMic2Parts0056"));
            AddButtonDrawInfo(PhysicalButtonID.STOP, Color.FromArgb(0x00, 0xa2, 0xe8), new Point(62, 94), Accessor.GetImage("RecMic2Parts0059"), Accessor.GetImage("RecMic2Parts0055"));
            AddButtonDrawInfo(PhysicalButtonID.PLAY, Color.FromArgb(0x22, 0xb1, 0x4c), new Point(62, 94), Accessor.GetImage("RecMic2Parts0058"), Accessor.GetImage("RecMic2Parts0054"));
            AddButtonDrawInfo(PhysicalButtonID.REV, Color.FromArgb(0xff, 0x7f, 0x27), new Point(62, 94), Accessor.GetImage("RecMic2Parts0057"), Accessor.GetImage("RecMic2Parts0053"));
            // NEW and INSERT form the row at y 104 and INDEX and FF the row at y 127, using x 32
            // on the left and 90 on the right.
            AddButtonDrawInfo(PhysicalButtonID.NEW, Color.FromArgb(0x88, 0x00, 0x15), new Point(32, 104), Accessor.GetImage("RecMic2Parts0031"), null);
            AddButtonDrawInfo(PhysicalButtonID.INSERT, Color.FromArgb(0xa3, 0x49, 0xa4), new Point(90, 104), Accessor.GetImage("RecMic2Parts0033"), null);
            AddButtonDrawInfo(PhysicalButtonID.INDEX, Color.FromArgb(0xed, 0x1c, 0x24), new Point(32, 127), Accessor.GetImage("RecMic2Parts0061"), null);
            AddButtonDrawInfo(PhysicalButtonID.FF, Color.FromArgb(0x70, 0x92, 0xbe), new Point(90, 127), Accessor.GetImage("RecMic2Parts0036"), null);
            // F, G and H lie near y 193 at x 32, 61 and 91. RM4110 gives its mouse and trackball
            // entries these same colors and points.
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_F, Color.FromArgb(0x99, 0xd9, 0xea), new Point(32, 193), Accessor.GetImage("RecMic2Parts0038"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_G, Color.FromArgb(0x00, 0x00, 0x00), new Point(61, 194), Accessor.GetImage("RecMic2Parts0039"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_H, Color.FromArgb(0xb5, 0xe6, 0x1d), new Point(91, 193), Accessor.GetImage("RecMic2Parts0040"), null);
            // A and C form the row at y 224 and B and D the row at y 241.
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_A, Color.FromArgb(0xff, 0xc9, 0x0e), new Point(32, 224), Accessor.GetImage("RecMic2Parts0042"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_B, Color.FromArgb(0xff, 0xae, 0xc9), new Point(32, 241), Accessor.GetImage("RecMic2Parts0044"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_C, Color.FromArgb(0xb9, 0x7a, 0x57), new Point(90, 224), Accessor.GetImage("RecMic2Parts0043"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_D, Color.FromArgb(0x00, 0xff, 0xff), new Point(90, 241), Accessor.GetImage("RecMic2Parts0045"), null);
            // E is the only entry at x 169, outside the left and right columns used by the other
            // buttons.
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_E, Color.FromArgb(0xff, 0x00, 0xff), new Point(169, 209), Accessor.GetImage("RecMic2Parts0041"), null);
        }

        /// <summary>
        /// A new list is assigned on each call, and functions keep the order in which they are
        /// added.
        /// </summary>
        private void ResetSupportedFunctionIdList()
        {
            // 対応機能ボタンを設定
            this.lstSupportedFunctionIds = new List<FunctionButtonID>();
            this.lstSupportedFunctionIds.Add(FunctionButtonID.NEW);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.INSERT_REC);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.REC);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.STOP);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.PLAY);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.REV);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.INDEX);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.FF);
            // VOLUME_DOWN, VOLUME_UP and MUTE are listed as functions although no draw entry above
            // carries those names.
            this.lstSupportedFunctionIds.Add(FunctionButtonID.VOLUME_DOWN);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.VOLUME_UP);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_A);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_B);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_C);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_D);
            // CUSTOM_F, G and H come before CUSTOM_E, so code that reads list order sees E after
            // them.
            this.lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_F);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_G);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_H);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_E);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.MUTE);
            
            // Disable is appended after every other function.
            this.lstSupportedFunctionIds.Add(FunctionButtonID.Disable);
        }
    }

    /// <summary>
    /// RM4110用の表示情報です。
    /// </summary>
    class RecMicInfoRM4110 : RecMicInfo
    {
        /// <summary>
        /// Built the same way as RM4100, with this model's images and its own draw table and
        /// function list.
        /// </summary>
        public RecMicInfoRM4110()
        {
            this.generation = 2;

            // This model's body and hit-mask keys follow the same body plus "_HitMask" pattern.
            this.imgRecMic = Accessor.GetImage("RM4110");

            this.imgHitMask = Accessor.GetImage("RM4110_HitMask");

            this.buttonType = DSS.DeviceOperation.ButtonType.Sayusha_Nex_G;

            // ボタンの表示情報を設定
            this.ResetButtonDrawInfoDictionaries();

            // 対応機能ボタンリストを設定
            this.ResetSupportedFunctionIdList();
        }

        /// <summary>
        /// ボタンの表示情報を設定
        /// </summary>
        private void ResetButtonDrawInfoDictionaries()
        {
            // As in RM4100, a new empty dictionary is assigned before any entry is registered.
            this.dicButtonDrawInfo = new Dictionary<PhysicalButtonID, ButtonDrawInfo>();

            // These eight entries match RM4100 exactly in color, point and both images.
            AddButtonDrawInfo(PhysicalButtonID.REC, Color.FromArgb(0x3f, 0x48, 0xcc), new Point(62, 94), Accessor.GetImage("RecMic2Parts0060"), Accessor.GetImage("RecMic2Parts0056"));
            AddButtonDrawInfo(PhysicalButtonID.STOP, Color.FromArgb(0x00, 0xa2, 0xe8), new Point(62, 94), Accessor.GetImage("RecMic2Parts0059"), Accessor.GetImage("RecMic2Parts0055"));
            AddButtonDrawInfo(PhysicalButtonID.PLAY, Color.FromArgb(0x22, 0xb1, 0x4c), new Point(62, 94), Accessor.GetImage("RecMic2Parts0058"), Accessor.GetImage("RecMic2Parts0054"));
            AddButtonDrawInfo(PhysicalButtonID.REV, Color.FromArgb(0xff, 0x7f, 0x27), new Point(62, 94), Accessor.GetImage("RecMic2Parts0057"), Accessor.GetImage("RecMic2Parts0053"));
            AddButtonDrawInfo(PhysicalButtonID.NEW, Color.FromArgb(0x88, 0x00, 0x15), new Point(32, 104), Accessor.GetImage("RecMic2Parts0031"), null);
            AddButtonDrawInfo(PhysicalButtonID.INSERT, Color.FromArgb(0xa3, 0x49, 0xa4), new Point(90, 104), Accessor.GetImage("RecMic2Parts0033"), null);
            AddButtonDrawInfo(PhysicalButtonID.INDEX, Color.FromArgb(0xed, 0x1c, 0x24), new Point(32, 127), Accessor.GetImage("RecMic2Parts0061"), null);
            AddButtonDrawInfo(PhysicalButtonID.FF, Color.FromArgb(0x70, 0x92, 0xbe), new Point(90, 127), Accessor.GetImage("RecMic2Parts0036"), null);

            // MOUSE_L, MOUSE_R and TRACKBALL take the colors and points of RM4100's BUTTON_F,
            // BUTTON_H and BUTTON_G, with different part images.
            AddButtonDrawInfo(PhysicalButtonID.MOUSE_L, Color.FromArgb(0x99, 0xd9, 0xea), new Point(32, 193), Accessor.GetImage("RecMic2Parts0048"), null);
            AddButtonDrawInfo(PhysicalButtonID.MOUSE_R, Color.FromArgb(0xb5, 0xe6, 0x1d), new Point(91, 193), Accessor.GetImage("RecMic2Parts0050"), null);
            AddButtonDrawInfo(PhysicalButtonID.TRACKBALL, Color.FromArgb(0x00, 0x00, 0x00), new Point(61, 194), Accessor.GetImage("RecMic2Parts0049"), null);

            // Buttons A to E repeat RM4100's colors, points and images.
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_A, Color.FromArgb(0xff, 0xc9, 0x0e), new Point(32, 224), Accessor.GetImage("RecMic2Parts0042"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_B, Color.FromArgb(0xff, 0xae, 0xc9), new Point(32, 241), Accessor.GetImage("RecMic2Parts0044"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_C, Color.FromArgb(0xb9, 0x7a, 0x57), new Point(90, 224), Accessor.GetImage("RecMic2Parts0043"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_D, Color.FromArgb(0x00, 0xff, 0xff), new Point(90, 241), Accessor.GetImage("RecMic2Parts0045"), null);
            AddButtonDrawInfo(PhysicalButtonID.BUTTON_E, Color.FromArgb(0xff, 0x00, 0xff), new Point(169, 209), Accessor.GetImage("RecMic2Parts0041"), null);
        }

        /// <summary>
        /// A new list is assigned on each call, in the order of the additions below.
        /// </summary>
        private void ResetSupportedFunctionIdList()
        {
            // 対応機能ボタンを設定
            this.lstSupportedFunctionIds = new List<FunctionButtonID>();
            this.lstSupportedFunctionIds.Add(FunctionButtonID.NEW);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.INSERT_REC);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.REC);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.STOP);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.PLAY);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.REV);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.INDEX);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.FF);
            // The volume functions are listed here too without matching draw entries.
            this.lstSupportedFunctionIds.Add(FunctionButtonID.VOLUME_DOWN);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.VOLUME_UP);
            // Mouse left, right and wheel functions replace RM4100's CUSTOM_F, G and H in this
            // list.
            this.lstSupportedFunctionIds.Add(FunctionButtonID.MouseL);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.MouseR);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.MouseWheel);
            // CUSTOM_A to CUSTOM_E appear in letter order for this model.
            this.lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_A);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_B);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_C);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_D);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.CUSTOM_E);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.MUTE);

            // The scroll functions appear only in this model's list and come after MUTE.
            this.lstSupportedFunctionIds.Add(FunctionButtonID.ScrollUp);
            this.lstSupportedFunctionIds.Add(FunctionButtonID.ScrollDown);
            
            // Disable is again the final entry.
            this.lstSupportedFunctionIds.Add(FunctionButtonID.Disable);
        }
    }
}
