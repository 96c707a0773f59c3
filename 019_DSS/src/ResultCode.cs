namespace DSS
{
	/// <summary>
	/// 戻り値の情報を列挙した列挙型
	/// </summary>
	public enum ResultCode
	{
		//レスポンス
		Success												=     0,	//成功
		/// <summary>
		/// True has the same value as Success, so ToString and switch cannot tell them apart. False
		/// is 1, a positive value, unlike the negative error codes.
		/// </summary>
		True												=     0,	//成功
		False												=     1,	//失敗

		/// <summary>
		/// Error codes count up from -100000 by one each. A new code takes the next unused value
		/// after -99934 and keeps every existing number unchanged, since callers may compare raw
		/// values.
		/// </summary>
		Error												=-100000,	//エラー（不明）
		ErrorCancel											= -99999,	//ユーザによる処理中断
		ErrorInvalidArgument								= -99998,	//引数の内容不正
		ErrorArgumentIsNull									= -99997,	//引数がnull
		/// <summary>
		/// ErrorNoData and ErrorNoFound carry the same meaning but have different values, so they
		/// must be checked separately.
		/// </summary>
		ErrorNoData											= -99996,	//該当データ無し
		ErrorNotSpecified									= -99995,	//データ未指定
		ErrorNoFound										= -99994,	//該当データ無し
		ErrorAdditionalLimit								= -99993,	//超過状態
		ErrorExecutionRestriction							= -99992,	//実行不可
		ErrorEncrypt										= -99991,	//Encrypt失敗
                                                                	
		ErrorFileIO											= -99990,	//ファイルＩＯエラー
		ErrorFileAccess										= -99989,	//(アクセス権エラー)
		ErrorFilePathLength									= -99988,	//パス長が正しくない
		ErrorFileOpen										= -99987,	//ファイルオープンエラー
		ErrorFileNotFound									= -99986,	//ファイルが存在しない
		ErrorFileNotOpen									= -99985,	//ファイルがオープンされていない
		ErrorFileReadOnly									= -99984,	//指定したファイルは読込み専用形式で保存されている
		ErrorFileLocked										= -99983,	//指定したファイルはロック中
		ErrorFreeDiskSpace									= -99982,	//容量不足
		ErrorDecryptionFailure								= -99981,	//しおり・コメント復号化失敗
		ErrorPasswordNecessary								= -99980,	//復号化のパスワードを入力
		ErrorCryptAPI										= -99979,	//復号化の鍵得失敗／指定した鍵なし
		ErrorOverData										= -99978,	//書き出し可能量超過
		ErrorAudio											= -99977,	//Audio Device、Audio Playerの関しエラー
                                                                	
		ErrorTimeout										= -99976,	//処理のタイムアウト
		ErrorLicense										= -99975,	//ライセンスキーの確認でエラー
		ErrorNoDevice										= -99974,	//デバイスが接続されていない／ドライバに異常
		ErrorGetAnyData										= -99973,	//GetDataで対象の情報が見つからなかった
		ErrorSetAnyData										= -99972,	//引数の取得情報と対象情報が異なる
		ErrorNoAudioMode									= -99971,	//再生／録音待機状態になっていない
		ErrorUntilMatch										= -99970,	//UntilMarch待機中
		ErrorNoMatch										= -99969,	//UntilMarch待機中に指定のMark受信を完了せずにStop
		ErrorFlush											= -99968,	//Flush中の実行不可
		ErrorNoSupport										= -99967,	//非対応
		ErrorModeChanging									= -99966,	//サブ関数実行中
		ErrorAsyncCommand									= -99965,	//非同期処理中
                                                                	
		ErrorDirectoryAccess								= -99964,	//(アクセス権エラー)
		ErrorDirectoryNotFound								= -99963,	//ディレクトリがない
		ErrorDirectoryNameLength							= -99962,	//フォルダ名が長すぎる
		ErrorDirectoryIsRegisterd							= -99961,	//指定したディレクトリは登録済
                                                                	
		ErrorDisplayNameIsRegisterd							= -99960,	//指定した名称は登録済
		ErrorTargetIsNotLocalMachine						= -99959,	//編集対象となるファイルがローカルマシン外から指定された。
                                                                	
		/// <summary>
		/// The three groups of status codes that follow each report a job's current processing
		/// state when that state blocks the request.
		/// </summary>
		ErrorInvalidLangSetting								= -99958,	//不正な言語コードもしくはGetRecDesk
		ErrorDisposed										= -99957,	//Dispose済のオブジェクトを利用しようとした
                                                                	
		ErrorStatusTranscriptionInProgress					= -99956,	//処理状況「浄書処理・実行中」
		ErrorStatusTranscriptionPending						= -99955,	//処理状況「浄書処理・準備中」
		ErrorStatusTranscriptionFinished					= -99954,	//処理状況「浄書処理・完了」
                                                                	
		ErrorStatusVoiceRecognitionInProgress				= -99953,	//処理状況「音声認識処理・実行中」
		ErrorStatusVoiceRecognitionPending					= -99952,	//処理状況「音声認識処理・準備中」
		ErrorStatusVoiceRecognitionFinished					= -99951,	//処理状況「音声認識処理・完了」
		ErrorStatusVoiceRecognitionWaiting					= -99950,	//処理状況「音声認識処理・待機中」
                                                                	
		ErrorFileAnotherProcessUsing						= -99949,	//別プロセスがファイルを使用中
		ErrorFileNameIsRegisterd							= -99948,	//指定したファイル名は登録済

		ErrorFolderPathLength								= -99947,	//フォルダ名・パスが長すぎる

		ErrorDeviceNotFound									= -99946,	//指定したデバイスがみつからない

		ErrorRestoreOriginalFolderNotFound					= -99945,	//復元対象の元フォルダが無い

		/// <summary>
		/// ErrorInvalidFolder and ErrorInvalidFolderName share a description but are distinct
		/// values.
		/// </summary>
		ErrorInvalidFolder									= -99944,	//不正なフォルダ名

		ErrorInvalidFileName								= -99943,	//不正なファイル名

		ErrorInvalidFolderName								= -99942,	//不正なフォルダ名

		ErrorInCreatingFile									= -99941,	//ファイル作成エラー
                                                                	
		ErrorInCreatingFolder								= -99940,	//フォルダ作成エラー
                                                                	
		ErrorMovingFile										= -99939,	//ファイル移動エラー

		ErrorCantDeleteFile									= -99938,	//ファイル削除エラー

		ErrorDownloadFileFromDevice 						= -99937,	//デバイスからのファイル転送エラー

		ErrorDeviceFolderSelected 							= -99936,	//フォルダが選択されている

		ErrorSetAuthorID	    							= -99935,    //作成データなし

		ErrorImportExportODI							    = -99934,	//録音を他人へ転送する際に、ODIインポート

	}
}
