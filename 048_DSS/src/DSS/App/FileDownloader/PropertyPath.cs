/*
 * Property-grid editor that picks a dictation folder path with a folder browser, always offered as
 * a modal edit. On OK the chosen path is stored in the folder and returned; on cancel, or when the
 * instance is not a DictationFolderProperty, the original value is returned.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
	internal class PropertyPath : UITypeEditor
	{
		public PropertyPath()
		{
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return (UITypeEditorEditStyle.Modal);
		}

		public override object EditValue(ITypeDescriptorContext context,
			IServiceProvider provider, object value)
		{
			DictationFolderProperty dictProp = context.Instance as DictationFolderProperty;

			if (null == dictProp)
			{
				return value;
			}

			string selectedPath = String.Empty;
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				// The browser opens at the folder's current path.
				dlg.SelectedPath = dictProp.Path;
				if (DialogResult.OK == dlg.ShowDialog())
				{
					try
					{
						selectedPath = dlg.SelectedPath;
					}
					catch (Exception ex)
					{
						DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "selectedPath = dlg.SelectedPath", ex);
						MessageBox.ShowError(Glossary.GetString(80043));
						// If reading the selection throws, an error is shown and the current path
						// returned without updating the folder.
						return dictProp.Path;
					}
					dictProp.Folder.SetFolderPath(selectedPath);
					return selectedPath;
				}

				return value;
			}
		}
	}
}
