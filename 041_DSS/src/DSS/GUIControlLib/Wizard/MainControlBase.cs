/*
 * Base for wizard pages. The form sets CacheOptionManager, calls Initialize to fill the page,
 * calls Retain when moving forward, and calls WriteBackOptions at the end. Derived pages override
 * LoadOptions and extend Retain and WriteBackOptions, returning early when the base returns false.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using OptionManagement;

namespace DSS.GUIControlLib.Wizard
{
	/// <summary>
	/// セットアップウィザードの 1 ページの基底クラスです。
	/// キャッシュオプションマネージャーから値を読み込み（Initialize/LoadOptions）、次へで画面の値を確定し（Retain）、
	/// 完了時に書き戻します（WriteBackOptions）。必須項目がそろったかどうかを OptionFilled で通知します。
	/// </summary>
	public class MainControlBase : UserControl
	{
		/// <summary>必須項目がそろったかどうか</summary>
		public event Action<bool> OptionFilled;

		/// <summary>キャッシュオプションマネージャー</summary>
		public CacheOptionManager CacheOptionManager { get; set; }

		/// <summary>画面の値を確定した（Retain 済み）。false のページは書き戻さない</summary>
		protected bool AppliesSetting { get; set; }

		/// <summary>オプションから画面へ読み込み中</summary>
		protected bool IsLoading { get; set; }

		public MainControlBase()
		{
			this.Dock = DockStyle.Fill;
		}

		/// <summary>ページを初期化し、オプションを読み込みます</summary>
		public virtual void Initialize()
		{
			// Reinitializing clears the confirmation, so a page reloaded from the cache is not
			// written until Retain runs again. IsLoading lets derived handlers ignore control
			// changes made by LoadOptions.
			AppliesSetting = false;
			IsLoading = true;
			LoadOptions();
			IsLoading = false;
		}

		/// <summary>オプションの値を画面に読み込みます</summary>
		protected virtual void LoadOptions()
		{
		}

		/// <summary>画面の値を確定します（false のときは次へ進まない）</summary>
		public virtual bool Retain()
		{
			AppliesSetting = true;
			return true;
		}

		/// <summary>確定した値をオプションに書き戻します。基底は確定済みかどうかを返します</summary>
		public virtual bool WriteBackOptions()
		{
			return AppliesSetting;
		}

		/// <summary>OptionFilled を発生させます</summary>
		protected void OnOptionFilled(bool filled)
		{
			// With no subscriber the call does nothing.
			if (OptionFilled != null)
			{
				OptionFilled(filled);
			}
		}

		/// <summary>エラーをログに出力します</summary>
		protected void WriteErrorLog(MethodBase method, string message, Exception exception = null)
		{
			if (exception == null)
			{
				Log.Output(Log.LogType.Error, method, message);
			}
			else
			{
				Log.Output(Log.LogType.Error, method, message, exception);
			}
		}

		protected uint BoolToUint(bool value)
		{
			// Options store flags as uint, with true as 1 and false as 0. UintToBool treats any
			// non-zero value as true.
			return value ? 1u : 0u;
		}

		protected bool UintToBool(uint value)
		{
			return value != 0;
		}
	}
}
