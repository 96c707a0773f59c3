/*
 * Holds what the voice-recognition editor shares with the engine: the VRManager, the
 * event-operation object that names the current dictation, the temp folder and the app name. It
 * runs engine dialogs and tools against a window handle. The save paths are the temp folder plus
 * the current file name without its extension, so VREventOperation and VRTempFolder must be set
 * before a path property is read. The tool methods ask the engine for a tool's status and start
 * the tool only when it is OK, returning that status to the caller.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using VRMExporter;
using DSS.GUIControlLib;
using DSS.GUIResourceLib;
using DSS.DictationLib;
using System.Management;
using VRModuleLib.Dictation;

namespace VRELib
{
    public class DragonCommandsOperations
    {
        public DocumentExporter oDocumentExporter;

        /// <summary>
        /// Backing delegate for OnSave; the custom accessors combine and remove subscribers here,
        /// so with several handlers an invocation returns the last one's result.
        /// </summary>
        private Func<string, bool, bool> SaveVoiceRecognizedText;
        private VoiceRecognitionEventOperation oVREventOperation;
        private string sVRTempFolderPath;
        private VRManager oVRManager;
        private string _sAppName;
        private string sEditorContent = "";

        #region Properties

        public string EditorContent
        {
            get
            {
                return sEditorContent;
            }
            set
            {
                sEditorContent = value;
            }
        }

        public event Func<string, bool, bool> OnSave
        {
            add
            {
                SaveVoiceRecognizedText += value;
            }
            remove
            {
                SaveVoiceRecognizedText -= value;
            }
        }


        public VoiceRecognitionEventOperation VREventOperation
        {
            get { return oVREventOperation; }
            set { oVREventOperation = value; }
        }

        public string VRTempFolder
        {
            get { return sVRTempFolderPath; }
            set { sVRTempFolderPath = value; }
        }


        public string DictationSavePath
        {
            get
            {
                // No separator is added, so VRTempFolder must end with one; a folder ending in a
                // separator with a current name of Job01 gives that folder's Job01.wav.
                return VRTempFolder + CurrentFileName + ".wav";
            }
        }

        public string DRASavePath
        {
            get
            {
                return VRTempFolder + CurrentFileName + ".dra";
            }
        }

        /// <summary>
        /// Rich Text File or If RTF not working RTF File Path
        /// </summary>
        public string DocumentSavePath
        {
            get
            {
                return VRTempFolder + CurrentFileName + ".rtf";
            }
        }

        public string CurrentFileName
        {
            get
            {
                string sFileName = "";
                // The extension is cut at the last dot, so Job01.dra becomes Job01 and a.b.dra
                // becomes a.b; a name with no dot makes LastIndexOf return -1 and Substring throw.
                VREventOperation.GetFileName(out sFileName);
                //remove extension
                return sFileName.Substring(0, sFileName.LastIndexOf('.'));

            }
        }


        public VRManager VREngine
        {
            set { oVRManager = value; }
            get { return oVRManager; }
        }

        public string AppName
        {
            get { return _sAppName; }
            set { _sAppName = value; }
        }
        
        #endregion

        public void ShowCorrectionDialog(int nWindowHandle)
        {
            int hr = (int) oVRManager.ShowCorrectionDialog(nWindowHandle);
            // Only a result of -4 gets a message, an information box with glossary text under the
            // app name; every other result is ignored.
            if (hr == -4)
                MessageBox.Show(Glossary.GetString(3929), _sAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void ShowSpellDialog(int nWindowHandle)
        {
            oVRManager.ShowSpellDialog(nWindowHandle);
        }

        public EngineToolStatus TrainWord(int nWindowHandle)
        {
            // The status is returned whether or not the tool ran, so the caller can tell why
            // nothing opened when it is not OK.
            EngineToolStatus eResult = oVRManager.GetEngineToolStatus(EngineToolType.TrainWord);
            if (eResult == EngineToolStatus.OK)
                oVRManager.TrainWord(nWindowHandle);
            return eResult;
        }

        public EngineToolStatus AddNewWord(int nWindowHandle)
        {
            EngineToolStatus eResult = oVRManager.GetEngineToolStatus(EngineToolType.AddNewWord);
            if (eResult == EngineToolStatus.OK)
                oVRManager.AddNewWord(nWindowHandle);
            return eResult;
        }

        public EngineToolStatus StartDragonAudioSetupWizard(int nWindowHandle)
        {
            EngineToolStatus eResult = oVRManager.GetEngineToolStatus(VRModuleLib.Dictation.EngineToolType.AudioSetupWizard);
            if (eResult == EngineToolStatus.OK)
            {
                // A wizard that reports it could not start turns an OK status into ToolFailure;
                // any other status from the check is returned unchanged.
                if (!oVRManager.StartDNSAudioSetupWizard(nWindowHandle))
                    eResult = EngineToolStatus.ToolFailure; 
            }
            return eResult;
        }
    }
}
