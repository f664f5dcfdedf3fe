/*
 * Builds DLMS request APDUs byte by byte into the Cosem output buffer, carries them over either
 * HDLC frames or the 8-byte TCP wrapper header, and hands each reply to Cosem for decoding. Every
 * public request starts with StartApdu, writes through Put and its helpers, then calls Transact,
 * which repeats SendReceive and cosem_Process while Cosem reports a pending block. The HDLC path
 * keeps link state in fields: send and receive sequence counters and negotiated information-field
 * sizes, which sendSNRM resets, and the addresses written by SetHdlcAddresses. initClient sets the
 * timeouts that every read uses, so it runs before any exchange. Over HDLC, sendSNRM opens the
 * link before sendAARQ.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using Spark.Connections;
using static DLMS.DataStructure;

namespace DLMS
{
    /// <summary>
    /// DLMS/COSEM client over a Spark connection. The link is HDLC (IEC 62056-46: SNRM/UA, I and
    /// RR frames with segmentation, DISC) or the TCP wrapper (IEC 62056-47), as the connection
    /// type says. On top of it: association (AARQ/AARE, RLRQ/RLRE) and the GET, SET and ACTION
    /// requests of logical name referencing. Requests are built in the Cosem buffers and the
    /// responses are decoded by Cosem, block transfer included.
    /// </summary>
    public class DLMSClient
    {
        /// <summary>
        /// Written after the request tag and type of every GET, SET and ACTION, and copied into
        /// Cosem's curInvokeID by PutDescriptor.
        /// </summary>
        private const byte INVOKE_ID_AND_PRIORITY = 0xC1;   //High priority, confirmed, invoke id 1
        private const byte HDLC_FLAG = 0x7E;
        private const byte HDLC_SNRM = 0x93;
        private const byte HDLC_DISC = 0x53;
        private const byte HDLC_UA = 0x63;                  //Without the final bit
        private const byte HDLC_DM = 0x0F;                  //Without the final bit
        /// <summary>
        /// Poll/final bit; replies are compared with it masked off, so UA and DM match whether or
        /// not the meter sets it.
        /// </summary>
        private const byte HDLC_FINAL = 0x10;
        /// <summary>
        /// Information field limit in both directions until an SNRM reply negotiates other values;
        /// sendSNRM restores it before each negotiation.
        /// </summary>
        private const ushort HDLC_DEFAULT_INFO_LENGTH = 128;

        /// <summary>
        /// Shared by all methods: its cosemOutBuf and write_index are the APDU under construction,
        /// and its cur* fields tell cosem_Process what the reply answers.
        /// </summary>
        private Cosem objCosem;
        private IConnection objIConnection;
        private SupportedProperties objSupportedProperties;
        /// <summary>
        /// Fixed at construction; IsTCPWrapper reads it to choose between HDLC framing and the
        /// wrapper header.
        /// </summary>
        private ConnectionTypeDLMS ConnectionType;
        /// <summary>
        /// Stays null unless IsLogData is set, and Log then does nothing.
        /// </summary>
        private CommunicationLog objCommunicationLog;

        /// <summary>
        /// ResponseTimeOut bounds the wait for the opening flag of a reply; FrameTimeOut bounds the
        /// wait for the rest of a frame or a wrapper body.
        /// </summary>
        private ushort ResponseTimeOut;
        private ushort FrameTimeOut;

        //HDLC link
        private byte[] hdlcServerAddress = { 0x03 };
        /// <summary>
        /// Kept already shifted, with its low bit set, in the form SetHdlcAddresses writes it.
        /// </summary>
        private byte hdlcClientAddress = 0x21;
        /// <summary>
        /// HDLC N(S) and N(R) counters, modulo 8, reset to zero by sendSNRM.
        /// </summary>
        private byte sendSeq;
        private byte recvSeq;
        /// <summary>
        /// maxInfoTx caps each outgoing segment in HdlcExchange. maxInfoRx is set from the meter's
        /// 05 parameter, and maxInfoTx from its 06 parameter.
        /// </summary>
        private ushort maxInfoTx = HDLC_DEFAULT_INFO_LENGTH;
        private ushort maxInfoRx = HDLC_DEFAULT_INFO_LENGTH;

        //TCP wrapper
        private ushort wrapperClientPort = DLMSClassConstants.PUBLIC_CLIENT_ID;
        /// <summary>
        /// Written into bytes 2–5 of every wrapper header; only the client port can be changed,
        /// through setClientIdForTCPCommsProfile.
        /// </summary>
        private ushort wrapperServerPort = DLMSClassConstants.SERVER_ID;

        /// <summary>
        /// Bytes from setBigStringTransactionStr. The next EncodeSetValue uses them once, then sets
        /// this field back to null.
        /// </summary>
        private byte[] bigStringData;
        /// <summary>
        /// Starts empty, so getHeaderDataOnly has something to clone before any setDataInitial.
        /// </summary>
        private byte[] headerData = new byte[0];

        /// <summary>
        /// Builds only the Cosem encoder with default properties. No connection or log is stored.
        /// </summary>
        public DLMSClient()
        {
            objSupportedProperties = new SupportedProperties();
            ConnectionType = objSupportedProperties.ConnectionType;
            objCosem = new Cosem();
            objCosem.SetSupportedProperties(objSupportedProperties);
        }

        /// <summary>
        /// Cosem also receives the connection and its type. The log file opens only when IsLogData
        /// is set.
        /// </summary>
        public DLMSClient(IConnection aObjIConnection, SupportedProperties aSupportedProperties)
        {
            objIConnection = aObjIConnection;
            objSupportedProperties = aSupportedProperties;
            ConnectionType = aSupportedProperties.ConnectionType;
            objCosem = new Cosem(aObjIConnection, ConnectionType);
            objCosem.SetSupportedProperties(aSupportedProperties);
            if (aSupportedProperties.IsLogData)
                objCommunicationLog = new CommunicationLog(aSupportedProperties.CommLogFileName, true);
        }

        /// <summary>
        /// Sizes the buffers and resets the association. Values given to SET and ACTION are taken
        /// high byte first.
        /// </summary>
        public byte initClient(ushort aResponseTimeOut, ushort aFrameTimeOut, ushort aHdlcBufSize, uint aCosemBufSize)
        {
            // Response and frame timeouts are in milliseconds, as ReadBytes uses them.
            ResponseTimeOut = aResponseTimeOut;
            FrameTimeOut = aFrameTimeOut;
            objCosem.initClient(aHdlcBufSize, aCosemBufSize);
            objCosem.ResetCosemBufSize();
            objCosem.FEndian = DLMSClassConstants.BIG_END;
            // The SET size is clamped to ushort. For example, a Cosem buffer of 100000 gives
            // 65535. setData derives its block size from this value.
            objCosem.nego_MAX_APDU_SIZE_SEND = (ushort)Math.Min(aCosemBufSize, ushort.MaxValue);
            // Stays DISCONNECTED until sendSNRM, sendAARQ or setClientIdForTCPCommsProfile changes
            // it.
            objCosem.connState = DLMSClassConstants.DISCONNECTED;
            return (byte)Errors.OK;
        }

        public ObisCode ConvertStrToOBISCode(string aOBISStr)
        {
            return Utility.ConvertStrToOBISCode(aOBISStr);
        }

        public void setClientIdForTCPCommsProfile(byte aClientId)
        {
            wrapperClientPort = aClientId;
            // The wrapper has no link-opening step, so choosing the client id is what marks the
            // client CONNECTED.
            objCosem.connState = DLMSClassConstants.CONNECTED;
        }

        #region Association

        /// <summary>
        /// Opens the HDLC link. Returns SNRM_FAIL when the meter answers anything but UA.
        /// </summary>
        public byte sendSNRM(byte aAddrSize, byte aClientId, ushort aServerId, ushort aDevAddr, bool aNegoParams, byte aWindowRx, byte aWindowTx, ushort aInfoRx, ushort aInfoTx)
        {
            byte control;
            bool segmented;
            byte[] info = null;
            byte[] reply;

            // The addresses must be set first, because BuildHdlcFrame reads them.
            SetHdlcAddresses(aAddrSize, aClientId, aServerId, aDevAddr);
            // A new link always restarts both sequence counters and the information sizes, whether
            // or not parameters are negotiated.
            sendSeq = 0;
            recvSeq = 0;
            maxInfoTx = HDLC_DEFAULT_INFO_LENGTH;
            maxInfoRx = HDLC_DEFAULT_INFO_LENGTH;

            if (aNegoParams)
            {
                // Format id 81, group id 80, then a group length of 0x14 = 20 bytes: two 2-byte
                // information lengths (aInfoTx under 05, aInfoRx under 06) and two 4-byte window
                // sizes (07, 08), with each window in its low byte only.
                info = new byte[] { 0x81, 0x80, 0x14,
                    0x05, 0x02, (byte)(aInfoTx >> 8), (byte)aInfoTx,
                    0x06, 0x02, (byte)(aInfoRx >> 8), (byte)aInfoRx,
                    0x07, 0x04, 0x00, 0x00, 0x00, aWindowTx,
                    0x08, 0x04, 0x00, 0x00, 0x00, aWindowRx };
            }

            byte ret = HdlcSendFrame(BuildHdlcFrame(HDLC_SNRM, info, 0, info == null ? 0 : info.Length, false), out control, out segmented, out reply);
            // A timeout passes through unchanged, so the caller can tell a silent meter from a
            // refusal. Any other error, or a control other than UA, becomes SNRM_FAIL.
            if (ret == (byte)Errors.HDLC_TIMEOUT)
                return ret;
            if (ret != (byte)Errors.OK || (control & ~HDLC_FINAL) != HDLC_UA)
                return (byte)Errors.SNRM_FAIL;

            //Negotiated parameters, seen from the meter: 05 = what it sends, 06 = what it receives
            int index = 3;
            while (reply != null && index + 1 < reply.Length)
            {
                byte id = reply[index++];
                int length = reply[index++];
                uint value = 0;
                for (int i = 0; i < length; i++)
                    value = (value << 8) | reply[index++];
                // What the meter sends becomes the client's receive limit, and what the meter
                // receives becomes the client's send limit.
                if (id == 0x05)
                    maxInfoRx = (ushort)value;
                else if (id == 0x06)
                    maxInfoTx = (ushort)value;
            }

            objCosem.connState = DLMSClassConstants.CONNECTED;
            return (byte)Errors.OK;
        }

        /// <summary>
        /// Closes the HDLC link; UA and DM both end it. The TCP wrapper has no link to close.
        /// </summary>
        public byte sendDISC(byte aAddrSize, byte aClientId, ushort aServerId, ushort aDevAddr)
        {
            byte control;
            bool segmented;
            byte[] reply;

            // The state is marked disconnected before anything is sent, so it stays disconnected
            // even when the DISC times out or fails.
            objCosem.connState = DLMSClassConstants.DISCONNECTED;
            if (IsTCPWrapper())
                return (byte)Errors.OK;

            SetHdlcAddresses(aAddrSize, aClientId, aServerId, aDevAddr);
            byte ret = HdlcSendFrame(BuildHdlcFrame(HDLC_DISC, null, 0, 0, false), out control, out segmented, out reply);
            // Timeouts and frame errors are returned as they are. Only a valid reply is checked
            // for UA or DM.
            if (ret != (byte)Errors.OK)
                return ret;
            if ((control & ~HDLC_FINAL) == HDLC_UA || (control & ~HDLC_FINAL) == HDLC_DM)
                return (byte)Errors.OK;
            return DLMSClassConstants.UNKNOWN_FRAME;
        }

        /// <summary>
        /// AARQ for logical name referencing. With authentication the password (low level) or the
        /// client-to-server challenge (high level) goes in the calling authentication value.
        /// </summary>
        public byte sendAARQ(byte aAppContext, byte aAuthMech, byte[] aPassword, byte aPasswordLen, uint aConformance, ushort aMaxApduSize)
        {
            StartApdu();
            Put(0x60);
            // The one-byte length after the AARQ tag is written as 0 here and patched at the end,
            // once the body size is known. The body must therefore stay within 255 bytes.
            int lengthIndex = objCosem.write_index;
            Put(0x00);

            // Application context name; only its last byte, aAppContext, varies.
            Put(0xA1); Put(0x09); Put(0x06); Put(0x07);
            Put(0x60); Put(0x85); Put(0x74); Put(0x05); Put(0x08); Put(0x01); Put(aAppContext);

            // The authentication elements are sent only above the lowest level.
            if (aAuthMech != DLMSClassConstants.LOWEST_LEVEL_AUTH_MECH)
            {
                Put(0x8A); Put(0x02); Put(0x07); Put(0x80);
                Put(0x8B); Put(0x07);
                Put(0x60); Put(0x85); Put(0x74); Put(0x05); Put(0x08); Put(0x02); Put(aAuthMech);
                // The outer length is aPasswordLen + 2, covering the inner tag and length bytes.
                // For example, an 8-byte password gives AC 0A 80 08 followed by the 8 bytes.
                // aPassword must hold at least aPasswordLen bytes.
                Put(0xAC); Put((byte)(aPasswordLen + 2)); Put(0x80); Put(aPasswordLen);
                for (int i = 0; i < aPasswordLen; i++)
                    Put(aPassword[i]);
            }

            //User information: InitiateRequest with conformance block and max receive PDU size
            Put(0xBE); Put(0x10); Put(0x04); Put(0x0E);
            Put(0x01); Put(0x00); Put(0x00); Put(0x00); Put(0x06);
            Put(0x5F); Put(0x1F); Put(0x04); Put(0x00);
            // Only the low 24 bits of aConformance are sent, high byte first.
            Put((byte)(aConformance >> 16)); Put((byte)(aConformance >> 8)); Put((byte)aConformance);
            Put((byte)(aMaxApduSize >> 8)); Put((byte)aMaxApduSize);

            objCosem.cosemOutBuf[lengthIndex] = (byte)(objCosem.write_index - lengthIndex - 1);
            // Context, mechanism and a cleared server challenge length are stored before Transact,
            // so they are in place when cosem_Process handles the AARE.
            objCosem.curContext = aAppContext;
            objCosem.curAuthMech = aAuthMech;
            objCosem.S_To_C_ChallengeLength = 0;
            objCosem.connState = DLMSClassConstants.CONNECTED;

            byte ret = Transact(objCosem.write_index);
            if (ret != (byte)Errors.OK)
                return ret;
            // A transport success alone is not enough; Cosem must have moved the state to
            // ASSOCIATED, otherwise the result is FAILURE.
            if (objCosem.connState != DLMSClassConstants.ASSOCIATED)
                return DLMSClassConstants.FAILURE;
            return (byte)Errors.OK;
        }

        /// <summary>
        /// Returns the length and the same array Cosem holds. sendAARQ resets the length to zero
        /// before each exchange.
        /// </summary>
        public void getS_To_C_Challenge(out int aLength, out byte[] aChallenge)
        {
            aLength = objCosem.S_To_C_ChallengeLength;
            aChallenge = objCosem.S_To_C_Challenge;
        }

        public void getC_To_S_Challenge(out int aLength, out byte[] aChallenge)
        {
            aLength = objCosem.C_To_S_ChallengeLength;
            aChallenge = objCosem.C_To_S_Challenge;
        }

        /// <summary>
        /// Releases the association; returns the release response reason (0 = normal).
        /// </summary>
        public byte sendRLRQ(int aReason)
        {
            StartApdu();
            // A release request with only the reason field; aReason is cut to one byte.
            Put(0x62); Put(0x03); Put(0x80); Put(0x01); Put((byte)aReason);
            byte ret = Transact(objCosem.write_index);
            if (ret == (byte)Errors.OK)
                objCosem.connState = DLMSClassConstants.CONNECTED;
            return ret;
        }

        #endregion

        #region GET, SET, ACTION

        /// <summary>
        /// GET of one attribute. Selector 1 (range) and 2 (entry) add selective access; any other
        /// selector reads the whole attribute. result holds 0 or the error.
        /// </summary>
        public DLMS_UNION getData(ObisCode aObis, ushort aBase, byte aClassId, byte aAttrId, SelAccessParams aSelParams)
        {
            DLMS_UNION dlmsUnion;

            StartApdu();
            // GET-Request-Normal. The class id goes out as two bytes with a zero high byte.
            // curAttrIndex is recorded for decoding the response.
            PutDescriptor(0xC0, 0x01, aClassId, aObis, aAttrId);
            objCosem.curAttrIndex = aAttrId;

            switch (aSelParams.selector)
            {
                // Access selection is present with selector 1, then a structure of four:
                // restricting object, from value, to value, and an array of the selected columns.
                // numSelValues is a one-byte count, and selectedValues needs that many entries.
                case 1:
                    RANGE_PARAMS range = aSelParams.obj7attr2Params.rangeParams;
                    Put(0x01); Put(0x01);
                    Put(0x02); Put(0x04);
                    PutCaptureObject(range.restrictingObject);
                    objCosem.cosem_EncodeVarValue(range.fromValue);
                    objCosem.cosem_EncodeVarValue(range.toValue);
                    Put(0x01); Put(range.numSelValues);
                    for (int i = 0; i < range.numSelValues; i++)
                        PutCaptureObject(range.selectedValues[i]);
                    break;
                // Selector 2: the entry numbers are double-long-unsigned (06) and the column
                // numbers are long-unsigned (12), all high byte first.
                case 2:
                    ENTRY_PARAMS entry = aSelParams.obj7attr2Params.entryParams;
                    Put(0x01); Put(0x02);
                    Put(0x02); Put(0x04);
                    Put(0x06); PutUInt32(entry.fromEntry);
                    Put(0x06); PutUInt32(entry.toEntry);
                    Put(0x12); Put((byte)(entry.fromValue >> 8)); Put((byte)entry.fromValue);
                    Put(0x12); Put((byte)(entry.toValue >> 8)); Put((byte)entry.toValue);
                    break;
                default:
                    // A zero byte means no selective access.
                    Put(0x00);
                    break;
            }

            byte ret = Transact(objCosem.write_index);
            if (ret == (byte)Errors.OK)
            {
                // On success the union is Cosem's decoded dlmsData, with result set to OK. On
                // failure only result carries meaning.
                dlmsUnion = objCosem.dlmsData;
                dlmsUnion.result = ret;
            }
            else
            {
                dlmsUnion = new DLMS_UNION();
                dlmsUnion.result = ret;
            }
            return dlmsUnion;
        }

        /// <summary>
        /// SET of one attribute; data larger than the meter's APDU size goes in blocks.
        /// </summary>
        public byte setData(DLMS_UNION aSetData, ObisCode aObis, ushort aBase, byte aClassId, byte aAttrId)
        {
            // The value is encoded first, because EncodeSetValue also writes cosemOutBuf from
            // index 0. It is copied out before StartApdu reuses the buffer.
            byte[] value = EncodeSetValue(aSetData, aObis, aClassId, aAttrId);
            // Fourteen bytes of the negotiated size are kept for the rest of the request. For
            // example, 512 leaves blocks of 498 data bytes.
            int maxBlock = objCosem.nego_MAX_APDU_SIZE_SEND - 14;

            StartApdu();
            if (value.Length <= maxBlock)
            {
                // Set-Request-Normal: the descriptor, a zero for no selective access, then the
                // encoded value.
                PutDescriptor(0xC1, 0x01, aClassId, aObis, aAttrId);
                Put(0x00);
                PutBytes(value, 0, value.Length);
                return Transact(objCosem.write_index);
            }

            //Set-Request-With-First-Datablock; Cosem sends the following blocks
            objCosem.cosemExtBuf = value;
            objCosem.totalSetData = (ushort)value.Length;
            objCosem.block_no = 1;
            objCosem.ext_index = (uint)maxBlock;
            PutDescriptor(0xC1, 0x02, aClassId, aObis, aAttrId);
            // No selective access, last-block flag false, block number 1, then the raw data
            // length. For example, 498 is encoded as 82 01 F2.
            Put(0x00);
            Put(0x00);
            PutUInt32(objCosem.block_no);
            PutLength(maxBlock);
            PutBytes(value, 0, maxBlock);
            return Transact(objCosem.write_index);
        }

        /// <summary>
        /// Encodes the SET value as setData would, without sending it; getHeaderDataOnly returns
        /// it.
        /// </summary>
        public byte setDataInitial(DLMS_UNION aSetData, ObisCode aObis, ushort aBase, byte aClassId, byte aAttrId)
        {
            // Nothing is sent, but cosemOutBuf is overwritten, and a pending big string is
            // consumed here just as setData would consume it.
            headerData = EncodeSetValue(aSetData, aObis, aClassId, aAttrId);
            return (byte)Errors.OK;
        }

        public void getHeaderDataOnly(ref byte[] aHeaderData)
        {
            // A clone, so the caller cannot change the stored bytes.
            aHeaderData = (byte[])headerData.Clone();
        }

        /// <summary>
        /// Hex text sent by the next SET instead of the union's value: as the parameter of a
        /// one-action script for a script table, as an octet string otherwise.
        /// </summary>
        public void setBigStringTransactionStr(string aHexString)
        {
            // Two hex digits per byte, so a trailing odd character is ignored. For example, "0A1B"
            // gives { 0x0A, 0x1B }. A non-hex pair throws FormatException.
            bigStringData = new byte[aHexString.Length / 2];
            for (int i = 0; i < bigStringData.Length; i++)
                bigStringData[i] = Convert.ToByte(aHexString.Substring(2 * i, 2), 16);
        }

        public byte executeAction(ACTION_UNION aActionData, ObisCode aObis, ushort aBase, byte aClassId, byte aMethodId)
        {
            StartApdu();
            objCosem.curMethIndex = aMethodId;
            PutDescriptor(0xC3, 0x01, aClassId, aObis, aMethodId);
            // Flags the method parameters as present. Cosem then encodes aActionData at
            // write_index, after the descriptor.
            Put(0x01);
            objCosem.cosem_EncodeActnData(aActionData);
            return Transact(objCosem.write_index);
        }

        #endregion

        #region APDU building

        private bool IsTCPWrapper()
        {
            return ConnectionType == ConnectionTypeDLMS.TCPCONNECTION;
        }

        private void Put(byte aValue)
        {
            // Writing past the end of cosemOutBuf throws IndexOutOfRangeException.
            objCosem.cosemOutBuf[objCosem.write_index++] = aValue;
        }

        private void PutBytes(byte[] aData, int aOffset, int aCount)
        {
            Array.Copy(aData, aOffset, objCosem.cosemOutBuf, objCosem.write_index, aCount);
            objCosem.write_index += (ushort)aCount;
        }

        private void PutUInt32(uint aValue)
        {
            Put((byte)(aValue >> 24)); Put((byte)(aValue >> 16)); Put((byte)(aValue >> 8)); Put((byte)aValue);
        }

        /// <summary>
        /// Length in the short or long form. Below 128 it is one byte, 128–255 becomes 81 nn, and
        /// larger values become 82 hh ll. For example, 300 gives 82 01 2C.
        /// </summary>
        private void PutLength(int aLength)
        {
            if (aLength > 255)
            {
                Put(0x82); Put((byte)(aLength >> 8)); Put((byte)aLength);
            }
            else if (aLength >= 128)
            {
                Put(0x81); Put((byte)aLength);
            }
            else
                Put((byte)aLength);
        }

        /// <summary>
        /// Starts an APDU; over HDLC it begins with the LLC header E6 E6 00.
        /// </summary>
        private void StartApdu()
        {
            // Both the data index and Cosem's header index restart, so block requests built later
            // start from empty buffers.
            objCosem.write_index = 0;
            objCosem.hdr_index = 0;
            if (!IsTCPWrapper())
            {
                // Only HDLC carries the LLC bytes; the wrapper sends the bare APDU.
                Put(0xE6); Put(0xE6); Put(0x00);
            }
        }

        /// <summary>
        /// Request tag and type, invoke id, class id, logical name and attribute or method id.
        /// </summary>
        private void PutDescriptor(byte aTag, byte aType, byte aClassId, ObisCode aObis, byte aId)
        {
            Put(aTag); Put(aType); Put(INVOKE_ID_AND_PRIORITY);
            Put(0x00); Put(aClassId);
            Put(aObis.a); Put(aObis.b); Put(aObis.c); Put(aObis.d); Put(aObis.e); Put(aObis.f);
            Put(aId);
            // Invoke id, class and logical name are recorded so cosem_Process can work with the
            // request the reply belongs to.
            objCosem.curInvokeID = INVOKE_ID_AND_PRIORITY;
            objCosem.curIC = aClassId;
            objCosem.curOBIS = aObis;
        }

        private void PutCaptureObject(CAPTURE_OBJECT aObject)
        {
            // A structure of four: class id as long-unsigned (12), logical name as a 6-byte octet
            // string (09), attribute index as integer (0F), and data index as long-unsigned.
            Put(0x02); Put(0x04);
            Put(0x12); Put((byte)(aObject.class_id >> 8)); Put((byte)aObject.class_id);
            Put(0x09); Put(0x06);
            Put(aObject.obis.a); Put(aObject.obis.b); Put(aObject.obis.c); Put(aObject.obis.d); Put(aObject.obis.e); Put(aObject.obis.f);
            Put(0x0F); Put(aObject.attr_index);
            Put(0x12); Put((byte)(aObject.data_index >> 8)); Put((byte)aObject.data_index);
        }

        /// <summary>
        /// The value of a SET with its type tag, built by Cosem from the union or from the big
        /// string (used once).
        /// </summary>
        private byte[] EncodeSetValue(DLMS_UNION aSetData, ObisCode aObis, byte aClassId, byte aAttrId)
        {
            // Sets Cosem's current object, then encodes from index 0. The result is copied out, so
            // callers can rebuild cosemOutBuf afterwards.
            objCosem.curIC = aClassId;
            objCosem.curOBIS = aObis;
            objCosem.curAttrIndex = aAttrId;
            objCosem.write_index = 0;

            if (bigStringData == null)
                objCosem.cosem_EncodeSetData(aSetData);
            else
            {
                VARVALUE param = new VARVALUE();
                param.valType = DLMSClassConstants.DT_OCTET_STRING;
                param.valLength = (ushort)bigStringData.Length;
                param.value = bigStringData;
                // Cleared before encoding, so the big string applies to exactly one SET.
                bigStringData = null;

                // For a script table, the bytes become the parameter of one write-attribute action
                // on the same object and attribute, inside a single script with id 1. This
                // replaces the ScriptTable contents of aSetData.
                if (aClassId == DLMSClassConstants.SCRIPT_CLASS_ID)
                {
                    ACTION_SET action = new ACTION_SET();
                    action.serv_id = SERVID_ENUM.WRITEATTR;
                    action.class_id = aClassId;
                    action.obis = aObis;
                    action.index = (char)aAttrId;
                    action.param = param;
                    SCRIPT_SET script = new SCRIPT_SET();
                    script.script_id = 1;
                    script.numActions = 1;
                    script.actions = new ACTION_SET[] { action };
                    aSetData.ScriptTable.numScripts = 1;
                    aSetData.ScriptTable.scripts = new SCRIPT_SET[] { script };
                    objCosem.cosem_EncodeSetData(aSetData);
                }
                else
                    objCosem.cosem_EncodeVarValue(param, 1);
            }

            byte[] value = new byte[objCosem.write_index];
            Array.Copy(objCosem.cosemOutBuf, value, value.Length);
            return value;
        }

        #endregion

        #region Exchange

        /// <summary>
        /// Sends the request held in cosemOutBuf and lets Cosem decode the answer. While Cosem
        /// asks for the next block (WAITING_BLOCK) it sends the request Cosem built: header in
        /// cosemOutHdrBuf, data in cosemOutBuf.
        /// </summary>
        private byte Transact(int aLength)
        {
            // The request is copied out because Cosem reuses cosemOutBuf when it builds the next
            // block.
            byte[] request = new byte[aLength];
            Array.Copy(objCosem.cosemOutBuf, request, aLength);

            while (true)
            {
                byte ret = SendReceive(request);
                if (ret != (byte)Errors.OK)
                    return ret;

                // cosem_Process decodes cosemInBuf. Any result other than WAITING_BLOCK, including
                // errors, ends the exchange.
                ret = objCosem.cosem_Process();
                if (ret != DLMSClassConstants.WAITING_BLOCK)
                    return ret;

                // The next request is Cosem's header bytes followed by its data bytes.
                request = new byte[objCosem.hdr_index + objCosem.write_index];
                Array.Copy(objCosem.cosemOutHdrBuf, 0, request, 0, objCosem.hdr_index);
                Array.Copy(objCosem.cosemOutBuf, 0, request, objCosem.hdr_index, objCosem.write_index);
            }
        }

        /// <summary>
        /// One APDU out, one APDU into cosemInBuf (room left for the blocks Cosem gathers).
        /// </summary>
        private byte SendReceive(byte[] aApdu)
        {
            byte[] response;
            byte ret;
            // Exceptions from the connection do not propagate; they become TCP_FAIL or FAILURE
            // depending on the transport.
            try
            {
                if (IsTCPWrapper())
                    ret = WrapperExchange(aApdu, out response);
                else
                    ret = HdlcExchange(aApdu, out response);
            }
            catch (Exception)
            {
                return IsTCPWrapper() ? (byte)Errors.TCP_FAIL : (byte)DLMSClassConstants.FAILURE;
            }
            if (ret != (byte)Errors.OK)
                return ret;

            // cosemInBuf is reallocated for every reply, sized as the reply plus the cosemExtBuf
            // length.
            objCosem.cosemInBuf = new byte[response.Length + objCosem.cosemExtBuf.Length];
            Array.Copy(response, objCosem.cosemInBuf, response.Length);
            return (byte)Errors.OK;
        }

        /// <summary>
        /// TCP wrapper: version 1, source port (client id), destination port (server), length.
        /// </summary>
        private byte WrapperExchange(byte[] aApdu, out byte[] aResponse)
        {
            aResponse = null;
            // The 8-byte header: byte 0 stays zero from the array default, so the version reads 00
            // 01. The ports and the APDU length follow, all high byte first.
            byte[] frame = new byte[8 + aApdu.Length];
            frame[1] = 0x01;
            frame[2] = (byte)(wrapperClientPort >> 8);
            frame[3] = (byte)wrapperClientPort;
            frame[4] = (byte)(wrapperServerPort >> 8);
            frame[5] = (byte)wrapperServerPort;
            frame[6] = (byte)(aApdu.Length >> 8);
            frame[7] = (byte)aApdu.Length;
            Array.Copy(aApdu, 0, frame, 8, aApdu.Length);
            Send(frame);

            byte[] header = new byte[8];
            // The header wait uses TCPConnectionTimeOut and the body wait uses FrameTimeOut. Both
            // timeouts report HDLC_TIMEOUT, the same code as the HDLC path.
            if (!ReadBytes(header, 0, header.Length, objSupportedProperties.TCPConnectionTimeOut))
                return (byte)Errors.HDLC_TIMEOUT;
            // The body length comes from the last two header bytes, so 00 2A reads 42 bytes. The
            // ports in the reply header are not checked.
            aResponse = new byte[(header[6] << 8) | header[7]];
            if (!ReadBytes(aResponse, 0, aResponse.Length, FrameTimeOut))
                return (byte)Errors.HDLC_TIMEOUT;
            Log("RX: ", header, aResponse);
            return (byte)Errors.OK;
        }

        /// <summary>
        /// Sends the APDU in I-frames no longer than the negotiated information field (the meter
        /// acknowledges each segment with RR), then gathers the answer, asking for each further
        /// segment with RR.
        /// </summary>
        private byte HdlcExchange(byte[] aApdu, out byte[] aResponse)
        {
            byte control = 0;
            bool segmented = false;
            byte[] info = null;
            byte ret;
            int offset = 0;
            aResponse = null;

            while (offset < aApdu.Length)
            {
                // For example, a 300-byte APDU with maxInfoTx 128 goes out as segments of 128, 128
                // and 44 bytes, the first two with the segmentation bit set.
                int count = Math.Min(maxInfoTx, aApdu.Length - offset);
                bool last = (offset + count) >= aApdu.Length;
                // I-frame control byte: N(R) in bits 5–7, the poll bit, N(S) in bits 1–3, and the
                // low bit zero.
                byte iControl = (byte)((recvSeq << 5) | HDLC_FINAL | (sendSeq << 1));
                ret = HdlcSendFrame(BuildHdlcFrame(iControl, aApdu, offset, count, !last), out control, out segmented, out info);
                if (ret != (byte)Errors.OK)
                    return ret;
                sendSeq = (byte)((sendSeq + 1) & 0x07);
                offset += count;
                // Every non-final segment must be answered by RR (low nibble 0001). The answer to
                // the last segment is the first frame of the response.
                if (!last && (control & 0x0F) != 0x01)
                    return DLMSClassConstants.UNKNOWN_FRAME;
            }

            MemoryStream response = new MemoryStream();
            while (true)
            {
                // A response frame must be an I-frame, with its low bit zero. A DM is reported as
                // HDLC_DM and anything else as UNKNOWN_FRAME.
                if ((control & 0x01) != 0)
                    return (control & ~HDLC_FINAL) == HDLC_DM ? (byte)DLMSClassConstants.HDLC_DM : (byte)DLMSClassConstants.UNKNOWN_FRAME;
                // The meter's N(S) must equal the expected receive count, otherwise the exchange
                // stops with BAD_SEQ_NUMBER.
                if (((control >> 1) & 0x07) != recvSeq)
                    return DLMSClassConstants.BAD_SEQ_NUMBER;
                recvSeq = (byte)((recvSeq + 1) & 0x07);
                response.Write(info, 0, info.Length);
                if (!segmented)
                    break;

                // RR carrying the updated N(R) asks for the next segment. The segments are joined
                // in the order they arrive.
                ret = HdlcSendFrame(BuildHdlcFrame((byte)((recvSeq << 5) | HDLC_FINAL | 0x01), null, 0, 0, false), out control, out segmented, out info);
                if (ret != (byte)Errors.OK)
                    return ret;
            }
            aResponse = response.ToArray();
            return (byte)Errors.OK;
        }

        /// <summary>
        /// Sends a frame and waits for the answer, sending it again up to MaxRetries times when
        /// none comes.
        /// </summary>
        private byte HdlcSendFrame(byte[] aFrame, out byte aControl, out bool aSegmented, out byte[] aInfo)
        {
            byte ret = (byte)Errors.HDLC_TIMEOUT;
            aControl = 0;
            aSegmented = false;
            aInfo = null;
            // Only a timeout triggers a resend, and any other result ends the loop. MaxRetries 0
            // means a single attempt, and the frame goes out at most MaxRetries + 1 times.
            for (int attempt = 0; attempt <= objSupportedProperties.MaxRetries && ret == (byte)Errors.HDLC_TIMEOUT; attempt++)
            {
                Send(aFrame);
                ret = ReceiveHdlcFrame(out aControl, out aSegmented, out aInfo);
            }
            return ret;
        }

        private byte ReceiveHdlcFrame(out byte aControl, out bool aSegmented, out byte[] aInfo)
        {
            aControl = 0;
            aSegmented = false;
            aInfo = null;
            byte[] format = new byte[2];

            //Opening flag (a closing flag of the previous frame may come first)
            do
            {
                // Bytes before a flag are discarded. Only this first wait uses ResponseTimeOut;
                // the rest of the frame uses FrameTimeOut.
                if (!ReadBytes(format, 0, 1, ResponseTimeOut))
                    return (byte)Errors.HDLC_TIMEOUT;
            } while (format[0] != HDLC_FLAG);
            // Extra flags are skipped; the first non-flag byte is the first format byte.
            do
            {
                if (!ReadBytes(format, 0, 1, FrameTimeOut))
                    return (byte)Errors.HDLC_TIMEOUT;
            } while (format[0] == HDLC_FLAG);
            if (!ReadBytes(format, 1, 1, FrameTimeOut))
                return (byte)Errors.HDLC_TIMEOUT;

            // An 11-bit length, taken from the low 3 bits of the first format byte and all of the
            // second, counting from the format field to the FCS. For example, A0 1E gives 30.
            int length = ((format[0] & 0x07) << 8) | format[1];
            // Seven bytes is the minimum for two format bytes, two one-byte addresses, a control
            // byte and the FCS.
            if (length < 7)
                return DLMSClassConstants.UNKNOWN_FRAME;
            // frame[length] receives the closing flag, so length − 1 bytes follow the two format
            // bytes already read.
            byte[] frame = new byte[length + 1];
            frame[0] = format[0];
            frame[1] = format[1];
            if (!ReadBytes(frame, 2, length - 1, FrameTimeOut))
                return (byte)Errors.HDLC_TIMEOUT;
            Log("RX: ", new byte[] { HDLC_FLAG }, frame);

            // The FCS covers everything from the format field up to the FCS itself and is stored
            // low byte first.
            if (frame[length] != HDLC_FLAG || Fcs16(frame, 0, length - 2) != (frame[length - 2] | (frame[length - 1] << 8)))
                return DLMSClassConstants.UNKNOWN_FRAME;

            //Destination (client) and source (server) addresses end with a byte whose low bit is 1
            int index = 2;
            while ((frame[index++] & 0x01) == 0) { }
            while ((frame[index++] & 0x01) == 0) { }
            aControl = frame[index++];
            // The segmentation bit 0x08 of the first format byte says more segments follow.
            aSegmented = (format[0] & 0x08) != 0;

            // An information field exists only when bytes remain between the 2-byte HCS and the
            // FCS. Otherwise aInfo is empty, never null.
            if (length - 2 > index + 2)
            {
                index += 2;             //HCS
                aInfo = new byte[length - 2 - index];
                Array.Copy(frame, index, aInfo, 0, aInfo.Length);
            }
            else
                aInfo = new byte[0];
            return (byte)Errors.OK;
        }

        /// <summary>
        /// Frame format type 3 (segmentation bit, 11-bit length), addresses, control, HCS and
        /// information field when there is one, FCS, between flags.
        /// </summary>
        private byte[] BuildHdlcFrame(byte aControl, byte[] aInfo, int aOffset, int aCount, bool aSegmented)
        {
            // Format (2), server address, client address and control (2), the HCS and information
            // field when data is present, then the FCS (2). For example, a 1-byte server address
            // with no data gives 7; the SNRM with its 23 parameter bytes gives 32.
            int length = 2 + hdlcServerAddress.Length + 2 + (aCount > 0 ? 2 + aCount : 0) + 2;
            // Two more bytes hold the opening and closing flags.
            byte[] frame = new byte[length + 2];
            int index = 0;
            frame[index++] = HDLC_FLAG;
            // Type 3 frame format with the segmentation bit. The top 3 bits of the length go in
            // the low bits of this byte.
            frame[index++] = (byte)(0xA0 | (aSegmented ? 0x08 : 0x00) | ((length >> 8) & 0x07));
            frame[index++] = (byte)length;
            Array.Copy(hdlcServerAddress, 0, frame, index, hdlcServerAddress.Length);
            index += hdlcServerAddress.Length;
            frame[index++] = hdlcClientAddress;
            frame[index++] = aControl;
            ushort fcs;
            if (aCount > 0)
            {
                // The HCS covers the format field through the control byte. The FCS below covers
                // the HCS and the data too.
                fcs = Fcs16(frame, 1, index - 1);
                frame[index++] = (byte)fcs;
                frame[index++] = (byte)(fcs >> 8);
                Array.Copy(aInfo, aOffset, frame, index, aCount);
                index += aCount;
            }
            fcs = Fcs16(frame, 1, index - 1);
            frame[index++] = (byte)fcs;
            frame[index++] = (byte)(fcs >> 8);
            frame[index] = HDLC_FLAG;
            return frame;
        }

        /// <summary>
        /// Upper (logical device) and lower (physical) HDLC server address on 1, 2 or 4 bytes,
        /// 7 bits a byte; the last byte of each address has its low bit set.
        /// </summary>
        private void SetHdlcAddresses(byte aAddrSize, byte aClientId, ushort aServerId, ushort aDevAddr)
        {
            // For example, client 1 becomes 0x03.
            hdlcClientAddress = (byte)((aClientId << 1) | 0x01);
            switch (aAddrSize)
            {
                case 2:
                    // Two bytes: the low 7 bits of aServerId, then the low 7 bits of aDevAddr with
                    // the end bit set. For example, server 1 and device 17 give 02 23.
                    hdlcServerAddress = new byte[] { (byte)((aServerId & 0x7F) << 1), (byte)(((aDevAddr & 0x7F) << 1) | 0x01) };
                    break;
                case 4:
                    // Four bytes: each address is split into two 7-bit halves, high half first,
                    // and only the last byte has the end bit.
                    hdlcServerAddress = new byte[] { (byte)(((aServerId >> 7) & 0x7F) << 1), (byte)((aServerId & 0x7F) << 1),
                        (byte)(((aDevAddr >> 7) & 0x7F) << 1), (byte)(((aDevAddr & 0x7F) << 1) | 0x01) };
                    break;
                default:
                    // Any other size, 1 included, sends a single byte from aServerId; aDevAddr is
                    // ignored.
                    hdlcServerAddress = new byte[] { (byte)(((aServerId & 0x7F) << 1) | 0x01) };
                    break;
            }
        }

        /// <summary>
        /// HDLC frame check sequence (CRC-16/X.25), sent low byte first.
        /// </summary>
        private static ushort Fcs16(byte[] aData, int aOffset, int aCount)
        {
            // Starts at 0xFFFF, processes bits least significant first with the reflected
            // polynomial 0x8408, and complements the result.
            ushort fcs = 0xFFFF;
            for (int i = aOffset; i < aOffset + aCount; i++)
            {
                fcs ^= aData[i];
                for (int bit = 0; bit < 8; bit++)
                    fcs = (ushort)((fcs & 0x0001) != 0 ? (fcs >> 1) ^ 0x8408 : fcs >> 1);
            }
            return (ushort)~fcs;
        }

        private void Send(byte[] aData)
        {
            Log("TX: ", new byte[0], aData);
            objIConnection.Send(aData);
        }

        /// <summary>
        /// Waits up to aTimeOut milliseconds for aCount bytes, then reads them.
        /// </summary>
        private bool ReadBytes(byte[] aBuffer, int aOffset, int aCount, int aTimeOut)
        {
            // Polls BytesAvailable every millisecond and reads only once all aCount bytes are
            // waiting, so a partial arrival counts as a timeout.
            DateTime deadline = DateTime.Now.AddMilliseconds(aTimeOut);
            while (objIConnection.BytesAvailable < aCount)
            {
                if (DateTime.Now > deadline)
                    return false;
                Thread.Sleep(1);
            }
            objIConnection.Read(aBuffer, aOffset, aCount);
            return true;
        }

        private void Log(string aMode, byte[] aHeader, byte[] aData)
        {
            if (objCommunicationLog == null)
                return;
            // Header and data bytes are joined as space-separated hex and logged with the status
            // "OK".
            StringBuilder sb = new StringBuilder();
            foreach (byte b in aHeader)
                sb.Append(b.ToString("X2")).Append(' ');
            foreach (byte b in aData)
                sb.Append(b.ToString("X2")).Append(' ');
            objCommunicationLog.Log(aMode, sb.ToString().Trim(), "OK");
        }

        #endregion
    }
}
