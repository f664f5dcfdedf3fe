/*
 * Names the ways of connecting; Connection_Unknown is the default value.
 */
namespace Secure.Commissioning.Model
{
    public enum ConnectionType { Connection_Unknown, Connection_Direct, Connection_Modem, Connection_TCPIP , Connection_PAKNET, Connection_GPRS};
}
