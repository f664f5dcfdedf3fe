/*
 * Declares reading, writing and resetting a configuration section against a message persistence
 * target.
 */
using Evnevio.EvviFen.Common;

namespace Evnevio.EvviFen.Configuration
{
    interface IConfigurationContext
    {
        TransmitResult Read(IMessagePersistablePT persist);
        void Reset();
        TransmitResult Write(IMessagePersistablePT persist);
    }
}
