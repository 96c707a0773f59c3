// Stand-in for the native MAPI core's profile reader (Simple MAPI/MAPI profile administration of
// Windows), which 006's MapiProtocol asks for the service of a mail profile. There is no MAPI
// subsystem here, so no profile has a service: the answer is always empty.
namespace SOLLATRA.Mail.Mapi
{
    public static class DSSMMapiPlatformOperator
    {
        public static string GetServiceString(string profileName)
        {
            return string.Empty;
        }
    }
}
