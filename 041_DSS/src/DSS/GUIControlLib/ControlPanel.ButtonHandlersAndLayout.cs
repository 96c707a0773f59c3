#region Imports=============================================================================
// System
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
// Common
// GUIControl
// DSS
using DSS.GUIResourceLib;

#endregion Imports==========================================================================

namespace DSS.GUIControlLib
{
	/// <summary>
	/// Control panel
	/// </summary>
	public partial class ControlPanel : UserControl,ButtonInterface
	{
		#region 転送ボタンのイベント

		/// <summary>
		/// Cueボタン(飛ばし聞きの早送り)押下による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void FastFowardButtonDown()
		{
			// ボタンを押したままの連続動作
			FastFowardButtonDownHandler(this,new EventArgs());
		}
		/// <summary>
		/// Cueボタン(飛ばし聞きの早送り)解除による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void CueButtonUp()
		{
			// 短押しのイベントを実行
			fastForwardButton.OnUp();
		}

		/// <summary>
		/// Cueボタン(飛ばし聞きの早送り)
		/// 押下時の処理
		/// </summary>

		public  void CueButtonDown()
		{
			// Uses the cue-specific press entry of fastForwardButton, while FastFowardButtonDown
			// raises the held-down notification instead; CueButtonUp releases the same button
			// through its normal OnUp.
			fastForwardButton.OnDownForCue();
		}


		/// <summary>
		/// FastFowardボタン(早送り)解除による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void RewindButtonUp()
		{
			// The rewind release raises the RewindButtonUpHandler notification with this control
			// as sender, while the rewind press for skip-listening goes straight to rewindButton
			// through RevButtonUp and RevdButtonDown.
			RewindButtonUpHandler(this,new EventArgs());
		}
        
		/// <summary>
		/// FastFowardボタン(早送り・巻き戻し)(連続)押下による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void RewindButtonDown()
		{
			// ボタンを押したままの連続動作
			RewindButtonDownHandler(this,new EventArgs());
		}
        
		/// <summary>
		/// Revボタン（飛ばし聞きの巻き戻し）解除による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void RevButtonUp()
		{
			// Releases rewindButton, the same button that RevdButtonDown presses with both flags
			// set to true.
			rewindButton.OnUp();
		}

		/// <summary>
		/// Revdボタン(飛ばし聞きの巻き戻し)(連続)押下による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void RevdButtonDown()
		{
			// ボタンを押したままの連続動作、逆に再生
			rewindButton.OnDown(true,true);
		}


		/// <summary>
		/// NextIndexMarkボタン解除による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void NextIndexMarkButtonUp()
		{
			// Index-mark navigation talks to the on-panel button objects, so the key or remote
			// input takes the same path as a mouse press and release on those buttons.
			nextIndexMarkButton.OnUp();			
		}
        
		/// <summary>
		/// NextIndexMarkボタン押下による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void NextIndexMarkButtonDown()
		{
			nextIndexMarkButton.OnDown();
		}


		/// <summary>
		/// Previous Indexボタン解除による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void PreviousIndexMarkButtonUp()
		{
			previousIndexMarkButton.OnUp();
		}
        
		/// <summary>
		/// Previous Indexボタン押下時に
		/// 指定機能を実行する.
		/// </summary>
		public void PreviousIndexMarkButtonDown()
		{
			previousIndexMarkButton.OnDown();			
		}

		/// <summary>
		/// Next Verbal Commentボタン解除による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void NextVerbalCommentButtonUp()
		{
			// The next verbal comment action drives nextIndexMarkButton, so it shares its press
			// and release handling with NextIndexMarkButtonUp and NextIndexMarkButtonDown.
			nextIndexMarkButton.OnUp();			
		}

		/// <summary>
		///  Next Verbal Commentボタン押下時に
		/// 指定機能を実行する.
		/// </summary>
		public void NextVerbalCommentButtonDown()
		{
			nextIndexMarkButton.OnDown();
		}

		/// <summary>
		/// Previous Verbal Commentボタン解除による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void PreviousVerbalCommentButtonUp()
		{
			// The previous verbal comment action likewise drives previousIndexMarkButton, the same
			// button as the previous index mark methods.
			previousIndexMarkButton.OnUp();
		}
        
		/// <summary>
		/// Previous Verbal Commentボタン押下時に
		/// 指定機能を実行する.
		/// </summary>
		public void PreviousVerbalCommentButtonDown()
		{
			previousIndexMarkButton.OnDown();			
		}

		/// <summary>
		/// JumpToTopボタン解除による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void JumpToTopButtonUp()
		{
			// Jump-to-top is carried out by startButton and jump-to-end by endButton, the first
			// and last entries of the bottom button list built in InitButtonArray.
			startButton.OnUp();
		}

		/// <summary>
		/// JumpToTopボタン押下時に
		/// 指定機能を実行する.
		/// </summary>
		public void JumpToTopButtonDown()
		{
			startButton.OnDown();
		}

		/// <summary>
		/// JumpToEndボタン解除による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void JumpToEndButtonUp()
		{
			endButton.OnUp();
		}

		/// <summary>
		/// JumpToEndボタン押下時に
		/// 指定機能を実行する.
		/// </summary>
		public void JumpToEndButtonDown()
		{
			endButton.OnDown();
		}

		/// <summary>
		/// InsertIndexMarkボタン解除による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void InsertIndexMarkButtonUp()
		{
		}

		/// <summary>
		/// InsertIndexMarkボタン押下時に
		/// 指定機能を実行する.
		/// </summary>
		public void InsertIndexMarkButtonDown()
		{
		}

		/// <summary>
		/// DeleteIndexMarkボタン解除による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void DeleteIndexMarkButtonUp()
		{
		}

		/// <summary>
		/// DeleteIndexMarkボタン押下時に
		/// 指定機能を実行する.
		/// </summary>
		public void DeleteIndexMarkButtonDown()
		{
		}

		/// <summary>
		/// DictationInstructionComment（口述指示）モードボタン解除による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void DictationInstructionCommentModeButtonUp()
		{
			// Two instruction comment buttons exist and the input goes to whichever one is not
			// hidden: instCommentButton when it is visible, otherwise PBInstCommentButton. Both
			// feed the InstructionComment flag through their MouseUp handlers.
			if (instCommentButton.Visible)
			{
				instCommentButton.OnUp();
			}
			else
			{
				PBInstCommentButton.OnUp();
			}
		}

		/// <summary>
		/// DictationInstructionComment（口述指示）モードボタン押下時に
		/// 指定機能を実行する.
		/// </summary>
		public void DictationInstructionCommentModeButtonDown()
		{
			// The press follows the same visibility choice as the release above, so one press and
			// release pair always reaches the same button as long as visibility does not change in
			// between.
			if (instCommentButton.Visible)
			{
				instCommentButton.OnDown();
			}
			else
			{
				PBInstCommentButton.OnDown();
			}
		}

		/// <summary>
		/// RecordVerbal Comment（発声入力）ボタン解除による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void RecordVerbalCommentButtonUp()
		{
			// The recording button field is named recodeVerbalButton; press and release are passed
			// through unchanged.
			recodeVerbalButton.OnUp();
		}

		/// <summary>
		/// RecordVerbal Comment（発声入力）ボタン押下時に
		/// 指定機能を実行する.
		/// </summary>
		public void RecordVerbalCommentButtonDown()
		{
			recodeVerbalButton.OnDown();
		}


		/// <summary>
		/// SwitchBetweenPriorytyモードボタン解除による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void SwitchBetweenPriorytyButtonUp()
		{
			// Priority, dictation (micButton) and write mode (insertOverButton) switches each
			// forward their press and release to the matching left-side button.
			priorityButton.OnUp();
		}

		/// <summary>
		/// SwitchBetweenPriorytyモードボタン押下時に
		/// 指定機能を実行する.
		/// </summary>
		public void SwitchBetweenPriorytyButtonDown()
		{
			priorityButton.OnDown();
		}

		/// <summary>
		/// SwitchBetweenDictationモードボタン解除による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void SwitchBetweenDictationButtonUp()
		{
			micButton.OnUp();
		}

		/// <summary>
		/// SwitchBetweenDictationモードボタン押下時に
		/// 指定機能を実行する.
		/// </summary>
		public void SwitchBetweenDictationButtonDown()
		{
			micButton.OnDown();
		}

		/// <summary>
		/// SwitchBetweenWriteModeボタン解除による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void SwitchBetweenWriteModeButtonUp()
		{
			insertOverButton.OnUp();
		}

		/// <summary>
		/// SwitchBetweenWriteModeボタン押下時に
		/// 指定機能を実行する.
		/// </summary>
		public void SwitchBetweenWriteModeButtonDown()
		{
			insertOverButton.OnDown();
		}

		/// <summary>
		/// PendingDictationボタン押下時に
		/// 指定機能を実行する.
		/// </summary>
		public void PendingDictationButton()
		{
			// PerformClick runs the button's click handling as if the user had clicked it, so the
			// pending, finished and cancel actions have no separate down and up steps.
			pendingButton.PerformClick();
		}

		/// <summary>
		/// FinishedDictationボタン押下時に
		/// 指定機能を実行する.
		/// </summary>
		public void FinishedDictationButton()
		{
			finifshedButton.PerformClick();
		}

		/// <summary>
		/// CancelDictationボタン押下時に
		/// 指定機能を実行する.
		/// </summary>
		public void CancelDictationButton()
		{
			cancelButton.PerformClick();
		}

		/// <summary>
		/// DeleteInstructionComment（指示/注釈削除）ボタン解除による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void DeleteInstructionCommentButtonUp()
		{
		}

		/// <summary>
		/// DeleteInstructionComment（指示/注釈削除）ボタン押下時に
		/// 指定機能を実行する.
		/// </summary>
		public void DeleteInstructionCommentButtonDown()
		{
		}

		/// <summary>
		/// Information（遠隔 /会議表示）ボタン解除による再生時に
		/// 指定機能を実行する.
		/// </summary>
		public void InformationButtonUp(bool activatesComment = false)
		{
			// A disabled info button ignores the release entirely; activatesComment defaults to
			// false and is handed to the button's OnUp.
			if ( infoButton.Enabled == true )
			{
				infoButton.OnUp(activatesComment);
			}
		}

		/// <summary>
		/// Information（遠隔 /会議表示）ボタン押下時に
		/// 指定機能を実行する.
		/// </summary>
		public void InformationButtonDown()
		{
			// The press is ignored under the same condition as the release, so a disabled info
			// button receives neither half of the pair.
			if ( infoButton.Enabled == true )
			{
				infoButton.OnDown();
			}
		}
		
		/// <summary>
		/// SwitchPlaybackView（トランスクライブバーの編集バー/プレイバー切り替え）
		/// モボタン解除による再生時に指定機能を実行する.
		/// </summary>
		public void SwitchPlaybackViewModeUp()
		{
		    // Toggles the transcribe bar between its edit bar and play bar views through
		    // transciribeBarButton.
		    transciribeBarButton.OnUp();
		}

		/// <summary>
		/// SwitchPlaybackView（トランスクライブバーの編集バー/プレイバー切り替え）
		/// モボタン押下時に指定機能を実行する.
		/// </summary>
		public void SwitchPlaybackViewModeDown()
		{
		    transciribeBarButton.OnDown();
		}
		#endregion 転送ボタンのイベント

		#region  メソッド

	
		/// <summary>
		/// Buttonの生成と初期化
		/// </summary>
		private void InitButtonArray()
		{
			// The three lists are created fresh on every call, so any Show states recorded earlier
			// by ShowButton are discarded when this runs again.
			leftButtonsArrayList = new ArrayList();
			rightButtonArrayList = new ArrayList();
			bottomButtonArrayList = new ArrayList();
			// 左側に表示されているボタンを追加。(上から画面の順番通り）
			leftButtonsArrayList.Add( new structButtonStatus(priorityButton) );
			// Left buttons are listed top to bottom as on screen; LineUpButtons places entries in
			// list order, so this order is the layout order.
			leftButtonsArrayList.Add( new structButtonStatus(instCommentButton) );
			leftButtonsArrayList.Add( new structButtonStatus(PBInstCommentButton) );
			leftButtonsArrayList.Add( new structButtonStatus(infoButton) );
			leftButtonsArrayList.Add( new structButtonStatus(insertOverButton) );
			leftButtonsArrayList.Add( new structButtonStatus(micButton) );

			// 右側に表示されているボタンを追加。（上から画面の順番通り）
			rightButtonArrayList.Add( new structButtonStatus(statusButton) );
			// Right-side buttons are listed in on-screen order as well.
			rightButtonArrayList.Add( new structButtonStatus(toolButton) );
			rightButtonArrayList.Add( new structButtonStatus(transciribeBarButton) );
			rightButtonArrayList.Add( new structButtonStatus(settingButton) );
			rightButtonArrayList.Add( new structButtonStatus(userCustomizeButton) );


			// 画面下部に表示されているボタンを追加。（上から画面の順番通り）
			bottomButtonArrayList.Add( new structButtonStatus(startButton) );
			// Bottom buttons run from startButton to endButton. LineVolumeControl takes the last
			// shown entry here as its anchor, so the order decides where the volume control goes.
			bottomButtonArrayList.Add( new structButtonStatus(recordButton) );
			bottomButtonArrayList.Add( new structButtonStatus(recodeVerbalButton) );
			bottomButtonArrayList.Add( new structButtonStatus(previousIndexMarkButton) );
			bottomButtonArrayList.Add( new structButtonStatus(rewindButton) );
			bottomButtonArrayList.Add( new structButtonStatus(playButton) );
			bottomButtonArrayList.Add( new structButtonStatus(stopButton) );
			bottomButtonArrayList.Add( new structButtonStatus(fastForwardButton) );
			bottomButtonArrayList.Add( new structButtonStatus(nextIndexMarkButton) );
			bottomButtonArrayList.Add( new structButtonStatus(endButton) );
		}

		/// <summary>
		/// 音量調整
		/// </summary>
		private void LineVolumeControl()
		{
			// Scans every bottom entry and keeps the highest index whose Show is true, which is
			// the rightmost shown button.
			int i;
			int setpoint = -1;
			for(i=0;i<bottomButtonArrayList.Count;i++)
			{
				structButtonStatus strtmp = (structButtonStatus)bottomButtonArrayList[i];
				if (strtmp.Show)
				{
					setpoint = i;
				}
			}
			// When no bottom button is shown, the volume control stays where it is.
			if (setpoint==-1)
			{
				return;
			}
			ImageButton imgbtn = ((structButtonStatus)bottomButtonArrayList[setpoint]).PanelButton;

			// VolumeViewを配置
			Point newPoint = volume.Location;
			// Places the volume control 4 pixels to the right of the anchor button. Example:
			// anchor at X 300 with width 32 gives a volume X of 336; Y is kept from the old
			// location.
			newPoint.X = imgbtn.Location.X + imgbtn.Width + 4;
			volume.Location = newPoint;

		}

		/// <summary>
		/// 指定ボタンの表示・非表示を調べる。
		/// </summary>
		/// <param name="button"></param>
		/// <returns>true:表示、false:非表示</returns>
		public bool IsShowButton(ImageButton button)
		{
			// 初期状態を表示はしない。
			int index = -1;
			// A button is searched in all three lists. When it is found in more than one, the
			// later check wins, in the order left, right, bottom.
			ArrayList listStatus = null;

			// 左ボタンの一覧内に見つかったらインデックスを記憶
			int indexLeft = FindButton(leftButtonsArrayList,button);
			if(indexLeft != -1)
			{
				index = indexLeft;
				listStatus = leftButtonsArrayList;
			}
			// 右ボタンの一覧内に見つかったらインデックスを記憶
			int indexRight = FindButton(rightButtonArrayList,button);
			if(indexRight != -1)
			{
				index = indexRight;
				listStatus = rightButtonArrayList;
			}
			// 下ボタンの一覧内に見つかったらインデックスを記憶
			int indexBottom = FindButton(bottomButtonArrayList,button);
			if(indexBottom != -1)
			{
				index = indexBottom;
				listStatus = bottomButtonArrayList;
			}
			// 最後まで見つからなかったら、リストに存在しないボタンなので、非表示と判定
			if(index == -1)
			{
				// A button that is in none of the lists counts as hidden, whatever its own Visible
				// property says.
				return false;
			}
			// インデックスの指定したボタンが表示か非表示か調べる
			return ((structButtonStatus)listStatus[index]).Show;
		}
		/// <summary>
		/// 指定ボタンの表示・非表示を変更する。
		/// </summary>
		/// <param name="button"></param>
		/// <param name="show">true:表示、false:非表示</param>
		private void ShowButton(ImageButton button, bool show)
		{
			// 左側のボタンが指定ボタンと一致するか調べ、表示・非表示の変更を行う
			bool leftChanged = ChangeStatus(leftButtonsArrayList, button, show);
			// 右側のボタンが指定ボタンと一致するか調べ、表示・非表示の変更を行う
			bool rightChanged = ChangeStatus(rightButtonArrayList, button, show);
			// 画面下部のボタンが指定ボタンと一致するか調べ、表示・非表示の変更を行う
			bool bottomChanged = ChangeStatus(bottomButtonArrayList, button, show);
			// もし、どのリストにも指定ボタンがなければ、処理を行わない
			if(leftChanged == false &&
				rightChanged == false &&
				bottomChanged == false)
			{
				// Buttons outside the three lists are left untouched, so their Visible property is
				// not changed here.
				return;
			}
			// リストのいずれかに指定ボタンがあれば、指定ボタンの表示/非表示を変更する
			button.Visible = show;
		}

		/// <summary>
		/// ボタンを並べ変える
		/// </summary>
		/// <param name="aryStatus">ボタンのステータス</param>
		/// <param name="intStart">ボタンを配置開始するX座標</param>
		/// <param name="intSpace">ボタン間のマージン</param>
		/// <param name="blnAcend">true:昇順、false:降順</param>
		private void LineUpButtons(ArrayList aryStatus, int intStart, int intSpace, bool blnAcend)
		{
			//----------------
			// 各ボタンの座標を計算する
			//----------------
			// 配置するボタンのX座標
			int xPosition = intStart;

			// ステータスの配列分のボタンを配置する
			for(int i=0;i<aryStatus.Count;i++)
			{
				// ボタンの情報を取得
				structButtonStatus structButton = (structButtonStatus)aryStatus[i];
				// ボタンが表示か
				if(structButton.Show)
				{
					// ボタンを取得
					ImageButton Button = structButton.PanelButton;
			
					//----------
					// X座標を計算する
					//----------
					// ボタンの左上の座標を取得
					Point pos = Button.Location;
					// 左側のボタンの場合
					if(blnAcend)
					{
						// Ascending layout places each button's left edge at the running X and
						// moves right. Example: start 10, widths 32, spacing 2 gives X 10, 44 and
						// 78.
						pos.X = xPosition;
					}
						// 右側のボタンの場合
					else
					{
						// Descending layout treats the running X as the right edge and moves left.
						// Example: start 500, width 32 puts the button at 468, and the next right
						// edge is 466 with spacing 2.
						pos.X = xPosition - Button.Size.Width;
					}
					// 計算した場所にボタンを配置する。
					Button.Location = pos;
					//----------
					// 次に表示するボタンの座標を計算する
					//----------
					// 左側のボタン
					if(blnAcend)
					{
						// Only shown buttons advance the position, so hidden buttons leave no gap.
						xPosition += Button.Size.Width;
						xPosition += intSpace;  // ボタン同士の距離を調整
					}
						// 右側のボタン
					else
					{
						xPosition -= Button.Size.Width;
						xPosition -= intSpace;  // ボタン同士の距離を調整
					}
				}

			}
		}
		
		/// <summary>
		/// ボタン配列から指定ボタンを検索し、
		/// リストのインデックスを返す。
		/// </summary>
		/// <param name="aryStatus">ボタン配列</param>
		/// <param name="button">検索するボタン</param>
		/// <returns>
		/// -1:リスト内に指定ボタンは存在しない
		/// 0以上:リスト内に指定ボタンはの場合、リストのインデックス
		/// </returns>
		private int FindButton(ArrayList aryStatus, ImageButton button)
		{
			// ボタン配列分見つかるまで検索
			for(int i=0;i<aryStatus.Count;i++)
			{
				// 指定ボタンが見つかったか
				if(((structButtonStatus)(aryStatus[i])).PanelButton == button)
				{
					// リストのインデックスを返す
					return i;
				}
			}
			// リスト内に指定ボタンがなかった
			return -1;
		}

		/// <summary>
		/// ボタン配列から指定ボタンを検索し、
		/// 表示状態を変更する
		/// </summary>
		/// <param name="aryStatus">ボタン配列</param>
		/// <param name="button">検索するボタン</param>
		/// <param name="show">true:表示、false:非表示</param>
		/// <returns>
		/// true:配列内に見つかった
		/// false:配列内になかった
		/// </returns>
		private bool ChangeStatus(ArrayList aryStatus, ImageButton button, bool show)
		{
			// ボタンを検索する
			int index = FindButton(aryStatus, button);
			// リスト内に指定ボタンがない場合
			if(index == -1)
			{
				// The button is not in this list, so nothing is written and false tells ShowButton
				// to look elsewhere.
				return false;
			}
			// 指定ボタンの構造体を取得する
			structButtonStatus structButton = (structButtonStatus)aryStatus[index];
			// ボタンの表示状態を設定する
			structButton.Show = show;
			// 配列の情報を更新する
			aryStatus[index] = structButton;
			// The element is read out, changed and stored back at the same index. If
			// structButtonStatus is a value type, the cast gives a copy, and this write-back is
			// what updates the list.
			return true;
		}


		#endregion  メソッド

		/// <summary>
		/// tone up
		/// </summary>
		public void ToneUp()
		{
			// The tone, speed, noise and volume methods each move their control one step up or
			// down through UpValue or DownValue.
			tone.UpValue();
		}

		/// <summary>
		/// tone down
		/// </summary>
		public void ToneDown()
		{
			tone.DownValue();
		}

		/// <summary>
		/// Speed up
		/// </summary>
		public void SpeedUp()
		{
			speed.UpValue();
		}

		/// <summary>
		/// Speed Down
		/// </summary>
		public void SpeedDown()
		{
			speed.DownValue();
		}

		/// <summary>
		/// Noise up
		/// </summary>
		public void NoiseUp()
		{
			noise.UpValue();
		}
		/// <summary>
		/// Noise down
		/// </summary>
		public void NoiseDown()
		{
			noise.DownValue();
		}
		
		public void VolumeUp()
		{
			volume.UpValue();
		}
		
		public void VolumeDown()
		{
			volume.DownValue();
		}

		private void SetDiffPositionToEachScale(int diffXPosition)
		{
			// ディファレンスポジションの設定
			long diffPosition = indicator.ConvertPixelToTime(diffXPosition);
			// The pixel offset is turned into time once by the indicator, and the same time offset
			// is given to the indicator, the time-domain slider and the time scale so all three
			// stay aligned.
			indicator.DiffPosition = diffPosition;
			timeDomainSlider.DiffPosition = diffPosition;
			timeScale.DiffPosition = diffPosition;
		}

		/// <summary>
		/// TimeScaleEnumの値を数値に変換する
		/// For Option保存
		/// </summary>
		/// <param name="timeScale">TimeScaleの値</param>
		/// <returns></returns>
		private uint GetTimeScale(TimeDomain.enumScale timeScale)
		{
			// Maps the scale to the stored option number: 1 minute is 0, 10 minutes 1, 30 minutes
			// 2, 60 minutes 3 and Full 4. Any other value keeps the starting 0.
			uint ret = 0;

			switch (timeScale)
			{
				case TimeDomain.enumScale.Minitus1:
					ret = 0;
					break;
				case TimeDomain.enumScale.Minitus10:
					ret = 1;
					break;
				case TimeDomain.enumScale.Minitus30:
					ret = 2;
					break;
				case TimeDomain.enumScale.Minitus60:
					ret = 3;
					break;
				case TimeDomain.enumScale.Full:
					ret = 4;
					break;
			}
			return ret;
		}


		#region 部分削除
		/// <summary>
		/// インジケータに、部分削除中の表示を行う
		/// </summary>
		public void StartPartialErase()
		{
			// Partial erase only changes what the indicator shows; it does not touch the buttons
			// or their states.
			indicator.StartPartialErase();
		}

		/// <summary>
		/// インジケータの部分削除中表示を終了する
		/// </summary>
		public void EndPartialErase()
		{
			indicator.EndPartialErase();
		}
		#endregion

		/// <summary>
		/// Infoボタンの表示を初期化
		/// 中断メッセージなどがついていた場合があるので、
		/// 表示を初期化する。
		/// </summary>
		public void ChangeInfoButton()
		{
			// 強制的にIndexを初期化し、表示する
			infoButton.Index = 0;
		}


		/// <summary>
		/// 再生ボタンの点滅を開始する
		/// </summary>
		public void StartPlayButtonBlink()
		{
			// Blinking state belongs to playButton; these three methods start it, stop it or query
			// it.
			playButton.StartBlink();
		}

		/// <summary>
		/// 再生ボタンの点滅を終了する
		/// </summary>
		public void StopPlayButtonBlink()
		{
			playButton.StopBlink();
		}

		/// <summary>
		/// 再生ボタンの点滅中か判別する
		/// </summary>
		/// <returns>点滅中=true、停止中=false</returns>
		public bool IsPlayButtonBlinking()
		{
			return playButton.IsBlinking();
		}

		#region 巻き戻し・早送りボタン

		/// <summary>
		/// 巻き戻し・早送りボタン押下
		/// </summary>
		private void ControlPanel_FastFowardButtonDownHandler(object sender, EventArgs e)
		{
			// 先送りが押下された
			// 画像を処理中に変更
			fastForwardButton.ButtonDown();
		}

		/// <summary>
		/// 巻き戻し・早送りボタンの描画
		/// </summary>
		private void ControlPanel_FastFowardButtonUpHandler(object sender, EventArgs e)
		{
			// 先送り送りが解除された
			// 画像を初期に戻して再描画する。
			//このfastForwardButtonには先送りしか割り当っていないので、
			//先送りの時だけ画像を処理中から戻す。
			fastForwardButton.ButtonUp();
		}

		/// <summary>
		/// 巻き戻し処理を開始する。
		/// </summary>
		private void ControlPanel_RewindButtonDownHandler(object sender, EventArgs e)
		{
			// 巻き戻しが押下された
			// 画像を処理中に変更
			rewindButton.ButtonDown();
		}

		/// <summary>
		/// 巻き戻しボタンの描画
		/// </summary>
		private void ControlPanel_RewindButtonUpHandler(object sender, EventArgs e)
		{
			// 巻き戻し送りが解除された
			// 画像を初期に戻して再描画する。
			rewindButton.ButtonUp();
		}

		#endregion

		/// <summary>
		/// Form作成時にはボタン間のスペースの最大幅があっているような感じが
		/// 受けるが動的に大きくした場合、ボタンが押しやすくなるが
		/// 左右のスペースがくっつき気味になりそれが嫌だといった意見があったため
		/// スペースの最大幅を定義して、その幅が動的に拡張された場合は拡張
		/// されたものとして幅の最大を調整し、拡張されるまで最大幅以下ならほかの
		/// コントロールしかないようにするため，定義を追加した
		/// </summary>
		public void defaltButtonSize()
		{
			// テーブルのセル幅取得
			tblColumnWidth = new float[tblLayoutPanelDubleBuff.ColumnCount];
			// The absolute total adds up only columns whose SizeType is Absolute.
			// ReCalculateLayout subtracts it from the design width before turning percent columns
			// into pixels.
			tblColumnWidthAbsolute = 0;
			// Every column's current Width is stored as-is, whether it is pixels or a percent.
			// ReCalculateLayout later restores these values when the panel shrinks.
			for( int i=0; i < tblLayoutPanelDubleBuff.ColumnCount; i++ )
			{
				tblColumnWidth[i] = tblLayoutPanelDubleBuff.ColumnStyles[i].Width;

				if (tblLayoutPanelDubleBuff.ColumnStyles[i].SizeType == SizeType.Absolute)
				{
					tblColumnWidthAbsolute += tblColumnWidth[i];
				}
			}

			// オプションコントロールの幅取得
			optionbuttionsize = tblColumnWidth[COL_SPACE11] + tblColumnWidth[COL_SPACE12] + tblColumnWidth[COL_SPACE13]
				+ tblColumnWidth[COL_SPACE14];
		}

		/// <summary>
		/// ダイレクトレコーディング画面の下部ボタンの設定
		/// </summary>
		public void SetDirectRecordingWindowUnderButtonGroup()
		{
			// 各列の幅を設定する
			TblLayoutShowControl( COL_SPACE01, 8 );

			// Every width here is absolute pixels. Buttons use cNORMAL_BTN_SIZE, the record column
			// 56 and the jump columns 24, and the partitions are 4-pixel lines with 4-pixel
			// spacers on each side.
			TblLayoutShowControl( COL_PRIORITY,cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_INSTCOMMENT, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_MIC, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_INSERT, cNORMAL_BTN_SIZE );

			TblLayoutShowControl( COL_SPACE02, 4 );

			TblLayoutShowControl( COL_PARTITION01, 4 );

			TblLayoutShowControl( COL_SPACE03, 4 );

			TblLayoutShowControl( COL_RECORDING, 56 );
			TblLayoutShowControl( COL_VERBAL, cNORMAL_BTN_SIZE );

			TblLayoutShowControl( COL_SPACE04, 4 );

			TblLayoutShowControl( COL_PARTITION02, 4 );

			TblLayoutShowControl( COL_SPACE05, 4 );

			TblLayoutShowControl( COL_BEGINNING, 24 );
			TblLayoutShowControl( COL_NEXT, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_REW, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_PLAY, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_FF, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_PREVIOUS, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_End, 24 );

			TblLayoutShowControl( COL_SPACE06, 4 );

			TblLayoutShowControl( COL_PARTITION03, 4 );

			TblLayoutShowControl( COL_SPACE07, 4 );

			TblLayoutShowControl( COL_BAR, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_INFORMATION, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_SETTIG, cNORMAL_BTN_SIZE );

			TblLayoutShowControl( COL_SPACE08, 4 );

			TblLayoutShowControl( COL_PARTITION04, 4 );

			// Only the direct recording and color recording layouts adjust the spans. Spans change
			// relative to their current values, so each call moves the split between indipanel and
			// positionLength by one more column.
			CounterColumnSpan();
			// Option columns are set after the main layout. The width snapshot taken inside
			// ButtonbyOption therefore includes the columns set above.
			ButtonbyOption();
			
			#region ダイレクトレコーディング画面表示状態の下部ボタン設定
			panel1.Visible = true;
			// The button widths are set to match their column widths just assigned, 56 for record
			// and cNORMAL_BTN_SIZE for the others.
			recordButton.Width = 56;
			recodeVerbalButton.Width = cNORMAL_BTN_SIZE;
			insertOverButton.Width = cNORMAL_BTN_SIZE;
			micButton.Width = cNORMAL_BTN_SIZE;
			transciribeBarButton.Width = cNORMAL_BTN_SIZE;
			separator2.Width = 4;

			// ダイレクトレコーディングで使用するコントロールの配置
			finifshedButton.Location = new Point(0,0);
			// The finished, pending and cancel buttons are stacked in panel1 at Y 0, 32 and 64,
			// one 32-pixel row each.
			pendingButton.Location = new Point(0,32);
			cancelButton.Location = new Point(0,64);

			// 右右ボタンブロックのClose->Barに変更
			transciribeBarButton.ToolTipText = Glossary.GetStringTrimAccesskey(4621);
			#endregion
		}

		/// <summary>
		/// プレイバック-コントロール窓下部ボタンの設定(次候補再生時)
		/// </summary>
		public void SetPlaybackControlWindowDmUnderButtonGroup()
		{
			// 各列の幅を設定する
			TblLayoutShowControl( COL_SPACE01, 45 );

			// The dictation-variant playback layout collapses the mic, insert, record, verbal and
			// bar columns to width 0 and keeps priority and instruction comment.
			TblLayoutShowControl( COL_PRIORITY, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_INSTCOMMENT, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_MIC, 0 );
			TblLayoutShowControl( COL_INSERT, 0 );


			// Spacers on both sides of each shown partition are equal, 40 around the first and 41
			// around the third, which keeps each partition centered between its neighbours.
			TblLayoutShowControl( COL_SPACE02, 40 );

			TblLayoutShowControl( COL_PARTITION01, 4 );

			TblLayoutShowControl( COL_SPACE03, 40 );

			TblLayoutShowControl( COL_RECORDING, 0 );
			TblLayoutShowControl( COL_VERBAL, 0 );

			// The second partition and its spacers are all 0 because the recording group beside it
			// is hidden.
			TblLayoutShowControl( COL_SPACE04, 0 );

			TblLayoutShowControl( COL_PARTITION02, 0 );

			TblLayoutShowControl( COL_SPACE05, 0 );

			TblLayoutShowControl( COL_BEGINNING, 24 );
			TblLayoutShowControl( COL_NEXT, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_REW, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_PLAY, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_FF, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_PREVIOUS, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_End, 24 );

			TblLayoutShowControl( COL_SPACE06, 41 );

			TblLayoutShowControl( COL_PARTITION03, 4 );

			TblLayoutShowControl( COL_SPACE07, 41 );

			TblLayoutShowControl( COL_BAR, 0 );
			TblLayoutShowControl( COL_INFORMATION, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_SETTIG, cNORMAL_BTN_SIZE );

			TblLayoutShowControl( COL_SPACE08, 41 );

			TblLayoutShowControl( COL_PARTITION04, 4 );

			
			// No span change happens here, so indipanel and positionLength keep whatever spans
			// they already had.
			ButtonbyOption();

			#region プレイバック - コントロール表示状態の下部ボタン設定
			panel1.Visible = true;
			separator3.Width = 4;
			// Only the close button is positioned, one 32-pixel row down in panel1.
			closeButton.Location = new Point(0,32);
			#endregion
		}

		/// <summary>
		/// Color-コントロール窓下部ボタンの設定
		/// </summary>
		public void SetPlaybackControlWindowTmUnderButtonGroup()
		{
			// 各列の幅を設定する
			TblLayoutShowControl( COL_SPACE01, 40 );

			// This layout matches the one above except that the bar column stays shown and every
			// spacer is 34 pixels wide.
			TblLayoutShowControl( COL_PRIORITY, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_INSTCOMMENT, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_MIC, 0 );
			TblLayoutShowControl( COL_INSERT, 0 );


			TblLayoutShowControl( COL_SPACE02, 34 );

			TblLayoutShowControl( COL_PARTITION01, 4 );

			TblLayoutShowControl( COL_SPACE03, 34 );

			TblLayoutShowControl( COL_RECORDING, 0 );
			TblLayoutShowControl( COL_VERBAL, 0 );

			TblLayoutShowControl( COL_SPACE04, 0 );

			TblLayoutShowControl( COL_PARTITION02, 0 );

			TblLayoutShowControl( COL_SPACE05, 0 );

			TblLayoutShowControl( COL_BEGINNING, 24 );
			TblLayoutShowControl( COL_NEXT, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_REW, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_PLAY, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_FF, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_PREVIOUS, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_End, 24 );

			TblLayoutShowControl( COL_SPACE06, 34 );

			TblLayoutShowControl( COL_PARTITION03, 4 );

			TblLayoutShowControl( COL_SPACE07, 34 );

			// The bar column is shown here, which is why transciribeBarButton gets its width set
			// below.
			TblLayoutShowControl( COL_BAR, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_INFORMATION, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_SETTIG, cNORMAL_BTN_SIZE );

			TblLayoutShowControl( COL_SPACE08, 34 );

			TblLayoutShowControl( COL_PARTITION04, 4 );
			
			ButtonbyOption();
			
			#region Colorコントロール表示状態の下部ボタン設定
			panel1.Visible = true;
			transciribeBarButton.Width = cNORMAL_BTN_SIZE;
			closeButton.Location = new Point(0,32);
			#endregion
		}
        
		/// <summary>
		/// Color Recodingコントロール窓下部ボタンの設定
		/// </summary>
		public void SetPlaybackControlWindowTmRecUnderButtonGroup()
		{
			// 各列の幅を設定する
			TblLayoutShowControl( COL_SPACE01, 16 );

			// The color recording layout shows the 56-pixel record column and adds the user
			// customize column, with spacers narrowed to 13 or 14 pixels.
			TblLayoutShowControl( COL_PRIORITY, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_INSTCOMMENT, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_MIC, 0 );
			TblLayoutShowControl( COL_INSERT, 0 );

			TblLayoutShowControl( COL_SPACE02, 14 );

			TblLayoutShowControl( COL_PARTITION01, 4 );

			TblLayoutShowControl( COL_SPACE03, 14 );

			// Record is shown while verbal stays at 0, so the second partition separates record
			// from the transport buttons.
			TblLayoutShowControl( COL_RECORDING, 56 );
			TblLayoutShowControl( COL_VERBAL, 0 );

			TblLayoutShowControl( COL_SPACE04, 14 );			

			TblLayoutShowControl( COL_PARTITION02, 4 );

			TblLayoutShowControl( COL_SPACE05, 14 );

			TblLayoutShowControl( COL_BEGINNING, 24 );
			TblLayoutShowControl( COL_NEXT, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_REW, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_PLAY, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_FF, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_PREVIOUS, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_End, 24 );

			TblLayoutShowControl( COL_SPACE06, 13 );

			TblLayoutShowControl( COL_PARTITION03, 4 );

			TblLayoutShowControl( COL_SPACE07, 13 );

			// This is the only layout here that gives the user customize column a width.
			TblLayoutShowControl( COL_USERCUSTOMIZE, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_BAR, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_INFORMATION, cNORMAL_BTN_SIZE );
			TblLayoutShowControl( COL_SETTIG, cNORMAL_BTN_SIZE );

			TblLayoutShowControl( COL_SPACE08, 14 );

			TblLayoutShowControl( COL_PARTITION04, 4 );
			
			// Same span change as in the direct recording layout, with the same effect on
			// positionLength.
			CounterColumnSpan();

			ButtonbyOption();
			
			#region Colorコントロール表示状態の下部ボタン設定
			panel1.Visible = true;
			transciribeBarButton.Width = cNORMAL_BTN_SIZE;
			userCustomizeButton.Width = cNORMAL_BTN_SIZE;
			// Button widths match their columns: 56 for record and cNORMAL_BTN_SIZE for the
			// customize and bar buttons.
			recordButton.Width = 56;
			separator2.Width = 4;
			closeButton.Location = new Point(0,32);
			#endregion
		}

		/// <summary>
		/// オプションに応じたボタンの横幅設定
		/// </summary>
		private void ButtonbyOption()
		{
			// First every option column gets its full width, then defaltButtonSize records them,
			// and only after that are disabled options collapsed. The stored widths therefore
			// always describe the full option set.
			TblLayoutShowControl( COL_SPACE09, 10 );

			TblLayoutShowControl( COL_VOLUME, 16 );

			TblLayoutShowControl( COL_SPACE10, 10 );

			TblLayoutShowControl( COL_VOLUMEMETER, 28 );

			TblLayoutShowControl( COL_SPACE11, 10 );

			TblLayoutShowControl( COL_SPEED, cNORMAL_BTN_SIZE );

			// The spacers between speed, noise and tone are 0, so those three buttons sit next to
			// each other.
			TblLayoutShowControl( COL_SPACE12, 0 );

			TblLayoutShowControl( COL_NOISE, cNORMAL_BTN_SIZE);

			TblLayoutShowControl( COL_SPACE13, 0 );

			TblLayoutShowControl( COL_TONE, cNORMAL_BTN_SIZE );

			TblLayoutShowControl( COL_SPACE14, 10 );

			// The finish column is 112 pixels, wide enough for the panel of stacked buttons.
			TblLayoutShowControl( COL_FINISH, 112 );


			// COL_SPACE15 is 0 here and is captured as 0 by the snapshot just below.
			// ReCalculateLayout restores that stored width when the panel shrinks back.
			TblLayoutShowControl( COL_SPACE15, 0 );

			// コントロールの幅をオプションにする前の状態にする
			defaltButtonSize();

			// 会議録再生音ボリューム
			if (!this.visibleControls[0])
			{
				// visibleControls entries 0 to 3 switch the volume meter, speed, noise and tone
				// columns. Hiding any one of them also collapses COL_SPACE11.
				TblLayoutShowControl( COL_VOLUMEMETER, 0 );
				TblLayoutShowControl( COL_SPACE11, 0 );
			}
			// 再生スピード
			if (!this.visibleControls[1])
			{
				TblLayoutShowControl( COL_SPEED, 0 );
				TblLayoutShowControl( COL_SPACE11, 0 );
			}
			// ノイズキャンセル機能
			if (!this.visibleControls[2])
			{
				TblLayoutShowControl( COL_NOISE, 0 );
				TblLayoutShowControl( COL_SPACE11, 0 );
			}
			// 音色機能
			if (!this.visibleControls[3])
			{
				TblLayoutShowControl( COL_TONE, 0 );
				TblLayoutShowControl( COL_SPACE11, 0 );
			}
		}

		/// <summary>
		/// 表示状態に連動してテーブルのスパンを変更を行う。
		/// </summary>
		private void CounterColumnSpan()
		{
			// indipanel gives up one column from its span. Example: a span of 20 becomes 19.
			int column = tblLayoutPanelDubleBuff.GetColumnSpan( indipanel )-1;
			tblLayoutPanelDubleBuff.SetColumnSpan( indipanel, column );
			// positionLength is moved to start at COL_BAR and its span grows by one.
			tblLayoutPanelDubleBuff.SetColumn( positionLength, COL_BAR );

			column = tblLayoutPanelDubleBuff.GetColumnSpan( positionLength )+ 1;
			tblLayoutPanelDubleBuff.SetColumnSpan( positionLength, column );
		}

		/// <summary>
		/// テーブル内の情報を初期化
		/// </summary>
		/// <param name="column">初期化対象（示すColumnの項目）</param>
		/// <param name="width">初期化するWidth</param>
		private void TblLayoutShowControl(int column,int width)
		{
			// SizeType is made Absolute before Width is assigned, so the width is read as pixels.
			// A width of 0 collapses the column.
			tblLayoutPanelDubleBuff.ColumnStyles[column].SizeType = SizeType.Absolute;
			tblLayoutPanelDubleBuff.ColumnStyles[column].Width = width;
		}

		/// <summary>
		/// イメージボタン変更時、ControlPanelの値を再設定する
		/// ボタンサイズが変わるため
		/// </summary>		
		private void ChangeStdResource()
		{

		}

		/// <summary>
		/// タイムドメインスライダ変更
		/// 秒単目盛チェンジハンドラ
		/// </summary>
		/// <param name="scale"></param>
		public void ScaleChanged(TimeDomain.enumScale scale)
		{
			// 目盛りのスケールを変更
			timeScale.SetTimeScale(scale);
			// Each of the four displays gets the new scale before it is saved or announced, so
			// listeners see views that already match.
			timeDomainSlider.SetTimeScale(scale);
			indicator.SetTimeScale(scale);
			indicator.SetTimeScaleForSlider(scale);
			// Otherのスケールを保存
			OptionManagement.UsrOtherSettings usrOther = UtilDataManager.GetInstance().UserOtherSettings;
			// The stored value is the option number from GetTimeScale. When the user settings
			// object is missing, the change is only logged and nothing is saved.
			if (usrOther != null)
			{
				usrOther.uiTimeScale = GetTimeScale(scale);
			}
			else
			{
				Log.Output( Log.LogType.Info, "ControlPanel", "ScaleChanged", "Other Setting情報が取得できません。" );
			}



			// 目盛りのスケール変更通知チェック
			if (timeScaleValueChanged != null)
			{
				// 通知設定されている場合、
				// 目盛りのスケールを通知する
				ValueChangedEventArgs args = new ValueChangedEventArgs();
				// Listeners receive the enum's own integer value, not the option number saved
				// above.
				args.Value = (int)scale;

				// 通常再生モードの場合，フルスケールだとスライダー非表示にする
				timeDomainSlider.Visible = scale != TimeDomain.enumScale.Full;

				// The slider is hidden at Full scale, but only inside this branch. With no
				// subscriber, its visibility keeps its previous state.
				timeScaleValueChanged(this, args);
			}
		}

		#region Event

		private void instCommentButton_MouseUp(object sender, MouseEventArgs e)
		{
			// Only the ON image index sets InstructionComment; any other index clears it.
			if (instCommentButton.Index == ( int )ImageButton.EnumImgButtonIndex.ON )
			{
				this.InstructionComment = true;
			}
			else
			{
				this.InstructionComment = false;
			}
		}

		private void PBInstCommentButton_MouseUp(object sender, MouseEventArgs e)
		{
			// Same rule for the playback-side comment button, so whichever button was released
			// last decides the flag.
			if (PBInstCommentButton.Index == (int)ImageButton.EnumImgButtonIndex.ON)
			{
				this.InstructionComment = true;
			}
			else
			{
				this.InstructionComment = false;
			}
		}

		private void ControlPanel_Paint(object sender, PaintEventArgs e)
		{
			// Nothing is drawn unless instruction comment mode is on.
			if (!instructionComment)
			{
				return;
			}
			// Nearest-neighbour sampling with half pixel offset stretches the image without
			// blurring its edges.
			e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

			// The image's X and Y add the panel, indicator and draw-area offsets, and the image
			// height is subtracted from Y so the image sits just above the draw area.
			Point pt = new Point(indipanel.Location.X + indicator.Location.X + indicator.DrawAreaLocation.X,
				indipanel.Location.Y + indicator.Location.Y + indicator.DrawAreaLocation.Y - insCommentOnImage.Height);
			// The image is stretched to the indicator's draw-area width and keeps its own height.
			Size sz = new Size(indicator.DrawAreaWidth, insCommentOnImage.Height);
			Rectangle rect = new Rectangle(pt, sz);
			e.Graphics.DrawImage(insCommentOnImage, rect);
		}

		/// <summary>
		/// dejitterによる差分値変更
		/// どのコントロールが値変更を受け取っても値を送られてきた値を反映する
		/// </summary>
		private void Indicator_DiffXPositionChange(object sender, ValueChangedEventArgs e)
		{
			// タイマによる差分値の加算,減算
			diffXPosition = (int)e.Value;

			// ディファレンスポジションの設定
			SetDiffPositionToEachScale(diffXPosition);

			// タイマーを作動させる
			diffTimer.Start();
		}

		/// <summary>
		/// タイマによるdiffによる値変更
		/// 経時的に値を近付けるため
		/// </summary>
		private void diffTimer_Tick(object sender, EventArgs e)
		{
			// 0の場合、タイマー停止
			if (diffXPosition == 0)
			{
				// Once the offset reaches zero the timer stops; a new DiffXPositionChange restarts
				// it.
				diffTimer.Stop();
				return;
			}

			// 0より大きい場合、マイナス1
			if (diffXPosition > 0)
			{
				// Each tick moves the offset one pixel toward zero and reapplies it. Example: 3
				// becomes 2, 1 and 0, and the tick after that stops the timer.
				diffXPosition--;
			}
			else    //  0より小さい場合 プラス1
			{
				diffXPosition++;
			}
			// ディファレンスポジションの設定
			SetDiffPositionToEachScale(diffXPosition);
		}

		/// <summary>
		/// DejitterUserCtrlで有効時刻（ms）が変更された
		/// </summary>
		private void Indicator_GUIPositionChanged(object sender, ValueChangedEventArgs e)
		{
			// 長さ情報にもセットする
			positionLength.SetPosition((uint)e.Value);
			// One position value from the indicator is copied to the length display, slider, time
			// scale and the indicator's own position and current time, so all of them stay in
			// step.
			timeDomainSlider.Position = (uint)e.Value;
			timeScale.Position = (uint)e.Value;
			indicator.Position = (uint)e.Value;
			indicator.NowTime = (uint)e.Value;
		}
		#region ImageButton_SpaceKeyUp

		private void ImageButton_SpaceKeyUp(object sender, EventArgs e)
		{
			if (spaceKeyUp != null)
			{
				// The notification is passed on with null sender and null arguments, so listeners
				// cannot tell which button raised it.
				spaceKeyUp(null, null);
			}
		}
		#endregion
		
		/// <summary>
		/// アプリケーションのショートカットキーを先にこちらで受けて該当する
		/// コントロールの処理を行う
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (dgtProcessCmdKeyToDivert != null)
			{
				// When a divert delegate is set, it alone decides whether the key was handled, and
				// the base handling is skipped.
				return dgtProcessCmdKeyToDivert(ref msg, keyData);
			}
			// Without a delegate the usual form key processing applies.
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// コントロール窓が変更された
		/// レイアウトを繰り直す
		/// </summary>
		private void ControlPanel_Resize(object sender, EventArgs e)
		{
			// Every resize redoes the layout, which returns early unless a parent form exists and
			// the panel was opened from the main window.
			ReCalculateLayout();
		}

		/// <summary>
		/// レイアウトを再計算する
		/// 流しの現在の拡張状況からフレーム部分を計算して
		/// テーブルレイアウトに適応する
		/// </summary>
		private void ReCalculateLayout()
		{
			// オプションの列はインデックスを固定してしれる
			int[] colIndex = new int[]{COL_SPACE01,COL_SPACE02,COL_SPACE03,
				COL_SPACE04,COL_SPACE05,COL_SPACE06,
				COL_SPACE07,COL_SPACE08,COL_SPACE09,COL_SPACE10,
				COL_SPACE11,COL_SPACE12,COL_SPACE13,COL_SPACE14};

			// Without a parent form there is no layout to adjust yet.
			if (this.ParentForm == null)
			{
				return;
			}
			// 現在のMainフォームから呼び出されたコントロールコンポジネットの呼び出しが行われた場合のみ行う処理
			if (!IsCallFromMainWindow)
			{
				return;
			}

			// Wider than the design width: percent spacer columns are fixed to pixels. Column 0's
			// SizeType marks which mode the table is in, so the conversion runs only once until
			// the shrinking branch reverses it.
			if (this.tblLayoutPanelDubleBuff.Width > tblLayoutPreSize)
			{
				// 何らかの理由(画面解像度の変更、Accessのテスタのアクセラレータ等)でデザイン時
				// の幅より 大きくなった場合
				if (this.tblLayoutPanelDubleBuff.ColumnStyles[0].SizeType == SizeType.Percent)
				{
					// 一旦描画を停止
					tblLayoutPanelDubleBuff.SuspendLayout();

					// 縮小する幅
					for(int i = 0; i < colIndex.Length; i++)
					{
						int index = colIndex[i];
							float tmpper = tblLayoutPanelDubleBuff.ColumnStyles[index].Width;
							// A percent share of the space left after absolute columns is turned
							// into pixels. Example: design width 800, absolute total 600 and 10
							// percent give 20 pixels.
							float tmpsize = (tblLayoutPreSize - tblColumnWidthAbsolute) * tmpper / 100;

						tblLayoutPanelDubleBuff.ColumnStyles[index].SizeType = SizeType.Absolute;
						// The check reads the column's current percent value, so a spacer that is
						// at 0 stays collapsed instead of getting a computed width.
						if (tblLayoutPanelDubleBuff.ColumnStyles[index].Width == 0)
						{
							tblLayoutPanelDubleBuff.ColumnStyles[index].Width = 0;
						}
						else
						{
							tblLayoutPanelDubleBuff.ColumnStyles[index].Width = tmpsize;
						}
					}

					// COL_SPACE15 becomes the one stretchy column, with optionbuttionsize used as
					// its percent weight, so the extra width gathers there.
					tblLayoutPanelDubleBuff.ColumnStyles[COL_SPACE15].SizeType = SizeType.Percent;
					tblLayoutPanelDubleBuff.ColumnStyles[COL_SPACE15].Width = optionbuttionsize;

					// 描画再開
					tblLayoutPanelDubleBuff.ResumeLayout();
				}
			}
			else
			{
				// 拡張された場合の処理の為、wideからのクリック
				// 再計算ではうまくいかないので、画面縮小時に状況に合わせて再計算するように設定

				if (this.tblLayoutPanelDubleBuff.Width < tblLayoutPreSize)
				{
					// Resizeで，テーブルレイアウトの幅がデザイン時の最小幅以下になった
					// 場合にAbsouluteで設定されているColumnの幅が変更されないので、ここで
					// 全てAbsoluteからParcentへ設定し、全体の調整後、再度Absoluteに戻すという手法をとる
					if (this.tblLayoutPanelDubleBuff.ColumnStyles[0].SizeType == SizeType.Absolute)
					{
						// 一旦描画を停止
						tblLayoutPanelDubleBuff.SuspendLayout();

						// Narrower than the design width with fixed columns: the spacers go back
						// to percent using the widths saved by defaltButtonSize, and COL_SPACE15
						// goes back to its saved fixed width.
						for(int i = 0; i < colIndex.Length; i++)
						{
							int index = colIndex[i];
							tblLayoutPanelDubleBuff.ColumnStyles[index].SizeType = SizeType.Percent;
							if (tblLayoutPanelDubleBuff.ColumnStyles[index].Width == 0)
							{
								tblLayoutPanelDubleBuff.ColumnStyles[index].Width = 0;
							}
							else
							{
								// Zero-width spacers stay at 0; the others take their saved value
								// from tblColumnWidth.
								tblLayoutPanelDubleBuff.ColumnStyles[index].Width = tblColumnWidth[index];
							}
						}
						tblLayoutPanelDubleBuff.ColumnStyles[COL_SPACE15].SizeType = SizeType.Absolute;
						tblLayoutPanelDubleBuff.ColumnStyles[COL_SPACE15].Width = tblColumnWidth[COL_SPACE15];
						// 描画再開
						tblLayoutPanelDubleBuff.ResumeLayout();
					}
				}
			}
		}

		public void ControlPanelResizeEnd()
		{
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			// Closing returns control to the main window through BackToTheMainWindow.
			this.BackToTheMainWindow();
		}

		#endregion



		/// <summary>
		/// Insertボタンの押下
		/// </summary>
		private void InsertOverButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

	}
}
