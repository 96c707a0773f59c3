/*
 * Declares license state codes and profile error codes; in both, negative values name failure
 * cases.
 */
namespace SCPClient
{
	enum LicenseStatusCode
	{
		TrialLicenseOk = 4,
		LicenseReleased = 3,
		LicenseRefreshed = 2,
		LicenseRequested = 1,
		/// <summary>
		/// Zero, so LicenseDepleted is this enum's default value.
		/// </summary>
		LicenseDepleted = 0,
		NoLicense = -1,
		NoUser = -2,
		NoLicenseForUser = -3,
		TrialLicenseOver = -4,
	}

	public enum DORVETROProfileError
	{
		Ok = 0,
		InternalError = -1,
		NoUser = -2,
		UnknownError = -3,
		InvalidProfile = -4,
		NetworkError = -5
	}

}
