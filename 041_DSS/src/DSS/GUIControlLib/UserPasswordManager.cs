using System.Collections.Generic;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 作成者ごとに、このアプリケーションの実行中に使ったディクテーションの暗号化パスワードを覚えておくクラスです。
	/// </summary>
	public class UserPasswordManager
	{
		private static readonly UserPasswordManager instance = new UserPasswordManager();

		private readonly Dictionary<string, string> passwords = new Dictionary<string, string>();

		private UserPasswordManager()
		{
		}

		/// <summary>インスタンスを取得します。</summary>
		public static UserPasswordManager GetInstance()
		{
			return instance;
		}

		/// <summary>
		/// 作成者のパスワード。覚えていなければ空文字列。
		/// </summary>
		public string GetPassword(string authorID)
		{
			string password;
			lock (passwords)
			{
				return passwords.TryGetValue(authorID ?? string.Empty, out password) ? password : string.Empty;
			}
		}

		/// <summary>
		/// 作成者のパスワードを覚えます。
		/// </summary>
		public void UpdatePassword(string authorID, string password)
		{
			lock (passwords)
			{
				passwords[authorID ?? string.Empty] = password ?? string.Empty;
			}
		}
	}
}
