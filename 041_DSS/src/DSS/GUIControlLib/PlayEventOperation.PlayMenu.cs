using System;
using System.Text;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using DSS.PlayerLib;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// The Play menu's commands of the main window: each is checked and handed to the play button
    /// operation, which plays the dictation opened from the contents list.
    /// </summary>
    public partial class PlayEventOperation
    {
        /// <summary>
        /// the main window's playback control bar, whose buttons and sliders the play button
        /// operation drives
        /// </summary>
        public ControlPanel ControlPanel
        {
            get { return playButtonOperation.ButtonInterface as ControlPanel; }
            set
            {
                if (value != null)
                {
                    playButtonOperation.ButtonInterface = value;
                }
            }
        }

        public void PlayStop()
        {
            if (!PlayStopCheck()) return;
            if (introStop != null) introStop(false);
            playButtonOperation.PlayStop();
        }

        public void FastForward()
        {
            if (!FastForwardCheck()) return;
            playButtonOperation.FastForwardMenu();
        }

        public void Rewind()
        {
            if (!RewindCheck()) return;
            playButtonOperation.RewindMenu();
        }

        public void NextIndexMark()
        {
            if (!NextIndexMarkCheck()) return;
            if (introStop != null) introStop(false);
            playButtonOperation.NextIndexMark();
        }

        public void PreviousIndexMark()
        {
            if (!PreviousIndexMarkCheck()) return;
            if (introStop != null) introStop(false);
            playButtonOperation.PreviousIndexMark();
        }

        public void InsertIndexMark()
        {
            if (!InsertIndexMarkCheck()) return;
            playButtonOperation.InsertIndexMark();
        }

        public void DeleteIndexMark()
        {
            if (!DeleteIndexMarkCheck()) return;
            playButtonOperation.DeleteIndexMark();
        }

        /// <summary>the index marks of the opened dictation (their times), listed in a box</summary>
        public void ViewAllIndexMark()
        {
            if (!ViewAllIndexMarkCheck()) return;
            StringBuilder marks = new StringBuilder();
            foreach (int mark in playButtonOperation.IndexMarks)
            {
                marks.AppendLine(TimeSpan.FromMilliseconds(mark).ToString(@"hh\:mm\:ss"));
            }
            MessageBox.Show(ParentFormMain, marks.ToString(), Glossary.GetString(1103));
        }

        /// <summary>
        /// The intro scan plays the start of each dictation of the folder in turn, from the
        /// selected one.
        /// </summary>
        public void IntroScan()
        {
            if (!IntroScanCheck()) return;
            startFolder = ContentList.Folder;
            introStartIndex = ContentList.CurrentView.CurrentCellAddress.Y;
            nowIndex = introStartIndex;
            introScanFlag = true;
            OpenDictation(ContentList.CurrentDictation);
        }

        public bool IntroScanCheck()
        {
            return ContentList != null && ContentList.IntroScanCheck() && !introScanFlag;
        }

        public void VolumeUp() { if (VolumeUpCheck()) playButtonOperation.VolumeUp(); }
        public void VolumeDown() { if (VolumeDownCheck()) playButtonOperation.VolumeDown(); }
        public void SpeedUp() { if (SpeedUpCheck()) playButtonOperation.SpeedUp(); }
        public void SpeedDown() { if (SpeedDownCheck()) playButtonOperation.SpeedDown(); }
        public void ToneUp() { if (ToneUpCheck()) playButtonOperation.ToneUp(); }
        public void ToneDown() { if (ToneDownCheck()) playButtonOperation.ToneDown(); }

        /// <summary>the sliders of the control bar work while a dictation is open</summary>
        public bool VolumeUpCheck() { return IsOpened(); }
        public bool VolumeDownCheck() { return IsOpened(); }
        public bool SpeedUpCheck() { return IsOpened(); }
        public bool SpeedDownCheck() { return IsOpened(); }
        public bool ToneUpCheck() { return IsOpened(); }
        public bool ToneDownCheck() { return IsOpened(); }
        public bool NoiseUpCheck() { return IsOpened() && playButtonOperation.ButtonInterface.NoiseValue < 3; }
        public bool NoiseDownCheck() { return IsOpened() && playButtonOperation.ButtonInterface.NoiseValue > 0; }

        private bool IsOpened()
        {
            return playButtonOperation.ButtonInterface != null && playButtonOperation.State != PlayerState.Undef;
        }
    }
}
