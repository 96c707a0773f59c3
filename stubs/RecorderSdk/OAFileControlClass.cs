// Stand-in for the recorder SDK (a COM server that can't be had here): the file control, which
// downloads dictation files from a recorder to the PC and deletes them on the recorder. A download
// copies the file (and deletes the original when asked); a delete removes the file and what the
// recorder keeps of it. In synchronous mode the operation runs at once and a failure is thrown; in
// asynchronous mode it runs on a thread of its own; in batch mode it waits for ExecuteBatch, which
// runs the queued operations on a thread of its own. Both report to the progress sink: Begin, the
// progress of each file, FileControlError with the HRESULT of a failed one, and End.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace interop.SoltaRel
{
    public class OAFileControlClass : OAFileControl
    {
        /// <summary>The HRESULT of a download to a file that exists while FailIfExists is set.</summary>
        private const int E_FILE_EXISTS = unchecked((int)0x80070050);

        private readonly List<Operation> batch = new List<Operation>();

        public bool FailIfExists { get; set; }

        public void Download(OADeviceFile pOADeviceFile, string bstrDestinationFilePath, bool bOriginalDelete, oaProcessingMode processingMode, OAProgressEvent pProgress)
        {
            OADeviceFileClass file = (OADeviceFileClass)pOADeviceFile;
            bool failIfExists = this.FailIfExists;
            this.Run(file, processingMode, pProgress, oaOperationCode.OA_OPERATION_DOWNLOAD, () =>
            {
                if (failIfExists && File.Exists(bstrDestinationFilePath))
                {
                    throw new COMException(bstrDestinationFilePath + " exists", E_FILE_EXISTS);
                }
                File.Copy(file.FilePath, bstrDestinationFilePath, true);
                if (bOriginalDelete)
                {
                    DeleteOnRecorder(file);
                }
            });
        }

        public void Delete(OADeviceFile pOADeviceFile, oaProcessingMode processingMode, OAProgressEvent pProgress)
        {
            OADeviceFileClass file = (OADeviceFileClass)pOADeviceFile;
            this.Run(file, processingMode, pProgress, oaOperationCode.OA_OPERATION_DELETE, () => DeleteOnRecorder(file));
        }

        /// <summary>Deletes a file even when the recorder has it locked: the stand-in locks no file.</summary>
        public void DeleteLockedFile(OADeviceFile pOADeviceFile, oaProcessingMode processingMode, OAProgressEvent pProgress)
        {
            OADeviceFileClass file = (OADeviceFileClass)pOADeviceFile;
            this.Run(file, processingMode, pProgress, oaOperationCode.OA_OPERATION_DELETELOCKEDFILE, () => DeleteOnRecorder(file));
        }

        public void ExecuteBatch(OAProgressEvent pProgress)
        {
            List<Operation> operations;
            lock (this.batch)
            {
                operations = new List<Operation>(this.batch);
                this.batch.Clear();
            }
            new Thread(() => Execute(operations, pProgress)) { IsBackground = true }.Start();
        }

        private void Run(OADeviceFileClass file, oaProcessingMode processingMode, OAProgressEvent progress, oaOperationCode operation, Action work)
        {
            var operations = new List<Operation> { new Operation { File = file, Code = operation, Work = work } };
            switch (processingMode)
            {
                case oaProcessingMode.OA_FILECONTROL_PROCESSING_MODE_BATCH:
                    lock (this.batch)
                    {
                        this.batch.Add(operations[0]);
                    }
                    break;
                case oaProcessingMode.OA_FILECONTROL_PROCESSING_MODE_ASYNC:
                    new Thread(() => Execute(operations, progress)) { IsBackground = true }.Start();
                    break;
                default:
                    work();
                    break;
            }
        }

        private static void Execute(List<Operation> operations, OAProgressEvent progress)
        {
            if (progress != null)
            {
                progress.Begin();
            }
            for (int i = 0; i < operations.Count; i++)
            {
                try
                {
                    operations[i].Work();
                    if (progress != null)
                    {
                        progress.Progress(operations[i].File, 100, (uint)((i + 1) * 100 / operations.Count));
                    }
                }
                catch (Exception ex)
                {
                    if (progress != null)
                    {
                        progress.FileControlError(operations[i].File, operations[i].Code, ex.HResult);
                    }
                }
            }
            if (progress != null)
            {
                progress.End();
            }
        }

        /// <summary>One queued operation: its file, its code and what it does.</summary>
        private class Operation
        {
            internal OADeviceFileClass File;
            internal oaOperationCode Code;
            internal Action Work;
        }

        private static void DeleteOnRecorder(OADeviceFileClass file)
        {
            File.Delete(file.FilePath);
            File.Delete(file.FilePath + ".xml");
        }
    }
}
