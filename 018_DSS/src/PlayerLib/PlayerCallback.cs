/*
 * Defines small event-data classes for player and converter events: a numeric value, a volume with
 * mute state, left and right levels, a player state, a recording-stopped error flag and a
 * converter status. Each class is filled by its constructor and exposes only read-only properties,
 * so its values cannot change after creation.
 */
using System;
using System.Security.Permissions;

using DSS;
using OM = OptionManagement;


namespace DSS.PlayerLib
{
	public class NumericValueEventArgs : EventArgs
	{
		/// <summary>
		/// Stored as long, so values beyond the int range fit.
		/// </summary>
		private long value;

		public NumericValueEventArgs()
		{
			value = 0;
		}

		public NumericValueEventArgs(long value)
		{
			this.value = value;
		}

		/// <summary>
		/// 数値情報を取得
		/// </summary>
		public long Value
		{
			get
			{
				return this.value;
			}
		}
	}	

	/// <summary>
	/// 音量変更イベント情報クラス
	/// </summary>
	public class UpdateVolumeEventArgs : EventArgs
	{
		/// <summary>
		/// 音量
		/// </summary>
		private int volume;

		private bool mute;

		/// <summary>
		/// Volume and mute are stored as given with no range check.
		/// </summary>
		public UpdateVolumeEventArgs(int volume, bool mute)
		{
			this.volume = volume;
			this.mute = mute;
		}

		/// <summary>
		/// 音量を取得
		/// </summary>
		public int Volume
		{
			get
			{
				return this.volume;
			}
		}

		/// <summary>
		/// ミュート状態を取得
		/// </summary>
		public bool Mute
		{
			get
			{
				return this.mute;
			}
		}
	}
	/// <summary>
	/// レベル変更イベント情報クラス
	/// </summary>
	public class UpdateLevelEventArgs : EventArgs
	{
		/// <summary>
		/// Lレベル
		/// </summary>
		private int left;

		/// <summary>
		/// Rレベル
		/// </summary>
		private int right;

		/// <summary>
		/// Left and right levels are stored as given with no range check.
		/// </summary>
		public UpdateLevelEventArgs(int left, int right)
		{
			this.left = left;
			this.right = right;
		}

		/// <summary>
		/// Lchレベルを取得
		/// </summary>
		public int Lch
		{
			get
			{
				return left;
			}
		}

		/// <summary>
		/// Rchレベルを取得
		/// </summary>
		public int Rch
		{
			get
			{
				return right;
			}
		}
	}

	public class UpdateStateEventArgs : EventArgs
	{
		private PlayerState state;

		public UpdateStateEventArgs(PlayerState state)
		{
			this.state = state;
		}

		/// <summary>
		/// プレーヤーステータスを取得
		/// </summary>
		public PlayerState State
		{
			get
			{
				return state;
			}
		}
	}

	/// <summary>
	/// IsError has a private setter, so it is fixed at construction like the fields of the other
	/// classes.
	/// </summary>
	public class RecStoppedEventArgs : EventArgs
	{
		/// <summary>
		/// エラーの有り無しを取得
		/// </summary>
		public bool IsError { get; private set; }

		public RecStoppedEventArgs(bool isError)
		{
			IsError = isError;
		}
	}

	public class UpdateConvertStatusEventArgs : EventArgs
	{
		private ConverterStatus status;

		public UpdateConvertStatusEventArgs(ConverterStatus status)
		{
			this.status = status;
		}

		/// <summary>
		/// コンバートステータスを取得
		/// </summary>
		public ConverterStatus Status
		{
			get
			{
				return status;
			}
		}
	}
}
