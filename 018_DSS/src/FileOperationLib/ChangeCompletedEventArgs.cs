/*
 * Carries the outcome of a file change to event handlers: which command produced it and the list
 * of changed files. Both properties have public setters, so any code holding the object can
 * replace them.
 */
using System;
using System.Collections.Generic;

using DSS.FolderLib;

namespace DSS.FileOperationLib
{
    public class ChangeCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Unknown is the first member, so a new instance reports Unknown until Command is set.
        /// </summary>
        public enum CommandType
        {
            Unknown,
            Move,
            Delete,
            ReserveEmailFTP,
            AutoCorrection,
            ChangeProcessStatus,
            // requests to the background speech recognition to change its state
            RequestContinueVRState,
            RequestPauseVRState,
            RequestResumeVRState,
            RequestReturnVRStateToBeforePause,
        }

        private List<ChangedFile> changedFileList;
        private CommandType command;

        public List<ChangedFile> ChangedFileList { get { return this.changedFileList; } set { this.changedFileList = value; } }
        public CommandType Command { get { return this.command; } set { this.command = value; } }
    }
}
