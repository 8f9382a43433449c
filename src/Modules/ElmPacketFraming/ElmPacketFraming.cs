/*
 * Declares a parameterless void callback type that signals an event without data.
 */
namespace Modules.ElmPacketFraming
{
    public delegate void NotificationDelegate();
}
