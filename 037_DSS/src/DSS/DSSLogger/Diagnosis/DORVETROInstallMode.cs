/*
 * Defines install modes: STANDALONE is 0, WORKGROUP 1, INVALID -1.
 */
using Microsoft.Win32;

namespace DSS.DSSLogger.Diagnosis
{
    public enum DORVETROInstallMode
    {
        STANDALONE,
        WORKGROUP,
        INVALID = -1
    }
}
