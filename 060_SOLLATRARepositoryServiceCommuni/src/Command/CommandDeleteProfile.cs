/*
 * Builds the XML request body that asks the repository service to delete either a user profile or
 * a group profile for one target. The lock ID is optional.
 */
using System;
using System.Security;
using System.Text;

namespace SOLLATRA.RepositoryServiceCommunicator.Command
{
	/// <summary>
	/// profile deletion command.
	/// </summary>
	internal class CommandDeleteProfile : IRSCommand
	{
		private const int version = 1;
		private string strTarget;
		private string strCommand;
		private string strLockID = string.Empty;
		/// <summary>
		/// The flag only picks the command name. The target and lock ID are stored as given and are
		/// first used when the body is built.
		/// </summary>
		internal CommandDeleteProfile(bool bIsGroup, string str_target, string lock_id)
		{
			if (bIsGroup)
			{
				strCommand = "delete_group_profile";
			}
			else {

				strCommand = "delete_user_profile";
			}

			strTarget = str_target;
			
			strLockID = lock_id;
		}
		#region IRSCommand Members

		public string BuildCommandEntityBody()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
			sb.AppendLine("<repo_service>");
			sb.AppendLine("  <request command=\"" + strCommand + "\" version=\"" + version.ToString() + "\"/>");
			sb.AppendLine("  <data>");
			// The target is escaped before insertion, so XML-special characters in it cannot break
			// the element structure.
			sb.AppendLine ("    <target>" + SecurityElement.Escape(strTarget) + "</target>");

			// A null or empty lock ID leaves the lockid element out entirely.
			if (!String.IsNullOrEmpty(strLockID))
			{
				sb.AppendLine("    <lockid>" + SecurityElement.Escape(strLockID) + "</lockid>");
			}

			sb.AppendLine("  </data>");
			sb.AppendLine ("</repo_service>");

			return sb.ToString();
		}

		#endregion
	}
}
