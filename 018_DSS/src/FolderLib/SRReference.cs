/*
 * Holds reference data for one file waiting in a speech-recognition output folder, on top of
 * WorkItemProperties with the SpeechRecognition kind by default. The copying constructor always
 * copies the base part through the base constructor. It copies the status, paths, error details,
 * time, priority, ID and check flag only when the source is itself an SRReference.
 */
using DSS.DictationLib;
using DSS.DictationXMLLib;
using System;

namespace DSS.FolderLib
{
	/// <summary>
	/// 音声認識出力待機フォルダのファイルに対するリファレンスデータを表現するクラス
	/// </summary>
	public class SRReference : WorkItemProperties
	{

		///<summary>Status取得/格納</summary>
		public Int32 Status { get; set; }

		///<summary>TextPath取得/格納</summary>
		public string TextPath { get; set; }

		///<summary>RandomFolderPath取得/格納</summary>
		public string RandomFolderPath { get; set; }

		///<summary>ErrID取得/格納</summary>
		public Int32 ErrID { get; set; }

		///<summary>ErrDetail取得/格納</summary>
		public string ErrDetail { get; set; }

		///<summary>DateTime取得/格納</summary>
		public DateTime DateTime { get; set; }

		private Int32 priority;
		///<summary>Priority取得/格納</summary>
		public Int32 Priority
		{
			get { return priority; }
			set { priority = value; }
		}

		private string dictationPath;
		///<summary>DictationPath取得/格納</summary>
		public string DictationPath
		{
			get { return dictationPath; }
			set { dictationPath = value; }
		}

		private Int32 objID;
		///<summary>ObjID取得/格納</summary>
		public Int32 ObjID
		{
			get { return objID; }
			set { objID = value; }
		}

		private bool isChecked;
		public bool IsChecked
		{
			get { return isChecked; }
			set { isChecked = value; }
		}

		/// <summary>
		/// 認識対象区間長[秒 小数点以下四捨五入]
		/// </summary>
		internal UInt32 TranscriptionDuration
		{
			// Read-only view of the value kept by the base class.
			get { return base.TranscriptionDuration; }
		}

		/// <summary>
		/// 引数を持たないデフォルトコンストラクタ
		/// </summary>
		public SRReference() : base(WorkItemKind.SpeechRecognition) { }

		/// <summary>
		/// 音声認識に必要な情報を生成する
		/// </summary>
		/// <param name="srcWorkItem"></param>
		public SRReference(WorkItemProperties srcWorkItem) : base(srcWorkItem)
		{
			// Any other WorkItemProperties subtype returns early, so these members stay at their
			// defaults: 0, null, DateTime.MinValue and false.
			SRReference tag = srcWorkItem as SRReference;

			if (null == tag)
			{
				return;
			}

			this.Status = tag.Status;
			this.TextPath = tag.TextPath;
			this.RandomFolderPath = tag.RandomFolderPath;
			this.ErrID = tag.ErrID;
			this.ErrDetail = tag.ErrDetail;
			this.DateTime = tag.DateTime;
			this.Priority = tag.Priority;
			this.DictationPath = tag.DictationPath;
			this.ObjID = tag.ObjID;
			this.IsChecked = tag.IsChecked;

		}
	}
}
