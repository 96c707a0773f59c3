/*
 * Static access to localized strings from a glossary library; Initialize must run before the other
 * members return real text. Initialize creates the library object and resolves the language from
 * the config XML, falling back to the registry and then to "ENU". It saves that choice back to the
 * config, then loads the glossary for it. Before Initialize, GetString returns empty text and
 * GetLanguageList logs an error and returns an empty list. Each string getter turns literal escape
 * text into real newlines, and the format variants fill {n} placeholders with either raw arguments
 * or other glossary entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DSS.DssFormat;

using GlossaryLibrary;

namespace DSS.App.FileDownloader
{
	public class Glossary 
	{
		const string LocFileName = "GlossaryID";
		const string DefaultLanguageID = "ENU";
		public const int IdNone = -1;

		static GlossaryLibrary.IGlossaryApi glossaryApi;

		/// <summary>
		/// オブジェクトの生成及び言語情報の取得
		/// </summary>
		public static void Initialize()
		{
            glossaryApi = new GlossaryLibrary.VelvodorDataKeep();
			

			// 言語設定を取得
			ConfigXml configXml = new ConfigXml(true);
			// The resolved language is saved so later starts read it straight from the config.
			if (string.IsNullOrEmpty(configXml.Language))
			{
				string language = RegistryAccesser.GetLanguage();
				if (string.IsNullOrEmpty(language))
				{
					language = DefaultLanguageID;
				}

				configXml.Language = language;
				configXml.Save();
			}

			glossaryApi.VelvodorCreateGlossInstance(LocFileName, configXml.Language);
		}

		public static List<GlossaryLibrary.LanguageXML> GetLanguageList()
		{
			List<GlossaryLibrary.LanguageXML> languageList = new List<GlossaryLibrary.LanguageXML>();

			if (glossaryApi == null)
			{
				DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Glossary.glossaryApi = null", null);
				return languageList;
			}

			List<GlossaryLibrary.LanguageXML> dllList = glossaryApi.GetLanguageList();
			GlossaryLibrary.LanguageXML language;
			foreach (GlossaryLibrary.LanguageXML dllLang in dllList)
			{
				// New objects are built with ID, Name and SortOrder, so the returned list holds
				// separate instances from the library's list.
				language = new GlossaryLibrary.LanguageXML();
				language.ID = dllLang.ID;
				language.Name = dllLang.Name;
				language.SortOrder = dllLang.SortOrder;

				languageList.Add(language);
			}
			return languageList;
		}

		/// <summary>
		/// 引数で指定した文字列を結合して返す
		/// </summary>
		/// <param name="stringIDs"></param>
		/// <returns></returns>
		public static string GetString(params int[] stringIDs)
		{
			string rtnString = string.Empty;
			// Texts are joined in argument order; with no IDs the result is an empty string.
			foreach (int id in stringIDs)
			{
				rtnString += Glossary.GetString(id);
			}
			return rtnString;
		}

		/// <summary>
		/// 指定した文字列を返す
		/// </summary>
		/// <param name="stringID"></param>
		/// <returns></returns>
		public static string GetString(int stringID)
		{
			if (glossaryApi == null)
			{
				return string.Empty;
			}

			string rtnString = glossaryApi.GetDataString(stringID);
			// Replaces the literal backslash sequences, not control characters; "\r\n" is handled
			// before "\n" so a stray "\r" is not left behind. Example: stored text "A\r\nB"
			// becomes two lines.
			rtnString = rtnString.Replace("\\r\\n", Environment.NewLine);
			rtnString = rtnString.Replace(@"\n", Environment.NewLine);
			return rtnString;
		}

		/// <summary>
		/// フォーマットを置換した文字列を返す
		/// </summary>
		/// <param name="stringID"></param>
		/// <returns></returns>
		public static string GetFormatString(int stringID, params object[] arguments)
		{
			string[] strArgs = new string[arguments.Length];
			for (int i = 0; i < strArgs.Length; i++)
			{
				// Each argument must be a non-null string. Newline text in it is removed so an
				// inserted value stays on one line.
				strArgs[i] = ReplaceNewLineTo((string)arguments[i], string.Empty);
			}

			string rtnString = Glossary.GetString(stringID);
			rtnString = string.Format(rtnString, strArgs);
			return rtnString;
		}

		/// <summary>
		/// フォーマットを置換した文字列を返す
		/// </summary>
		/// <param name="stringID"></param>
		/// <returns></returns>
		public static string GetFormatString(int stringID, params int[] stringIDs)
		{
			string rtnString = Glossary.GetString(stringID);

			string[] strArgs = new string[stringIDs.Length];
			// The text of stringIDs[i] fills placeholder {i} of the template.
			for (int i = 0; i < stringIDs.Length; i++)
			{
				strArgs[i] = Glossary.GetString(stringIDs[i]);
			}

			//文字列のフォーマット
			rtnString = String.Format(rtnString, strArgs);
			return rtnString;
		}

		/// <summary>
		/// & 付きを消して返す
		/// </summary>
		/// <param name="stringID"></param>
		/// <returns></returns>
		public static string GetStringWithTrimAmpersand(int stringID)
		{
			string rtnString = Glossary.GetString(stringID);
			// Every ampersand is removed, so "&Open" becomes "Open"; text without one is returned
			// as is.
			if (rtnString.IndexOf('&') == -1)
			{
				return rtnString;
			}

			string newString = rtnString.Replace("&", "");
			return newString;
		}

		/// <summary>
		/// 指定された文字列の改行コードを置換する
		/// </summary>
		/// <param name="sourceText"></param>
		/// <param name="replacer"></param>
		/// <returns></returns>
		private static string ReplaceNewLineTo(string sourceText, string replacer)
		{
			// Literal "\r\n" is removed before "\n", then real newlines, all replaced with the
			// same replacer.
			string parsed = sourceText.Replace(@"\r\n", replacer);
			parsed = parsed.Replace(@"\n", replacer);
			parsed = parsed.Replace(Environment.NewLine, replacer);
			return parsed;
		}
	}
}
