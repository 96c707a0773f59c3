/*
 * Three enums name install locality, management mode and module type; the first two use -1 as
 * their invalid value.
 */
using System;

namespace SOLLATRA.CalraBex.Diagnosis
{
    /*
     R7Install Locality Mode
    */
    public enum R7InstallMode
    {
        R7_STANDALONE = 0,
        R7_WORKGROUP,

        R7_INVALID = -1
    };

    /*
     R7 Management Mode 
    */
    public enum R7ManagementMode
    {
        R7_INDIVIDUAL = 0,
        R7_ALLUSERS,
        R7_SCP_MANAGEMENT = 20,

        R7_INVALID = -1
    };

    /*
     R7 Module Type 
    */
    [Flags]
    public enum R7Module
    {
        R7_NONE = 0, 
        R7_DM,
        R7_TM,

        /// <summary>
        /// DM is 1 and TM is 2, so this combined flag is 3.
        /// </summary>
        R7_DMTM = R7_DM | R7_TM
    };
}
