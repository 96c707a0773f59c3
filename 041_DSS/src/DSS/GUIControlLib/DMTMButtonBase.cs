/*
 * Minus and plus buttons around a label step an integer value inside a fixed range. Every real
 * change updates the label and raises ValueChanged with the base class's shared valueChangeArgs.
 * Derived classes pass range, step and start value, and can override ValueText.
 */
using System;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// ポップアップ（DMTMFloatingForm）で値を－／＋ボタンで一刻みずつ調整するコントロールの基底クラスです。
	/// 値が変わるたびに ValueChanged を発生させます。範囲と刻みは派生クラスが決めます。
	/// </summary>
	public class DMTMButtonBase : EventBase
	{
		private readonly Button downButton = new Button();
		private readonly Button upButton = new Button();
		private readonly Label valueLabel = new Label();
		private readonly int minimum;
		private readonly int maximum;
		private readonly int step;
		private int currentValue;
		private double currentScale = 1.0;

		public DMTMButtonBase(int minimum, int maximum, int step, int defaultValue)
		{
			this.minimum = minimum;
			this.maximum = maximum;
			this.step = step;
			currentValue = defaultValue;
			downButton.Text = "-";
			upButton.Text = "+";
			downButton.SetBounds(0, 4, 32, 24);
			valueLabel.SetBounds(36, 8, 56, 20);
			valueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			upButton.SetBounds(96, 4, 32, 24);
			valueLabel.Text = ValueText(defaultValue);
			Controls.Add(downButton);
			Controls.Add(valueLabel);
			Controls.Add(upButton);
			Size = new System.Drawing.Size(128, 32);
			downButton.Click += delegate { Value = currentValue - this.step; };
			upButton.Click += delegate { Value = currentValue + this.step; };
		}

		/// <summary>値（範囲外の値は範囲の端になります）</summary>
		public int Value
		{
			get { return currentValue; }
			set
			{
				// Clamps, then returns early when nothing changes, so clicking plus at the top
				// (for example 200 + 10 = 210, clamped to 200) raises no event.
				int newValue = Math.Max(minimum, Math.Min(maximum, value));
				if (newValue == currentValue)
				{
					return;
				}
				currentValue = newValue;
				valueLabel.Text = ValueText(newValue);
				valueChangeArgs.Value = newValue;
				OnValueChanged(valueChangeArgs);
			}
		}

		/// <summary>
		/// ポップアップの倍率に合わせて大きさを変えます（1.0 が元の大きさ）。
		/// </summary>
		public void SizeAdjustment(double scale)
		{
			// currentScale holds the absolute scale, so the factor is relative: going from 1.0 to
			// 1.5 scales by 1.5, and going back to 1.0 scales by about 0.667.
			float factor = (float)(scale / currentScale);
			Scale(new System.Drawing.SizeF(factor, factor));
			currentScale = scale;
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
