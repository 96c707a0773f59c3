using System.Runtime.InteropServices;

namespace DSS.PlayerLib
{
	/// <summary>
	/// The audio engine's recording control: a playback control that also records at the position
	/// (inserting or overwriting), erases a selection, undoes and redoes these edits and saves the
	/// file.
	/// </summary>
	[Guid("4BECFCB6-B95B-4FDF-B925-BD56D95DBD04")]
	internal interface IRecControl : IPlayControl
	{
		int CreateNew(ref AUDIOFORMAT format, string path);
		int Save(string path, string password);
		int Cancel();
		int Rec();
		int SetInsertRecording(bool insert);
		int SetVCVALevel(int level);
		int GetMicrophoneDevice(out string deviceName);
		int SetMicrophoneDevice(string deviceName);
		int GetMicrophoneLevel(out int level);
		int SetMicrophoneLevel(int level);
		int SetSelection(uint start, uint end);
		int PartialErase();
		bool CanUndo();
		bool CanRedo();
		int Undo();
		int Redo();
		bool IsEdited();
	}
}
