/*
 * Declares a flag set of modules and a management-mode enum with gapped explicit values.
 */
using Microsoft.Win32;
using System;
using System.ServiceProcess;

namespace DSS.DSSLogger.Diagnosis
{
    [Flags]
    public enum DORVETROModule
    {
        NONE,
        DM,
        TM,
        /// <summary>
        /// Implicit value 3, equal to DM | TM.
        /// </summary>
        DMTM
    }
    public enum DORVETROManagementMode
    {
        INDIVIDUAL,
        ALLUSERS,
        OAT_MANAGEMENT = 20,
        INVALID = -1
    }

}
