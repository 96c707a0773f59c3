/*
 * Folder data for models with voice recognition: it keeps its base's encryption-type layout and
 * makes VoiceRecognition visible in the grid.
 */
using System.ComponentModel;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// 音声認識に対応した機種のデバイスフォルダ（暗号化の種類と音声認識の対象かを表示します）
    /// </summary>
    public class DeviceFolderDataClassVoiceRecognitionType : DeviceFolderDataClassSelectEncryptionType
    {
        [Browsable(true)]
        public override bool VoiceRecognition
        {
            get { return base.VoiceRecognition; }
            set { base.VoiceRecognition = value; }
        }
    }
}
