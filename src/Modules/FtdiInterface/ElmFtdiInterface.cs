/*
 * Declares a void callback type whose only argument is one string.
 */
namespace Modules.FtdiInterface
{
    public delegate void ElmRxNotificationDelegate(string data);
}
