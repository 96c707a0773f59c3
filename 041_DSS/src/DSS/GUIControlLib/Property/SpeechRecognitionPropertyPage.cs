/*
 * Defines three property pages bound to FolderType.SpeechRecognition, SpeechRecognitionQueue and
 * SpeechRecognitionFinished. Each page declares the same two overrides, both forwarding to the
 * base with category and description attributes. The first is Enabled, locked in the grid by
 * ReadOnly(true); the second is Name. None of them overrides EditPath, so these classes do no path
 * processing.
 */
using DSS.FileOperationLib;
using System.ComponentModel;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.Property
{
    public class SpeechRecognitionPropertyPage : DictationFolderPropertyPage
    {
        /// <summary>
        /// Uses the same ENABLED_SPEECH_RECOGNITION_PROPERTY description as the adaptation pages.
        /// The grid cannot change it, but the setter still works from code.
        /// </summary>
        [ReadOnly(true)]
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.ENABLED_SPEECH_RECOGNITION_PROPERTY)]
        public override bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.DIRECTORYNAME)]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        public SpeechRecognitionPropertyPage() : base(FolderType.SpeechRecognition)
        {
        }
    }

    /// <summary>
    /// Identical to SpeechRecognitionPropertyPage apart from the folder type given to the base.
    /// </summary>
    public class SpeechRecognitionQueuePropertyPage : DictationFolderPropertyPage
    {
        [ReadOnly(true)]
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.ENABLED_SPEECH_RECOGNITION_PROPERTY)]
        public override bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.DIRECTORYNAME)]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        public SpeechRecognitionQueuePropertyPage() : base(FolderType.SpeechRecognitionQueue)
        {
        }
    }

    /// <summary>
    /// Identical to the other two pages apart from the folder type given to the base.
    /// </summary>
    public class SpeechRecognitionFinishedPropertyPage : DictationFolderPropertyPage
    {
        [ReadOnly(true)]
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.ENABLED_SPEECH_RECOGNITION_PROPERTY)]
        public override bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.DIRECTORYNAME)]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        public SpeechRecognitionFinishedPropertyPage() : base(FolderType.SpeechRecognitionFinished)
        {
        }
    }
}
