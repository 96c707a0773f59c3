/*
 * Maps a button together with its Shift and Ctrl state to a command code for the direct-recording
 * window. SetButtonArrayList rebuilds a Hashtable from the configured assignments and packs the
 * modifiers into high bits of the key. GetDrCommand looks up a key packed the same way and returns
 * 0 when nothing is assigned.
 */
using System;
using System.Collections;

using OptionManagement;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 緊急収録ウィンドウで押下したボタンに対する
	/// コマンドを格納したクラスです。
	/// </summary>
	public class DirectrecButtonCommand
	{
		/// <summary>
		/// ボタンとコマンドを変換するテーブル
		/// </summary>
		private Hashtable commandTable ;

		// コンストラクタ
		public DirectrecButtonCommand()
		{
            // コマンドテーブルインスタンス生成
            commandTable = new Hashtable();
		}

		/// <summary>
		/// 緊急収録ボタンのコマンドテーブルを作成します。
		/// </summary>
		/// <param name="arrButtonList">ボタン割り付け情報を格納したArrayList</param>
		public void SetButtonArrayList(ArrayList arrButtonList)
		{
			// nullが来た時の処理
			if(arrButtonList== null)
			{
				// A null list returns before Clear, so the previously built table stays in use.
				return ;
			}

			// Clearing first means a rebuild drops every assignment that the new list no longer
			// contains; within one list, a later entry with the same key overwrites an earlier
			// one.
			commandTable.Clear();

			// ボタン設定のArrayList分繰り返し、HashTableを作成
			foreach(CfgDvButtonAssign data in arrButtonList)
			{
				// Not Set/Unknown以外の処理（Note Set/Unknownだと処理しない）
                    if(data.uiCommand != 0 && data.uiCommand != 1)
				{
                    // Example: id 5 with Shift and Ctrl becomes 0x00030005, so ids must stay below
                    // 0x10000 or they overlap the modifier bits.
                    uint commandKey = data.uiId;

					if(data.uiShift == 1)
					{
						commandKey |= 0x00010000;
					}
					if(data.uiCtrl == 1)
					{
						commandKey |= 0x00020000;
					}

					// HashTableにはボタン情報とコマンドを格納
					commandTable[commandKey] = data.uiCommand;
				}
			}
		}

		/// <summary>
		/// 引数のボタン情報で登録されたコマンドを返却します。
		/// </summary>
		/// <param name="buttonInfo">ボタン情報（ボタンＩＤ＋Ｃｔｒｌ＋Ｓｈｉｆｔ情報）</param>
		/// <returns>登録されていない場合:エラー値（NOT_SET)、
		/// 登録されている場合:Command</returns>
		public uint GetDrCommand(uint buttonInfo)
		{
			// ａ）登録されていない場合
            if (!commandTable.ContainsKey((Object)buttonInfo))
            {
                // Callers must pack buttonInfo exactly as SetButtonArrayList does, with 0x10000
                // for Shift and 0x20000 for Ctrl.
                return 0;
            }

            // command default
            uint command = 0;

			// ｂ）登録されている場合
            try
            {
                // If the stored value is not a uint, the cast throws and the empty catch leaves
                // the result at 0.
                command = (uint)commandTable[(Object)buttonInfo];
            }
            catch (Exception )
            { 
            }

			return command;
		}
	}
}
