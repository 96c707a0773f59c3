/*
 * Keeps an undo and redo history of a player file's editable header data. A HeaderHistoryItem
 * bundles index marks, verbal comments, header info and play position. HeaderHistory holds the
 * current item plus two arrays ordered newest first. Backup pushes a copy of the current item onto
 * undo and empties redo. Undo and Redo move the current item onto one stack and take the newest
 * entry of the other, and each stack is capped at maxHistory.
 */
using System.Security.Permissions;

using DSS;
using OM = OptionManagement;

namespace DSS.PlayerLib
{
	/// <summary>
	/// 再生ファイルのヘッダー情報を保持するクラス 
	/// </summary>
	internal class PlayerHeaderInfo
	{
		/// <summary>
		/// ヘッダー情報
		/// </summary>
		internal JobData JobData;

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		internal PlayerHeaderInfo()
		{
			JobData = new JobData();
		}

		/// <summary>
		/// インスタンスを複製します。
		/// </summary>
		/// <returns>複製したインスタンス</returns>
		internal PlayerHeaderInfo Clone()
		{
			return new PlayerHeaderInfo() { JobData = this.JobData };
		}
	}

	/// <summary>
	/// 再生ファイルの再生履歴情報を保持するクラス
	/// </summary>
	internal class PlayHistoryInfo
	{
		/// <summary>
		/// 再生位置
		/// </summary>
		private int position;

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		internal PlayHistoryInfo()
		{
		}

		/// <summary>
		/// 再生位置を取得、設定します。
		/// </summary>
		internal int Position
		{
			get
			{
				return position;
			}

			set
			{
				position = value;
			}
		}

		/// <summary>
		/// インスタンスを複製します。
		/// </summary>
		/// <returns>複製したインスタンス</returns>
		internal PlayHistoryInfo Clone()
		{
			return new PlayHistoryInfo() { Position = Position };
		}
	}

	/// <summary>
	/// 再生履歴情報を保持するクラス
	/// </summary>
	internal class HeaderHistoryItem
	{
		/// <summary>
		/// インデックスマークリスト
		/// </summary>
		internal IndexMarkList IndexMark;

		/// <summary>
		/// お知らせメモ（レスポンスメモ）リスト
		/// </summary>
		internal VerbalCommentList VerbalComment;

		/// <summary>
		/// ヘッダー情報
		/// </summary>
		internal PlayerHeaderInfo HeaderInfo;

		/// <summary>
		/// 再生履歴情報
		/// </summary>
		internal PlayHistoryInfo PlayInfo;

		/// <summary>
		/// コンストラクタ。（容量を指定せずに生成した場合デフォルト値になります）
		/// </summary>
		internal HeaderHistoryItem()
		{
			// Index marks get the default capacity of 16 here.
			IndexMark = new IndexMarkList();
			VerbalComment = new VerbalCommentList();
			HeaderInfo = new PlayerHeaderInfo();
			PlayInfo = new PlayHistoryInfo();
		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="indexCapacity"></param>
		/// <param name="verbalCapacity"></param>
		internal HeaderHistoryItem(int indexCapacity, int verbalCapacity)
		{
			IndexMark = new IndexMarkList(indexCapacity);
			VerbalComment = new VerbalCommentList(verbalCapacity);
			HeaderInfo = new PlayerHeaderInfo();
			PlayInfo = new PlayHistoryInfo();
		}

		/// <summary>
		/// インスタンスを複製します。
		/// </summary>
		/// <returns>複製したインスタンス</returns>
		internal HeaderHistoryItem Clone()
		{
			// Each part is cloned separately, so the lists built by the parameterless constructor
			// are replaced; IndexMark.Clone keeps the source capacity.
			return new HeaderHistoryItem()
			{
				IndexMark = this.IndexMark.Clone(),
				VerbalComment = this.VerbalComment.Clone(),
				HeaderInfo = this.HeaderInfo.Clone(),
				PlayInfo = this.PlayInfo.Clone()
			};
		}
	}

	/// <summary>
	/// ヘッダー履歴管理を行うクラス
	/// </summary>
	internal class HeaderHistory
	{
		/// <summary>
		/// 最大履歴数
		/// </summary>
		private int maxHistory;

		/// <summary>
		/// インデックスマークの最大数
		/// </summary>
		private int indexCapacity;

		/// <summary>
		/// お知らせメモ（レスポンスメモ）の最大数
		/// </summary>
		private int verbalCapacity;

		/// <summary>
		/// UNDO用履歴データ
		/// </summary>
		private HeaderHistoryItem[] undoData;

		/// <summary>
		/// REDO用履歴データ
		/// </summary>
		private HeaderHistoryItem[] redoData;

		/// <summary>
		/// 現在のデータ
		/// </summary>
		private HeaderHistoryItem currentData;

		/// <summary>
		/// 編集済みフラグ
		/// </summary>
		private bool isEdited;

		/// <summary>
		/// コンストラクタ。（容量を指定せずに生成した場合デフォルト値になります）
		/// </summary>
		internal HeaderHistory()
		{
			// The default keeps one undo step and index lists with capacity 0, on which Add
			// returns OVER_MAX_BOOKMARK.
			maxHistory = 1;
			indexCapacity = 0;
			verbalCapacity = 0;
			Clear();
		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="history">最大履歴数</param>
		/// <param name="indexCapacity">インデックスマークの最大数</param>
		/// <param name="verbalCapacity">お知らせメモ（レスポンスメモ）の最大数</param>
		internal HeaderHistory(int history, int indexCapacity, int verbalCapacity)
		{
			maxHistory = history;
			this.indexCapacity = indexCapacity;
			this.verbalCapacity = verbalCapacity;
			Clear();
		}

		/// <summary>
		/// デストラクタ。
		/// </summary>
		~HeaderHistory()
		{
			currentData = null;
			undoData = null;
			redoData = null;
		}

		/// <summary>
		/// 情報をクリアします。
		/// </summary>
		internal void Clear()
		{
			// Also drops both stacks and the edited flag; the fresh item uses the stored
			// capacities.
			currentData = new HeaderHistoryItem(indexCapacity, verbalCapacity);
			undoData = new HeaderHistoryItem[0];
			redoData = new HeaderHistoryItem[0];
			isEdited = false;
		}

		/// <summary>
		/// 履歴情報にバックアップします。
		/// </summary>
		/// <returns>ResultCode.SUCCESS 成功
		/// ResultCode.FAILED_CREATE_HISTORY 履歴情報が作成されていない</returns>
		internal ResultCode Backup()
		{
			// With maxHistory 0 no history is kept and Backup fails.
			if (maxHistory == 0)
			{
				return ResultCode.FAILED_CREATE_HISTORY;
			}

			int undoNum = undoData.Length;

			HeaderHistoryItem[] newHistoryData;
			// The undo array grows by one until it reaches maxHistory, then keeps its size and the
			// oldest entry falls off; with maxHistory 3 and 3 entries, it holds the new copy plus
			// the two newest old entries.
			if (undoNum < maxHistory)
			{
				newHistoryData = new HeaderHistoryItem[undoNum + 1];
			}
			else
			{
				newHistoryData = new HeaderHistoryItem[undoNum];
			}

			// バックアップデータ再生成
			newHistoryData[0] = (HeaderHistoryItem)currentData.Clone();
			for (int i = 0; i < undoNum && (i + 1) < maxHistory; i++)
			{
				newHistoryData[i + 1] = undoData[i];
			}
			undoData = newHistoryData;

			// REDOデータ破棄
			redoData = new HeaderHistoryItem[0];

			return ResultCode.SUCCESS;
		}

		/// <summary>
		/// 1ステップ前に戻した情報を返します。
		/// </summary>
		/// <returns>ResultCode.SUCCESS 成功
		/// ResultCode.INVALID_HISTORY 履歴データが無い</returns>
		internal ResultCode Undo()
		{
			// 前の状態の存在確認
			int undoNum = undoData.Length;
			if (undoNum == 0)
			{
				return ResultCode.INVALID_HISTORY;
			}

			int redoNum = redoData.Length;

			HeaderHistoryItem[] newHistoryData;
			if (redoNum < maxHistory)
			{
				newHistoryData = new HeaderHistoryItem[redoNum + 1];
			}
			else
			{
				newHistoryData = new HeaderHistoryItem[redoNum];
			}

			// REDOデータ更新
			newHistoryData[0] = currentData;
			for (int i = 0; i < redoNum && (i + 1) < maxHistory; i++)
			{
				newHistoryData[i + 1] = redoData[i];
			}
			redoData = newHistoryData;

			// 現時点のデータ更新
			currentData = undoData[0];

			// UNDOデータ再生成
			if (undoNum > 1)
			{
				HeaderHistoryItem[] newUndoData = new HeaderHistoryItem[undoNum - 1];
				for (int i = 0; i < undoNum - 1; i++)
				{
					newUndoData[i] = undoData[i + 1];
				}
				undoData = newUndoData;
			}
			else
			{
				undoData = new HeaderHistoryItem[0];
			}

			// Undo and Redo both reset isEdited, so the restored state counts as unedited.
			isEdited = false;

			return ResultCode.SUCCESS;
		}

		/// <summary>
		/// 1ステップ進んだ情報を返します。
		/// </summary>
		/// <returns>ResultCode.SUCCESS 成功
		/// ResultCode.INVALID_HISTORY 履歴データが無い</returns>
		internal ResultCode Redo()
		{
			// 次の状態の存在確認
			int redoNum = redoData.Length;
			if (redoNum == 0)
			{
				return ResultCode.INVALID_HISTORY;
			}

			int undoNum = undoData.Length;

			HeaderHistoryItem[] newHistoryData;
			if (undoNum < maxHistory)
			{
				newHistoryData = new HeaderHistoryItem[undoNum + 1];
			}
			else
			{
				newHistoryData = new HeaderHistoryItem[undoNum];
			}

			// UNDOデータ更新
			newHistoryData[0] = currentData;
			for (int i = 0; i < undoNum && (i + 1) < maxHistory; i++)
			{
				newHistoryData[i + 1] = undoData[i];
			}
			undoData = newHistoryData;

			// 現時点のデータ更新
			currentData = redoData[0];

			// REDOデータ再生成
			if (redoNum > 1)
			{
				HeaderHistoryItem[] newRedoData = new HeaderHistoryItem[redoNum - 1];
				for (int i = 0; i < redoNum - 1; i++)
				{
					newRedoData[i] = redoData[i + 1];
				}
				redoData = newRedoData;
			}
			else
			{
				redoData = new HeaderHistoryItem[0];
			}

			isEdited = false;

			return ResultCode.SUCCESS;
		}

		/// <summary>
		/// These accessors return the current item's own objects, so edits through them change the
		/// live state; Backup must run first for those edits to be undoable.
		/// </summary>
		internal PlayerHeaderInfo HeaderInfo
		{
			get
			{
				return currentData.HeaderInfo;
			}
		}

		internal PlayHistoryInfo PlayInfo
		{
			get
			{
				return currentData.PlayInfo;
			}
		}

		internal IndexMarkList IndexMark
		{
			get
			{
				return currentData.IndexMark;
			}
		}

		internal VerbalCommentList VerbalComment
		{
			get
			{
				return currentData.VerbalComment;
			}
		}

		/// <summary>
		/// Numbers of available steps; zero means Undo or Redo returns INVALID_HISTORY.
		/// </summary>
		internal int UndoEntry
		{
			get
			{
				return undoData.Length;
			}
		}

		internal int RedoEntry
		{
			get
			{
				return redoData.Length;
			}
		}

		/// <summary>
		/// Set by callers; here only Clear, Undo and Redo reset it, and Backup leaves it unchanged.
		/// </summary>
		internal bool IsEdited
		{
			get
			{
				return isEdited;
			}

			set
			{
				isEdited = value;
			}
		}
	}
}
