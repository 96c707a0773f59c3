/*
 * Event argument types for moving text blocks and dictation files, each carrying the data that a
 * move handler reads or sets.
 */
namespace DSS.GUIControlLib
{
	/// <summary>
	/// テキストのブロック移動
	/// </summary>
	public class MoveEventArgs
	{
		private bool isMove;
		public bool Move
		{
			get{ return isMove ;}
			set{ isMove = value ;}
		}
		public MoveEventArgs()
		{
			// Move starts as false, so no move is indicated unless it is set.
			isMove = false;
		}
	}

	/// <summary>
	/// ディクテーションファイルのブロック移動
	/// </summary>
	internal class DictationMoveEventArgs
	{
		private System.Collections.ArrayList _arrFolderPathInfos;
		public System.Collections.ArrayList FolderPathInfos
		{
			get { return this._arrFolderPathInfos; }
			set { this._arrFolderPathInfos = value; }
		}
	
		public DictationMoveEventArgs()
		{
			// The list starts empty, so FolderPathInfos is non-null unless the setter assigns
			// null.
			this._arrFolderPathInfos = new System.Collections.ArrayList();
		}
	
	
		public struct FolderPathInfo
		{
			public bool canMove;
			public DSS.FolderLib.FolderReference folder;
			public string strSourceFolderPath;
			public string strDestinationFolderPath;
		}

	}
}
