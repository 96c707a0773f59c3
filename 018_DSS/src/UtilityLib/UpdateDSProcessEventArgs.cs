using System;

namespace DSS.UtilityLib
{
    /// <summary>
    /// an enumeration for DragonSpeech's current state
    /// </summary>
    public enum DragonSpeechState
    {
        /// <summary>
        /// waiting for file for Player conversion
        /// </summary>
        Unprocessing = 0,

        /// <summary>
        /// preparing for processing
        /// </summary>
        Preparing = 1,

        /// <summary>
        /// processing
        /// </summary>
        Processing = 2,

        /// <summary>
        /// finished processing
        /// </summary>
        Processed = 3,

        /// <summary>
        /// The values mirror RecognitionState one to one, because DnsNotification casts a
        /// RecognitionState straight to this type. Changing a number here breaks that mapping.
        /// </summary>
        Skip = 4,

        /// <summary>
        /// finished queue
        /// </summary>
        Complete = 5,

        /// <summary>
        /// abort process
        /// </summary>
        Interruption = 6
    }

    /// <summary>
    /// EventArgs which send device state change.
    /// </summary>
    public class UpdateDSProcessEventArgs : EventArgs
    {
        private DragonSpeechState currentState;

        private string currentFile = string.Empty;

        /// <summary>
        /// EventArgs
        /// </summary>
        public UpdateDSProcessEventArgs()
        {

        }

        /// <summary>
        /// EventArgs
        /// </summary>
        /// <param name="state">DragonSpeech state</param>
        /// <param name="file">target file path</param>
        public UpdateDSProcessEventArgs(DragonSpeechState state, string file)
        {
            this.currentState = state;
            // A null file becomes an empty string, so FilePath is never null.
            this.currentFile = file ?? string.Empty;
        }

        /// <summary>
        /// getter of DragonSpeech state
        /// </summary>
        public DragonSpeechState State
        {
            get { return this.currentState; }
        }

        /// <summary>
        /// target file path
        /// </summary>
        public string FilePath
        {
            get { return this.currentFile; }
        }
    }

    /// <summary>
    /// delegate for DragonSpeech state event
    /// </summary>
    /// <param name="sender">callback owner</param>
    /// <param name="e">callback parameter</param>
    /// <returns>false : not register this event</returns>
    public delegate bool UpdateDSProcessEventHandler(object sender, UpdateDSProcessEventArgs e);
}
