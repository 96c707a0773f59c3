/*
 * Pairs a display name with a device beep setting so one combo box item carries both the visible
 * text and the value to store.
 */
using DSS.DeviceOperation;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// ビープ音のコンボボックスの項目（表示名とデバイスの設定値）
    /// </summary>
    public class BeepSoundItem
    {
        public BeepSoundItem(string displayName, BeepSoundSetting beepSoundValue)
        {
            DisplayName = displayName;
            BeepSoundValue = beepSoundValue;
        }

        /// <summary>表示名</summary>
        public string DisplayName { get; private set; }

        /// <summary>デバイスの設定値</summary>
        public BeepSoundSetting BeepSoundValue { get; private set; }

        /// <summary>
        /// A combo box without a DisplayMember shows each item's ToString, so the item appears as
        /// its display name.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
