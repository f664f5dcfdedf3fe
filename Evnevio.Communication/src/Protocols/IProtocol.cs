/*
 * Declares opening with a device identifier and password, closing, and executing command text.
 */
namespace Evnevio.Communication.Protocols
{
    interface IProtocol
    {
        void Open(string deviceId, string password);

        void Close();

        string Execute(string commandData);
    }
}
