/*
 * Returns the highest official patch revision of the WCS or downloader component as an unsigned
 * number, reusing PatchInformation and discarding its display string; 0 when none is found.
 */
using System.Runtime.CompilerServices;


namespace Minoza.Audio.WCSLogger.Diagnosis
{
	// ********** Class **********

	public class PatchVersion
	{
		// ********** Constructor **********

		private PatchVersion() {}

		// ********** Method **********

		public static uint GetPatchVersion(bool isWCS)
		{
			PatchInformation patchInfo = new PatchInformation((isWCS == true) ? ComponentType.WirelessCommunicationService : ComponentType.WirelessDownloader);
			int versionNumber = 0;
			patchInfo.GetPatchInformationString(out versionNumber);
			return (uint)versionNumber;
		}

	}

}
