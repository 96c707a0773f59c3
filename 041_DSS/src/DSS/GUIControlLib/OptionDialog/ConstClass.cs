using System.Collections.Generic;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// 定数定義クラス
    /// </summary>
    public class ConstClass
    {
        /// <summary>
        /// TRUE
        /// </summary>
        public const uint uiTrue = 1;
        /// <summary>
        /// FALSE
        /// </summary>
        public const uint uiFalse = 0;
        /// <summary>
        /// Folder Design 
        /// </summary>
        public const string cFOLDERDESIGN = "Folder Design";
        /// <summary>
        /// Workflow
        /// </summary>
        public const string cWORKFLOW = "Workflow";
        /// <summary>
        /// User Settings
        /// </summary>
        public const string cUSERSETTINGS = "User Settings";
        /// <summary>
        /// E-mail / FTP
        /// </summary>
        public const string cEMAILFTP = "E-mail / FTP";
        /// <summary>
        /// Device
        /// </summary>
        public const string cDEVICE = "Device";
        /// <summary>
        /// Update
        /// </summary>
        public const string cUPDATE = "Update";
        /// <summary>
        /// Property
        /// </summary>
        public const string cPROPERTY = "Property";
        /// <summary>
        /// Management
        /// </summary>
        public const string cMANAGEMENT = "Management";
        /// <summary>
        /// Size
        /// </summary>
        public const string cSIZE = "Size";
        /// <summary>
        /// SizeOnDisk
        /// </summary>
        public const string cSIZEONDISK = "SizeOnDisk";
        /// <summary>
        /// Created
        /// </summary>
        public const string cCREATED = "Created";
        /// <summary>
        /// Contains
        /// </summary>
        public const string cCONTAINS = "Contains";
        /// <summary>
        /// Enabled
        /// </summary>
        public const string cENABLED = "Enabled";
        /// <summary>
        /// Name
        /// </summary>
        public const string cNAME = "Name";
        /// <summary>
        /// SynchronizeFolderName
        /// </summary>
        public const string cSYNCFOLDERNAME = "SynchronizeFolderName";
        /// <summary>
        /// 編集パス
        /// </summary>
        public const string cPATH = "EditPath";
        /// <summary>
        /// Encryption
        /// </summary>
        public const string cENCRYPTION = "Encryption";
        /// <summary>
        /// 保存パスワード
        /// </summary>
        public const string cPASSWORD = "Password";
        /// <summary>
        /// Ownership
        /// </summary>
        public const string cOWNERSHIP = "Ownership";
        /// <summary>
        /// SupportDocumentType
        /// </summary>
        public const string cSUPPORTDOCUMENTTYPE = "SupportDocumentType";
        /// <summary>
        /// AutoDownload
        /// </summary>
        public const string cAUTODOWNLOAD = "AutoDownload";
        /// <summary>
        /// Format Conversion
        /// </summary>
        public const string cFORMATCONVERSION = "FormatConversion";
        /// <summary>
        /// Background Speech Recognition
        /// </summary>
        public const string cBACKGROUNDSR = "BackgroundSpeechRecognition";
        /// <summary>
        /// Submit for E-mail
        /// </summary>
        public const string cAUTOSUBMITFOREMAIL = "SubmitForEmail";
        /// <summary>
        /// Auto Send via E-mail (Alternative)
        /// </summary>
        public const string cAUTOSUBMITFOREMAILALT = "AutoSendViaEmailAlternative";
        /// <summary>
        /// Submit for Ftp
        /// </summary>
        public const string cAUTOSUBMITFORFTP = "SubmitForFTP";
        /// <summary>
        /// Auto Send via Ftp (Alternative)
        /// </summary>
        public const string cAUTOSUBMITFORFTPALT = "AutoSendViaFTPAlternative";
        /// <summary>
        /// Backup
        /// </summary>
        public const string cBACKUP = "Backup";
        /// <summary>
        /// Clean
        /// </summary>
        public const string cCLEANING = "Clean";
        /// <summary>
        /// Purge
        /// </summary>
        public const string cPURGE = "Purge";
        /// <summary>
        /// Visible
        /// </summary>
        public const string cVISIBLE = "Visible";
        /// <summary>
        /// File Format
        /// </summary>
        public const string cFILEFORMAT = "FileFormat";
        /// <summary>
        /// Audio Format
        /// </summary>
        public const string cAUDIOFORMAT = "AudioFormat";
        /// <summary>
        /// Original Deletion
        /// </summary>
        public const string cORIGINALDELETION = "OriginalDeletion";
        /// <summary>
        /// Option
        /// </summary>
        public const string cOPTION = "Option";
        /// <summary>
        /// Unit
        /// </summary>
        public const string cUNIT = "Unit";
        /// <summary>
        /// Profile
        /// </summary>
        public const string cPROFILE = "Profile";
        /// <summary>
        /// Notification
        /// </summary>
        public const string cNOTIFICATION = "Notification";

        // caption
        /// <summary>
        /// Auto Send via E-mail
        /// </summary>
        public const string cAUTOSENDVIAEMAIL = "Auto Send via E-mail";
        /// <summary>
        /// Auto Send via E-mail (Alternative)
        /// </summary>
        public const string cAUTOSENDVIAEMAILALT = "Auto Send via E-mail (Alternative)";
        /// <summary>
        /// Auto Send via FTP
        /// </summary>
        public const string cAUTOSENDVIAFTP = "Auto Send via FTP";
        /// <summary>
        /// Auto Send via FTP (Alternative)
        /// </summary>
        public const string cAUTOSENDVIAFTPALT = "Auto Send via FTP (Alternative)";
        /// <summary>
        /// Format Conversion
        /// </summary>
        public const string cFORMATCONVERSIONDISP = "Format Conversion";
        /// <summary>
        /// Support Document Type
        /// </summary>
        public const string cSUPPORTDOCUMENTTYPEDISP = "Support Document Type";
        /// <summary>
        /// Auto Download
        /// </summary>
        public const string cAUTODOWNLOADDISP = "Auto Download";
        /// <summary>
        /// File Format
        /// </summary>
        public const string cFILEFORMATDISP = "File Format";
        /// <summary>
        /// Audio Format
        /// </summary>
        public const string cAUDIOFORMATDISP = "Audio Format";
        /// <summary>
        /// Original Deletion
        /// </summary>
        public const string cORIGINALDELETIONDISP = "Original Deletion";
        /// <summary>
        /// TargetFile
        /// </summary>
        public const string cTargetFile = "TargetFile";
        /// <summary>
        /// Move To Recycle Box
        /// </summary>
        public const string cMOVETOTRASHBOX = "Move To Recycle Box";
        /// <summary>
        /// Complete Deletion
        /// </summary>
        public const string cCOMPLETEDELETION = "Complete Deletion";

        // unit
        /// <summary>
        /// Month(s)
        /// </summary>
        public const string cUNITMONTHS = "Month(s)";
        /// <summary>
        /// Weeks(s)
        /// </summary>
        public const string cUNITWEEKS = "Week(s)";
        /// <summary>
        /// Days(s)
        /// </summary>
        public const string cUNITDAYS = "Day(s)";

        // AudioFormat
        /// <summary>
        /// WAV
        /// </summary>
        public const string cAUDIOFORMATWAV = "WAV";
        /// <summary>
        /// DSS
        /// </summary>
        public const string cAUDIOFORMATDSS = "DSS";
        /// <summary>
        /// DSS Pro
        /// </summary>
        public const string cAUDIOFORMATDS2 = "DSS Pro";
        /// <summary>
        /// WMA
        /// </summary>
        public const string cAUDIOFORMATWMA = "WMA";

        // AudioAttribute
        /// <summary>
        /// PCM, 44.10 kHz, 16 bit, stereo
        /// </summary>
        public const string cAUDIOATTRIBUTEP44S = "PCM, 44.10 kHz, 16 bit, stereo";
        /// <summary>
        /// PCM, 44.10 kHz, 16 bit, mono
        /// </summary>
        public const string cAUDIOATTRIBUTEP44M = "PCM, 44.10 kHz, 16 bit, mono";
        /// <summary>
        /// PCM, 32.00 kHz, 16 bit, stereo
        /// </summary>
        public const string cAUDIOATTRIBUTEP32S = "PCM, 32.00 kHz, 16 bit, stereo";
        /// <summary>
        /// PCM, 32.00 kHz, 16 bit, mono
        /// </summary>
        public const string cAUDIOATTRIBUTEP32M = "PCM, 32.00 kHz, 16 bit, mono";
        /// <summary>
        /// PCM, 22.05 kHz, 16 bit, stereo
        /// </summary>
        public const string cAUDIOATTRIBUTEP22S = "PCM, 22.05 kHz, 16 bit, stereo";
        /// <summary>
        /// PCM, 22.05 kHz, 16 bit, mono
        /// </summary>
        public const string cAUDIOATTRIBUTEP22M = "PCM, 22.05 kHz, 16 bit, mono";
        /// <summary>
        /// PCM, 16.00 kHz, 16 bit, stereo
        /// </summary>
        public const string cAUDIOATTRIBUTEP16S = "PCM, 16.00 kHz, 16 bit, stereo";
        /// <summary>
        /// PCM, 16.00 kHz, 16 bit, mono
        /// </summary>
        public const string cAUDIOATTRIBUTEP16M = "PCM, 16.00 kHz, 16 bit, mono";
        /// <summary>
        /// PCM, 12.00 kHz, 16 bit, stereo
        /// </summary>
        public const string cAUDIOATTRIBUTEP12S = "PCM, 12.00 kHz, 16 bit, stereo";
        /// <summary>
        /// PCM, 12.00 kHz, 16 bit, mono
        /// </summary>
        public const string cAUDIOATTRIBUTEP12M = "PCM, 12.00 kHz, 16 bit, mono";
        /// <summary>
        /// PCM, 11.025 kHz, 16 bit, stereo
        /// </summary>
        public const string cAUDIOATTRIBUTEP11S = "PCM, 11.025 kHz, 16 bit, stereo";
        /// <summary>
        /// PCM, 11.025 kHz, 16 bit, mono
        /// </summary>
        public const string cAUDIOATTRIBUTEP11M = "PCM, 11.025 kHz, 16 bit, mono";
        /// <summary>
        /// PCM, 8.00 kHz, 16 bit, stereo
        /// </summary>
        public const string cAUDIOATTRIBUTEP08S = "PCM, 8.00 kHz, 16 bit, stereo";
        /// <summary>
        /// PCM, 8.00 kHz, 16 bit, mono
        /// </summary>
        public const string cAUDIOATTRIBUTEP08M = "PCM, 8.00 kHz, 16 bit, mono";
        /// <summary>
        /// DSS, 6.3 kbps, 8 kHz, mono(LP)
        /// </summary>
        public const string cAUDIOATTRIBUTEDSLP = "DSS, 6.3 kbps, 8 kHz, mono (LP)";
        /// <summary>
        /// DSS, 13.7 kbps, 12 kHz, mono(SP)
        /// </summary>
        public const string cAUDIOATTRIBUTEDSSP = "DSS, 13.7 kbps, 12 kHz, mono (SP)";
        /// <summary>
        /// DSS, 28 kbps, 16 kHz, mono(QP)
        /// </summary>
        public const string cAUDIOATTRIBUTEDSQP = "DSS, 28 kbps, 16 kHz, mono (QP)";
        /// <summary>
        /// WMA, 8 kbps, 8.00 kHz, mono CBR
        /// </summary>
        public const string cAUDIOATTRIBUTEW08M = "WMA, 8 kbps, 8.00 kHz, mono CBR";
        /// <summary>
        /// WMA, 16 kbps, 22.05 kHz, mono CBR
        /// </summary>
        public const string cAUDIOATTRIBUTEW16M = "WMA, 16 kbps, 22.05 kHz, mono CBR";
        /// <summary>
        /// WMA, 32 kbps, 44.10 kHz, mono CBR
        /// </summary>
        public const string cAUDIOATTRIBUTEW32M = "WMA, 32 kbps, 44.10 kHz, mono CBR";
        /// <summary>
        /// WMA, 48 kbps, 44.10kHz, mono CBR
        /// </summary>
        public const string cAUDIOATTRIBUTEW48M = "WMA, 48 kbps, 44.10kHz, mono CBR";
        /// <summary>
        /// WMA, 12 kbps, 8.00 kHz, stereo CBR
        /// </summary>
        public const string cAUDIOATTRIBUTEW12S = "WMA, 12 kbps, 8.00 kHz, stereo CBR";
        /// <summary>
        /// WMA, 32 kbps, 22.50 kHz, stereo CBR
        /// </summary>
        public const string cAUDIOATTRIBUTEW32S = "WMA, 32 kbps, 22.50 kHz, stereo CBR";
        /// <summary>
        /// WMA, 64 kbps, 44.10 kHz, stereo CBR
        /// </summary>
        public const string cAUDIOATTRIBUTEW64S = "WMA, 64 kbps, 44.10 kHz, stereo CBR";
        /// <summary>
        /// WMA, 128 kbps, 44.10 kHz, stereo CBR
        /// </summary>
        public const string cAUDIOATTRIBUTEW128 = "WMA, 128 kbps, 44.10 kHz, stereo CBR";

        //Workflow tree
        /// <summary>
        /// Workflow
        /// </summary>
        public const string cWFWORKFLOW = "Workflow";
        /// <summary>
        /// General
        /// </summary>
        public const string cWFGENERAL = "General";
        /// <summary>
        /// Download
        /// </summary>
        public const string cWFDOWNLOAD = "Download";
        /// <summary>
        /// Import
        /// </summary>
        public const string cWFIMPORT = "Import";
        /// <summary>
        /// Routing
        /// </summary>
        public const string cWFROUTING = "Routing";
        /// <summary>
        /// Worktype
        /// </summary>
        public const string cWFWORKTYPE = "Worktype";
        /// <summary>
        /// Direct recording
        /// </summary>
        public const string cWFDIRECTRECORDING = "Direct recording";
        /// <summary>
        /// Voice recognition
        /// </summary>
        public const string cWFVOICERECOGNITION = "Voice recognition";
        /// <summary>
        /// Receive
        /// </summary>
        public const string cWFRECEIVE = "Receive";
        /// <summary>
        /// Auto collection
        /// </summary>
        public const string cWFAUTOCOLLECTION = "Auto collection";
        /// <summary>
        /// Notification
        /// </summary>
        public const string cWFNOTIFICATION = "Notification";
        /// <summary>
        /// Author rule
        /// </summary>
        public const string cWFAUTHORRULE = "Author rule";
        /// <summary>
        /// Transcription
        /// </summary>
        public const string cWFTRANSCRIPTION = "Transcription";

        // UserSetting tree
        /// <summary>
        /// General
        /// </summary>
        public const string cUSGENERAL = "General";
        /// <summary>
        /// Keybord
        /// </summary>
        public const string cUSKEYBORD = "Keybord";
        /// <summary>
        /// PlaybackControl
        /// </summary>
        public const string cUSPLAYBACKCONTROL = "Playback Control";
        /// <summary>
        /// TranscribeBar
        /// </summary>
        public const string cUSTRANSCRIBEBAR = "Transcribe bar";

        // E-mail / FTP tree
        /// <summary>
        /// E-mail / FTP
        /// </summary>
        public const string cEFEMAILFTP = "E-mail / FTP";
        /// <summary>
        /// E-mail
        /// </summary>
        public const string cEFEMAIL = "E-mail";
        /// <summary>
        /// FTP
        /// </summary>
        public const string cEFFTP = "FTP";
        /// <summary>
        /// Send / Receive
        /// </summary>
        public const string cEFSENDRECEIVE = "Send / Receive";
        /// <summary>
        /// Proxy
        /// </summary>
        public const string cEFPROXY = "Proxy";

        // Management tree
        /// <summary>
        /// Logging
        /// </summary>
        public const string cMNLOGGING = "Logging";
        /// <summary>
        /// Software Update
        /// </summary>
        public const string cMNSOFTWAREUPDATE = "Software Update";
        /// <summary>
        /// Firmware Update
        /// </summary>
        public const string cMNFIRMWAREUPDATE = "Firmware Update";
        /// <summary>
        /// Device Detector
        /// </summary>
        public const string cMNDEVICEDETECTOR = "Device Detector";

        //Device tree
        /// <summary>
        /// Stand Alone
        /// </summary>
        public const string cDVSTANDALONE = "Stand Alone";
        /// <summary>
        /// Common Setting
        /// </summary>
        public const string cDVCOMMONSETTING = "Common Setting";
        /// <summary>
        /// General
        /// </summary>
        public const string cDVGENERAL = "General";
        /// <summary>
        /// Recording
        /// </summary>
        public const string cDVRECORDING = "Recording";
        /// <summary>
        /// Display
        /// </summary>
        public const string cDVDISPLAY = "Display";
        /// <summary>
        /// Administrative Setting
        /// </summary>
        public const string cDVADMINISTRATIVESETTING = "Administrative Setting";
        /// <summary>
        /// Security
        /// </summary>
        public const string cDVSECURITY = "Security";
        /// <summary>
        /// Worktype List
        /// </summary>
        public const string cDVWORKTYPELIST = "Worktype List";
        /// <summary>
        /// Author List
        /// </summary>
        public const string cDVAUTHORLIST = "Author List";
        /// <summary>
        /// Folder
        /// </summary>
        public const string cDVFOLDER = "Folder";
        /// <summary>
        /// Dictation
        /// </summary>
        public const string cDVDICTATION = "Dictation";
        /// <summary>
        /// Button
        /// </summary>
        public const string cDVBUTTON = "Button";
        /// <summary>
        /// Hands Free
        /// </summary>
        public const string cDVHANDSFREE = "Hands Free";
        /// <summary>
        /// PC Link
        /// </summary>
        public const string cDVPCLINK = "PC Link";
        /// <summary>
        /// Button Functions
        /// </summary>
        public const string cDVBUTTONFUNCTION = "Button Function";
        /// <summary>
        /// Basic
        /// </summary>
        public const string cDVBASIC = "Basic";
        /// <summary>
        /// Menue
        /// </summary>
        public const string cDVMENUE = "Menue";
        /// <summary>
        /// Template
        /// </summary>
        public const string cDVTEMPLATE = "Template";
        /// <summary>
        /// JobData
        /// </summary>
        public const string cDVJOBDATA = "Job Data";
        /// <summary>
        /// LCD Contrast
        /// </summary>
        public const uint cDISPLAYCONTRAST = 6;

        // AdminGeneral
        /// <summary>
        /// Minoza Default Name
        /// </summary>
        public const string cADGENERALCUSTOM = "MINOZA";

        /// <summary>
        /// FolderName
        /// </summary>
        public const string cFOLDERNAME = "FolderName";
        /// <summary>
        /// WorkType
        /// </summary>
        public const string cWORKTYPE = "WorkType";
        /// <summary>
        /// AutoLock
        /// </summary>
        public const string cAUTOLOCK = "AutoLock";
        /// <summary>
        /// Dictaton Module
        /// </summary>
        public const string cUDDICTATION = "Dictation Module";
        /// <summary>
        /// Transcription Module
        /// </summary>
        public const string cUDTRANSCRIPTION = "Transcription Module";
    }
}
