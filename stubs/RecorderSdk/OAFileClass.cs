// Stand-in for the recorder SDK (a COM server that can't be had here): a dictation file on the PC,
// as GetDssFileInterface hands it out (new OAFile() makes one opened on no file, whose values fail
// with the SDK's "does not exist"). What its DSS header holds is read, and the job number and status
// written, through the product's own DSS header library (DSS.DssFormat.DssHeaderControl), which
// reads the files of the DssOperator stand-in; its length is the header's recording time.
using System;
using System.IO;
using System.Runtime.InteropServices;
using DSS.DssFormat;

namespace interop.SoltaRel
{
    /// <summary>
    /// Reads a dictation file's DSS header values for the file interface, and sets its status and
    /// job number. Every property except FileName and FileProperty goes through Header. Header
    /// throws a COMException with E_OA_NOT_EXISTS when there is no path or no such file, and with
    /// E_OA_FILE_UNSUPPORTED when the file has no DSS header. Read disposes the header after a
    /// single getter or setter, so each access opens the file again, and the status and job number
    /// setters assign inside that one using block. AudioQuality maps MP3, WAV and WMA file formats
    /// before it looks at the DSS quality. FileProperty reads the file system, not the header.
    /// </summary>
    public class OAFileClass : OAFile, IOAManufacturerFile
    {
        /// <summary>The SDK's errors for a file that does not exist and one it does not read.</summary>
        internal const int E_OA_NOT_EXISTS = unchecked((int)0x80042300);
        internal const int E_OA_FILE_UNSUPPORTED = unchecked((int)0x80042301);

        public OAFileClass()
        {
        }

        internal OAFileClass(string path)
        {
            this.FilePath = path;
        }

        internal string FilePath { get; private set; }

        public string FileName
        {
            get { return Path.GetFileName(this.FilePath); }
        }

        /// <summary>The file's DSS header, open until disposed.</summary>
        internal DssHeaderControl Header()
        {
            if (this.FilePath == null || !File.Exists(this.FilePath))
            {
                throw new COMException(this.FilePath + " does not exist", E_OA_NOT_EXISTS);
            }
            DssHeaderControl header = DssHeaderControl.GetHeaderControl(this.FilePath, false);
            if (header == null || !header.HasHeader)
            {
                throw new COMException(this.FilePath + " is not a DSS file", E_OA_FILE_UNSUPPORTED);
            }
            return header;
        }

        private T Read<T>(Func<DssHeaderControl, T> value)
        {
            using (DssHeaderControl header = this.Header())
            {
                return value(header);
            }
        }

        public virtual uint AudioDuration
        {
            get { return this.Read(h => (uint)h.RecTimeLength); }
        }

        public virtual oaDssDictationStatus DssDictationStatus
        {
            get
            {
                switch (this.Read(h => h.StatusWord))
                {
                    case DssStatusWord.Pending: return oaDssDictationStatus.OA_DSS_DICTATION_STATUS_RECORDING_PENDING;
                    case DssStatusWord.Interrupted: return oaDssDictationStatus.OA_DSS_DICTATION_STATUS_RECORDING_INTERRUPTED;
                    case DssStatusWord.Finished: return oaDssDictationStatus.OA_DSS_DICTATION_STATUS_RECORDING_FINISHED;
                    default: return oaDssDictationStatus.OA_DSS_DICTATION_STATUS_UNKNOWN;
                }
            }
            set
            {
                DssStatusWord status = value == oaDssDictationStatus.OA_DSS_DICTATION_STATUS_RECORDING_PENDING ? DssStatusWord.Pending
                    : value == oaDssDictationStatus.OA_DSS_DICTATION_STATUS_RECORDING_INTERRUPTED ? DssStatusWord.Interrupted
                    : value == oaDssDictationStatus.OA_DSS_DICTATION_STATUS_RECORDING_FINISHED ? DssStatusWord.Finished
                    : DssStatusWord.None;
                this.Read(h => h.StatusWord = status);
            }
        }

        public oaDssLicenseID DssLicenseID
        {
            get { return (oaDssLicenseID)this.Read(h => h.LicenseID); }
        }

        public oaAudioQuality AudioQuality
        {
            get
            {
                using (DssHeaderControl header = this.Header())
                {
                    switch (header.FileFormat)
                    {
                        case DssFileFormat.Mp3: return oaAudioQuality.OA_AUDIO_QUALITY_MP3;
                        case DssFileFormat.Wav: return oaAudioQuality.OA_AUDIO_QUALITY_PCM;
                        case DssFileFormat.Wma: return oaAudioQuality.OA_AUDIO_QUALITY_WMA;
                    }
                    switch (header.Quality)
                    {
                        case DssQuality.SP: return oaAudioQuality.OA_AUDIO_QUALITY_DSS_SP;
                        case DssQuality.SP_SCVA: return oaAudioQuality.OA_AUDIO_QUALITY_DSS_SP_SCVA;
                        case DssQuality.LP: return oaAudioQuality.OA_AUDIO_QUALITY_DSS_LP;
                        case DssQuality.LP_SCVA: return oaAudioQuality.OA_AUDIO_QUALITY_DSS_LP_SCVA;
                        case DssQuality.QP: return oaAudioQuality.OA_AUDIO_QUALITY_DSS_QP;
                        case DssQuality.QP_SCVA: return oaAudioQuality.OA_AUDIO_QUALITY_DSS_QP_SCVA;
                        default: return oaAudioQuality.OA_AUDIO_QUALITY_UNKNOWN;
                    }
                }
            }
        }

        public bool FileEncrypted
        {
            get { return this.Read(h => h.EncryptionStatus == DssEncryptStatus.Encrypt); }
        }

        public string DssAuthorID
        {
            get { return this.Read(h => h.AuthorID); }
        }

        public string DssWorkTypeID
        {
            get { return this.Read(h => h.WorkTypeID); }
        }

        public uint DssJobNumber
        {
            get { return this.Read(h => (uint)h.JobNumber); }
            set { this.Read(h => h.JobNumber = (int)value); }
        }

        public oaDssPriorityStatus DssPriority
        {
            get { return this.Read(h => h.PriorityStatus) == DssPriorityStatus.High ? oaDssPriorityStatus.OA_DSS_PRIORITYSTATUS_HIGH : oaDssPriorityStatus.OA_DSS_PRIORITYSTATUS_NORMAL; }
        }

        public byte DssPriorityLevel
        {
            get { return this.Read(h => (byte)h.PriorityLevel); }
        }

        public DateTime DssRecStartDateTime
        {
            get { return this.Read(h => h.RecStartDateTime); }
        }

        public DateTime DssRecEndDateTime
        {
            get { return this.Read(h => h.RecEndDateTime); }
        }

        public string DssNotes
        {
            get { return this.Read(h => h.Notes); }
        }

        /// <summary>The file's times, size and attributes on its medium.</summary>
        public OA_FILEPROPERTY FileProperty
        {
            get
            {
                FileInfo info = new FileInfo(this.FilePath ?? string.Empty);
                if (!info.Exists)
                {
                    throw new COMException(this.FilePath + " does not exist", E_OA_NOT_EXISTS);
                }
                return new OA_FILEPROPERTY
                {
                    creationTime = info.CreationTime,
                    lastAccessTime = info.LastAccessTime,
                    lastWriteTime = info.LastWriteTime,
                    fileSize = (ulong)info.Length,
                    fileSizeOnDisk = (ulong)info.Length,
                    fileAttributes = (uint)info.Attributes,
                };
            }
        }

        public uint DssOptionItemMaxCount
        {
            get { return this.Read(h => (uint)h.OptionItems.Length); }
        }

        public OA_OPTIONITEM this[uint index]
        {
            get
            {
                DssOptionItem item = this.Read(h => h.OptionItems[index]);
                return new OA_OPTIONITEM { name = item.Name, id = item.Id };
            }
        }
    }
}
