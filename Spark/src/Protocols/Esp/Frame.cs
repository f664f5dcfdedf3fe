using System;
using System.Runtime.CompilerServices;
using Spark.Extensions;
using Spark.Security;

namespace Spark.Protocols.Esp
{

    /// <summary>
    /// Esp frame.
    /// </summary>
    public class Frame
    {

        /// <summary>
        /// Type of the frame.
        /// </summary>
        public FrameType FrameType { get;[MethodImpl(MethodImplOptions.NoInlining)]
            private set; }

        /// <summary>
        /// Class of the frame.
        /// </summary>
        public FrameClass FrameClass { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }

        /// <summary>
        /// Data fragment.
        /// </summary>
        public DataFragment DataFragment { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }

        /// <summary>
        /// Session mode.
        /// </summary>
        public SessionMode SessionMode { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }

        /// <summary>
        /// Session status.
        /// </summary>
        public SessionStatus SessionStatus { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }

        /// <summary>
        /// Encryption type (used to encrypt the payload).
        /// </summary>
        public EncryptionType EncryptionType { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }

        /// <summary>
        /// Sequence number of the frame.
        /// </summary>
        public int SequenceNo { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }

        /// <summary>
        /// Payload (unencrypted).
        /// </summary>
        public ArraySegment<byte> PayLoad { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }

        /// <summary>
        /// Unique id of the sender of the message. This could be MAC address of the radio module / modem (radio modem like XBee or Telit GC864 etc.). SenderId is only valid for packets received from a radio modem.
        /// </summary>
        /// <remarks>If the data is received by the mesh modem becomes 7 byte address which consists of 16 bit network address / short address followed by serial number of the mesh modem. (ClusterId + SerialNumber)</remarks>
        public ArraySegment<byte> SenderId { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Frame()
        {
            // Set some defaults which are common to every packet (so that we don't have to review the operations every time we create an Frame!).
            FrameType = FrameType.Normal;
            FrameClass = FrameClass.GetParameter;
            DataFragment = DataFragment.Single;
            SessionMode = SessionMode.Ack;
            SessionStatus = SessionStatus.Start;
            EncryptionType = EncryptionType.None;
            SequenceNo = 0;
        }

        /// <summary>
        /// Gets the unpacking status of the packet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FrameStatus Unpack(byte[] packet)
        {
            // Six bytes is the smallest frame: two bytes of identifier, two of control parameters
            // and two of CRC, with no sender id and no payload.
            if(packet.Length < 6)
            {
                return FrameStatus.PacketCorrupt;
            }

            // Now verify the packet. -2 for the CRC.
            ushort frameCrcValue = BitConverter.ToUInt16(packet, packet.Length-2);
            // The CRC covers every byte before the trailing two and is read little endian by
            // BitConverter, so it must be checked before any header field is trusted.
            ushort calculatedCrcValue = V41Crc.Calculate(packet, 0, packet.Length-2);
            
            if(frameCrcValue != calculatedCrcValue)
            {
                return FrameStatus.CrcMismatch;
            }
            
            // Common control parameters. These parameter are valid irrespective of the frame type.
            var frameIdentifier = BitConverter.ToUInt16(packet, 0);
            // Bit 14 of the little-endian identifier marks the protocol; bit 15 is the frame type
            // and the low 14 bits are the length.
            var isEspFrame = ((frameIdentifier & 0x4000) > 0);
            
            if(!isEspFrame)
            {
                return FrameStatus.ProtocolMismatch;
            }
            
            // The length counts the whole packet including identifier and CRC, so it is at most
            // 16383; for example an identifier of 0x400A means a 10-byte frame.
            var packetLength = frameIdentifier & 0x3FFF;
            
            if(packetLength != packet.Length)
            {
                return FrameStatus.LengthMismatch;
            }     
            
            // Only the field set for this frame type is overwritten below; the others keep their
            // constructor defaults or any earlier values from this instance.
            FrameType = ((frameIdentifier & 0x8000) == 0) ? FrameType.Normal : FrameType.Extended;
            
            var controlParameters1 = packet[2];
            // The low 3 bits give the encryption type and bit 3 flags a sender id.
            EncryptionType = Helper.ToEncryptionType(controlParameters1 & 0x7);
            var isSenderIdPresent = ((controlParameters1 & 0x8) > 0);
            
            var controlParameters2 = packet[3];
            
            // Common control parameters which are changed subtly between Normal frame and Session frames.
            if(FrameType == FrameType.Normal)
            {
                FrameClass = Helper.ToEspClass(controlParameters2 & 0xF);
                DataFragment = ((controlParameters2 & 0x10) > 0) ? DataFragment.Multiple : DataFragment.Single;
                SessionMode = ((controlParameters2 & 0x20) > 0) ? SessionMode.Ack : SessionMode.Unack;
            }
            else
            {
                // Session frames carry a sequence number from 0 to 63 instead of class, fragment
                // and ack bits.
                SequenceNo = (controlParameters2 & 0x3F); // lower 6 bits of the control parameter is the sequence nummber for the payload.
                SessionStatus = Helper.ToSessionStatus((controlParameters2 & 0xC0) >> 6); // upper 2 bits of the control parameter indicate the session status.
            }
            
            // Optional fields and packet length computations.
            // Optional Sender Id.
            var senderIdLen = 0;
            
            if(isSenderIdPresent)
            { 
                // With a sender id present, byte 4 is its length, so the minimum grows to seven
                // bytes.
                if(packet.Length < 7)
                {
                    return FrameStatus.PacketCorrupt;
                }
                
                senderIdLen = packet[4]; // Length of the Sender Id at offset 4. Sender id comes right after the control parameters if present.
                
                if(senderIdLen != 0)
                {
                    // For example a length of 8 needs at least 15 bytes: five header bytes, eight
                    // of id, two of CRC.
                    if(packet.Length < (7 + senderIdLen))
                    {
                        return FrameStatus.PacketCorrupt;
                    }
                    
                    // A zero length leaves SenderId at its previous value rather than clearing it.
                    SenderId = new ArraySegment<byte>(packet, 5, senderIdLen);
                }
            }
            
            // Payload starts after the control bytes, and after the length byte and sender id when
            // present.
            var dataPayloadStart = isSenderIdPresent ? (5 + senderIdLen) : 4;
            var dataPayloadLen =  packet.Length - dataPayloadStart - 2; // CRC is the last 2 bytes of the packet.
            
            if(dataPayloadLen != 0)
            {
                // The segment shares the packet array, so the caller must not reuse that buffer
                // while the frame is in use; an empty payload leaves PayLoad unchanged.
                PayLoad = new ArraySegment<byte>(packet, dataPayloadStart, dataPayloadLen);
            }

            // Finally validate the packet.
            if(FrameType == FrameType.Normal)
            {
                // Normal status notification packet should contain exactly 1 byte as payload.
                // The payload in that case is io status code.
                if(FrameClass == FrameClass.StatusNotification && dataPayloadLen != 1)
                {
                    // A status notification must carry exactly one byte so that GetEspStatus can
                    // read it.
                    return FrameStatus.PacketCorrupt;
                }
            }

            return FrameStatus.Success; // Successfully unpacked.
        }

        /// <summary>
        /// Gets the Esp status code contained in a normal status notification frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EspStatus GetEspStatus()
        {
            if(FrameType != FrameType.Normal || FrameClass != FrameClass.StatusNotification)
            {
                // Only a normal status notification is checked by Unpack to hold exactly one
                // payload byte.
                throw new InvalidOperationException("Status can be extracted only if it is a normal status notification frame.");
            }

            // The status (handle it) if it is a status notification packet.
            return Spark.Protocols.Esp.Helper.ToEspStatus(PayLoad.Array[PayLoad.Offset]);
        }
    }
}
