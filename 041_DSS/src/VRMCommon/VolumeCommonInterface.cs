/*
 * Names the editor commands and the two voice-recognition modules.
 */
namespace VRMCommon
{
	public enum EditorOperation
	{
		Undo,
		Redo,
		SelectNextWord,
		SelectPreviousWord,
		Capitalize,
		Merge,
		Find
	}

	public enum VRModules
	{
		VREditor,
		TranscriptionWindow
	}
}
