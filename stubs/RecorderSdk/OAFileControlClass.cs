// Stand-in for the recorder SDK (a COM server that can't be had here): the file control, which
// downloads dictation files from a recorder to the PC, deletes them on the recorder, opens dictation
// files on the PC and converts DSS files to WAV. A download copies the file (and deletes the
// original when asked); a delete removes the file and what the recorder keeps of it. A conversion
// can't decode DSS audio (no codec is to be had here): it checks the password of an encrypted file
// (decrypting it with the product's DssCrypt) and writes a 16-bit mono PCM WAV file of the file's
// recording time, silent, at the rate asked for (by default that of the file's quality: LP 8 kHz,
// SP 12 kHz, QP 16 kHz). In synchronous mode the operation runs at once and a failure is thrown; in
// asynchronous mode it runs on a thread of its own; in batch mode it waits for ExecuteBatch, which
// runs the queued operations on a thread of its own. Both report to the progress sink: Begin, the
// progress of each file, FileControlError with the HRESULT of a failed one, and End.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using DSS.DssFormat;

namespace interop.SoltaRel
{
    public class OAFileControlClass : OAFileControl
    {
        /// <summary>The HRESULT of a download to a file that exists while FailIfExists is set.</summary>
        private const int E_FILE_EXISTS = unchecked((int)0x80070050);

        /// <summary>The SDK's error for a wrong password.</summary>
        private const int E_OA_PASSWORD_ERROR = unchecked((int)0x80042402);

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

        public OAFile GetDssFileInterface(string bstrFilePath)
        {
            OAFileClass file = new OAFileClass(bstrFilePath);
            file.Header().Dispose();
            return file;
        }

        public void Convert(OAFile pOAFile, string bstrDestinationFilePath, oaPcmFormat pcmFormat, string bstrPassword, string bstrVerbalCommentFilePath, oaProcessingMode processingMode, OAProgressEvent pProgress)
        {
            OAFileClass file = (OAFileClass)pOAFile;
            bool failIfExists = this.FailIfExists;
            this.Run(file, processingMode, pProgress, oaOperationCode.OA_OPERATION_CONVERT, () =>
            {
                if (failIfExists && File.Exists(bstrDestinationFilePath))
                {
                    throw new COMException(bstrDestinationFilePath + " exists", E_FILE_EXISTS);
                }
                if (file.FileEncrypted)
                {
                    string decrypted = Path.GetTempFileName();
                    try
                    {
                        if (DssCrypt.DecryptFile(decrypted, file.FilePath, bstrPassword ?? string.Empty, null, 0) != DssHeaderResult.Success)
                        {
                            throw new COMException("Wrong password", E_OA_PASSWORD_ERROR);
                        }
                    }
                    finally
                    {
                        File.Delete(decrypted);
                    }
                }
                WriteSilentWave(bstrDestinationFilePath, SampleRate(pcmFormat, file.AudioQuality), file.AudioDuration);
            });
        }

        private static int SampleRate(oaPcmFormat pcmFormat, oaAudioQuality quality)
        {
            switch (pcmFormat)
            {
                case oaPcmFormat.OA_PCM_FORMAT_11kHz_16bit_MONO: return 11025;
                case oaPcmFormat.OA_PCM_FORMAT_16kHz_16bit_MONO: return 16000;
                case oaPcmFormat.OA_PCM_FORMAT_22kHz_16bit_MONO: return 22050;
            }
            switch (quality)
            {
                case oaAudioQuality.OA_AUDIO_QUALITY_DSS_LP:
                case oaAudioQuality.OA_AUDIO_QUALITY_DSS_LP_SCVA: return 8000;
                case oaAudioQuality.OA_AUDIO_QUALITY_DSS_SP:
                case oaAudioQuality.OA_AUDIO_QUALITY_DSS_SP_SCVA: return 12000;
                default: return 16000;
            }
        }

        private static void WriteSilentWave(string path, int sampleRate, uint seconds)
        {
            int dataSize = (int)(sampleRate * 2 * seconds);
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(new[] { 'R', 'I', 'F', 'F' });
                writer.Write(36 + dataSize);
                writer.Write(new[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write(sampleRate);
                writer.Write(sampleRate * 2);
                writer.Write((short)2);
                writer.Write((short)16);
                writer.Write(new[] { 'd', 'a', 't', 'a' });
                writer.Write(dataSize);
                writer.Write(new byte[dataSize]);
            }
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

        private void Run(OAFileClass file, oaProcessingMode processingMode, OAProgressEvent progress, oaOperationCode operation, Action work)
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
            internal OAFileClass File;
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
