using Evnevio.Common;

namespace Evnevio.EvviFen.Common
{
    /// <summary>
    /// The target a configuration block or reader writes its register messages to and reads them
    /// from: the connected ProTransducer itself, or another persistence of the same messages.
    /// </summary>
    public interface IMessagePersistablePT : IMessagePersistable<TransducerMessage, TransmitResult, TransducerReadMessage, TransmitResult>
    {
    }
}
