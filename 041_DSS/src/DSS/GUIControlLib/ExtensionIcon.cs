/*
 * Returns small or large icons for extensions or files and caches one Icon per extension and size,
 * so repeated lookups return the same object. Both public methods go through GetIcon. GetIcon
 * extracts the icon associated with an existing file, falls back to the system application icon,
 * and produces a copy at 16 or 32 pixels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// ファイルの拡張子に対応したアイコンを取得するクラスです。取得したアイコンは拡張子ごとに保持します。
	/// </summary>
	public class ExtensionIcon
	{
		private const int cSMALL = 16;
		private const int cLARGE = 32;

		/// <summary>拡張子と大きさごとのアイコン</summary>
		private readonly Dictionary<string, Icon> icons = new Dictionary<string, Icon>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// 拡張子に対応したアイコンを取得します。
		/// </summary>
		/// <param name="icon">アイコン</param>
		/// <param name="extension">拡張子（".dss" など）</param>
		/// <param name="large">大きいアイコン(32x32)かどうか。false は 16x16</param>
		public void GetIconFromExtension(out Icon icon, string extension, bool large)
		{
			icon = GetIcon(extension ?? string.Empty, null, large);
		}

		/// <summary>
		/// ファイルに対応したアイコンを取得します。
		/// </summary>
		/// <param name="icon">アイコン</param>
		/// <param name="filePath">ファイルのパス</param>
		/// <param name="large">大きいアイコン(32x32)かどうか。false は 16x16</param>
		public void GetIconFromFilePath(out Icon icon, string filePath, bool large)
		{
			icon = GetIcon(Path.GetExtension(filePath ?? string.Empty), filePath, large);
		}

		/// <summary>
		/// ファイルに関連付けられたアイコンを、なければアプリケーションのアイコンを、指定の大きさで返します。
		/// </summary>
		private Icon GetIcon(string extension, string filePath, bool large)
		{
			// Example key: ".dss|L". The dictionary ignores case, so ".DSS" shares that entry.
			// Lookups by extension pass no path and so always cache the application icon;
			// whichever lookup comes first for an extension and size fills the entry that later
			// lookups get.
			string key = extension + (large ? "|L" : "|S");
			Icon icon;
			if (icons.TryGetValue(key, out icon))
			{
				return icon;
			}

			Icon source = null;
			try
			{
				if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
				{
					source = Icon.ExtractAssociatedIcon(filePath);
				}
			}
			catch (Exception ex)
			{
				// A failed extraction is logged and the lookup continues with the application
				// icon.
				Log.Output(Log.LogType.Warn, "ExtensionIcon", "GetIcon", "関連付けられたアイコンが取得できない", ex);
			}
			if (source == null)
			{
				source = SystemIcons.Application;
			}

			int size = large ? cLARGE : cSMALL;
			icon = new Icon(source, size, size);
			icons[key] = icon;
			return icon;
		}
	}
}
