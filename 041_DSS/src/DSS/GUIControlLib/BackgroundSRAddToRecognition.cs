namespace DSS.GUIControlLib
{
	/// <summary>
	/// Which files a folder adds to the recognition queue (the folder's
	/// BackgroundSRQueuing/AddToRecognitionQueue): those downloaded or received, or all, each
	/// with or without the author/worktype rules
	/// </summary>
	public enum BackgroundSRAddToRecognition : uint
	{
		DLReceiverNoRule = 0,
		DLReceiverWithRule = 1,
		AllFilesNoRule = 2,
		AllFilesWithRule = 3
	}
}
