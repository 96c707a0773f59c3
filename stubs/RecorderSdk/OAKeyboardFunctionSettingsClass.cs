// Stand-in for the recorder SDK (a COM server that can't be had here): the keyboard functions of a
// foot switch in keyboard mode (IOAKeyboardFunctionSettings2), as QueryFsFunctionInterface hands
// them out. Like the other settings objects they are values of the <Settings> section of the
// device file (see RecorderValues): ShortcutFunction and MultimediaFunction with the button as
// index, DefaultUSBMode; Transfer writes them.
namespace interop.SoltaRel
{
    internal class OAKeyboardFunctionSettingsClass : RecorderValues, IOAKeyboardFunctionSettings2
    {
        internal OAKeyboardFunctionSettingsClass(RecorderFile file)
            : base(file, RecorderFile.SettingsSection)
        {
        }

        public OA_KEYBOARD_SHORTCUT_FUNCTION this[oaButtonID buttonId] { set { this.SetAt("ShortcutFunction", value, buttonId); } }
        public oaUSBModes DefaultUSBMode { set { this.Set(value); } }

        public void set_MultimediaFunction(oaButtonID buttonId, OA_KEYBOARD_MULTIMEDIA_FUNCTION value)
        {
            this.SetAt("MultimediaFunction", value, buttonId);
        }
    }
}
