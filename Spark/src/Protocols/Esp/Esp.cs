/*
 * Defines the exception types of the ESP protocol layer. EspException is the common base and every
 * other class here derives from it, so one catch of EspException covers them all. Each class
 * offers the usual parameterless, message, and message-plus-inner constructors and a protected
 * serialization constructor. The classes that describe a specific value add public properties and
 * one extra constructor that fills them, while their other constructors leave those properties at
 * their defaults.
 */
using System;
using Spark;

namespace Spark.Protocols.Esp { 
    /// <summary>
    /// Root of the hierarchy; it adds no state of its own and only forwards each constructor to
    /// System.Exception.
    /// </summary>
    public class EspException : Exception {
        public EspException()
            : base() {
        }

        public EspException(string message)
            : base(message) {
        }

        public EspException(string message, Exception inner)
            : base(message, inner) {
        }

        /// <summary>
        /// Serialization constructor used when an exception is rebuilt from SerializationInfo; it
        /// only hands both arguments to the base, and each subclass repeats the same pattern.
        /// </summary>
        protected EspException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) {
        }
    }

    /// <summary>
    /// Reports a packet whose length differs from the one expected; both length properties are
    /// settable, so a thrower may fill them after construction as well as through the
    /// three-argument constructor.
    /// </summary>
    public class PacketLengthMismatchException : EspException {
        /// <summary>
        /// Actual length of the packet
        /// </summary>
        public int ActualLength { get; set; }

        /// <summary>
        /// Expected length of the packet
        /// </summary>
        public int ExpectedLength { get; set; }

        public PacketLengthMismatchException()
            : base() {
        }

        public PacketLengthMismatchException(string message)
            : base(message) {
        }

        /// <summary>
        /// Only this overload records both lengths: a 10-byte packet where 12 were expected gives
        /// ActualLength 10 and ExpectedLength 12, whereas every other constructor leaves both at 0.
        /// </summary>
        public PacketLengthMismatchException(string message, int actualLength, int expectedLength)
            : base(message) {
            ActualLength = actualLength;
            ExpectedLength = expectedLength;
        }

        public PacketLengthMismatchException(string message, Exception inner)
            : base(message, inner) {
        }

        protected PacketLengthMismatchException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) {
        }
    }

    /// <summary>
    /// Carries no extra data; the message is the only detail it holds.
    /// </summary>
    public class ProtocolNotSupportException : EspException {
        public ProtocolNotSupportException()
            : base() {
        }

        public ProtocolNotSupportException(string message)
            : base(message) {
        }

        public ProtocolNotSupportException(string message, Exception inner)
            : base(message, inner) {
        }

        protected ProtocolNotSupportException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) {
        }
    }

    /// <summary>
    /// Keeps the offending encryption type as raw text, so it can report a value that has no
    /// EncryptionType counterpart, unlike EncryptionTypeNotSupportedException, which stores a typed
    /// value.
    /// </summary>
    public class UnknownEncryptionTypeException : EspException {
        /// <summary>
        /// Encryption type of the response
        /// </summary>
        public string EncryptionType { get; set; }

        public UnknownEncryptionTypeException()
            : base() {
        }

        public UnknownEncryptionTypeException(string message)
            : base(message) {
        }

        /// <summary>
        /// EncryptionType stays null unless this overload is used.
        /// </summary>
        public UnknownEncryptionTypeException(string message, string encryptionType)
            : base(message) {
            EncryptionType = encryptionType;
        }

        public UnknownEncryptionTypeException(string message, Exception inner)
            : base(message, inner) {
        }

        protected UnknownEncryptionTypeException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) {
        }
    }

    /// <summary>
    /// Holds the encryption type as an EncryptionType value rather than a string; constructors
    /// other than the two-argument one leave it at that type's default.
    /// </summary>
    public class EncryptionTypeNotSupportedException : EspException {
        /// <summary>
        /// Encryption type of the response
        /// </summary>
        public EncryptionType EncryptionType { get; set; }

        public EncryptionTypeNotSupportedException()
            : base() {
        }

        public EncryptionTypeNotSupportedException(string message)
            : base(message) {
        }

        public EncryptionTypeNotSupportedException(string message, EncryptionType encryptionType)
            : base(message) {
            EncryptionType = encryptionType;
        }

        public EncryptionTypeNotSupportedException(string message, Exception inner)
            : base(message, inner) {
        }

        protected EncryptionTypeNotSupportedException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) {
        }
    }

    /// <summary>
    /// Stores the frame class as a string, so text that does not map to FrameClass can still be
    /// reported.
    /// </summary>
    public class UnknownFrameClassException : EspException {
        /// <summary>
        /// FrameClass that causes the exception
        /// </summary>
        public string FrameClass { get; set; }

        public UnknownFrameClassException()
            : base() {
        }

        public UnknownFrameClassException(string message)
            : base(message) {
        }

        /// <summary>
        /// FrameClass is set only here; the other constructors leave it null.
        /// </summary>
        public UnknownFrameClassException(string message, string frameClass)
            : base(message) {
            FrameClass = frameClass;
        }

        public UnknownFrameClassException(string message, Exception inner)
            : base(message, inner) {
        }

        protected UnknownFrameClassException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) {
        }
    }

    /// <summary>
    /// Same shape as UnknownFrameClassException, but for a session status given as text.
    /// </summary>
    public class UnknownSessionStatusException : EspException {
        /// <summary>
        /// Session status that causes the exception
        /// </summary>
        public string SessionStatus { get; set; }

        public UnknownSessionStatusException()
            : base() {
        }

        public UnknownSessionStatusException(string message)
            : base(message) {
        }

        public UnknownSessionStatusException(string message, string sessionStatus)
            : base(message) {
            SessionStatus = sessionStatus;
        }

        public UnknownSessionStatusException(string message, Exception inner)
            : base(message, inner) {
        }

        protected UnknownSessionStatusException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) {
        }
    }

    /// <summary>
    /// Signals a damaged packet without recording which bytes or fields were at fault.
    /// </summary>
    public class PacketCorruptException : EspException {
        public PacketCorruptException()
            : base() {
        }

        public PacketCorruptException(string message)
            : base(message) {
        }

        public PacketCorruptException(string message, Exception inner)
            : base(message, inner) {
        }

        protected PacketCorruptException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) {
        }
    }

    /// <summary>
    /// Holds both checksums as short, a signed 16-bit type, so a checksum of 0xFFFF reads as -1 and
    /// any value above 0x7FFF shows as negative.
    /// </summary>
    public class CrcMismatchException : EspException {
        /// <summary>
        /// Actual checksum
        /// </summary>
        public short ActualCrc { get; set; }

        /// <summary>
        /// Expected checksum for integrity check
        /// </summary>
        public short ExpectedCrc { get; set; }

        public CrcMismatchException()
            : base() {
        }

        public CrcMismatchException(string message)
            : base(message) {
        }

        /// <summary>
        /// The only constructor that sets ActualCrc and ExpectedCrc; the others leave both at 0,
        /// which can't be told apart from a real zero checksum.
        /// </summary>
        public CrcMismatchException(string message, short actualCrc, short expectedCrc)
            : base(message) {
            ActualCrc = actualCrc;
            ExpectedCrc = expectedCrc;
        }

        public CrcMismatchException(string message, Exception inner)
            : base(message, inner) {
        }

        protected CrcMismatchException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) {
        }
    }
}
