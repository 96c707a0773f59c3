/*
 * Holds one process-wide switch, InsecureTransmission, off by default.
 */
namespace SCPClient.Modules
{
    class ModuleProperties
    {
        public static bool InsecureTransmission = false;
    }
}
