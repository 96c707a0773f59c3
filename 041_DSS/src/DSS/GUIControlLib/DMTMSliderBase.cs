/*
 * Track bar with a value label whose movements are snapped to the step, so ValueChanged listeners
 * only receive values on the step grid. Derived classes set range, step and start. The constructor
 * sets the start value before attaching the handler, so no event is raised for it.
 */
using System;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// ポップアップ（DMTMFloatingForm）で値を調整するスライダーの基底クラスです。
	/// 値が変わるたびに ValueChanged を発生させます。範囲と刻みは派生クラスが決めます。
	/// </summary>
	public class DMTMSliderBase : EventBase
	{
		private readonly TrackBar trackBar = new TrackBar();
		private readonly Label valueLabel = new Label();
		private double currentScale = 1.0;

		public DMTMSliderBase(int minimum, int maximum, int step, int defaultValue)
		{
			trackBar.Minimum = minimum;
			trackBar.Maximum = maximum;
			trackBar.SmallChange = step;
			trackBar.LargeChange = step;
			trackBar.TickFrequency = step;
			trackBar.Value = defaultValue;
			trackBar.SetBounds(0, 0, 160, 32);
			valueLabel.SetBounds(164, 8, 48, 20);
			valueLabel.Text = ValueText(defaultValue);
			Controls.Add(trackBar);
			Controls.Add(valueLabel);
			Size = new System.Drawing.Size(212, 32);
			trackBar.ValueChanged += delegate
			{
				// 刻みの途中の値は、近い刻みに合わせる
				int stepped = trackBar.Minimum + (int)Math.Round((double)(trackBar.Value - trackBar.Minimum) / trackBar.SmallChange) * trackBar.SmallChange;
				if (stepped != trackBar.Value)
				{
					trackBar.Value = Math.Min(trackBar.Maximum, stepped);
					return;
				}
				valueLabel.Text = ValueText(trackBar.Value);
				valueChangeArgs.Value = trackBar.Value;
				OnValueChanged(valueChangeArgs);
			};
		}

		/// <summary>値</summary>
		public int Value
		{
			get { return trackBar.Value; }
			// Clamped because TrackBar.Value throws ArgumentOutOfRangeException outside Minimum to
			// Maximum.
			set { trackBar.Value = Math.Max(trackBar.Minimum, Math.Min(trackBar.Maximum, value)); }
		}

		/// <summary>
		/// ポップアップの倍率に合わせて大きさを変えます（1.0 が元の大きさ）。
		/// </summary>
		public void SizeAdjustment(double scale)
		{
			float factor = (float)(scale / currentScale);
			Scale(new System.Drawing.SizeF(factor, factor));
			currentScale = scale;
		}

		/// <summary>
		/// 調整した値
		/// </summary>
		public int GetValueParameter()
		{
			return trackBar.Value;
		}

		/// <summary>
		/// 値の表示文字列
		/// </summary>
		protected virtual string ValueText(int value)
		{
			return value.ToString();
		}
	}
}
