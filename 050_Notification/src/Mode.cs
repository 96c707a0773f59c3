/*
 * Defines a three-state mode whose default, zero value is None.
 */
namespace Notification
{
    enum Mode
    {
        None,
        TM,
        DM
    }
}
