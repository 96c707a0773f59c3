using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using DSS.DictationXMLLib;
using DSS.FileOperationLib.Log;
using DSS.DssFormat;
using DSS.GUIResourceLib;

namespace DSS.DictationLib {
	/// <summary>
	/// 口述ログへの参照
	/// </summary>
	public class LogReference : WorkItemProperties {
		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		internal LogReference()
			: base() {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public LogReference(WorkItemProperties srcDocument)
			: base(srcDocument) {
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// 口述情報の種類を取得する
		/// </summary>
		public DSS.DictationXMLLib.WorkItemKind ObjectKind {
			get { return base.ObjectKind; }
		}
		/// <summary>
		/// 口述ファイルを一意に識別するGUIDを取得する
		/// </summary>
		public Guid GUID {
			get {
				return base.GUID;
			}
		}
		/// <summary>
		/// フォルダのパスを取得する
		/// </summary>
		public string FolderPath {
			get { return base.FolderPath; }
		}
		/// <summary>
		/// 優先度を取得する
		/// </summary>
		public int PriorityLevel {
			get { return base.PriorityLevel; }
		}
		/// <summary>
		/// 優先度を取得する
		/// </summary>
		public DssPriorityStatus PriorityStatus {
			get { return base.PriorityStatus; }
		}
		/// <summary>
		/// 音声認識の使用有無を取得する
		/// </summary>
		public bool VoiceRecognition {
			get { return base.VoiceRecognition; }
		}
		/// <summary>
		/// 音声認識済みか取得する
		/// </summary>
		public bool RecognitionDone {
			get { return base.RecognitionDone; }
		}
		/// <summary>
		/// 音声認識教育用データか取得する
		/// </summary>
		public bool IsAdaptationData {
			get {
				return base.IsAdaptationData;
			}
		}
		/// <summary>
		/// 最終送信先情報を取得する
		/// </summary>
		public Delivery LastSentInfo {
			get {
				return base.LastSentInfo;
			}
		}
		/// <summary>
		/// 受信口述時の情報を取得する
		/// </summary>
		public Delivery ReceiveInfo {
			get {
				return base.ReceiveInfo;
			}
		}
		/// <summary>
		/// 暗号化されているか
		/// </summary>
		public bool IsEncrypted {
			get {
				return base.IsEncrypted;
			}
		}
		/// <summary>
		/// 口述コメント識別名を取得する。
		/// </summary>
		/// <returns>口述コメント識別名</returns>
		public string InstructionCommentName {
			get {
				return base.InstructionCommentName;
			}
		}
		/// <summary>
		/// ワークタイプIDを取得する
		/// </summary>
		public String WorkTypeID {
			get { return base.WorkTypeID; }
		}
		/// <summary>
		/// 作業分類を取得する
		/// </summary>
		public DictationProcess DictationProcess {
			get { return base.DictationProcess; }
		}
		/// <summary>
		/// 口述情報のステータスを取得する
		/// </summary>
		public DictationStatus DictationStatus {
			get { return base.DictationStatus; }
		}
		/// <summary>
		/// 口述ファイルサイズを取得する
		/// </summary>
		public long FileSize {
			get { return base.FileSize; }
		}
		/// <summary>
		/// オプション入力で指定されたキーワードを取得する
		/// </summary>
		public Queue<DSS.DssFormat.DssOptionItem> OptionItemData {
			get { return base.OptionItemData; }
		}
		/// <summary>
		/// 作業中となった時刻を取得する
		/// </summary>
		public DateTime TranscriptionStartedDate {
			get { return base.TranscriptionStartedDate; }
		}
		/// <summary>
		/// 作業完了した時刻を取得する
		/// </summary>
		public DateTime TranscriptionCompletedDate {
			get { return base.TranscriptionCompletedDate; }
		}
		/// <summary>
		/// リンク情報補足ファイルのフルパスを取得する
		/// </summary>
		public string LinkFilePath {
			get { return base.LinkFilePath; }
		}
		/// <summary>
		/// 作成者情報を取得する。
		/// </summary>
		public UserInfo Author {
			get { return base.Author; }
		}
		/// <summary>
		/// 入力者情報を取得する。
		/// </summary>
		public UserInfo Transcriptionist {
			get { return base.Transcriptionist; }
		}
		/// <summary>
		/// 口述ファイルの作成者を特定できる固有の文字列を取得する
		/// </summary>
		public string AuthorID {
			get { return base.AuthorID; }
		}
		/// <summary>
		/// ロックされているかを取得する
		/// </summary>
		public bool IsLocked {
			// Unlike the other members, this is writable and maps onto the base readOnly field, so
			// setting IsLocked changes that field.
			get { return this.readOnly; }
			set { this.readOnly = value; }
		}
		/// <summary>
		/// ジョブ番号を取得する
		/// </summary>
		public int JobNumber {
			get { return base.JobNumber; }
		}
		/// <summary>
		/// 入力者ID
		/// </summary>
		public string TypistID {
			get { return base.TypistID; }
		}
		/// <summary>
		/// 口述に入っている音声のコメント情報を取得する
		/// </summary>
		public List<DssVerbalComment> VerbalComment {
			get {
				// Reads the base fields verbatim and returns the same list and status objects, not
				// copies made here.
				return this.verbalComment;
			}
		}
		/// <summary>
		/// ログの場所
		/// </summary>
		public LocationStatus Location {
			get {
				return this.locationStatus;
			}
		}
		/// <summary>
		/// 口述ファイル名を取得する
		/// </summary>
		public string FileName {
			// FileName is just another name for OriginalLocation; setting it changes the full path
			// that OriginalLocation returns.
			get {
				return base.OriginalLocation;
			}
			set {
				base.OriginalLocation = value;
			}
		}
		/// <summary>
		/// 使用する原稿ファイルのパス名
		/// </summary>
		public String VRWorkDoc {
			get { return base.VRWorkDoc; }
		}
		/// <summary>
		/// 音声ファイルフォーマットを取得する
		/// (ファイルを見ない場合は原稿情報を優先されるため適切に設定されない)
		/// </summary>
		public DssFileFormat FileFormat {
			// Always Unknown for a log, whatever the stored data says.
			get { return DssFileFormat.Unknown; }
		}
		/// <summary>
		/// 作成日時を取得する
		/// </summary>
		public DateTime CreatedDate {
			get { return base.CreatedDate; }
		}
		/// <summary>
		/// 完了(後回し含む)日時を取得する
		/// </summary>
		public DateTime CompletedDate {
			get { return base.CompletedDate; }
		}
		/// <summary>
		/// 受信日時を取得する
		/// </summary>
		public DateTime DownloadDate {
			get { return base.DownloadDate; }
		}
		/// <summary>
		/// 削除日時を取得する
		/// </summary>
		public DateTime DeletedDate {
			get { return base.DeletedDate; }
		}
		/// <summary>
		/// バックアップ日時を取得する
		/// </summary>
		public DateTime BackupDate {
			get { return base.BackupDate; }
		}
		/// <summary>
		/// 送信日時を取得する
		/// </summary>
		public DateTime ForwardDate {
			get { return base.ForwardDate; }
		}
		/// <summary>
		/// 録音秒数を取得する
		/// </summary>
		public int RecordingTime {
			get { return base.RecordingTime; }
		}
		/// <summary>
		/// インデックスポイントを取得する
		/// </summary>
		public List<int> IndexMark {
			get { return base.IndexMark; }
		}
		/// <summary>
		/// 編集履歴を取得する
		/// </summary>
		public Queue<EditJobHistory> EditHistory {
			get { return base.EditHistory; }
		}
		/// <summary>
		/// ライセンスIDを取得する
		/// </summary>
		public DssLicenseID LicenseID {
			// Always Unknown here; DictationReference returns the stored licence ID instead.
			get { return DssLicenseID.Unknown; }
		}
		/// <summary>
		/// 語数を取得する(原稿側の情報)
		/// </summary>
		public DssObjectWord ObjectWord {
			get { return base.ObjectWord; }
		}
		/// <summary>
		/// 口述ファイルのフルパスを取得する
		/// </summary>
		public string OriginalLocation {
			get {
				return base.OriginalLocation;
			}
		}
		/// <summary>
		/// 音声品質を取得する
		/// </summary>
		public DssQualityDetail QualityDetail {
			get { return base.QualityDetail; }
		}
		/// <summary>
		/// 口述属性情報を取得する
		/// </summary>
		public string Notes {
			get {
				return base.Notes;
			}
		}
		/// <summary>
		/// 最終再生/再開位置を取得する
		/// </summary>
		public int PlaybackPosition {
			get { return base.PlaybackPosition; }
		}

		/// <summary>
		/// 期限切れかを取得する
		/// </summary>
		public bool Overdue {
			get { return base.Overdue; }
		}

		/// <summary>
		/// 累積作業時間を取得する
		/// </summary>
		/// <returns>累積作業時間</returns>
		internal uint TranscriptionDuration {
			get {
				return base.TranscriptionDuration;
			}
		}
		#endregion
	}

	/// <summary>
	/// 口述への参照
	/// </summary>
	public class DictationReference : WorkItemProperties {
		/// <summary>
		/// 原稿ファイルの置かれていたフォルダの名称
		/// </summary>
		protected string originalLocationFolderName;

		#region OriginalLocationFolderNameの設定用コードデリゲート
		/// <summary>
		/// フォルダの名称を返すコールバック
		/// </summary>
		/// <param name="path">フォルダのパス</param>
		/// <returns>フォルダの名称</returns>
		internal delegate string ConvertFolderPathToNameProc(string path);
		/// <summary>
		/// フォルダの名称を返すコードデリゲート 。null可
		/// </summary>
		private static ConvertFolderPathToNameProc convertFolderPathToNameProc;
		/// <summary>
		/// フォルダのパスから名前を求める、コールバックの設定
		/// </summary>
		internal static ConvertFolderPathToNameProc ConvertFolderPathToName {
			// Shared by every instance. Only instances constructed after it is set get a folder
			// name, because the value is computed once in the constructor.
			set {
				convertFolderPathToNameProc = value;
			}
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		internal DictationReference()
			: base() {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DictationReference(WorkItemProperties srcDictation)
			: base(srcDictation) {
			// The folder name is left null when no callback is set or the source has no
			// OriginalLocation. The callback receives the directory part of the path, not the file
			// path.
			if (convertFolderPathToNameProc != null && !string.IsNullOrEmpty(srcDictation.OriginalLocation)) {
				this.originalLocationFolderName = convertFolderPathToNameProc(Path.GetDirectoryName(srcDictation.OriginalLocation));
			}
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// 口述情報の種類を取得する
		/// </summary>
		public DSS.DictationXMLLib.WorkItemKind ObjectKind {
			get { return base.ObjectKind; }
		}
		/// <summary>
		/// 口述を一意に識別するGUIDを取得する
		/// </summary>
		public Guid GUID {
			get {
				return base.GUID;
			}
		}
		/// <summary>
		/// 音声認識の使用有無を取得する
		/// </summary>
		public bool VoiceRecognition {
			get { return base.VoiceRecognition; }
		}
		/// <summary>
		/// 音声認識を行ったか取得する
		/// </summary>
		public bool RecognitionDone {
			get { return base.RecognitionDone; }
		}
		/// <summary>
		/// 音声認識教育用データか取得する
		/// </summary>
		public bool IsAdaptationData {
			get {
				return base.IsAdaptationData;
			}
		}
		/// <summary>
		/// 最終送信先情報を取得する
		/// </summary>
		public Delivery LastSentInfo {
			get {
				return base.LastSentInfo;
			}
		}
		/// <summary>
		/// 受信口述時の情報を取得する
		/// </summary>
		public Delivery ReceiveInfo {
			get {
				return base.ReceiveInfo;
			}
		}
		/// <summary>
		/// 暗号化されているか
		/// </summary>
		public bool IsEncrypted {
			get {
				return base.IsEncrypted;
			}
		}
		/// <summary>
		/// 口述コメント識別名を取得する。
		/// </summary>
		/// <returns>口述コメント識別名</returns>
		public string InstructionCommentName {
			get {
				return base.InstructionCommentName;
			}
		}
		/// <summary>
		/// 作成日時を取得する
		/// </summary>
		public DateTime CreatedDate {
			get { return base.CreatedDate; }
			set { base.CreatedDate = value; }
		}
		/// <summary>
		/// 入力完了(後回し含む)日時を取得する
		/// </summary>
		public DateTime CompletedDate {
			get { return base.CompletedDate; }
			set { base.CompletedDate = value; }
		}
		/// <summary>
		/// 受信日時を取得する
		/// </summary>
		public DateTime DownloadDate {
			get { return base.DownloadDate; }
		}
		/// <summary>
		/// 削除日時を取得する
		/// </summary>
		public DateTime DeletedDate {
			get { return base.DeletedDate; }
		}
		/// <summary>
		/// バックアップ日時を取得する
		/// </summary>
		public DateTime BackupDate {
			get { return base.BackupDate; }
		}
		/// <summary>
		/// 録音秒数を取得する
		/// </summary>
		public int RecordingTime {
			get { return base.RecordingTime; }
			set { base.RecordingTime = value; }
		}
		/// <summary>
		/// 音声サイズを取得する
		/// </summary>
		public long FileSize {
			get { return base.FileSize; }
		}
		/// <summary>
		/// 作業中となった時刻を取得する
		/// </summary>
		public DateTime TranscriptionStartedDate {
			get { return base.TranscriptionStartedDate; }
		}
		/// <summary>
		/// 作業完了した時刻を取得する
		/// </summary>
		public DateTime TranscriptionCompletedDate {
			get { return base.TranscriptionCompletedDate; }
		}
		/// <summary>
		/// 送信日時を取得する
		/// </summary>
		public DateTime ForwardDate {
			get { return base.ForwardDate; }
		}
		/// <summary>
		/// ジョブ番号を取得する
		/// </summary>
		public int JobNumber {
			get { return base.JobNumber; }
		}
		/// <summary>
		/// 口述に入っている音声のコメント情報を取得する
		/// </summary>
		public List<DssVerbalComment> VerbalComment {
			get {
				return base.VerbalComment;
			}
		}
		/// <summary>
		/// ログの場所。
		/// </summary>
		public LocationStatus Location {
			get {
				return base.Location;
			}
		}
		/// <summary>
		/// リンク情報補足ファイルのフルパスを取得する
		/// </summary>
		public string LinkFilePath {
			get { return base.LinkFilePath; }
		}
		/// <summary>
		/// 使用する原稿ファイルのパス名
		/// </summary>
		public String VRWorkDoc {
			get { return base.VRWorkDoc; }
		}
		/// <summary>
		/// 作成者情報を取得する。
		/// </summary>
		public UserInfo Author {
			get { return base.Author; }
		}
		/// <summary>
		/// 入力者情報を取得する。
		/// </summary>
		public UserInfo Transcriptionist {
			get { return base.Transcriptionist; }
		}
		/// <summary>
		/// 編集履歴を取得する
		/// </summary>
		public Queue<EditJobHistory> EditHistory {
			get { return base.EditHistory; }
		}
		/// <summary>
		/// ライセンスIDを取得する
		/// </summary>
		public DssLicenseID LicenseID {
			get { return base.LicenseID; }
		}
		/// <summary>
		/// 口述ファイルのフルパスを取得する
		/// </summary>
		public string OriginalLocation {
			get {
				return base.OriginalLocation;
			}
		}
		/// <summary>
		/// 口述ファイルのあるフォルダの名称を取得する
		/// <para>コールバックが設定されていない場合は null になることがある。</para>
		/// </summary>
		public string OriginalLocationFolderName {
			get {
				return this.originalLocationFolderName;
			}
		}
		/// <summary>
		/// 音声品質を取得する
		/// </summary>
		public DssQualityDetail QualityDetail {
			get { return base.QualityDetail; }
		}
		/// <summary>
		/// 最終再生/再開位置を取得する
		/// </summary>
		public int PlaybackPosition {
			get { return base.PlaybackPosition; }
		}

		/// <summary>
		/// 音声ファイルフォーマット/品質の文字列を取得する
		/// </summary>
		public string AudioFormatString {
			// Builds a display string for the audio format. Known WMA, DDS2 and WAV quality or
			// rate combinations map to fixed glossary text. Anything else is assembled from the
			// raw quality numbers. Any exception is logged and yields an empty string, so callers
			// never see a throw here.
			get {
				string result = string.Empty;
				try {
					DssFileFormat format = this.FileFormat;
					DssQualityDetail qd = this.QualityDetail;
                    // Only the listed quality values match; any other quality leaves result empty,
                    // and the generic text below is used instead.
                    if ((format == DssFileFormat.WmaCd) ||
                        (format == DssFileFormat.WmaDvd)) {
                        switch (qd.Quality) {
                            case DssQuality.WmaCd_High:
                            case DssQuality.WmaDvd_High:
                                result = Glossary.GetString(1200);
                                break;

                            case DssQuality.WmaCd_Normal:
                            case DssQuality.WmaDvd_Normal:
                                result = Glossary.GetString(1201);
                                break;

                            case DssQuality.WmaCd_Low:
                            case DssQuality.WmaDvd_Low:
                                result = Glossary.GetString(1202);
                                break;
                        }
                    } else if (format == DssFileFormat.Dds2) {
						switch (qd.Quality) {
							case DssQuality.DDS2_FL:
								result = Glossary.GetString(1203);
								break;
							case DssQuality.DDS2_LP:
								result = Glossary.GetString(1204);
								break;
							case DssQuality.DDS2_SP:
								result = Glossary.GetString(1205);
								break;
							case DssQuality.DDS2_LP8:
								result = Glossary.GetString(1206);
								break;
							case DssQuality.DDS2_LP8WAV:
								result = Glossary.GetString(1207);
								break;
							case DssQuality.DDS2_SP8:
								result = Glossary.GetString(1208);
								break;
							case DssQuality.DDS2_SP8WAV:
								result = Glossary.GetString(1209);
								break;
							case DssQuality.DDS2_ZP8:
								result = Glossary.GetString(1210);
								break;
						}
					} else if (format == DssFileFormat.Wav) {
						// The WAV presets cover only mono and stereo at these seven rates. Other
						// channel counts or rates fall through to the generic text.
						if (qd.Channels == 1) {
							switch (qd.SamplesPerSec) {
								case 44100:
									result = Glossary.GetString(1184);
									break;
								case 32000:
									result = Glossary.GetString(1187);
									break;
								case 22050:
									result = Glossary.GetString(1189);
									break;
								case 16000:
									result = Glossary.GetString(1191);
									break;
								case 12000:
									result = Glossary.GetString(1194);
									break;
								case 11025:
									result = Glossary.GetString(1197);
									break;
								case 8000:
									result = Glossary.GetString(1199);
									break;
							}
						} else if (qd.Channels == 2) {
							switch (qd.SamplesPerSec) {
								case 44100:
									result = Glossary.GetString(1183);
									break;
								case 32000:
									result = Glossary.GetString(1185);
									break;
								case 22050:
									result = Glossary.GetString(1188);
									break;
								case 16000:
									result = Glossary.GetString(1190);
									break;
								case 12000:
									result = Glossary.GetString(1193);
									break;
								case 11025:
									result = Glossary.GetString(1196);
									break;
								case 8000:
									result = Glossary.GetString(1198);
									break;
							}
						}
					}
					// A preset entry may carry a leading part followed by ", ". Everything up to
					// and including the first ", " is dropped so only the trailing part is shown.
					// Text without ", " is kept whole.
					if (result != string.Empty) {
						int separatorIndex = result.IndexOf(", ");
						if (separatorIndex >= 0) {
							result = result.Remove(0, separatorIndex + 2);
						}
					} else {
						// Integer division in bits per second, so 16500 becomes "16" (the
						// remainder is dropped).
						string sBitrate = String.Format("{0:D}", qd.BitsPerSec / 1000);
						// Fixed to three decimals, then a single trailing zero is removed. For
						// example 44100 gives "44.100" and then "44.10", and 8000 gives "8.000"
						// and then "8.00".
						string sSamplingRate = String.Format("{0:F3}", ((double)qd.SamplesPerSec) / 1000.0);
						if (sSamplingRate.Substring(sSamplingRate.Length - 1) == "0") {
							sSamplingRate = sSamplingRate.Substring(0, sSamplingRate.Length - 1);
						}
						string sQuantizationBit = String.Format("{0:D}", qd.BitsPerSample);
						string sChanel = String.Empty;
						if (qd.Channels == 1) {
							sChanel = Glossary.GetString(1707);
						} else if (qd.Channels == 2) {
							sChanel = Glossary.GetString(1156);
						} else {
							// For channel counts other than 1 or 2, the number is shown before a
							// glossary label whose access-key marker has been removed.
							sChanel = qd.Channels.ToString() + " " + Glossary.GetStringTrimAccesskey(2939);
						}
						// WAV shows sampling rate, bits per sample and channels. Other formats
						// show bitrate, sampling rate and channels, so bits per sample are
						// omitted.
						if (format == DssFileFormat.Wav) {
							result = String.Format("{0} {1}, {2} {3}, {4}", sSamplingRate, Glossary.GetString(2938), sQuantizationBit, Glossary.GetString(1458), sChanel);
						} else {
							result = String.Format("{0} {1}, {2} {3}, {4}", sBitrate, Glossary.GetString(1575), sSamplingRate, Glossary.GetString(2938), sChanel);
						}
					}
				}
				catch (Exception e) {
					Logging.Error("DictationReference", "AudioFormatString", string.Empty, e);
				}
				return result;
			}
		}
		/// <summary>
		/// 期限切れかを取得する
		/// </summary>
		public bool Overdue {
			get { return base.Overdue; }
		}

		/// <summary>
		/// 累積作業時間を取得する
		/// </summary>
		/// <returns>累積作業時間</returns>
		internal uint TranscriptionDuration {
			get { return base.TranscriptionDuration; }
		}
		#endregion
	}

	/// <summary>
	/// 原稿への参照
	/// </summary>
	/// <see cref="DSS.DictationLib.WorkItemProperties"/>
	public class DocumentReference : WorkItemProperties {
		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		internal DocumentReference()
			: base() {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DocumentReference(WorkItemProperties srcDocument)
			: base(srcDocument) {
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// 口述情報の種類を取得する
		/// </summary>
		public DSS.DictationXMLLib.WorkItemKind ObjectKind {
			get { return base.ObjectKind; }
		}
		/// <summary>
		/// 口述ファイルを一意に識別するGUIDを取得する
		/// </summary>
		public Guid GUID {
			get {
				return base.GUID;
			}
		}
		/// <summary>
		/// フォルダのパスを取得する
		/// </summary>
		public string FolderPath {
			get { return base.FolderPath; }
		}
		/// <summary>
		/// 優先度を取得する
		/// </summary>
		public int PriorityLevel {
			get { return base.PriorityLevel; }
		}
		/// <summary>
		/// 優先度を取得する
		/// </summary>
		public DssPriorityStatus PriorityStatus {
			get { return base.PriorityStatus; }
		}
		/// <summary>
		/// 音声認識の使用有無を取得する
		/// </summary>
		public bool VoiceRecognition {
			get { return base.VoiceRecognition; }
		}
		/// <summary>
		/// 音声認識を行ったか取得する
		/// </summary>
		public bool RecognitionDone {
			get { return base.RecognitionDone; }
		}
		/// <summary>
		/// 音声認識教育用データか取得する
		/// </summary>
		public bool IsAdaptationData {
			get {
				return base.IsAdaptationData;
			}
		}
		/// <summary>
		/// 最終送信先情報を取得する
		/// </summary>
		public Delivery LastSentInfo {
			get {
				return base.LastSentInfo;
			}
		}
		/// <summary>
		/// 受信口述時の情報を取得する
		/// </summary>
		public Delivery ReceiveInfo {
			get {
				return base.ReceiveInfo;
			}
		}
		/// <summary>
		/// 暗号化されているか
		/// </summary>
		public bool IsEncrypted {
			get {
				return base.IsEncrypted;
			}
		}
		/// <summary>
		/// 口述コメント識別名を取得する。
		/// </summary>
		/// <returns>口述コメント識別名</returns>
		public string InstructionCommentName {
			get {
				return base.InstructionCommentName;
			}
		}
		/// <summary>
		/// ワークタイプIDを取得する
		/// </summary>
		public String WorkTypeID {
			get { return base.WorkTypeID; }
		}
		/// <summary>
		/// 作業分類を取得する
		/// </summary>
		public DictationProcess DictationProcess {
			get { return base.DictationProcess; }
		}
		/// <summary>
		/// 口述情報のステータスを取得する
		/// </summary>
		public DictationStatus DictationStatus {
			get { return base.DictationStatus; }
		}
		/// <summary>
		/// 口述ファイルサイズを取得する
		/// </summary>
		public long FileSize {
			get { return base.FileSize; }
		}
		/// <summary>
		/// オプション入力で指定されたキーワードを取得する
		/// </summary>
		public Queue<DSS.DssFormat.DssOptionItem> OptionItemData {
			get { return base.OptionItemData; }
		}
		/// <summary>
		/// 作業中となった時刻を取得する
		/// </summary>
		public DateTime TranscriptionStartedDate {
			get { return base.TranscriptionStartedDate; }
		}
		/// <summary>
		/// 作業完了した時刻を取得する
		/// </summary>
		public DateTime TranscriptionCompletedDate {
			get { return base.TranscriptionCompletedDate; }
		}
		/// <summary>
		/// リンク情報補足ファイルのフルパスを取得する
		/// </summary>
		public string LinkFilePath {
			get { return base.LinkFilePath; }
		}
		/// <summary>
		/// 作成者情報を取得する。
		/// </summary>
		public UserInfo Author {
			get { return base.Author; }
		}
		/// <summary>
		/// 入力者情報を取得する。
		/// </summary>
		public UserInfo Transcriptionist {
			get { return base.Transcriptionist; }
		}
		/// <summary>
		/// 口述ファイルの作成者を特定できる固有の文字列を取得する
		/// </summary>
		public string AuthorID {
			get { return base.AuthorID; }
		}
		/// <summary>
		/// ロックされているかを取得する
		/// </summary>
		public bool IsLocked {
			// Writable, unlike the other members. It writes the base readOnly field.
			get { return this.readOnly; }
			set { this.readOnly = value; }
		}
		/// <summary>
		/// ジョブ番号を取得する
		/// </summary>
		public int JobNumber {
			get { return base.JobNumber; }
		}
		/// <summary>
		/// 入力者ID
		/// </summary>
		public string TypistID {
			get { return base.TypistID; }
		}
		/// <summary>
		/// 口述に入っている音声のコメント情報を取得する
		/// </summary>
		public List<DSS.DssFormat.DssVerbalComment> VerbalComment {
			get {
				return this.verbalComment;
			}
		}
		/// <summary>
		/// ログの場所。
		/// </summary>
		public LocationStatus Location {
			get {
				return this.locationStatus;
			}
		}
		/// <summary>
		/// 使用する原稿ファイルのパス名
		/// </summary>
		public String VRWorkDoc {
			get { return base.VRWorkDoc; }
		}
		/// <summary>
		/// 音声ファイルフォーマットを取得する
		/// (ファイルを見ない場合は原稿情報を優先されるため適切に設定されない)
		/// </summary>
		public DssFileFormat FileFormat {
			// Always Unknown for a document, so AudioFormatString-style logic cannot rely on it
			// here.
			get { return DssFileFormat.Unknown; }
		}
		/// <summary>
		/// 作成日時を取得する
		/// </summary>
		public DateTime CreatedDate {
			get { return base.CreatedDate; }
		}
		/// <summary>
		/// 完了(後回し含む)日時を取得する
		/// </summary>
		public DateTime CompletedDate {
			get { return base.CompletedDate; }
		}
		/// <summary>
		/// 受信日時を取得する
		/// </summary>
		public DateTime DownloadDate {
			get { return base.DownloadDate; }
		}
		/// <summary>
		/// 削除日時を取得する
		/// </summary>
		public DateTime DeletedDate {
			get { return base.DeletedDate; }
		}
		/// <summary>
		/// バックアップ日時を取得する
		/// </summary>
		public DateTime BackupDate {
			get { return base.BackupDate; }
		}
		/// <summary>
		/// 送信日時を取得する
		/// </summary>
		public DateTime ForwardDate {
			get { return base.ForwardDate; }
		}
		/// <summary>
		/// 録音秒数を取得する
		/// </summary>
		public int RecordingTime {
			get { return base.RecordingTime; }
		}
		/// <summary>
		/// インデックスポイントを取得する
		/// </summary>
		public List<int> IndexMark {
			get { return base.IndexMark; }
		}
		/// <summary>
		/// 編集履歴を取得する
		/// </summary>
		public Queue<EditJobHistory> EditHistory {
			get { return base.EditHistory; }
		}
		/// <summary>
		/// ライセンスIDを取得する
		/// </summary>
		public DssLicenseID LicenseID {
			// Always Unknown for a document, regardless of the stored licence.
			get { return DssLicenseID.Unknown; }
		}
		/// <summary>
		/// 語数を取得する(原稿側の情報)
		/// </summary>
		public DssObjectWord ObjectWord {
			get { return base.ObjectWord; }
		}
		/// <summary>
		/// 口述ファイルのフルパスを取得する
		/// </summary>
		public string OriginalLocation {
			get {
				return base.OriginalLocation;
			}
		}
		/// <summary>
		/// 音声品質を取得する
		/// </summary>
		public DssQualityDetail QualityDetail {
			get { return base.QualityDetail; }
		}
		/// <summary>
		/// 口述属性情報を取得する
		/// </summary>
		public string Notes {
			get {
				return base.Notes;
			}
		}
		/// <summary>
		/// 最終再生/再開位置を取得する
		/// </summary>
		public int PlaybackPosition {
			get { return base.PlaybackPosition; }
		}

		/// <summary>
		/// 期限切れかを取得する
		/// </summary>
		public bool Overdue {
			get { return base.Overdue; }
		}

		/// <summary>
		/// 累積作業時間を取得する
		/// </summary>
		/// <returns>累積作業時間</returns>
		internal uint TranscriptionDuration {
			get {
				return base.TranscriptionDuration;
			}
		}
		#endregion
	}
	}
