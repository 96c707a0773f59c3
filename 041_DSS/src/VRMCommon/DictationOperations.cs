namespace VRMCommon
{
    /// <summary>
    /// The playback commands of an editor window (the dictation toolbar, menu, hotkeys and foot
    /// switch).
    /// </summary>
    public abstract class DictationOperations
    {
        public abstract void PlayStop();

        public abstract bool PausePlayback();

        public abstract void Home();

        public abstract void End();

        public abstract void Rewind();

        public abstract void Rewind(long start, long end);

        public abstract void FastForward();

        public abstract void FastForward(long start, long end);

        public abstract void VolumeUp();

        public abstract void VolumeDown();
    }
}
