using System;

namespace Evnevio.Common
{
    /// <summary>
    /// Writes messages to and reads messages from a persistent target (a device or a file).
    /// </summary>
    /// <typeparam name="T1">The message written.</typeparam>
    /// <typeparam name="T2">The result of a write.</typeparam>
    /// <typeparam name="T3">The message read, filled in by the read.</typeparam>
    /// <typeparam name="T4">The result of a read.</typeparam>
    public interface IMessagePersistable<T1, T2, T3, T4>
    {
        /// <summary>
        /// The version of the target.
        /// </summary>
        Version Version { get; set; }

        /// <summary>
        /// Writes the message.
        /// </summary>
        T2 Write(T1 message);

        /// <summary>
        /// Reads into the message.
        /// </summary>
        T4 Read(ref T3 readMessage);
    }
}
