namespace interop.SoltaRel;

/// <summary>
/// Whose licence the DSS header of a file names.
/// </summary>
public enum oaDssLicenseID
{
	OA_DSS_LICENSEID_UNKNOWN = 0,
	OA_DSS_LICENSEID_MINOZA = 1,
	OA_DSS_LICENSEID_PHILIPS = 2,
	OA_DSS_LICENSEID_GRUNDIG = 3
}
