using System;
using PrideZo = interop.SoltaRel;

namespace DSS.DeviceOperation
{
    /// <summary>
    /// You process to be notified when the operation of each file is completed.
    /// This implementation function is to hold the exception pass to pass the flag that you have finished processing for all files and OAProgressEvent interface.
    /// Note that this process is executed on another thread, error operations, etc., will not notify the thread and the main.
    /// </summary>
    public class ProgressNotification : PrideZo.OAProgressEvent, PrideZo.IOAProgressEvent
    {
        /// <summary>
        /// Is it end?
        /// </summary>
        public bool IsEnd { get; set; }

        /// <summary>
        /// Exception of occurred
        /// </summary>
        public Exception OccurredException { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public ProgressNotification()
        {
            // A new object starts out not finished and with no stored exception; Wait relies on
            // this for each batch.
            IsEnd = false;
            OccurredException = null;
        }

        /// <summary>
        /// Called when the process begins
        /// </summary>
        public void Begin()
        {
        }

        /// <summary>
        /// Called when the completion of each file
        /// </summary>
        /// <param name="targetFile">File whose processing is completed</param>
        /// <param name="percentSingle">Percentage of completion of current file</param>
        /// <param name="percentTotal">Percentage of completion of all files</param>
        public void Progress(PrideZo.OAFile targetFile, uint percentSingle, uint percentTotal)
        {
        }

        /// <summary>
        /// Called when the completion of the process of all files
        /// </summary>
        public void End()
        {
            try
            {
                // IsEnd is read by the polling loop in FileControl.Wait on another thread, so
                // setting it is what releases the caller.
                IsEnd = true;
            }
            catch (Exception e)
            {
                // Anything stored here is rethrown by FileControl.Wait once IsEnd is true.
                OccurredException = e;
            }
        }

        /// <summary>
        /// Called if there is a processing error
        /// </summary>
        /// <param name="oaFile">The source of the error file</param>
        /// <param name="opCode">The operation code</param>
        /// <param name="hr">The error code</param>
        public void FileControlError(PrideZo.OAFile oaFile, PrideZo.oaOperationCode opCode, int hr)
        {
            // The error code in hr is not stored, so a per-file failure reported here does not
            // reach FileControl.Wait.
            try
            {
            }
            catch (Exception e)
            {
                OccurredException = e;
            }
        }
    }
}
