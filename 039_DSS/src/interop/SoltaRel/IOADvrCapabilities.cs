/*
 * Declares a COM interface, reached through IUnknown, whose get-only properties report which
 * options a recorder offers and the upper limits of its counts and levels.
 */
using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// What a recorder supports: its modes, formats and limits (read only).
	/// </summary>
	[ComImport]
	[Guid("DDAD6A81-3E71-41A4-ABD3-080873FE51D0")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOADvrCapabilities
	{
		/// <summary>
		/// The member order fixes each getter's vtable slot in the native object, so inserting,
		/// removing or reordering properties here makes calls land on the wrong slot.
		/// </summary>
		oaUSBModes Menu_General_USBModes_Supported { get; }
		uint Menu_General_File_FileMaxCount { get; }
		oaFormats Menu_General_VoiceFolderFormats_Supported { get; }
		byte Menu_General_LCDContrast_MaxValue { get; }
		byte Menu_Playback_Volume_MaxValue { get; }
		oaPowerSaveModes Menu_General_PowerSaveModes_Supported { get; }
		oaLanguages Menu_Display_Languages_Supported { get; }
		oaMediaType Menu_General_MediaTypes_Supported { get; }
		oaRecordingFormats Menu_Recording_Formats_Supported { get; }
		oaMicrophoneSensitivity Menu_Recording_MicrophoneSensitivity_Supported { get; }
		oaSliderTypes Advanced_FunctionButton_SliderTypes_Supported { get; }
		/// <summary>
		/// A byte, so the count reported can never exceed 255.
		/// </summary>
		byte Advanced_FunctionButton_ButtonCount { get; }
		oaDSSModes Advanced_Dictation_DSSModes_Supported { get; }
		oaDownloadFileTypes Advanced_Dictation_DownloadFileTypes_Supported { get; }
		oaRecordingOperations Advanced_Dictation_RecordingOperations_Supported { get; }
		oaBeepEvents Advanced_General_BeepEventTypes_Supported { get; }
		oaPINAuthModes Advanced_Security_Authentication_PINAuthModes_Supported { get; }
		byte Advanced_Security_Authentication_PINAuthTry_MaxCount { get; }
		oaEncryptionLevels Advanced_Security_FolderEncryption_Supported { get; }
	}
}
