/*
 * Builds outgoing parameter buffers. Each builder allocates one array holding a header followed by
 * room for the data, writes the header, and returns a segment over only the data part. Callers
 * fill that segment from position 0 and then send the whole underlying array. Get and set headers
 * are 5 bytes and data headers are 6 bytes, with id and length stored low byte first. The GetId,
 * GetSubId and GetStatusCode extensions read those header bytes back from a finished array.
 */
using System;
using System.Runtime.CompilerServices;

namespace Spark.Protocols.Esp
{

    /// <summary>
    /// Parameter sent in the Esp.
    /// </summary>
    /// <remarks>When sending a get or set parameter 5 bytes are added before the byte data of the parameter: 2 bytes of
    /// id, 1 byte of SubId, 2 bytes of data length. A data parameter adds 1 byte of status after the SubId.</remarks>
    public static class SendParameter
    {
        /// <summary>
        /// NewGet and NewSet produce identical bytes; for id 0x17, sub-id 2 and 8 data bytes the
        /// header is 17 00 02 08 00.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ArraySegment<byte> NewGet(ushort aId, byte aSubId, int aDataLength)
        {
            var param = new byte[aDataLength + 5];            
            WriteAbove65535Aware(param, aId, aSubId, aDataLength);
            return new ArraySegment<byte>(param, 5, aDataLength);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ArraySegment<byte> NewSet(ushort aId, byte aSubId, int aDataLength)
        {
            var param = new byte[aDataLength + 5];            
            WriteAbove65535Aware(param, aId, aSubId, aDataLength);
            return new ArraySegment<byte>(param, 5, aDataLength);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ArraySegment<byte> NewData(ushort aId, byte aSubId, byte aStatusCode, int aDataLength)
        {
            var param = new byte[aDataLength + 6];            
            WriteBelow65535Aware(param, aId, aSubId, aStatusCode, aDataLength);
            return new ArraySegment<byte>(param, 6, aDataLength);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] NewAck(byte aStatusCode)
        {
            return new[] { aStatusCode };            
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        static byte[] WriteAbove65535Aware(byte[] aData, ushort aId, byte aSubId, int aLength)
        {
            aData[0] = unchecked((byte)aId);
            aData[1] = unchecked((byte)(aId >> 8));            
            aData[2] = aSubId;

            // Lengths of 65535 or more are written as the marker FF FF instead of their value,
            // while 300 is written as 2C 01.
            if(aLength < 65535)
            {
                aData[3] = unchecked((byte)aLength);
                aData[4] = unchecked((byte)(aLength >> 8));
            }
            else
            {
                aData[3] = 0xFF;
                aData[4] = 0xFF;
            }

            return aData;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        static byte[] WriteBelow65535Aware(byte[] aData, ushort aId, byte aSubId, byte aStatus, int aLength)
        {
            aData[0] = unchecked((byte)aId);
            aData[1] = unchecked((byte)(aId >> 8));            
            aData[2] = aSubId;
            aData[3] = aStatus;
            // No marker here: only the low 16 bits of the length are written.
            aData[4] = unchecked((byte)aLength);
            aData[5] = unchecked((byte)(aLength >> 8));
            return aData;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ushort GetId(this byte[] aSendParameter)
        {
            return unchecked((ushort)(aSendParameter[0] | aSendParameter[1] << 8));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte GetSubId(this byte[] aSendParameter)
        {
            return aSendParameter[2];
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte GetStatusCode(this byte[] aSendParameter)
        {
            // Byte 3 is the status only in an array built by NewData; in a get or set array it is
            // the low byte of the data length.
            return aSendParameter[3];
        }
        
    }
}
