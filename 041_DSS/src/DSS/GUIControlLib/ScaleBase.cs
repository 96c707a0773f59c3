using System;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 再生位置を時間軸上に表示するコントロール（TimeScale、TimeDomainSlider、インジケーター）の基底クラスです。
	/// 位置と長さはミリ秒、表示の縮尺は TimeDomain.enumScale で持ちます。
	/// </summary>
	public class ScaleBase : EventBase
	{
		/// <summary>再生位置（ミリ秒）</summary>
		protected uint position;
		/// <summary>全体の長さ（ミリ秒）</summary>
		protected uint length;
		/// <summary>表示の縮尺</summary>
		protected TimeDomain.enumScale _enumScale = TimeDomain.enumScale.Full;
		/// <summary>ディファレンスポジション（表示のずらし量、ミリ秒）</summary>
		protected long diffPosition;
		/// <summary>録音中の表示か</summary>
		protected bool recordMode;
		/// <summary>ドラッグ中か</summary>
		protected bool sliderDrag;
		/// <summary>画面操作による位置変更の引数</summary>
		protected ValueChangedEventArgs guiPositionChangeArgs = new ValueChangedEventArgs();

		/// <summary>
		/// 画面操作（ドラッグ、クリック）で位置が変更されたときに発生します。
		/// </summary>
		public event EventBase.ValueChangedEventHandler GuiPositionChange;
		/// <summary>
		/// ドラッグを開始したときに発生します。
		/// </summary>
		public event EventHandler DragStart;
		/// <summary>
		/// ドラッグを終了したときに発生します。
		/// </summary>
		public event EventHandler DragEnd;

		/// <summary>
		/// 再生位置（ミリ秒）。変更して再描画が必要なときは再描画します。
		/// </summary>
		public virtual uint Position
		{
			get { return position; }
			set
			{
				if (position == value)
				{
					return;
				}
				position = value;
				if (NeedDraw)
				{
					Invalidate();
				}
			}
		}

		/// <summary>
		/// 全体の長さ（ミリ秒）。変更すると現在の縮尺で表示を計算し直します。
		/// </summary>
		public virtual uint Length
		{
			get { return length; }
			set
			{
				length = value;
				SetTimeScale(_enumScale);
				Invalidate();
			}
		}

		/// <summary>
		/// ディファレンスポジション（ミリ秒）
		/// </summary>
		public virtual long DiffPosition
		{
			get { return diffPosition; }
			set
			{
				diffPosition = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 録音中の表示か
		/// </summary>
		public virtual bool RecordMode
		{
			get { return recordMode; }
			set
			{
				recordMode = value;
				SetTimeScale(_enumScale);
				Invalidate();
			}
		}

		/// <summary>
		/// 前回の描画から表示が変わり、再描画が必要か
		/// </summary>
		public virtual bool NeedDraw
		{
			get { return true; }
		}

		/// <summary>
		/// 表示の縮尺を設定します。
		/// </summary>
		/// <param name="scale">縮尺</param>
		public virtual void SetTimeScale(TimeDomain.enumScale scale)
		{
			_enumScale = scale;
			Invalidate();
		}

		/// <summary>
		/// GuiPositionChange を発生させます。
		/// </summary>
		protected void OnGUIPositionChanged(ValueChangedEventArgs e)
		{
			if (GuiPositionChange != null)
			{
				GuiPositionChange(this, e);
			}
		}

		/// <summary>
		/// DragStart を発生させます。
		/// </summary>
		protected void NotifyDragStart()
		{
			if (DragStart != null)
			{
				DragStart(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// DragEnd を発生させます。
		/// </summary>
		protected void NotifyDragEnd()
		{
			if (DragEnd != null)
			{
				DragEnd(this, EventArgs.Empty);
			}
		}
	}
}
