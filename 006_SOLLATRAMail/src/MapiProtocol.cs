/*
 * Passes a profile name unchanged to DSSMMapiPlatformOperator.GetServiceString and returns its
 * result.
 */
namespace SOLLATRA.Mail
{
    public class MapiProtocol
    {
        static public string GetMapiProtocol(string profileName)
        {
            return SOLLATRA.Mail.Mapi.DSSMMapiPlatformOperator.GetServiceString(profileName);
        }
    }
}
