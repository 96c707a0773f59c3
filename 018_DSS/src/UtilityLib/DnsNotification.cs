using DSS.PlayerLib;


namespace DSS.UtilityLib
{
	/// <summary>
	/// Link to DSSProController.dll, event arrive for player's DragonSpeech process callback.
	/// </summary>
	internal class DnsNotification : IVoiceRecognitionNotificationCB
    {
        /// <summary>a event which occur when target player update state of file conversion</summary>
        public event UpdateDSProcessEventHandler Notification;

        /// <summary>default constructor</summary>
        public DnsNotification()
        {
        }

        /// <summary>
        /// callback for confirm file conversion process 
        /// </summary>
        /// <param name="path">target file path</param>
        /// <returns>success or not. 0 == success</returns>
        public virtual int OnConfirmProcess(string path)
        {
            int hr = 0;

            // With no subscriber the callback reports success (0).
            if (null != this.Notification)
            {
                UpdateDSProcessEventArgs e = new UpdateDSProcessEventArgs(DragonSpeechState.Processing, path);
                // A handler returning false turns into -1 for the native caller. With several
                // subscribers, only the last handler's return value counts.
                if (false == this.Notification(this, e))
                {
                    hr = -1;
                }
            }

            return hr;
        }

        /// <summary>
        /// callback for update file conversion
        /// </summary>
        /// <param name="state">converting state</param>
        /// <returns>success or not. 0 == success</returns>
        public virtual int OnUpdateState(RecognitionState state)
        {
            if (null != this.Notification)
            {
                // The direct cast relies on RecognitionState and DragonSpeechState sharing the
                // same numbers 0 to 6. State updates carry no file path, and the handler's result
                // is ignored, so 0 is always returned.
                UpdateDSProcessEventArgs e = new UpdateDSProcessEventArgs((DragonSpeechState)state, string.Empty);
                this.Notification(this, e);
            }
            return 0;
        }
    }
}
