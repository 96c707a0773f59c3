using System.Collections;
using System.Xml.Serialization;
using System.Windows.Forms;


namespace DSS.TransferOperationLib
{
	/// <summary>
	/// ToAddressInfo の概要の説明です。
	/// アドレス情報をまとめたクラス。
	/// </summary>
	public class AddressData
	{
		/// <summary>
		/// 表示名
		/// </summary>
		private string dispName;
		public string Name
		{
			get
			{
				return dispName;
			}
			set
			{
				dispName = value;
			}
		}

		/// <summary>
		/// eMailアドレス
		/// </summary>
		private string eMailAddress;
		public string Address
		{
			get
			{
				return eMailAddress;
			}
			set
			{
				eMailAddress = value;
			}
		}

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public AddressData()
		{
		}

		/// <summary>
		/// 新規作成時のコンストラクタ(メールアドレスを受け取る)
		/// </summary>
		/// <param name="mailAddress"></param>
		public AddressData(string mailAddress)
		{
			this.eMailAddress = mailAddress;
		}

		public AddressData(string mailAddress, string displayName)
		{
			this.eMailAddress =  mailAddress;
			this.dispName = displayName;
		}
	}
	/// <summary>
	/// アドレスリストをまとめたクラス。
	/// </summary>
	public class AddressList : System.Collections.CollectionBase
	{
		/// <summary>
		/// アドレスデータを受け取る
		/// </summary>
		/// <param name="addressData"></param>
		/// <returns></returns>
		public int Add(AddressData addressData)
		{
			// Duplicate entries are not checked. The same address can be added more than once.
			return List.Add(addressData);
		}
		/// <summary>
		/// メールアドレス文字列からアドレスデータを追加する
		/// </summary>
		/// <param name="mailaddrsstr"></param>
		public int Add( string mailaddrsstr )
		{
			AddressData addrdata = new AddressData(mailaddrsstr);
			return List.Add(addrdata);
		}
		/// <summary>
		/// AddressListのコンストラクタ
		/// </summary>
		public AddressList()
		{
		}

		/// <summary>
		/// 数字を投げるとList配列から帰ってくる
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public AddressData this[int index]
		{
			get
			{
				// The cast assumes every stored item is an AddressData. The List indexer throws
				// when the index is out of range.
				return (AddressData)List[index];
			}
			set
			{
				List[index] = value;
			}
		}
	}
}
