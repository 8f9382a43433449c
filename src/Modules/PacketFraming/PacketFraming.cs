/*
 * Declares a parameterless void callback type, the same shape as the one in ElmPacketFraming.
 */
namespace Modules.PacketFraming
{
    public delegate void NotificationDelegate();
}
