using System;

namespace DSS.DeviceOperation
{
	/// <summary>
	/// JOB番号の設定を行います。
	/// </summary>
	public class JobDatabaseInfo : ICloneable
	{
		/// <summary>
		/// データバージョンです。
		/// </summary>
		public uint version				= 0x00000000;

		/// <summary>
		/// 作者IDが設定されていないことを意味する値です。
		/// </summary>
		public const byte noAuthorIDNumber					= 255;

		/// <summary>
		/// 作業タイプIDが設定されていないことを意味する値です。
		/// </summary>
		public const byte noWorkTypeIDNumber				= 255;

		/// <summary>
		/// 現在設定中の作者IDがAuthorIDTableのいくつめかです。<br/>
		/// 作者IDが未設定の場合、この値は、noAuthorIDNumberとなります。
		/// </summary>
		public byte						authorIDNumber	= 255;

		/// <summary>
		/// 現在設定中の作業タイプIDがWorkTypeIDTableのいくつめかです。
		/// 設定されてない場合、この値は、noWorkTypeIDNumberとなります。
		/// </summary>
		public byte						workTypeIDNumber	= 255;
		
		/// <summary>
		/// 次のジョブで使われる優先順位レベルです。<br/>
		/// 1～4を設定してください。
		/// </summary>
		public byte						priorityLevel;

		/// <summary>
		/// 次のジョブで使われる作業タイプIDのサイズです。
		/// </summary>
		public ushort workTypeIDSize;

		/// <summary>
		/// 現在設定中の作業タイプID名です。<br/>
		/// 作業タイプIDが設定されてない場合は、"" が設定されています。
		/// </summary>
		public string			workTypeID			= "";

		#region ICloneable メンバ

		/// <summary>戻り値は JobDatabaseInfo 型のオブジェクトでキャストしてください。</summary>
		public object Clone()
		{
			// Every field is a value type or a string, so a memberwise copy is fully separate.
			// authorIDNumber and workTypeIDNumber start at 255, which equals the "not set"
			// constants.
			return this.MemberwiseClone();
		}

		#endregion	ICloneable メンバ
	}
}
