/*
 * Declares a callback that takes an integer notice and returns a bool.
 */
namespace UAService
{
    public delegate bool LicenseNotice(int ilnNotice);
}
