// Stand-in for a DLMS/COSEM meter: a small responder on 127.0.0.1 that answers, over the TCP
// wrapper or HDLC frames over TCP, the handshake (SNRM/UA, AARQ/AARE with no, low and high level
// authentication, the HLS reply ACTION), GET and SET of the objects in Objects (with block
// transfer), RLRQ and DISC, one connection after another. Passwords, keys and objects come from
// its user: the DLMSMeter program (its data file) or the tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;

namespace DLMSMeter
{
    public sealed class MeterResponder : IDisposable
    {
        private readonly TcpListener listener;
        private readonly Thread thread;
        private readonly bool hdlc;
        private readonly byte[] key;
        private Stream stream;

        private bool associated;
        private byte[] serverChallenge;
        private byte[] clientChallenge;
        private byte[] pendingGet;
        private uint pendingGetBlock;
        private MemoryStream pendingSet;
        private string pendingSetKey;
        private byte[] serverAddress;
        private byte clientAddress;
        private int wrapperClient;
        private int sendCount;
        private int receiveCount;

        /// <summary>The low level passwords accepted (the one given first).</summary>
        public readonly List<byte[]> Passwords = new List<byte[]>();
        /// <summary>The high level keys by client address (each access level has its own); the constructor's key for the others.</summary>
        public readonly Dictionary<int, byte[]> Keys = new Dictionary<int, byte[]>();
        /// <summary>Encoded values by "class/a.b.c.d.e.f/attribute".</summary>
        public readonly Dictionary<string, byte[]> Objects = new Dictionary<string, byte[]>();
        /// <summary>Every APDU received, LLC header removed.</summary>
        public readonly List<byte[]> Requests = new List<byte[]>();
        public int MaxPduSize = 1024;
        public int GetBlockSize = 1024;
        public int HdlcInfoLength = 128;
        /// <summary>Where each request and its answer are written, one line each (none when null).</summary>
        public TextWriter Log;

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        /// <summary>Listens on aPort of 127.0.0.1, or on a free port when 0.</summary>
        public MeterResponder(bool aHdlc, byte[] aPassword, byte[] aKey, int aPort = 0)
        {
            hdlc = aHdlc;
            Passwords.Add(aPassword);
            key = aKey;
            listener = new TcpListener(IPAddress.Loopback, aPort);
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            listener.Stop();
            if (stream != null) stream.Dispose();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }           // stopped
                try
                {
                    using (client)
                    {
                        stream = client.GetStream();
                        associated = false;
                        while (hdlc ? ServeHdlcFrame() : ServeWrapperFrame()) { }
                    }
                }
                catch (Exception) { }                   // the client closed the connection
            }
        }

        #region Framing

        private byte[] ReadExact(int aCount)
        {
            byte[] buffer = new byte[aCount];
            for (int done = 0; done < aCount;)
            {
                int read = stream.Read(buffer, done, aCount - done);
                if (read == 0) throw new EndOfStreamException();
                done += read;
            }
            return buffer;
        }

        private bool ServeWrapperFrame()
        {
            byte[] header = ReadExact(8);
            wrapperClient = (header[2] << 8) | header[3];
            byte[] apdu = ReadExact((header[6] << 8) | header[7]);
            byte[] response = Process(apdu);
            byte[] frame = new byte[] { 0, 1, header[4], header[5], header[2], header[3], (byte)(response.Length >> 8), (byte)response.Length };
            stream.Write(frame.Concat(response).ToArray(), 0, 8 + response.Length);
            return true;
        }

        private bool ServeHdlcFrame()
        {
            byte control; bool segmented; byte[] info;
            ReadHdlcFrame(out control, out segmented, out info);
            if (control == 0x93)                        // SNRM
            {
                byte l = (byte)HdlcInfoLength;
                // The UA answer is fixed apart from the two information lengths taken from
                // HdlcInfoLength, whatever the SNRM proposes. A meter following the HDLC profile
                // negotiates these parameters from the client's proposal.
                WriteHdlcFrame(0x73, new byte[] { 0x81, 0x80, 0x12, 0x05, 0x01, l, 0x06, 0x01, l, 0x07, 0x04, 0, 0, 0, 1, 0x08, 0x04, 0, 0, 0, 1 }, false);
                sendCount = receiveCount = 0;
            }
            else if (control == 0x53)                   // DISC
            {
                WriteHdlcFrame(0x73, new byte[0], false);
                associated = false;
            }
            else if ((control & 0x01) == 0)             // I-frame, maybe the first of several
            {
                MemoryStream request = new MemoryStream();
                while (true)
                {
                    receiveCount++;
                    request.Write(info, 0, info.Length);
                    if (!segmented) break;
                    WriteHdlcFrame((byte)(((receiveCount & 7) << 5) | 0x11), new byte[0], false);
                    ReadHdlcFrame(out control, out segmented, out info);
                }
                byte[] response = new byte[] { 0xE6, 0xE7, 0x00 }.Concat(Process(request.ToArray().Skip(3).ToArray())).ToArray();
                for (int offset = 0; offset < response.Length; offset += HdlcInfoLength)
                {
                    int count = Math.Min(HdlcInfoLength, response.Length - offset);
                    bool more = offset + count < response.Length;
                    WriteHdlcFrame((byte)(((receiveCount & 7) << 5) | 0x10 | ((sendCount++ & 7) << 1)), response.Skip(offset).Take(count).ToArray(), more);
                    if (more) ReadHdlcFrame(out control, out segmented, out info);   // RR
                }
            }
            return true;
        }

        private void ReadHdlcFrame(out byte aControl, out bool aSegmented, out byte[] aInfo)
        {
            byte b;
            do { b = ReadExact(1)[0]; } while (b == 0x7E);
            byte[] format = { b, ReadExact(1)[0] };
            int length = ((format[0] & 0x07) << 8) | format[1];
            byte[] frame = format.Concat(ReadExact(length - 1)).ToArray();
            // Only the closing frame check sequence is verified. The header check sequence before
            // the information field is skipped unchecked, whereas a meter following the HDLC
            // profile also rejects a frame whose header check fails.
            if (Fcs16(frame, length - 2) != (frame[length - 2] | (frame[length - 1] << 8)))
                throw new InvalidDataException("FCS");
            int index = 2;
            int start = index;
            while ((frame[index++] & 0x01) == 0) { }
            serverAddress = frame.Skip(start).Take(index - start).ToArray();
            clientAddress = frame[index++];
            aControl = frame[index++];
            aSegmented = (format[0] & 0x08) != 0;
            aInfo = length - 2 > index + 2 ? frame.Skip(index + 2).Take(length - 4 - index).ToArray() : new byte[0];
        }

        private void WriteHdlcFrame(byte aControl, byte[] aInfo, bool aSegmented)
        {
            List<byte> frame = new List<byte> { 0, 0, clientAddress };
            frame.AddRange(serverAddress);
            frame.Add(aControl);
            int length = frame.Count + (aInfo.Length > 0 ? 2 + aInfo.Length : 0) + 2;
            frame[0] = (byte)(0xA0 | (aSegmented ? 0x08 : 0) | (length >> 8));
            frame[1] = (byte)length;
            if (aInfo.Length > 0)
            {
                ushort hcs = Fcs16(frame.ToArray(), frame.Count);
                frame.Add((byte)hcs); frame.Add((byte)(hcs >> 8));
                frame.AddRange(aInfo);
            }
            ushort fcs = Fcs16(frame.ToArray(), frame.Count);
            frame.Add((byte)fcs); frame.Add((byte)(fcs >> 8));
            byte[] bytes = new byte[] { 0x7E }.Concat(frame).Concat(new byte[] { 0x7E }).ToArray();
            stream.Write(bytes, 0, bytes.Length);
        }

        private static ushort Fcs16(byte[] aData, int aCount)
        {
            ushort fcs = 0xFFFF;
            for (int i = 0; i < aCount; i++)
            {
                fcs ^= aData[i];
                for (int bit = 0; bit < 8; bit++)
                    fcs = (ushort)((fcs & 1) != 0 ? (fcs >> 1) ^ 0x8408 : fcs >> 1);
            }
            return (ushort)~fcs;
        }

        #endregion

        #region COSEM

        private byte[] Process(byte[] aApdu)
        {
            Requests.Add(aApdu);
            byte[] response = Answer(aApdu);
            if (Log != null)
                Log.WriteLine("{0:HH:mm:ss} {1} -> {2}", DateTime.Now, Describe(aApdu), Describe(response));
            return response;
        }

        private static string Describe(byte[] aApdu)
        {
            string text = BitConverter.ToString(aApdu.Take(16).ToArray()).Replace("-", "");
            return aApdu.Length > 16 ? text + "... (" + aApdu.Length + " bytes)" : text;
        }

        private byte[] Answer(byte[] aApdu)
        {
            switch (aApdu[0])
            {
                case 0x60: return Associate(aApdu);
                case 0x62:
                    associated = false;
                    return new byte[] { 0x63, 0x03, 0x80, 0x01, 0x00 };
                case 0xC0: return Get(aApdu);
                case 0xC1: return Set(aApdu);
                case 0xC3: return ReplyToHls(aApdu);
                default: return new byte[] { 0xD8, 0x01, 0x01 };   // exception response
            }
        }

        private byte[] Associate(byte[] aApdu)
        {
            byte mechanism = 0;
            byte[] secret = new byte[0];
            for (int index = 2; index < aApdu.Length;)
            {
                byte tag = aApdu[index];
                int length = aApdu[index + 1];
                if (tag == 0x8B) mechanism = aApdu[index + 1 + length];
                if (tag == 0xAC) secret = aApdu.Skip(index + 4).Take(aApdu[index + 3]).ToArray();
                index += 2 + length;
            }

            byte result = 0, diagnostic = 0;
            List<byte> extra = new List<byte>();
            serverChallenge = null;
            if (mechanism == 1 && !Passwords.Any(p => secret.SequenceEqual(p)))
            {
                result = 1; diagnostic = 13;            // rejected: authentication failure
            }
            else if (mechanism == 2)
            {
                clientChallenge = secret;
                serverChallenge = new byte[16];
                new Random().NextBytes(serverChallenge);
                diagnostic = 14;                        // authentication required (HLS pending)
                extra.AddRange(new byte[] { 0x88, 0x02, 0x07, 0x80, 0x89, 0x07, 0x60, 0x85, 0x74, 0x05, 0x08, 0x02, 0x02, 0xAA, 0x12, 0x80, 0x10 });
                extra.AddRange(serverChallenge);
            }
            associated = result == 0 && mechanism != 2;

            List<byte> aare = new List<byte> { 0xA1, 0x09, 0x06, 0x07, 0x60, 0x85, 0x74, 0x05, 0x08, 0x01, 0x01,
                0xA2, 0x03, 0x02, 0x01, result, 0xA3, 0x05, 0xA1, 0x03, 0x02, 0x01, diagnostic };
            aare.AddRange(extra);
            aare.AddRange(new byte[] { 0xBE, 0x10, 0x04, 0x0E, 0x08, 0x00, 0x06, 0x5F, 0x1F, 0x04, 0x00, 0x00, 0x1D, 0x1F,
                (byte)(MaxPduSize >> 8), (byte)MaxPduSize, 0x00, 0x07 });
            return new byte[] { 0x61, (byte)aare.Count }.Concat(aare).ToArray();
        }

        private byte[] ReplyToHls(byte[] aApdu)
        {
            // Every ACTION request is treated as the HLS reply without reading the class, object
            // or method it names. A meter runs the method the request names.
            byte invoke = aApdu[2];
            byte[] proof = aApdu.Skip(15).Take(aApdu[14]).ToArray();
            byte[] clientKey;
            if (!Keys.TryGetValue(hdlc ? clientAddress >> 1 : wrapperClient, out clientKey))
                clientKey = key;
            if (serverChallenge == null || clientKey.Length != 16 || !proof.SequenceEqual(Encrypt(clientKey, serverChallenge)))
                return new byte[] { 0xC7, 0x01, invoke, 0xFA, 0x00 };     // other reason
            associated = true;
            return new byte[] { 0xC7, 0x01, invoke, 0x00, 0x01, 0x00, 0x09, 0x10 }.Concat(Encrypt(clientKey, clientChallenge)).ToArray();
        }

        private static byte[] Encrypt(byte[] aKey, byte[] aBlock)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = aKey;
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.None;
                return aes.CreateEncryptor().TransformFinalBlock(aBlock, 0, 16);
            }
        }

        private static string ObjectKey(byte[] aApdu)
        {
            return ((aApdu[3] << 8) | aApdu[4]) + "/" + string.Join(".", aApdu.Skip(5).Take(6)) + "/" + aApdu[11];
        }

        private byte[] Get(byte[] aApdu)
        {
            byte invoke = aApdu[2];
            if (aApdu[1] == 0x02)                       // next block
                return GetBlock(invoke);
            byte[] value;
            if (!associated)
                return new byte[] { 0xC4, 0x01, invoke, 0x01, 0x03 };    // read-write denied
            if (!Objects.TryGetValue(ObjectKey(aApdu), out value))
                return new byte[] { 0xC4, 0x01, invoke, 0x01, 0x04 };    // object undefined
            if (value.Length <= GetBlockSize)
                return new byte[] { 0xC4, 0x01, invoke, 0x00 }.Concat(value).ToArray();
            pendingGet = value;
            pendingGetBlock = 0;
            return GetBlock(invoke);
        }

        private byte[] GetBlock(byte invoke)
        {
            int offset = (int)pendingGetBlock * GetBlockSize;
            int count = Math.Min(GetBlockSize, pendingGet.Length - offset);
            pendingGetBlock++;
            bool last = offset + count == pendingGet.Length;
            return new byte[] { 0xC4, 0x02, invoke, (byte)(last ? 1 : 0) }.Concat(BigEndian(pendingGetBlock)).Concat(new byte[] { 0x00 })
                .Concat(BerLength(count)).Concat(pendingGet.Skip(offset).Take(count)).ToArray();
        }

        private byte[] Set(byte[] aApdu)
        {
            byte invoke = aApdu[2];
            if (!associated)
                return new byte[] { 0xC5, 0x01, invoke, 0x03 };
            if (aApdu[1] == 0x01)
            {
                // Once associated, any attribute can be written at any access level, including one
                // not yet in Objects, which this creates. A meter checks each attribute's access
                // rights for the current association and answers an undefined object with an
                // error.
                Objects[ObjectKey(aApdu)] = aApdu.Skip(13).ToArray();
                return new byte[] { 0xC5, 0x01, invoke, 0x00 };
            }
            int index = 3;
            if (aApdu[1] == 0x02)                       // with first datablock
            {
                pendingSetKey = ObjectKey(aApdu);
                pendingSet = new MemoryStream();
                index = 13;
            }
            bool last = aApdu[index++] != 0;
            byte[] block = aApdu.Skip(index).Take(4).ToArray();
            index += 4;
            int length = aApdu[index++];
            if (length == 0x81) length = aApdu[index++];
            else if (length == 0x82) { length = (aApdu[index] << 8) | aApdu[index + 1]; index += 2; }
            pendingSet.Write(aApdu, index, length);
            if (!last)
                return new byte[] { 0xC5, 0x02, invoke }.Concat(block).ToArray();
            Objects[pendingSetKey] = pendingSet.ToArray();
            return new byte[] { 0xC5, 0x03, invoke, 0x00 }.Concat(block).ToArray();
        }

        private static byte[] BigEndian(uint aValue)
        {
            return new byte[] { (byte)(aValue >> 24), (byte)(aValue >> 16), (byte)(aValue >> 8), (byte)aValue };
        }

        private static byte[] BerLength(int aLength)
        {
            if (aLength < 128) return new byte[] { (byte)aLength };
            if (aLength < 256) return new byte[] { 0x81, (byte)aLength };
            return new byte[] { 0x82, (byte)(aLength >> 8), (byte)aLength };
        }

        #endregion
    }
}
