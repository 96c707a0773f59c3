/*
 * Exposes the panel's child controls to the rest of the application without handing out the
 * controls themselves. Most events use custom add/remove accessors that attach handlers straight
 * to an inner button, slider or indicator. Boolean properties show, hide or enable individual
 * buttons. The volume meter, speed, noise and tone controls also record their state in
 * visibleControls and call LineUpControls, which opens or collapses their TableLayoutPanel columns
 * and then resizes the panel. Position and length setters pass one value to several timeline
 * controls. The end-of-session methods set isHotkeyFunc, statusType and executeNextFile before
 * raising closePlayBack, so a closePlayBack handler can read StatusType and ExecuteNextFile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DSS.DssFormat;

namespace DSS.GUIControlLib
{
	public partial class ControlPanel : System.Windows.Forms.UserControl,ButtonInterface
	{

		#region イベント

		/// <summary>
		/// Each accessor attaches the handler to the inner control's own event, so the panel keeps
		/// no delegate list for these events. Removing a handler works only with the same delegate
		/// instance that was added.
		/// </summary>
		public event MouseEventHandler PreviousIndexMarkMouseDown
		{                     
			add { previousIndexMarkButton.MouseDown += value; }          
			remove { previousIndexMarkButton.MouseDown -= value; }    

		}

		//リワードボタンのマウスを押した時

		public event MouseEventHandler RewindMouseUp
		{                     
			// Press and release of the rewind button are separate events, so any pairing of a
			// MouseDown with its MouseUp is left to the subscriber.
			add { rewindButton.MouseUp += value; }          
			remove { rewindButton.MouseUp -= value; }    

		}

		//リワードボタンのマウスを押した時

		public event MouseEventHandler RewindMouseDown
		{                     
			add{ rewindButton.MouseDown += value; }          
			remove { rewindButton.MouseDown -= value; }    

		}

		public event MouseEventHandler NextIndexMarkMouseUp
		{                     
			add { nextIndexMarkButton.MouseUp += value; }          
			remove { nextIndexMarkButton.MouseUp -= value; }    

		}

		public event MouseEventHandler NextIndexMarkMouseDown
		{                     
			add { nextIndexMarkButton.MouseDown += value; }          
			remove { nextIndexMarkButton.MouseDown -= value; }    

		}

		//ファストフォワードボタンのマウスを押した時
		public event MouseEventHandler FastForwardMouseUp
		{                     
			add { fastForwardButton.MouseUp += value; }          
			remove { fastForwardButton.MouseUp -= value; }    
 
		}

		//ファストフォワードボタンのマウスを押した時
		public event MouseEventHandler FastForwardMouseDown
		{                     
			add { fastForwardButton.MouseDown += value; }          
			remove { fastForwardButton.MouseDown -= value; }    

		}

		//スタートボタンのマウスを押した時
		public event MouseEventHandler StartMouseUp
		{                     
			add { startButton.MouseUp += value; }          
			remove { startButton.MouseUp -= value; }    
   
		}


		public event MouseEventHandler EndMouseUp
		{                     
			add { endButton.MouseUp += value; }          
			remove { endButton.MouseUp -= value; }    
  
		}

		//ステータスボタン用のイベント　クリックしたらステータスバーの表示非表示が切り替わる
		public event MouseEventHandler StatusMouseUp
		{                     
			add { statusButton.MouseUp += value; }          
			remove { statusButton.MouseUp -= value; }    
  
		}

		//ツールボタン用のイベント　クリックしたらツールバーの表示非表示状態が切り替わる
		public event MouseEventHandler ToolMouseUp
		{                     
			add { toolButton.MouseUp += value; }          
			remove { toolButton.MouseUp -= value; }    
  
		}

		//Verbal Comment 録音ボタンのイベント
		public event MouseEventHandler RecodeVerbalMouseUp
		{                     
			add { recodeVerbalButton.MouseUp += value; }          
			remove { recodeVerbalButton.MouseUp -= value; }    
  
		}
		public event MouseEventHandler RecodeVerbalMouseDown
		{                     
			add { recodeVerbalButton.MouseDown += value; }          
			remove { recodeVerbalButton.MouseDown -= value; }    
  
		}
	     
		//Finifshedボタン用イベント
		public event EventHandler FinifshedClick
		{                     
			// Finished, Pending and Cancel expose Click rather than MouseUp. In WinForms, Click
			// follows a completed press and release on the control, not a bare mouse-up.
			add { finifshedButton.Click += value; }          
			remove { finifshedButton.Click -= value; }    
 
		}

		//Pendingボタン用イベント
		public event EventHandler PendingClick
		{                     
			add { pendingButton.Click += value; }          
			remove { pendingButton.Click -= value; }    
 
		}

		//PendingとFinifshedが押された時に、ソースを閉じる
		public event EventHandler CancelClick
		{                     
			add { cancelButton.Click += value; }          
			remove { cancelButton.Click -= value; }    
  
		}

		//TranscribeBarボタン用のイベント

		public event MouseEventHandler TransciribeBarMouseUp
		{                     
			add { transciribeBarButton.MouseUp += value; }          
			remove { transciribeBarButton.MouseUp -= value; }    

	 	}

		//Settingボタン用のイベント

		public event MouseEventHandler SettingMouseUp
		{                     
			add { settingButton.MouseUp += value; }          
			remove { settingButton.MouseUp -= value; }    
		  
		}

		//Setting2ボタン用のイベント

		public event MouseEventHandler UserCustomizeMouseUp
		{                     
			add { userCustomizeButton.MouseUp += value; }          
			remove { userCustomizeButton.MouseUp -= value; }    
   
		}
        //スピードボタン用のイベント

        public event EventBase.ValueChangedEventHandler SpeedValueChanged
        {                     
          // The speed, tone, noise and volume events forward to each control's ValueChanged, using
          // the project's EventBase delegate type rather than EventHandler.
          add      { speed.ValueChanged += value; }          
          remove   { speed.ValueChanged -= value; }    
          
        }

        public event EventBase.ValueChangedEventHandler ToneValueChanged
        {
            add { tone.ValueChanged += value; }
            remove { tone.ValueChanged -= value; }

        }

        public event EventBase.ValueChangedEventHandler NoiseValueChanged
        {
            add { noise.ValueChanged += value; }
            remove { noise.ValueChanged -= value; }

        }

        //ボリューム用のイベント
        public event EventBase.ValueChangedEventHandler VolumeValueChanged
		{                     
			add { volume.ValueChanged += value; }          
			remove { volume.ValueChanged -= value; }    
  
		}

		//プレイポジション用のイベント
		public event EventBase.ValueChangedEventHandler PositionValueChanged
		{                     
			// One subscription is attached to both the indicator and timeDomainSlider, so the
			// handler runs when either control changes position. Remove detaches from both, so add
			// and remove must keep naming the same two controls.
			add { indicator.ValueChanged += value; 
				timeDomainSlider.ValueChanged += value;//Workstationと同様、下のインディケータにも動悸させる
            }          
			remove { indicator.ValueChanged -= value;
                timeDomainSlider.ValueChanged -= value;}    
  
		}

		//プレイポジションが幅効いてない部分で押された時用のイベント
		public event EventBase.ValueChangedEventHandler OtherPositionValueChanged
		{ 
			// This event is attached only to the indicator; timeDomainSlider is not involved,
			// unlike the position and drag events around it.
			add { indicator.OtherPositionChange += value; }          
			remove { indicator.OtherPositionChange -= value; }    
   
		}


		//インジケーターをドラッグしたはじめの時のイベント
		public event EventHandler IndicatorDragStart
		{                     
			// Drag start and drag end are also attached to both the indicator and
			// timeDomainSlider, in the same pairing as PositionValueChanged.
			add      { indicator.DragStart += value;
				timeDomainSlider.DragStart += value; }          
			remove   { indicator.DragStart -= value;
				timeDomainSlider.DragStart -= value;}    
   
		}

		//インジケーターをドラッグした終わりのイベント
		public event EventHandler IndicatorDragEnd
		{                     
			add      { indicator.DragEnd += value;
				timeDomainSlider.DragEnd += value;}          
			remove   { indicator.DragEnd -= value;
                timeDomainSlider.DragEnd -= value;}    
  
		}
		
		public event EventBase.ValueChangedEventHandler TimeScaleValueChanged
		{
			// Unlike the events above, these handlers are stored in the timeScaleValueChanged
			// delegate field. They run only where the class invokes that field, not from a child
			// control's event.
			add { timeScaleValueChanged += value; }
			remove { timeScaleValueChanged -= value; }

		}
		
		//リワードボタンのダブルクリック
		public event System.EventHandler RewindDoubleClick{
			// Double clicks are forwarded from the button itself. WinForms still raises the press
			// and release events for the clicks that make up a double click.
			add{ rewindButton.DoubleClick += value; }
			remove{ rewindButton.DoubleClick -= value; }
		}


		//FastFowardボタンのダブルクリック
		public event System.EventHandler FastFowardDoubleClick
		{
			add{ fastForwardButton.DoubleClick += value; }
			remove{ fastForwardButton.DoubleClick -= value; }
		}
		#endregion

		#region プロパティ

		//インストラクションコメントを表示するかどうか

		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("インストラクションコメント枠　表示/非表示")]
		private bool InstructionComment
		{
			get{ return instructionComment; }
			set
			{
				// The flag is stored first, then only the rectangle at (2,3) with the size of
				// insCommentOnImage is invalidated. The next paint redraws just that area with the
				// new state.
				instructionComment = value;

				Rectangle rect = new Rectangle(2, 3, insCommentOnImage.Width, insCommentOnImage.Height);
				this.Invalidate(rect);
			}

		}

		//ボリュームメータ表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("優先度ボタン　表示/非表示")]
		public bool ShowVolumeMeter
		{
			get
			{
				// The getter returns the live Visible value. WinForms reports false while any
				// parent is hidden, so the getter can differ from visibleControls[0].
				return this.volumeMeter.Visible;
			}
			set
			{
				bool nNowVisible = this.volumeMeter.Visible;
				this.volumeMeter.Visible = value;
				// visibleControls slots are 0 volume meter, 1 speed, 2 noise and 3 tone, matching
				// LineUpControls. The layout is redone only when the stored flag changes, so
				// setting the same value twice triggers no relayout.
				if (this.visibleControls[0] != value)
				{
					this.visibleControls[0] = value;
					this.LineUpControls();
				}
			}
		}

		//スピードボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("優先度ボタン　表示/非表示")]
		public bool ShowSpeedControl
		{
			get
			{
				return this.speed.Visible;
			}
			set
			{
				bool nNowVisible = this.speed.Visible;
				this.speed.Visible = value;
				// Slot 1 holds the speed control; LineUpControls runs only when this flag changes.
				if (this.visibleControls[1] != value)
				{
					this.visibleControls[1] = value;
					this.LineUpControls();
				}
			}
		}

		//ノイズボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("優先度ボタン　表示/非表示")]
		public bool ShowNoiseControl
		{
			get
			{
				return this.noise.Visible;
			}
			set
			{
				bool nNowVisible = this.noise.Visible;
				this.noise.Visible = value;
				// Slot 2 holds the noise control; LineUpControls runs only when this flag changes.
				if (this.visibleControls[2] != value)
				{
					this.visibleControls[2] = value;
					this.LineUpControls();
				}
			}
		}

		//トーンボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("優先度ボタン　表示/非表示")]
		public bool ShowToneControl
		{
			get
			{
				return this.tone.Visible;
			}
			set
			{
				bool nNowVisible = this.tone.Visible;
				this.tone.Visible = value;
				// Slot 3 holds the tone control; LineUpControls runs only when this flag changes.
				if (this.visibleControls[3] != value)
				{
					this.visibleControls[3] = value;
					this.LineUpControls();
				}
			}
		}

		//優先度ボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("優先度ボタン　表示/非表示")]
		public bool ShowPriorityButton
		{
			get
			{
				// Most plain buttons go through the IsShowButton and ShowButton helpers rather
				// than setting Visible directly.
				return this.IsShowButton(priorityButton);
			}
			set
			{
				this.ShowButton(priorityButton, value);
			}
		}

		//インストラクションコメントボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("インストラクションコメントボタン　表示/非表示")]
		public bool ShowInstructionCommentButton
		{
			get
			{
				return this.IsShowButton(instCommentButton);
			}
			set
			{
				if (value)
				{
					// The button joins the table at column COL_INSTCOMMENT, row 1, only if it is
					// not already a child. It leaves the table when hidden, so repeated calls
					// never add it twice.
					if (!this.tblLayoutPanelDubleBuff.Controls.Contains(this.instCommentButton))
					{
						this.tblLayoutPanelDubleBuff.Controls.Add(this.instCommentButton, COL_INSTCOMMENT, 1);
					}
				}
				else
				{
					if (this.tblLayoutPanelDubleBuff.Controls.Contains(instCommentButton))
					{
						this.tblLayoutPanelDubleBuff.Controls.Remove(this.instCommentButton);
					}
				}
				// ShowButton runs after the table membership has been updated for either value.
				this.ShowButton(instCommentButton, value);
			}
		}

		//PBインストラクションコメントボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("PBインストラクションコメントボタン　表示/非表示")]
		public bool ShowPBInstructionCommentButton
		{
			get
			{
				return this.IsShowButton(PBInstCommentButton);
			}
			set
			{
				if (value)
				{
					if (!this.tblLayoutPanelDubleBuff.Controls.Contains(this.PBInstCommentButton))
					{
						// PBInstCommentButton is placed in the same column and row as
						// instCommentButton.
						this.tblLayoutPanelDubleBuff.Controls.Add(this.PBInstCommentButton, COL_INSTCOMMENT, 1);
					}
				}
				else
				{
					if (this.tblLayoutPanelDubleBuff.Controls.Contains(PBInstCommentButton))
					{
						this.tblLayoutPanelDubleBuff.Controls.Remove(this.PBInstCommentButton);
					}
				}
				this.ShowButton(PBInstCommentButton, value);
			}
		}

		//情報ボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("情報ボタン　表示/非表示")]
		public bool ShowInformationButton
		{
			get
			{
				return this.IsShowButton(infoButton);
			}
			set
			{
				this.ShowButton(infoButton, value);
			}
		}

		//挿入上書きボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("挿入/上書きボタン　表示/非表示")]
		public bool ShowInsertOverButton
		{
			get
			{
				return this.IsShowButton(insertOverButton);
			}
			set
			{
				this.ShowButton(insertOverButton, value);//Insight B対応
			}
		}
		
		//マイクボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("Mic感度ボタン　表示/非表示")]
		public bool ShowMicButton
		{
			get
			{
				return this.IsShowButton(micButton);
			}
			set
			{
				this.ShowButton(micButton, value);
			}
		}

		//Settib2ボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("ユーザカスタマイズボタン 表示/非表示")]
		public bool ShowUserCustomizeButton
		{
			get
			{
				return this.IsShowButton(userCustomizeButton);
			}
			set
			{
				this.ShowButton(userCustomizeButton, value);
			}
		}

		//Settibボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("設定ボタン表示/非表示")]
		public bool ShowSettingButton
		{
			get
			{
				return this.IsShowButton(settingButton);
			}
			set
			{
				this.ShowButton(settingButton, value);
			}
		}

		//Transciribeバーボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("Transciribeバー表示/非表示ボタン　表示/非表示")]
		public bool ShowTransciribeBarButton
		{
			get
			{
				return this.IsShowButton(transciribeBarButton);
			}
			set
			{
				this.ShowButton(transciribeBarButton, value);
			}
		}

		//ツールボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("ツールバー表示/非表示ボタン　表示/非表示")]
		public bool ShowToolButton
		{
			get
			{
				return this.IsShowButton(toolButton);
			}
			set
			{
				this.ShowButton(toolButton, value);
			}
		}

		//ステータスボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("ステータスバー表示/非表示ボタン　表示/非表示")]
		public bool ShowStatusButton
		{
			get
			{
				return this.IsShowButton(statusButton);
			}
			set
			{
				this.ShowButton(statusButton, value);
			}
		}
		
		//Verbal Comment録音ボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("Verbal Comment録音ボタン　表示/非表示")]
		public bool ShowRecodeVerbalButton
		{
			get
			{
				return this.IsShowButton(recodeVerbalButton);
			}
			set
			{
				this.ShowButton(recodeVerbalButton, value);
			}
		}

		
		//Finifshedボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("Finifshedボタン　表示/非表示")]
		public bool ShowFinifshedButton
		{
			// Finished, Pending, Cancel and Close bypass ShowButton and change Visible directly,
			// and their table membership is never changed.
			get{ return this.finifshedButton.Visible; }
			set{
				this.finifshedButton.Visible = value;
			}

		}

		//Pendingボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("Pendingボタン　表示/非表示")]
		public bool ShowPendingButton
		{
			get{ return this.pendingButton.Visible; }
			set{
				this.pendingButton.Visible = value;
			}

		}

		//Cancelボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("Cancelボタン　表示/非表示")]
		public bool ShowCancelButton
		{
			get{ return this.cancelButton.Visible; }
			set{
				this.cancelButton.Visible = value;
			}
		}

		//録音ボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("録音ボタン　表示/非表示")]
		public bool ShowRecodeButton
		{
			get
			{
				return this.IsShowButton(recordButton);
			}
			set
			{
				this.ShowButton(recordButton, value);
			}
		}
		//（TD01２６４対応）
		//再生ボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("再生ボタン　表示/非表示")]
		public bool ShowPlayButton
		{
			get
			{
				return this.IsShowButton(playButton);
			}
			set
			{
				this.ShowButton(playButton, value);
			}
		}

		//（TD01２６４対応）
		//停止ボタン表示
		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description("停止ボタン　表示/非表示")]
		public bool ShowStopButton
		{
			get
			{
				return this.IsShowButton(stopButton);
			}
			set
			{
				this.ShowButton(stopButton, value);
			}
		}

		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description(" Closeボタン　表示/非表示")]
		public bool ShowCloseButton
		{
			get{ return this.closeButton.Visible; }
			set{
				this.closeButton.Visible = value;
			}

		}

		[System.ComponentModel.Category("表示"),
		System.ComponentModel.Description(" タイムドメインスライダー　表示/非表示")]
		public bool ShowTimerDomainSlider
		{
			get{ return this.timeDomainSlider.Visible;}
			// TimeScale's setter also writes this Visible value, so a later TimeScale change
			// replaces whatever was set here.
			set { this.timeDomainSlider.Visible = value;}

		}
		#endregion プロパティ

		public bool EnableMicButton
		{ //ボタンを有効に
			get{ return this.micButton.Enabled;}
			set{this.micButton.Enabled=value;}
		}

		public bool EnableInsertOverButton
		{ //ボタンを有効に
			get{ return this.insertOverButton.Enabled;}
			set{this.insertOverButton.Enabled=value;}
		}
		//[TC01-021] ONの場合はボタンのイベントを止める
		public bool EnableInfoButton
		{ //ボタンを有効に
			get{ return this.infoButton.Enabled;}
			set{this.infoButton.Enabled=value;}
		}
		public bool EnableInstCommentButton
		{ //Insight B対応　ボタンを有効に
			get{ return this.instCommentButton.Enabled; }
			set
			{
				// One flag enables or disables both instruction comment buttons, but the getter
				// reports only instCommentButton.
				this.instCommentButton.Enabled=value;
				this.PBInstCommentButton.Enabled=value;
			}
		}
		//Insight B対応
		public bool EnablePriorityButton
		{ //ボタンを有効に
			get{ return this.priorityButton.Enabled;}
			set{this.priorityButton.Enabled=value;}
		}

		//[TC01-020] ボタンの有効化allow/Notallow
		public bool EnableFinifshedButton
		{
			get{ return finifshedButton.Enabled;}
			set{ finifshedButton.Enabled=value;}
		}

		public bool EnablePendingButton
		{
			get{ return pendingButton.Enabled;}
			set{ pendingButton.Enabled=value;}
		}

		public bool EnableCancelButton
		{
			get{ return cancelButton.Enabled;}
			set{ cancelButton.Enabled=value;}
		}

		public bool EnableTransciribeBarButton
		{
			get{ return transciribeBarButton.Enabled;}
			set{ transciribeBarButton.Enabled=value;}
		}

		public bool EnableSettingButton
		{
			get{ return settingButton.Enabled;}
			set{ settingButton.Enabled=value;}
		}

		public bool EnableUserCustomizeButton
		{
			get{ return userCustomizeButton.Enabled;}
			set{ userCustomizeButton.Enabled=value;
                // After the assignment, the button is forced off while recordButton is disabled.
                // Setting true then reads back as false, and the check runs only when this
                // property is set.
                if (this.recordButton.Enabled == false)
                userCustomizeButton.Enabled = false;
				}
		}

        //録音ボタンを押させない
		public bool EnableRecodeVerbalButton
		{
			get{ return recodeVerbalButton.Enabled;}
			set{ recodeVerbalButton.Enabled=value;}
		}


		/// <summary>
		/// Browsable(false) keeps these from the designer's property grid. Callers receive the live
		/// ImageButton instances.
		/// </summary>
		[Browsable(false)]
		public ImageButton ToolButton{get{ return toolButton;}}

		[Browsable(false)]
		public ImageButton StatusButton{get{ return statusButton;}}

		[Browsable(false)]
		public ImageButton TransciribeBar{get{ return transciribeBarButton;}}

		//ボリューム
		public uint VolumeValue
		{
			get{ return volume.Value; }
			set{
				volume.Value = value;
			}

		}

		//スピード
		public int SpeedValue
		{
			// Speed, noise and tone are read and written through each control's InitValue; volume
			// uses Value and is unsigned.
			get{ return speed.InitValue; }
			set{
				speed.InitValue = value;
			}

		}

		public int NoiseValue
		{
			get{ return noise.InitValue; }
			set{
				noise.InitValue = value;
			}

		}



		public int ToneValue
		{
			get
			{ 
				return tone.InitValue;
				
			}

			set
			{				
				tone.InitValue = value;
			}

		}

		//IndicatorPosition
		public uint IndicatorPosition
		{
			set{
				// Write-only, and it updates only the positionLength display. The sliders, time
				// scale and indicator do not move.
				positionLength.SetPosition( value );


			}

		}

		//OtherPosition
		public uint OtherPosition
		{
			set{
				// Moves timeDomainSlider, timeScale and the indicator, but leaves positionLength
				// and indicator.NowTime unchanged.
				timeDomainSlider.Position = value;
				timeScale.Position = value;
				indicator.Position = value;
			}

		}

		public uint PlayPosition
		{
			set{
				// Sets the position on every timeline control, including the positionLength
				// display and indicator.NowTime. The getter reads it back from timeDomainSlider
				// alone.
				positionLength.SetPosition( value );
				timeDomainSlider.Position = value;
				timeScale.Position = value;
				indicator.Position = value;
				indicator.NowTime = value;


			}
			get
			{
				return timeDomainSlider.Position;
			}
		}


		//IndicatorLength
		public uint PlayLength
		{
				// The length is read back from timeDomainSlider, while the setter writes the same
				// value to five controls: positionLength, timeScale, timeDomainSlider, indicator
				// and timeDomain.
				get{return timeDomainSlider.Length;}

			set{
				positionLength.SetLength( value );
				timeScale.Length = value;
				timeDomainSlider.Length = value;
				indicator.Length = value;
				timeDomain.Length = value;
			}

		}

		public event EventHandler IntroScanChange
		{
			// Intro-scan changes come from the positionLength control.
			add { positionLength.IntroScanChange += value; }
			remove { positionLength.IntroScanChange -= value; }
		}

		//////////////////////////////
		/// Indicatorから取得。
		//////////////////////////////
		public int[] IndexMarks
		{
			get
			{
				// The indicator stores marks as floats; each is cast to int, which truncates
				// toward zero, so 1234.9 becomes 1234.
				List<float> list = indicator.IndexMarks;


				int[] ret = new int[list.Count];
				int nCount=0;

				foreach(float val in list)
				{
					int i;
					 i = (int)val;
					ret[nCount++] = i;
				}


				return ret;
			}
			set
			{
				// All marks are cleared, the new ones added one at a time, and a single Invalidate
				// then repaints once for the whole set. An empty array leaves the indicator with
				// no marks.
				indicator.ClearIndexMark();
				foreach(int val in value)
				{
					indicator.AddIndexMark(val);
				}
				indicator.Invalidate();
			}
		}

		public DssVerbalComment[] VerbalComments
		{
			get
			{
				// The indicator's sequence is copied into a new array, so resizing or replacing
				// entries in the result does not change the indicator's collection.
				List<DssVerbalComment> list = new List<DssVerbalComment>(indicator.VerbalComments);
				DssVerbalComment[] ret = new DssVerbalComment[list.Count];
				int nCount=0;

				foreach(DssVerbalComment val in list)
				{
					ret[nCount++] = val;
				}

				return ret;
			}
			set
			{
				// Only StartTime and EndTime of each comment are passed to the indicator. The
				// getter returns whatever the indicator builds from those two values.
				indicator.ClearVarbalComment();
				foreach(DssVerbalComment val in value)
				{
					indicator.AddVarbalComment(val.StartTime,val.EndTime);
				}
				indicator.Invalidate();
			}
		}

		public TimeDomain.enumScale TimeScale
		{
			get{ return timeDomain.TimeScale;}
			set{
				// The scale is applied to timeDomain, timeDomainSlider, timeScale and the
				// indicator, twice on the indicator. Full then hides timeDomainSlider and any
				// other scale shows it.
				this.timeDomain.TimeScale = value;
				this.timeDomainSlider.SetTimeScale(value);
				this.timeScale.SetTimeScale(value);
				this.indicator.SetTimeScale(value);
				this.indicator.SetTimeScaleForSlider(value);
				if(value == TimeDomain.enumScale.Full)
					this.timeDomainSlider.Visible = false;
				else
					this.timeDomainSlider.Visible = true;
			}
		}

		public int Channel
		{
			// Writes are ignored and reads always return 0.
			set{ }
			get{
				return 0;
			}
		}

		#region eventhandlerプロパティー

		public event System.EventHandler FastFowardButtonDownEvent
		{
			// These four events and SpaceKeyUp store handlers in delegate fields, so they run only
			// where the class invokes those fields.
			add { FastFowardButtonDownHandler += value; }
			remove { FastFowardButtonDownHandler -= value; }
		}

		public event System.EventHandler FastFowardButtonUpEvent
		{
			add { FastFowardButtonUpHandler += value; }
			remove { FastFowardButtonUpHandler -= value; }
		}

		public event System.EventHandler RewindButtonDownEvent
		{
			add { RewindButtonDownHandler += value; }
			remove { RewindButtonDownHandler -= value; }
		}

		public event System.EventHandler RewindButtonUpEvent
		{
			add { RewindButtonUpHandler += value; }
			remove { RewindButtonUpHandler -= value; }
		}

		//WSプレイヤーまたはWSパネルで再生する時、スペースを押して押す済みプレイヤーのポジションは止める
		public event System.EventHandler SpaceKeyUp{
			add{ spaceKeyUp += value; }
			remove{ spaceKeyUp -= value; }
		}

		#endregion

		public bool FastFowardButtonPushed
		{
			// The pushed properties read and write the ImageButton's latched ButtonPushed state,
			// not the mouse state.
			get{ return fastForwardButton.ButtonPushed; }
			set
			{
				fastForwardButton.ButtonPushed = value;
			}
		}

		public bool RewindButtonPushed
		{
			get { return rewindButton.ButtonPushed; }
			set
			{
				rewindButton.ButtonPushed = value;
			}
		}

		public bool RecodeVerbalButtonPushed
		{
			get{ return recodeVerbalButton.ButtonPushed; }
			set
			{
				recodeVerbalButton.ButtonPushed = value;				
			}
		}

		public Size HighlightBackground
		{
			get
			{
				// The width is separator4.Right, the separator's right edge in its parent's
				// coordinates; the height is that of indipanel.
				return new Size(separator4.Right,indipanel.Height);
			}
		}

		public void FastFowardButtonUp()
		{
			// Invokes FastFowardButtonUpHandler directly, so subscribers to
			// FastFowardButtonUpEvent run as if the button had been released. The sender argument
			// is the FastFowardButtonDownHandler delegate.
			FastFowardButtonUpHandler(FastFowardButtonDownHandler,new EventArgs());
			
		}

		public void RecordButtonUp(bool toggle){
			// Both record methods pass false as the first argument and forward toggle unchanged.
			recordButton.OnUp(false,toggle);
		}

		public void RecordButtonDown(bool toggle){
			recordButton.OnDown(false,toggle);
		}

		public void PlayStopButtonUp(bool play)
		{
			// The play button receives the caller's play flag with true as the second argument.
			playButton.OnUp(play,true);
		}

		public void PlayStopButtonDown()
		{
			playButton.OnDown();
		}

		#region 終了ボタン処理
		//フックキーが押された場合
		public bool IsHotkeyFunc
		{
			// IsHotkeyFunc, StatusType and ExecuteNextFile are read-only views of fields set by
			// the end methods below.
			get{ return isHotkeyFunc; }
		}

		//終了時 Finifshedボタンを押したか Pendingボタンを押したか何も押さずに終了したか
		public TranscribeEndStatus.StatusType StatusType
		{
			get{ return statusType; }
		}

		//もう一つファイルを再生する必要があるか
		public bool ExecuteNextFile
		{
			get{ return executeNextFile; }

		}

		public bool IsCallFromMainWindow
		{
			get{ return isCallFromMainWindow; }
			set
			{
				// LineUpControls reads this flag to choose between setting the panel width and
				// calling ReCalculateLayout.
				isCallFromMainWindow = value;
			}
		}

        //メインゥインドに戻るボタンを押した場合
        public void BackToTheMainWindow()
        {
            // Raises closePlayBack with null event args and leaves the status fields as they were,
            // so handlers see values from any earlier end call.
            if (this.closePlayBack != null)
            {
                closePlayBack(this, null);
            }

        }

        public void Finished()
        {
            // The fields are set only when a subscriber exists, so with no closePlayBack handler
            // these methods change nothing. Each sets isHotkeyFunc to true.
            if (this.closePlayBack != null)
            {
                // Setting the fields before the event lets a handler read them. Finished gives
                // (Finished, false), Pending (Pendig, false), GoNextFile (Unfinished, true),
                // FinishedAndGoNextFile (Finished, true) and PendingAndGoNextFile (Pendig, true).
                this.isHotkeyFunc = true;
                this.statusType = TranscribeEndStatus.StatusType.Finished;

                this.executeNextFile = false;
                closePlayBack(this, null);
            }
        }
        //Pendingボタンを押した場合

        public void Pending()
        {
            if (this.closePlayBack != null)
            {
                this.isHotkeyFunc = true;
                this.statusType = TranscribeEndStatus.StatusType.Pendig;
                this.executeNextFile = false;
                closePlayBack(this, null);
            }
        }
        public void GoNextFile()
        {
            if (this.closePlayBack != null)
            {
                this.isHotkeyFunc = true;
                this.statusType = TranscribeEndStatus.StatusType.Unfinished;
                this.executeNextFile = true;

                closePlayBack(this, null);
            }
        }
        public void FinishedAndGoNextFile()
        {
			if (this.closePlayBack != null)
			{
				this.isHotkeyFunc = true;
				this.statusType = TranscribeEndStatus.StatusType.Finished;
				this.executeNextFile = true;

				closePlayBack(this, null);
			}
        }

        public void PendingAndGoNextFile()
        {
            if (this.closePlayBack != null)
            {
                this.isHotkeyFunc = true;
                this.statusType = TranscribeEndStatus.StatusType.Pendig;
                this.executeNextFile = true;

                closePlayBack(this, null);
            }

        }

		#endregion

        public bool DisIndicatorMove
        {
            set
            {
                // Write-only; each target gets the flag only if it exists.
                if (this.indicator != null)
                {
                    this.indicator.IndicatorEventDisable = value;
                }

                if (this.timeDomainSlider != null)
                {
                    this.timeDomainSlider.EventDisable = value;
                }
            }

        }

        public void CancelErase()
        {
            // Ends a partial erase on the indicator.
            this.indicator.EndPartialErase();
        }




        public void LineUpControls()
        {
            // Nothing is laid out while the panel has no parent form. visibleControls may already
            // hold new values, which take effect on the next call.
            if (this.ParentForm == null)
                return;

            // The new width starts from the current one. Each slot adds or subtracts only when its
            // column width actually changes, so calling this twice in a row does not count a slot
            // twice.
            int wTotalWidth = this.Width;

            // optionbuttionsize is reset on each call and sums the spacer widths of slots hidden
            // during this call only.
            this.optionbuttionsize = 0;

            if (this.visibleControls[0])
            {
                // A column width of 0 marks a collapsed slot. Showing restores the stored widths
                // of the control column and its spacer, and adds 28 pixels for the volume meter.
                if (this.tblLayoutPanelDubleBuff.ColumnStyles[COL_VOLUMEMETER].Width == 0)
                {
                    this.tblLayoutPanelDubleBuff.ColumnStyles[COL_VOLUMEMETER].Width = this.tblColumnWidth[COL_VOLUMEMETER];
                    this.tblLayoutPanelDubleBuff.ColumnStyles[COL_SPACE11].Width = this.tblColumnWidth[COL_SPACE11];
                    this.volumeMeter.Width = 28;
                    wTotalWidth += 28;
                    this.tblColumnWidthAbsolute += this.tblColumnWidth[COL_VOLUMEMETER]; 
                    Log.Output(Log.LogType.Info, "ControlPanel", "LineUpControls", "Volume表示。");
                }
               
            }
            else
            {
                // Example: hiding the meter while its column is open sets both columns to 0, takes
                // 28 from the width, removes the meter column from tblColumnWidthAbsolute and adds
                // the spacer width to optionbuttionsize.
                if (this.tblLayoutPanelDubleBuff.ColumnStyles[COL_VOLUMEMETER].Width > 0)
                {
                    this.tblLayoutPanelDubleBuff.ColumnStyles[COL_VOLUMEMETER].Width = 0;
                    this.tblLayoutPanelDubleBuff.ColumnStyles[COL_SPACE11].Width = 0;
                    Log.Output(Log.LogType.Info, "ControlPanel", "LineUpControls", "Volume非表示。");
                    wTotalWidth -= 28;
                    this.tblColumnWidthAbsolute -= this.tblColumnWidth[COL_VOLUMEMETER];
                    this.optionbuttionsize += this.tblColumnWidth[COL_SPACE11];
                }
                
            }

            if (this.visibleControls[1])
            {
                // Speed, noise and tone repeat the volume pattern but use cNORMAL_BTN_SIZE instead
                // of 28 pixels.
                if (this.tblLayoutPanelDubleBuff.ColumnStyles[COL_SPEED].Width == 0)
                {
                    this.tblLayoutPanelDubleBuff.ColumnStyles[COL_SPEED].Width = this.tblColumnWidth[COL_SPEED];
                    this.tblLayoutPanelDubleBuff.ColumnStyles[COL_SPACE12].Width = this.tblColumnWidth[COL_SPACE12];
                    this.speed.Width = this.cNORMAL_BTN_SIZE;
                    wTotalWidth += this.cNORMAL_BTN_SIZE;
                    this.tblColumnWidthAbsolute += this.tblColumnWidth[COL_SPEED];
                    Log.Output(Log.LogType.Info, "ControlPanel", "LineUpControls", "Speed表示。");
                }

            }
            else
            {
                if (this.tblLayoutPanelDubleBuff.ColumnStyles[COL_SPEED].Width > 0)
                {
                    this.tblLayoutPanelDubleBuff.ColumnStyles[COL_SPEED].Width = 0;
                    this.tblLayoutPanelDubleBuff.ColumnStyles[COL_SPACE12].Width = 0;
                    wTotalWidth -= this.cNORMAL_BTN_SIZE;
                    this.tblColumnWidthAbsolute -= this.tblColumnWidth[COL_SPEED];
                    this.optionbuttionsize += this.tblColumnWidth[COL_SPACE12];
                    Log.Output(Log.LogType.Info, "ControlPanel", "LineUpControls", "Speed非表示。");
                }
               
            }

            if (this.visibleControls[2])
            {
                if (this.tblLayoutPanelDubleBuff.ColumnStyles[COL_NOISE].Width == 0)
                {
                    this.tblLayoutPanelDubleBuff.ColumnStyles[COL_NOISE].Width = this.tblColumnWidth[COL_NOISE];
                    this.tblLayoutPanelDubleBuff.ColumnStyles[COL_SPACE13].Width = this.tblColumnWidth[COL_SPACE13];
                    this.noise.Width = this.cNORMAL_BTN_SIZE;
                    wTotalWidth += this.cNORMAL_BTN_SIZE;
                    this.tblColumnWidthAbsolute += this.tblColumnWidth[COL_NOISE];
                    Log.Output(Log.LogType.Info, "ControlPanel", "LineUpControls", "Noise表示。");
                }

            }
            else
            {
                if (this.tblLayoutPanelDubleBuff.ColumnStyles[COL_NOISE].Width > 0)
                {
                    this.tblLayoutPanelDubleBuff.ColumnStyles[COL_NOISE].Width = 0;
                    this.tblLayoutPanelDubleBuff.ColumnStyles[COL_SPACE13].Width = 0;
                    wTotalWidth -= this.cNORMAL_BTN_SIZE;
                    this.tblColumnWidthAbsolute -= this.tblColumnWidth[COL_NOISE];
                    this.optionbuttionsize += this.tblColumnWidth[COL_SPACE13];
                    Log.Output(Log.LogType.Info, "ControlPanel", "LineUpControls", "Noise非表示。");
                }
              
            }

            if (this.visibleControls[3])
            {
                if (this.tblLayoutPanelDubleBuff.ColumnStyles[COL_TONE].Width == 0)
                {
                    this.tblLayoutPanelDubleBuff.ColumnStyles[COL_TONE].Width = this.tblColumnWidth[COL_TONE];
                    this.tblLayoutPanelDubleBuff.ColumnStyles[COL_SPACE14].Width = this.tblColumnWidth[COL_SPACE14];
                    this.tone.Width = this.cNORMAL_BTN_SIZE;
                    wTotalWidth += this.cNORMAL_BTN_SIZE;
                    this.tblColumnWidthAbsolute += this.tblColumnWidth[COL_TONE];
                    Log.Output(Log.LogType.Info, "ControlPanel", "LineUpControls", "Tone表示。");
                }

            }
            else
            {
                if (this.tblLayoutPanelDubleBuff.ColumnStyles[COL_TONE].Width > 0)
                {
                    this.tblLayoutPanelDubleBuff.ColumnStyles[COL_TONE].Width = 0;
                    this.tblLayoutPanelDubleBuff.ColumnStyles[COL_SPACE14].Width = 0;
                    wTotalWidth -= this.cNORMAL_BTN_SIZE;
                    this.tblColumnWidthAbsolute -= this.tblColumnWidth[COL_TONE];
                    this.optionbuttionsize += this.tblColumnWidth[COL_SPACE14];
                    Log.Output(Log.LogType.Info, "ControlPanel", "LineUpControls", "Tone非表示。");
                }
               
            }

			// Fix UT-Insight B 20060429
			this.SetTblLayoutPreSize();
			// SetTblLayoutPreSize has already run with the totals just updated. A panel outside
			// the main window then takes the new width, while one called from the main window
			// recalculates its layout instead.
			if (!this.IsCallFromMainWindow)
			{
				this.Width = wTotalWidth;
			}
			else
			{
				this.ReCalculateLayout();
			}
		}

        //a[13]の大きさがnNOmalButtonSizeに変わった場合用
        private void SetTblLayoutPreSize()
        {
            // Starts from the maximum each time. For every hidden slot it subtracts the control
            // column plus that slot's spacer share, so the result depends only on the current
            // flags.
            this.tblLayoutPreSize = this.cTBL_LAYOUT_PRE_MAXSIZE;

            if (this.visibleControls[0] == false)
            {
                int wVolumeWidth = (int)this.tblColumnWidth[COL_VOLUMEMETER];
                // The spacer's stored width is used as a percentage of 1211 minus
                // tblColumnWidthAbsolute. With a spacer of 2 and a total of 1011: (int)(2 × 200) /
                // 100 = 4, and a 30-pixel column removes 34 in all.
                int wVolumespanWidth = (int)(this.tblColumnWidth[COL_SPACE11] * (1211f - this.tblColumnWidthAbsolute)) / 100;
                this.tblLayoutPreSize -= wVolumeWidth + wVolumespanWidth;
            }

            if (this.visibleControls[1] == false)
            {
                int wSpeedWidth = (int)this.tblColumnWidth[COL_SPEED];
                int wSpeedspanWidth = (int)(this.tblColumnWidth[COL_SPACE12] * (1211f - this.tblColumnWidthAbsolute)) / 100;
                this.tblLayoutPreSize -= wSpeedWidth + wSpeedspanWidth;
            }

            if (this.visibleControls[2] == false)
            {
                int wNoiseWidth = (int)this.tblColumnWidth[COL_NOISE];
                int wNoisespanWidth = (int)(this.tblColumnWidth[COL_SPACE13] * (1211f - this.tblColumnWidthAbsolute)) / 100;
                this.tblLayoutPreSize -= wNoiseWidth + wNoisespanWidth;
            }

			if (this.visibleControls[3] == false)
			{
				// The tone slot uses the same spacer formula with COL_TONE and COL_SPACE14.
				int wNoiseWidth = (int)this.tblColumnWidth[COL_TONE];
				int wNoisespanWidth = (int)(this.tblColumnWidth[COL_SPACE14] * (1211f - this.tblColumnWidthAbsolute)) / 100;
				this.tblLayoutPreSize -= wNoiseWidth + wNoisespanWidth;
			}
        }

        public void SetVolume(uint left, uint right)
        {
            // The left and right levels are passed to volumeMeter whether or not the meter is
            // currently shown.
            this.volumeMeter.SetVolume(left, right);
        }
    }
}
