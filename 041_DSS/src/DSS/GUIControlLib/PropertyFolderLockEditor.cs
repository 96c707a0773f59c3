/*
 * Draws a lock icon beside a property grid value whose setting is locked, and draws nothing
 * otherwise. The grid asks GetPaintValueSupported and then PaintValue, and both go through
 * IsLocked. IsLocked looks first on the page for a bool property named after the grid property
 * plus Locked, then for a Locked property on the value object itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;

using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// フォルダのプロパティページで、管理者にロックされた設定の値の横に鍵のアイコンを描くエディタです。
	/// ロックの状態は、ページの「設定名 + Locked」のプロパティ（EditPath は PathLocked、NameDummy は NameLocked）、
	/// なければ値のオブジェクトの Locked から読みます。
	/// </summary>
	public class PropertyFolderLockEditor : UITypeEditor
	{
		private const string cLOCK_IMAGE = "DM_TM_Icon_Rocked_22";
		/// <summary>
		/// Instance members of either visibility are searched, so an internal Locked property such
		/// as the one on SubmitForEmail is found too.
		/// </summary>
		private const BindingFlags cFLAGS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// There is no drop-down or dialog; the editor only paints.
			return UITypeEditorEditStyle.None;
		}

		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			// When this returns false, the grid does not call PaintValue for the row.
			return IsLocked(context);
		}

		public override void PaintValue(PaintValueEventArgs e)
		{
			if (!IsLocked(e.Context))
			{
				return;
			}
			// If the image resource is not found, nothing is drawn; a found image is scaled to the
			// paint rectangle the grid passes in.
			Image image = Accessor.GetImage(cLOCK_IMAGE);
			if (image != null)
			{
				e.Graphics.DrawImage(image, e.Bounds);
			}
		}

		/// <summary>
		/// プロパティの設定がロックされているか
		/// </summary>
		internal static bool IsLocked(ITypeDescriptorContext context)
		{
			if (context == null || context.Instance == null || context.PropertyDescriptor == null)
			{
				return false;
			}
			object page = context.Instance;
			string name = context.PropertyDescriptor.Name;
			// The full name is tried first, then the trimmed one: EditPath gives EditPathLocked,
			// then PathLocked. A name without Edit or Dummy is simply tried twice.
			foreach (string candidate in new string[] { name, TrimName(name) })
			{
				PropertyInfo locked = page.GetType().GetProperty(candidate + "Locked", cFLAGS);
				if (locked != null && locked.PropertyType == typeof(bool))
				{
					// The first matching bool property decides the result, even when its value is
					// false; a Locked property of another type is skipped.
					return (bool)locked.GetValue(page, null);
				}
			}
			// The fallback reads the value object's own Locked, for example on a SubmitForEmail
			// value shown as a row.
			object value = context.PropertyDescriptor.GetValue(page);
			if (value != null)
			{
				PropertyInfo locked = value.GetType().GetProperty("Locked", cFLAGS);
				if (locked != null && locked.PropertyType == typeof(bool))
				{
					return (bool)locked.GetValue(value, null);
				}
			}
			return false;
		}

		private static string TrimName(string name)
		{
			// Removes at most one leading Edit and one trailing Dummy, matching case exactly:
			// EditNameDummy becomes Name, and Edit alone becomes an empty string.
			if (name.StartsWith("Edit", StringComparison.Ordinal))
			{
				name = name.Substring("Edit".Length);
			}
			if (name.EndsWith("Dummy", StringComparison.Ordinal))
			{
				name = name.Substring(0, name.Length - "Dummy".Length);
			}
			return name;
		}
	}
}
