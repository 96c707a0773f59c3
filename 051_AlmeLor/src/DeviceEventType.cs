/*
 * Kinds of event a driver channel reports for a device.
 */
namespace AlmeLor
{
    public enum DeviceEventType
    {
        Connect = 0,
        Disconnect = 1,
        ButtonEvent = 2,
    }
}
