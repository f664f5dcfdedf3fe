/*
 * Handles the client side of COSEM request and response bytes, working on shared buffers rather
 * than on stream objects. A caller puts a received response into cosemInBuf and calls
 * cosem_Process. That method skips the header the transport needs, picks a handler from connState
 * and the response tag, and the handler decodes the value into dlmsData using curIC and
 * curAttrIndex. Encoding runs the other way: cosem_EncodeVarValue, cosem_EncodeSetData and
 * cosem_EncodeActnData append typed bytes to cosemOutBuf at write_index, and the block-transfer
 * handlers build follow-up requests and set cosemOutReady. All methods share the cursors
 * read_index, write_index, ext_index and hdr_index, so curIC, curAttrIndex, curMethIndex and
 * curInvokeID must describe the request in flight before its response is processed. initClient
 * must run before any encoding, because it allocates the output buffers.
 */
using System;
using System.Text;
using Spark.Connections;
using System.Linq;

namespace DLMS
{
    partial class Cosem
    {
        public byte curContext;
        public byte curAuthMech;
        /// <summary>
        /// Set to 1 by cosem_GetWithBlock and cosem_SetWithBlock when they leave a follow-up
        /// request ready to send; inside this class only Initialize sets it back to 0.
        /// </summary>
        public byte cosemOutReady;
        /// <summary>
        /// Drives cosem_Process. State 1 waits for the association response and state 2 handles
        /// service responses; in any other state the input is dropped and 0 is returned.
        /// </summary>
        public byte connState;
        /// <summary>
        /// cosem_Process sets this to 0 on every exit, the header-error exit included.
        /// </summary>
        public byte cosemInReady;
        public uint cosem_In;
        public UInt16 wCosem_In;
        public UInt16 wCosem_Out;
        /// <summary>
        /// When Get blocks are being collected, this is the next write offset in cosemExtBuf. When
        /// Set blocks are being sent, it is the offset of the first payload byte not yet sent.
        /// </summary>
        public uint ext_index;
        /// <summary>
        /// Length of the header that cosem_SetWithBlock builds in cosemOutHdrBuf; that block's data
        /// sits apart, at the start of cosemOutBuf.
        /// </summary>
        public byte hdr_index;

        /// <summary>
        /// Sets the byte order of cosem_MemCopy. 0, the Initialize default, writes the source bytes
        /// last-first; any other value copies them in order.
        /// </summary>
        public byte FEndian;

        /// <summary>
        /// Holds the received APDU, with parsing driven by read_index. cosem_GetWithBlock also
        /// overwrites its front with the reassembled payload before decoding that payload.
        /// </summary>
        public byte[] cosemInBuf;
        /// <summary>
        /// Collects the payloads of successive Get blocks, and is also the source that
        /// cosem_SetWithBlock cuts into outgoing Set blocks.
        /// </summary>
        public byte[] cosemExtBuf;
        public byte[] cosemOutBuf;  //SEND array
        /// <summary>
        /// Receives only the per-block header written by cosem_SetWithBlock. initClient sizes it to
        /// exactly hdlcBufSize.
        /// </summary>
        public byte[] cosemOutHdrBuf;  //SEND array

        public byte addressing;
        public uint hdlcBufSize;
        /// <summary>
        /// Backed by a plain field. initClient uses it to size cosemOutBuf with 100 bytes more than
        /// this value.
        /// </summary>
        public uint cosemBufSize
        {
            get { return _cosemBufSize; }
            set { _cosemBufSize = value; }
        }
        /// <summary>
        /// The setter does not assign the value. It grows cosemExtBuf by that many bytes and stores
        /// the new total, so the getter reports the length of the array.
        /// </summary>
        public uint cosemExtBufSize
        {
            get { return _cosemExtBufSize; }
            set { SetcosemExtBufSize(value); }
        }
        /// <summary>
        /// Like cosemExtBufSize, assigning here appends zero bytes to cosemInBuf, keeps its
        /// existing contents, and stores the resulting length.
        /// </summary>
        public uint cosemInBufSize
        {
            get { return _cosemInBufSize; }
            set { SetcosemInBufSize(value); }
        }

        /// <summary>
        /// Read cursor into cosemInBuf shared by every decoder. Each one advances it past the bytes
        /// it consumes, so they must run in the order the response lays out its fields.
        /// </summary>
        public uint read_index;
        public uint srvrConfBlock;

        /// <summary>
        /// Caps the data in each outgoing Set block; cosem_SetWithBlock keeps 14 bytes of it free.
        /// Initialize leaves it at 0, and with that value the copy loop sends no data at all.
        /// </summary>
        public UInt16 nego_MAX_APDU_SIZE_SEND;

        /// <summary>
        /// The cur* fields describe the request whose response is expected. The decoders and
        /// encoders branch on curIC together with curAttrIndex or curMethIndex, and a response
        /// whose invoke byte differs from curInvokeID is rejected with 112.
        /// </summary>
        public DataStructure.ObisCode curOBIS;
        public UInt16 curIC;
        public byte curAttrIndex;
        public byte curMethIndex;
        public byte curInvokeID;
        /// <summary>
        /// Write cursor into cosemOutBuf. The encoders only append from its current value, whereas
        /// cosem_GetWithBlock and cosem_SetWithBlock reset it to 0 before building their requests.
        /// </summary>
        public UInt16 write_index;

        /// <summary>
        /// Total number of payload bytes in cosemExtBuf that cosem_SetWithBlock must spread across
        /// Set blocks.
        /// </summary>
        public UInt16 totalSetData;
        /// <summary>
        /// Initialize allocates both with 2048 bytes. cosem_ActnNormal copies an octet string
        /// returned by the server into C_To_S_Challenge and records its length in
        /// C_To_S_ChallengeLength.
        /// </summary>
        public byte[] S_To_C_Challenge, C_To_S_Challenge;
        public int S_To_C_ChallengeLength;
        public int C_To_S_ChallengeLength;

        /// <summary>
        /// Record the get, set or action tag and the subtype byte that cosem_CheckResType read
        /// last. Release, read and write tags leave them unchanged.
        /// </summary>
        private byte curService;
        private byte curServiceType;
        /// <summary>
        /// Block number shared by both block transfers. cosem_GetWithBlock replaces it with the
        /// received number and sends it back; cosem_SetWithBlock compares it with the number
        /// received and then increments it for the next block.
        /// </summary>
        public uint block_no;

        private Spark.Connections.IConnection ObjIConnection;

        /// <summary>
        /// Decides whether the three header bytes are checked on input and written on output;
        /// TCPCONNECTION has no such header.
        /// </summary>
        private ConnectionTypeDLMS ConnectionType;
        private SupportedProperties objSupportedProperties;

        uint _cosemBufSize;
        uint _cosemExtBufSize;
        uint _cosemInBufSize;
        /// <summary>
        /// cosem_ExtractGetData replaces this with a new DLMS_UNION at the start of every call, so
        /// a caller must take what it needs before the next response is decoded.
        /// </summary>
        public DataStructure.DLMS_UNION dlmsData;

        /// <summary>
        /// Initialize runs first, so the challenge arrays and the empty input buffers exist before
        /// the connection is stored. The output buffers still need a call to initClient.
        /// </summary>
        public Cosem(Spark.Connections.IConnection aObjIConnection, ConnectionTypeDLMS aConnectionType)
        {
            Initialize();

            ObjIConnection = aObjIConnection;
            ConnectionType = aConnectionType;
        }
        /// <summary>
        /// Leaves ConnectionType at its default enum value until SetSupportedProperties is called,
        /// and that value decides how cosem_Process reads the header.
        /// </summary>
        public Cosem(Spark.Connections.IConnection aObjIConnection)
        {
            Initialize();
            ObjIConnection = aObjIConnection;
        }
        /// <summary>
        /// Takes ConnectionType from the properties object, so that later header handling follows
        /// it, and keeps the object for SetIsReadSectionWiseDataProperty.
        /// </summary>
        public void SetSupportedProperties(SupportedProperties aSupportedProperties)
        {
            ConnectionType = aSupportedProperties.ConnectionType;
            objSupportedProperties = aSupportedProperties;
        }
        /// <summary>
        /// Writes straight into the stored properties object. If SetSupportedProperties has not
        /// been called first, this throws NullReferenceException.
        /// </summary>
        public void SetIsReadSectionWiseDataProperty(bool aIsValue)
        {
            objSupportedProperties.IsReadSectionData = aIsValue;
        }
        /// <summary>
        /// Leaves both the connection and ConnectionType at their defaults.
        /// </summary>
        public Cosem()
        {
            Initialize();
        }
        /// <summary>
        /// Resets every cursor, counter and state byte to 0, replaces both input buffers with empty
        /// arrays and reallocates the challenge arrays. The output buffers are left for initClient.
        /// </summary>
        private void Initialize()
        {
            curContext = 0;
            curAuthMech = 0;
            cosemOutReady = 0;
            connState = 0;
            cosemInReady = 0;
            cosem_In = 0;
            wCosem_In = 0;
            wCosem_Out = 0;
            ext_index = 0;
            hdr_index = 0;
            FEndian = 0;
            // This must happen before any assignment to cosemInBufSize or cosemExtBufSize, because
            // their setters read the current array length.
            ResetCosemBufSize();

            read_index = 0;
            srvrConfBlock = 0;

            nego_MAX_APDU_SIZE_SEND = 0;

            curIC = 0;
            curAttrIndex = 0;
            curMethIndex = 0;
            curInvokeID = 0;
            write_index = 0;

            totalSetData = 0;
            // 128 * 16 gives 2048 bytes, which is more than any length that fits in the single
            // length byte cosem_ActnNormal reads (at most 255).
            S_To_C_Challenge = Enumerable.Repeat<byte>(0, 128 * 16).ToArray();
            C_To_S_Challenge = Enumerable.Repeat<byte>(0, 128 * 16).ToArray();

            curService = 0;
            curServiceType = 0;
            block_no = 0;
        }
        /// <summary>
        /// The buffer grows rather than being sized: with a 10-byte cosemInBuf, passing 5 leaves 15
        /// bytes, and the first 10 are unchanged.
        /// </summary>
        private void SetcosemInBufSize(uint aBufSize)
        {
            _cosemInBufSize = Convert.ToUInt32(cosemInBuf.Length + aBufSize);
            Array.Resize(ref cosemInBuf, (int)_cosemInBufSize);
        }
        /// <summary>
        /// Same growth rule as SetcosemInBufSize. cosem_GetWithBlock relies on it to make room for
        /// each block after the ones already collected.
        /// </summary>
        private void SetcosemExtBufSize(uint aBufSize)
        {
            _cosemExtBufSize = Convert.ToUInt32(cosemExtBuf.Length + aBufSize);
            Array.Resize(ref cosemExtBuf, (int)_cosemExtBufSize);
        }
        /// <summary>
        /// Only the arrays are replaced. _cosemInBufSize and _cosemExtBufSize keep their old values
        /// until the next setter call recomputes them from the new zero length.
        /// </summary>
        public void ResetCosemBufSize()
        {
            cosemInBuf = new byte[0];
            cosemExtBuf = new byte[0];
        }
        /// <summary>
        /// The output buffer gets 100 bytes of headroom beyond the COSEM size; for example,
        /// AcosemBufSz 1024 gives a 1124-byte cosemOutBuf. The header buffer gets exactly
        /// AhdlcBufSz bytes.
        /// </summary>
        public void initClient(UInt16 AhdlcBufSz, uint AcosemBufSz)
        {
            cosemBufSize = AcosemBufSz;
            hdlcBufSize = AhdlcBufSz;
            cosemOutBuf = Enumerable.Repeat<byte>(0, (int)cosemBufSize + 100).ToArray();

            cosemOutHdrBuf = Enumerable.Repeat<byte>(0, (int)hdlcBufSize).ToArray();

        }
        /// <summary>
        /// Returns 0 on success, 110 when the three header bytes are wrong, 113 for an unrecognised
        /// response tag, or whatever status byte the chosen handler returns. That includes 0xFE
        /// when a block handler has queued another request.
        /// </summary>
        public byte cosem_Process()
        {
            byte ret = 0;   //Success

            // Serial, emulator and gateway links carry three fixed bytes before the APDU, so
            // parsing starts at offset 3, while TCP starts at 0. Any other ConnectionType leaves
            // read_index as it was.
            switch (ConnectionType)
            {
                case ConnectionTypeDLMS.SERIALCONNECTION:
                case ConnectionTypeDLMS.EMULATORCONNECTION:
                case ConnectionTypeDLMS.eTCPIP_GATEWAY:
                    if ((cosemInBuf[0] != 0xE6) || (cosemInBuf[1] != 0xE7) || (cosemInBuf[2] != 0x00))
                    {
                        cosemInReady = 0;
                        // Returns before any parsing and before connState is looked at, so the
                        // connection state is unchanged.
                        ret = 110;  //HDLC Error
                        return ret;
                    }
                    read_index = 3;
                    break;
                case ConnectionTypeDLMS.TCPCONNECTION:
                    read_index = 0;
                    break;
            }

            switch (connState)
            {
                // In state 1, the association response tag moves to state 2 only when cosem_AARE
                // returns 0. Tag 0xE moves to state 2 without any check, and any other tag is
                // ignored.
                case 1:
                    switch (cosemInBuf[read_index++] & 0xFF)
                    {
                        case 0x61:
                            ret = cosem_AARE();
                            if (ret == 0x00)
                            {
                                connState = 2;
                            }
                            break;
                        case 0xE:	//Release Response
                            connState = 2;
                            break;
                        default:
                            break;
                    }
                    break;
                case 2:
                    // 0xFF is how cosem_CheckResType marks an unknown tag or subtype, and it
                    // becomes error 113 here.
                    byte resType = 0;
                    resType = cosem_CheckResType();
                    if ((resType < 0) || (resType == 0xFF))
                    {
                        ret = 113;
                    }
                    else
                        switch (resType)
                        {
                            // The codes come from cosem_CheckResType: 1 and 2 are get, 3 to 5 are
                            // set, 6 is action, 7 is read, 8 is write and 9 is release.
                            case 1:
                                ret = cosem_GetNormal();
                                break;
                            case 2:
                                ret = cosem_GetWithBlock();
                                break;
                            case 7:
                                ret = cosem_Read();
                                break;
                            case 3:
                                ret = cosem_SetNormal();
                                break;
                            case 4:
                                ret = cosem_SetWithBlock();
                                break;
                            case 5:
                                ret = cosem_SetLastBlock();
                                break;
                            case 8:
                                ret = cosem_Write();
                                break;
                            case 6:
                                ret = cosem_ActnNormal();
                                break;
                            case 9:
                                ret = cosem_ReleaseResponse();
                                break;
                            default:
                                break;
                        }
                    break;
                default:
                    break;
            }

            // Runs after every handler, whatever its result, so the caller can tell the input
            // buffer has been consumed.
            cosemInReady = 0;
            return ret;
        }
        /// <summary>
        /// Consumes the tag byte and, for get, set and action tags, the subtype byte after it, and
        /// turns the pair into a handler code for cosem_Process. For example, C5 followed by 02
        /// gives 4, which is sent to cosem_SetWithBlock. Unknown pairs give 0xFF, and read_index
        /// still moves past the bytes that were read.
        /// </summary>
        private byte cosem_CheckResType()
        {
            byte retval = 0;
            retval = cosemInBuf[read_index++];
            switch (retval)
            {
                // Release, read and write tags have no subtype byte, so only one byte is consumed
                // and curService keeps its previous value.
                case 0x63://Release Response
                    return 9;
                case 0xC4://get
                    curService = retval;
                    curServiceType = cosemInBuf[read_index++];
                    switch (curServiceType)
                    {
                        case 1:
                            return 1;
                        case 2:
                            return 2;
                        default:
                            return 0xFF;
                    }
                case 0xC5://set
                    curService = retval;
                    curServiceType = cosemInBuf[read_index++];
                    switch (curServiceType)
                    {
                        case 1:
                            return 3;
                        case 2:
                            return 4;
                        case 3:
                            return 5;
                        default:
                            return 0xFF;
                    }
                case 0xC7://action
                    curService = retval;
                    curServiceType = cosemInBuf[read_index++];
                    switch (curServiceType)
                    {
                        case 1:
                            return 6;
                        default:
                            return 0xFF;
                    }
                case 0x0C://Read Response
                    return 7;
                case 0x0D://Write Response
                    return 8;
                default:
                    break;
            }
            return 0xFF;
        }
        /// <summary>
        /// Expects the invoke byte followed by a choice byte. Choice 1 returns the next byte, the
        /// error code, as it is, without moving past it. Choice 0 passes the data that follows to
        /// cosem_ExtractGetData, and any other choice gives 113.
        /// </summary>
        private byte cosem_GetNormal()
        {
            byte retVal = 0;
            if (cosemInBuf[read_index++] != curInvokeID)
                return 112;

            retVal = cosemInBuf[read_index++];
            if (retVal == 1)
                return cosemInBuf[read_index];

            if (retVal != 0)	//It Should be 0 for Data_Access Result
                return 113;

            // dlmsData.result is set only on success; after a decode failure the partly filled
            // dlmsData is left as it is.
            retVal = cosem_ExtractGetData();
            if (retVal == 0)
            {
                dlmsData.result = 0;
            }

            return retVal;
        }
        /// <summary>
        /// Handles one block of a Get response. After the invoke byte it reads the flag byte
        /// reqChoice, a four-byte block number, a choice byte and a length, then appends that many
        /// bytes to cosemExtBuf. When reqChoice is 1 the collected bytes are decoded as one value;
        /// otherwise a request for the next block is built in cosemOutBuf and 0xFE is returned.
        /// </summary>
        private byte cosem_GetWithBlock()
        {
            byte choice = 0, reqChoice = 0;
            UInt16 len = 0;
            uint iTmp = 0;
            byte b = 0;
            if (cosemInBuf[read_index++] != curInvokeID)
                return 112;
            reqChoice = cosemInBuf[read_index++];

            iTmp = 0;
            // Four 8-bit shifts push out whatever block_no held before, so afterwards it equals
            // the received number, high byte first: 00 00 00 02 gives 2.
            while (iTmp < 4)
            {
                block_no <<= 8;
                b = cosemInBuf[read_index++];
                block_no |= b;
                iTmp++;
            }

            choice = cosemInBuf[read_index++];
            // As in cosem_GetNormal, choice 1 returns the following error byte and any nonzero
            // choice other than 1 gives 113. Either way no data is collected.
            if (choice == 0x01)
            {
                return cosemInBuf[read_index++];
            }
            else if (choice != 0)
            {
                return 113;
            }

            choice = cosemInBuf[read_index++];
            // Below 0x80 the byte is the length itself. 0x81 takes one following byte and 0x82
            // takes two, high byte first, so 82 01 2C means 300.
            if (choice == 0x81)
            {
                len = cosemInBuf[read_index++];
            }
            else if (choice == 0x82)
            {
                len = cosemInBuf[read_index++];
                len <<= 8;
                len |= cosemInBuf[read_index++];
            }
            else
                len = choice;

            // Block 1 starts a new transfer, so collection in cosemExtBuf begins again at offset
            // 0.
            if (block_no == 0x01)
                ext_index = 0;

            // The setter adds len bytes to cosemExtBuf instead of setting its size, which leaves
            // room for this block after the earlier ones.
            cosemExtBufSize = len;
            iTmp = 0;
            // When len is 0, len - 1 is computed as int -1, so the loop copies nothing.
            while (iTmp <= (len - 1))
            {
                cosemExtBuf[ext_index++] = cosemInBuf[read_index++];
                iTmp++;
            }

            // The reassembled payload is copied over the start of cosemInBuf and read_index is
            // reset to 0. cosem_ExtractGetData then parses it as if it had arrived in a single
            // response.
            if (reqChoice == 0x01)
            {
                iTmp = 0;
                while (iTmp <= (ext_index - 1))
                {
                    cosemInBuf[iTmp] = cosemExtBuf[iTmp];
                    iTmp++;
                }
                read_index = 0;
                choice = 0;
                choice = cosem_ExtractGetData();
                if (choice == 0)
                {
                    dlmsData.result = 0;
                }
                return choice;
            }
            else
            {
                // Otherwise a next-block request is built from the start of cosemOutBuf. It
                // repeats curInvokeID and the block number just received, and cosemOutReady plus
                // the 0xFE return tell the caller to send it.
                write_index = 0;
                hdr_index = 0;
                if (ConnectionType != ConnectionTypeDLMS.TCPCONNECTION)
                {
                    cosemOutBuf[write_index++] = 0xE6;
                    cosemOutBuf[write_index++] = 0xE6;
                    cosemOutBuf[write_index++] = 0x00;
                }
                cosemOutBuf[write_index++] = 0xC0;
                cosemOutBuf[write_index++] = 0x02;
                cosemOutBuf[write_index++] = curInvokeID;
                cosemOutBuf[write_index++] = (byte)(block_no >> 24);
                cosemOutBuf[write_index++] = (byte)(block_no >> 16);
                cosemOutBuf[write_index++] = (byte)(block_no >> 8);
                cosemOutBuf[write_index++] = (byte)(block_no);

                cosemOutReady = 1;
                b = 0xFE;
                return b;
            }
        }
        /// <summary>
        /// Parses an action response: invoke byte, then a result byte that is returned at once if
        /// nonzero, then one byte that is skipped before any return data. Only two cases read
        /// further: method 1 of class 15, and class 42 with curAttrIndex 3. Every other case
        /// returns 0 without touching the rest of the buffer.
        /// </summary>
        private byte cosem_ActnNormal()
        {
            byte retVal;
            if (cosemInBuf[read_index++] != curInvokeID)
            {
                retVal = 112;
                return retVal;
            }

            retVal = cosemInBuf[read_index++];

            if (retVal != 0)
                return retVal;

            read_index++;

            switch (curIC)
            {
                case 15:
                    switch (curMethIndex)
                    {
                        case 1:
                            //Assoc LN Reply_To_HLS_Authentication
                            if (cosemInBuf[read_index] == 0x00)
                                read_index++;
                            // An optional leading 0x00 is stepped over. Data is copied only when a
                            // 0x09 octet-string tag follows, using the single length byte after
                            // it, so a length byte of 16 copies 16 bytes into C_To_S_Challenge.
                            if (cosemInBuf[read_index] == 0x09)
                            {
                                read_index++;
                                byte len = 0;
                                len = cosemInBuf[read_index++];
                                C_To_S_ChallengeLength = len;
                                for (int i = 0; i < len; i++)
                                    C_To_S_Challenge[i] = cosemInBuf[read_index++];
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case 42:
                    switch (curAttrIndex)
                    {
                        // Without a 0x11 tag, one byte is skipped and 101 is returned. With it,
                        // the tag and one value byte are skipped and nothing is stored.
                        case 3:
                            if (cosemInBuf[read_index] != 0x11)
                            {
                                //Data not present in Response
                                read_index++;
                                retVal = 101;
                                return retVal;
                            }
                            read_index++;
                            read_index++;
                            //Don't save Data for Actions, as the responses contain only success messages
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// Same layout as cosem_GetNormal, except that the first byte must be 0x01 rather than the
        /// invoke id; anything else gives 114.
        /// </summary>
        private byte cosem_Read()
        {
            byte retVal = 0;
            if (cosemInBuf[read_index++] != 0x01)
                return 114;

            retVal = cosemInBuf[read_index++];
            if (retVal == 1)
                return cosemInBuf[read_index];

            if (retVal != 0)	//It Should be 0 for Data_Access Result
                return 113;

            retVal = cosem_ExtractGetData();
            if (retVal == 0)
            {
                dlmsData.result = 0;
            }
            return retVal;
        }
        /// <summary>
        /// Returns the byte after a matching invoke id as the result, so 0 reaches cosem_Process as
        /// success and any other value is passed on unchanged.
        /// </summary>
        private byte cosem_SetNormal()
        {
            byte retVal = 0;
            if (cosemInBuf[read_index++] != curInvokeID)
                return 112;

            retVal = cosemInBuf[read_index++];
            return retVal;

        }
        /// <summary>
        /// Answers the server's acknowledgement of a Set block. The received four-byte number must
        /// equal block_no or 115 is returned. Otherwise block_no is incremented and the next part
        /// of cosemExtBuf, from ext_index, is copied to the start of cosemOutBuf. Its header goes
        /// separately into cosemOutHdrBuf: a last-block flag, the new block number and the data
        /// length. The method returns 0xFE with cosemOutReady set.
        /// </summary>
        private byte cosem_SetWithBlock()
        {
            uint counter = 0;
            byte temp = 0;
            uint rxd_block_no = 0;

            if (cosemInBuf[read_index++] != curInvokeID)
                return 112;

            counter = 0;
            // The number is built high byte first, so 00 00 01 00 gives 256.
            while (counter <= 3)
            {
                rxd_block_no <<= 8;
                rxd_block_no |= cosemInBuf[read_index++];

                ++counter;
            }

            // On a mismatch nothing is written and block_no, ext_index and the cursors keep their
            // values.
            if (rxd_block_no != block_no)	//Wrong block no or block no not synchronized
            {
                return 115;		
            }

            block_no++;
            hdr_index = 0;
            write_index = 0;


            if (ConnectionType != ConnectionTypeDLMS.TCPCONNECTION)
            {
                cosemOutHdrBuf[hdr_index++] = 0xE6;
                cosemOutHdrBuf[hdr_index++] = 0xE6;
                cosemOutHdrBuf[hdr_index++] = 0x00;
            }

            cosemOutHdrBuf[hdr_index++] = 0xC1;
            cosemOutHdrBuf[hdr_index++] = 0x03;
            cosemOutHdrBuf[hdr_index++] = curInvokeID;

            counter = ext_index;
            // Each block carries at most nego_MAX_APDU_SIZE_SEND - 14 bytes. For example, with a
            // limit of 128 and 300 bytes left, 114 bytes are copied, ext_index moves on by 114 and
            // the flag stays 0.
            while ((counter < totalSetData) && (write_index < (nego_MAX_APDU_SIZE_SEND - 14)))
            {
                cosemOutBuf[write_index++] = cosemExtBuf[counter++];
            }

            // Adding the count copied lets the next acknowledgement continue exactly where this
            // block stopped.
            ext_index += write_index;

            // The flag is 1 only when this part reaches totalSetData, which marks it as the final
            // block.
            if (counter == totalSetData)
                cosemOutHdrBuf[hdr_index++] = 0x01;
            else
                cosemOutHdrBuf[hdr_index++] = 0x00;

            cosemOutHdrBuf[hdr_index++] = (byte)(block_no >> 24);
            cosemOutHdrBuf[hdr_index++] = (byte)(block_no >> 16);
            cosemOutHdrBuf[hdr_index++] = (byte)(block_no >> 8);
            cosemOutHdrBuf[hdr_index++] = (byte)(block_no);

            //Length
            if (write_index > 255)
            {
                // Uses the same length forms as decoding: above 255, 0x82 and two bytes; from 128
                // to 255, 0x81 and one byte; below 128, a single byte. For example, 200 is written
                // as 81 C8.
                cosemOutHdrBuf[hdr_index++] = 0x82;
                cosemOutHdrBuf[hdr_index++] = (byte)(write_index >> 8);
                cosemOutHdrBuf[hdr_index++] = (byte)(write_index);
            }
            else
                if (write_index >= 128)
                {
                    cosemOutHdrBuf[hdr_index++] = 0x81;
                    cosemOutHdrBuf[hdr_index++] = (byte)(write_index);
                }
                else
                    cosemOutHdrBuf[hdr_index++] = (byte)(write_index);

            cosemOutReady = 1;
            temp = 0xFE;
            return temp;
        }
        /// <summary>
        /// Like cosem_SetNormal, returns the result byte after a matching invoke id, and 112
        /// otherwise.
        /// </summary>
        private byte cosem_SetLastBlock()
        {
            byte retVal = 0;
            if (cosemInBuf[read_index++] != curInvokeID)
                return 112;

            retVal = cosemInBuf[read_index++];
            return retVal;
        }
        /// <summary>
        /// The first byte must be 0x01 or 114 is returned. Choice 1 returns the following error
        /// byte, 0 returns success and any other choice gives 113. No data is decoded.
        /// </summary>
        private byte cosem_Write()
        {
            byte retVal = 0;
            if (cosemInBuf[read_index++] != 0x01)
                return 114;

            retVal = cosemInBuf[read_index++];
            if (retVal == 1)
                retVal = cosemInBuf[read_index];
            else
                if (retVal != 0)	//It Should be 0 for Data_Access Result
                    retVal = 113;

            return retVal;
        }
        /// <summary>
        /// Reads a length byte and jumps ahead by length - 1, so it returns the last of that many
        /// bytes. With length 3 it skips two bytes and returns the third.
        /// </summary>
        private byte cosem_ReleaseResponse()
        {
            byte retVal = 0;
            uint length = 0;

            length = cosemInBuf[read_index++];
            read_index += length - 1;

            retVal = cosemInBuf[read_index++];
            return retVal;
        }
        /// <summary>
        /// Appends one VARVALUE to cosemOutBuf at write_index as a type tag followed by its
        /// contents, and always returns 0; types it does not handle write nothing. Fixed-size
        /// numbers go through cosem_MemCopy, so their byte order depends on FEndian. Setting
        /// options to 1 enables long length forms for octet strings.
        /// </summary>
        public byte cosem_EncodeVarValue(DataStructure.VARVALUE AvarValue,int options=0)
        {
            byte iret = 101;
            byte num_Arr_Bytes = 0, arr_type = 0, arr_sub_type = 0;
            UInt16 arr_size = 0, curr_arr_size = 0, idx = 0;
            switch (AvarValue.valType)
            {
                // Null data is the tag byte alone, with no length or contents.
                case 0:
                    //Null Data
                    cosemOutBuf[write_index++] = 0;
                    break;
                // The value bytes of a structure must already be encoded elements. The loop walks
                // them only to add up their size, and the total is then copied after the tag and
                // element count.
                case 2:
                    //Structure
                    arr_size = 0;
                    cosemOutBuf[write_index++] = AvarValue.valType;
                    cosemOutBuf[write_index++] = (byte)(AvarValue.valLength);
                    curr_arr_size = 0;
                    num_Arr_Bytes = (byte)(AvarValue.valLength);
                    for (int i = 0; i <= (num_Arr_Bytes - 1); i++)
                    {
                        arr_type = AvarValue.value[curr_arr_size];
                        arr_sub_type = 0;
                        // Each element's size includes its tag. An octet string takes its length
                        // plus 2. A nested array takes count × element size + 2, so an array of 3
                        // unsigned values is 3 × 2 + 2 = 8. Other types use calculate_Bytes, and a
                        // nested structure (tag 2) adds 0 here.
                        if (arr_type != 2)
                        {
                            if (arr_type == 9)
                            {
                                //Octet String
                                arr_sub_type = (byte)(arr_sub_type + AvarValue.value[curr_arr_size + 1] + 2);
                            }
                            else
                                if (arr_type == 1)
                                {
                                    //Array in a Structure
                                    idx = AvarValue.value[curr_arr_size + 1];
                                    arr_type = AvarValue.value[curr_arr_size + 2];
                                    if (arr_type == 9)
                                    {
                                        arr_sub_type = (byte)(arr_sub_type + AvarValue.value[curr_arr_size + 3] + 2);
                                    }
                                    else
                                    {
                                        arr_sub_type = (byte)(arr_sub_type + calculate_Bytes(arr_type));
                                    }
                                    arr_sub_type = (byte)(arr_sub_type * idx);
                                    arr_sub_type = (byte)(arr_sub_type + 2);

                                }
                                else
                                    arr_sub_type = calculate_Bytes(arr_type);
                        }

                        arr_size = (byte)(arr_size + arr_sub_type);
                        curr_arr_size = (byte)(curr_arr_size + arr_sub_type);
                    }

                    // Copies arr_size bytes from the start of value; when it is 0, i <= -1 fails
                    // at once and nothing is copied.
                    for (int i = 0; i <= (arr_size - 1); i++)
                        cosemOutBuf[write_index++] = AvarValue.value[i];
                    break;
                case 3:
                    //Boolean
                    cosemOutBuf[write_index++] = 3;
                    // A one-byte copy comes out the same in either FEndian order.
                    cosem_MemCopy(AvarValue.value.ToArray(), ref cosemOutBuf, write_index, 1);
                    write_index++;
                    break;
                case 4:
                    //Bit String
                    cosemOutBuf[write_index++] = 4;
                    // valLength counts bits. It is written as the length, and valLength / 8 bytes
                    // are copied, so 16 bits writes a length of 16 and copies 2 bytes.
                    num_Arr_Bytes = (byte)(AvarValue.valLength / 8);

                    if (AvarValue.valLength < 128)
                        cosemOutBuf[write_index++] = (byte)(AvarValue.valLength);
                    else
                        if (AvarValue.valLength < 256)
                        {
                            cosemOutBuf[write_index++] = 0x81;
                            cosemOutBuf[write_index++] = (byte)(AvarValue.valLength);
                        }
                        else
                        {
                            cosemOutBuf[write_index++] = 0x82;
                            cosemOutBuf[write_index++] = (byte)(AvarValue.valLength >> 8);
                            cosemOutBuf[write_index++] = (byte)(AvarValue.valLength);
                        }

                    cosem_MemCopy(AvarValue.value.ToArray(), ref cosemOutBuf, write_index, num_Arr_Bytes);
                    write_index += num_Arr_Bytes;
                    break;
                case 5:
                    //Double_Long
                    cosemOutBuf[write_index++] = 5;
                    // Four bytes go through cosem_MemCopy; with FEndian 0 they are written last
                    // byte first.
                    cosem_MemCopy(AvarValue.value.ToArray(), ref cosemOutBuf, write_index, 4);
                    write_index += 4;
                    break;
                case 6:
                    //Double_Long_Unsigned
                    cosemOutBuf[write_index++] = 6;
                    cosem_MemCopy(AvarValue.value.ToArray(), ref cosemOutBuf, write_index, 4);
                    write_index += 4;
                    break;
                case 7:
                    //Float-32
                    cosemOutBuf[write_index++] = 7;
                    cosem_MemCopy(AvarValue.value.ToArray(), ref cosemOutBuf, write_index, 4);
                    write_index += 4;
                    break;
                case 9:
                    //Octet String
                    cosemOutBuf[write_index++] = 9;
                    // With options 1 the length uses the short, 0x81 or 0x82 form according to its
                    // size, so 300 is written as 82 01 2C. With options 0 only the low byte of
                    // valLength is written.
                    if (options == 1)
                    {
                        if (AvarValue.valLength < 128)
                            cosemOutBuf[write_index++] = (byte)(AvarValue.valLength);
                        else
                            if (AvarValue.valLength < 256)
                            {
                                cosemOutBuf[write_index++] = 0x81;
                                cosemOutBuf[write_index++] = (byte)(AvarValue.valLength);
                            }
                            else
                            {
                                cosemOutBuf[write_index++] = 0x82;
                                cosemOutBuf[write_index++] = (byte)(AvarValue.valLength >> 8);
                                cosemOutBuf[write_index++] = (byte)(AvarValue.valLength);
                            }
                    }
                    else
                    {
                        cosemOutBuf[write_index++] = (byte)(AvarValue.valLength);
                    }
                    // The string bytes are also copied through cosem_MemCopy, so with FEndian 0
                    // they are written in reverse order.
                    cosem_MemCopy(AvarValue.value.ToArray(), ref cosemOutBuf, write_index, AvarValue.valLength);
                    write_index += AvarValue.valLength;
                    break;
                case 10:
                    //Visible String
                    cosemOutBuf[write_index++] = 10;
                    // The length is a single byte here, whatever options holds.
                    cosemOutBuf[write_index++] = (byte)(AvarValue.valLength);
                    cosem_MemCopy(AvarValue.value.ToArray(), ref cosemOutBuf, write_index, AvarValue.valLength);
                    write_index += AvarValue.valLength;
                    break;
                case 13:
                    //Enumerate
                    cosemOutBuf[write_index++] = 13;
                    cosem_MemCopy(AvarValue.value.ToArray(), ref cosemOutBuf, write_index, 1);
                    write_index += 1;
                    break;
                case 15:
                    //Integer
                    cosemOutBuf[write_index++] = 15;
                    cosem_MemCopy(AvarValue.value.ToArray(), ref cosemOutBuf, write_index, 1);
                    write_index += 1;
                    break;
                case 16:
                    //Long
                    cosemOutBuf[write_index++] = 16;
                    cosem_MemCopy(AvarValue.value.ToArray(), ref cosemOutBuf, write_index, 2);
                    write_index += 2;
                    break;
                case 17:
                    //Unsigned
                    cosemOutBuf[write_index++] = 17;
                    cosem_MemCopy(AvarValue.value.ToArray(), ref cosemOutBuf, write_index, 1);
                    write_index += 1;
                    break;
                case 18:
                    //Long_Unsigned_16
                    cosemOutBuf[write_index++] = 18;
                    cosem_MemCopy(AvarValue.value.ToArray(), ref cosemOutBuf, write_index, 2);
                    write_index += 2;
                    break;
                case 20:
                    //Long64
                    cosemOutBuf[write_index++] = 20;
                    // Eight-byte types follow the same FEndian rule as the four-byte ones.
                    cosem_MemCopy(AvarValue.value.ToArray(), ref cosemOutBuf, write_index, 8);
                    write_index += 8;
                    break;
                case 21:
                    //Long64 Unsigned
                    cosemOutBuf[write_index++] = 21;
                    cosem_MemCopy(AvarValue.value.ToArray(), ref cosemOutBuf, write_index, 8);
                    write_index += 8;
                    break;
                case 22:
                    //Unit
                    cosemOutBuf[write_index++] = 22;
                    cosem_MemCopy(AvarValue.value.ToArray(), ref cosemOutBuf, write_index, 1);
                    write_index += 1;
                    break;
                case 23:
                    //Enum(32)
                    cosemOutBuf[write_index++] = 23;
                    cosem_MemCopy(AvarValue.value.ToArray(), ref cosemOutBuf, write_index, 4);
                    write_index += 4;
                    break;
                case 24:
                    //Float-64
                    cosemOutBuf[write_index++] = 24;
                    cosem_MemCopy(AvarValue.value.ToArray(), ref cosemOutBuf, write_index, 8);
                    write_index += 8;
                    break;
                default:
                    break;
            }
            iret = 0;
            return iret;
        }
        /// <summary>
        /// Appends the parameter for the current action, chosen by curIC 15 and curMethIndex; other
        /// classes and methods append nothing. The method returns 0 in every case, since retVal
        /// serves only as a loop count.
        /// </summary>
        public byte cosem_EncodeActnData(DataStructure.ACTION_UNION AactnData)
        {
            byte retVal;
            retVal = 101;

            switch (curIC)
            {
                case 15: //Association LN
                    {
                        switch (curMethIndex)
                        {
                            case 1:
                                // Methods 1 and 2 send a byte array as an octet string with a
                                // one-byte length taken from the matching length field.
                                cosemOutBuf[write_index++] = 0x09;
                                cosemOutBuf[write_index++] = AactnData.AssocLNAct.reply_length;
                                cosem_MemCopy(AactnData.AssocLNAct.rep_hls, ref cosemOutBuf, write_index, AactnData.AssocLNAct.reply_length);
                                write_index = Convert.ToUInt16(write_index + AactnData.AssocLNAct.reply_length);
                                break;
                            case 2:
                                cosemOutBuf[write_index++] = 0x09;
                                cosemOutBuf[write_index++] = AactnData.AssocLNAct.change_HLS_length;
                                cosem_MemCopy(AactnData.AssocLNAct.change_HLS, ref cosemOutBuf, write_index, AactnData.AssocLNAct.change_HLS_length);
                                write_index = Convert.ToUInt16(write_index + AactnData.AssocLNAct.change_HLS_length);
                                break;
                            case 3:
                                // Methods 3 and 4 build the same nested structure from add_object
                                // or rem_object: class id, version, a six-byte logical name, then
                                // arrays of attribute and method access entries whose counts come
                                // from access_right.
                                cosemOutBuf[write_index++] = 0x02;
                                cosemOutBuf[write_index++] = 0x04;
                                cosemOutBuf[write_index++] = 0x12;
                                cosemOutBuf[write_index++] = (byte)(AactnData.AssocLNAct.add_object.class_id >> 8);
                                cosemOutBuf[write_index++] = (byte)(AactnData.AssocLNAct.add_object.class_id);
                                cosemOutBuf[write_index++] = 0x11;
                                cosemOutBuf[write_index++] = AactnData.AssocLNAct.add_object.version;
                                cosemOutBuf[write_index++] = 0x09;
                                cosemOutBuf[write_index++] = 0x06;
                                cosemOutBuf[write_index++] = AactnData.AssocLNAct.add_object.obis.a;
                                cosemOutBuf[write_index++] = AactnData.AssocLNAct.add_object.obis.b;
                                cosemOutBuf[write_index++] = AactnData.AssocLNAct.add_object.obis.c;
                                cosemOutBuf[write_index++] = AactnData.AssocLNAct.add_object.obis.d;
                                cosemOutBuf[write_index++] = AactnData.AssocLNAct.add_object.obis.e;
                                cosemOutBuf[write_index++] = AactnData.AssocLNAct.add_object.obis.f;
                                cosemOutBuf[write_index++] = 0x02;
                                cosemOutBuf[write_index++] = 0x02;
                                cosemOutBuf[write_index++] = 0x01;
                                cosemOutBuf[write_index++] = AactnData.AssocLNAct.add_object.access_right.numAttr;
                                // The count also bounds the loop. With numAttr 0, retVal - 1 is
                                // int -1 and no entries are written.
                                retVal = AactnData.AssocLNAct.add_object.access_right.numAttr;
                                for (int i = 0; i <= (retVal - 1); i++)
                                {
                                    // Each attribute entry takes seven bytes, so 5 attributes add
                                    // 35 bytes to the output.
                                    cosemOutBuf[write_index++] = 0x02;
                                    cosemOutBuf[write_index++] = 0x03;
                                    cosemOutBuf[write_index++] = 0x0F;
                                    cosemOutBuf[write_index++] = AactnData.AssocLNAct.add_object.access_right.attr_access[i].attr_id;
                                    cosemOutBuf[write_index++] = 0x16;
                                    cosemOutBuf[write_index++] = (byte)AactnData.AssocLNAct.add_object.access_right.attr_access[i].access_mode;
                                    cosemOutBuf[write_index++] = 0x00;
                                }
                                cosemOutBuf[write_index++] = 0x01;
                                cosemOutBuf[write_index++] = AactnData.AssocLNAct.add_object.access_right.numMeth;
                                retVal = AactnData.AssocLNAct.add_object.access_right.numMeth;
                                for (int i = 0; i <= (retVal - 1); i++)
                                {
                                    // Method entries take six bytes each, one fewer than attribute
                                    // entries, because their structure has two fields instead of
                                    // three.
                                    cosemOutBuf[write_index++] = 0x02;
                                    cosemOutBuf[write_index++] = 0x02;
                                    cosemOutBuf[write_index++] = 0x0F;
                                    cosemOutBuf[write_index++] = AactnData.AssocLNAct.add_object.access_right.meth_access[i].method_id;
                                    cosemOutBuf[write_index++] = 0x03;
                                    cosemOutBuf[write_index++] = (byte)AactnData.AssocLNAct.add_object.access_right.meth_access[i].access_mode;
                                }
                                break;
                            case 4:
                                //Remove Object
                                cosemOutBuf[write_index++] = 0x02;
                                cosemOutBuf[write_index++] = 0x04;
                                cosemOutBuf[write_index++] = 0x12;
                                cosemOutBuf[write_index++] = (byte)(AactnData.AssocLNAct.rem_object.class_id >> 8);
                                cosemOutBuf[write_index++] = (byte)(AactnData.AssocLNAct.rem_object.class_id);
                                cosemOutBuf[write_index++] = 0x11;
                                cosemOutBuf[write_index++] = AactnData.AssocLNAct.rem_object.version;
                                cosemOutBuf[write_index++] = 0x09;
                                cosemOutBuf[write_index++] = 0x06;
                                cosemOutBuf[write_index++] = AactnData.AssocLNAct.rem_object.obis.a;
                                cosemOutBuf[write_index++] = AactnData.AssocLNAct.rem_object.obis.b;
                                cosemOutBuf[write_index++] = AactnData.AssocLNAct.rem_object.obis.c;
                                cosemOutBuf[write_index++] = AactnData.AssocLNAct.rem_object.obis.d;
                                cosemOutBuf[write_index++] = AactnData.AssocLNAct.rem_object.obis.e;
                                cosemOutBuf[write_index++] = AactnData.AssocLNAct.rem_object.obis.f;
                                cosemOutBuf[write_index++] = 0x02;
                                cosemOutBuf[write_index++] = 0x02;
                                cosemOutBuf[write_index++] = 0x01;
                                cosemOutBuf[write_index++] = AactnData.AssocLNAct.rem_object.access_right.numAttr;
                                retVal = AactnData.AssocLNAct.rem_object.access_right.numAttr;
                                for (int i = 0; i <= (retVal - 1); i++)
                                {
                                    cosemOutBuf[write_index++] = 0x02;
                                    cosemOutBuf[write_index++] = 0x03;
                                    cosemOutBuf[write_index++] = 0x0F;
                                    cosemOutBuf[write_index++] = AactnData.AssocLNAct.rem_object.access_right.attr_access[i].attr_id;
                                    cosemOutBuf[write_index++] = 0x16;
                                    cosemOutBuf[write_index++] = (byte)AactnData.AssocLNAct.rem_object.access_right.attr_access[i].access_mode;
                                    cosemOutBuf[write_index++] = 0x00;
                                }
                                cosemOutBuf[write_index++] = 0x01;
                                cosemOutBuf[write_index++] = AactnData.AssocLNAct.rem_object.access_right.numMeth;
                                retVal = AactnData.AssocLNAct.rem_object.access_right.numMeth;
                                for (int i = 0; i <= (retVal - 1); i++)
                                {
                                    cosemOutBuf[write_index++] = 0x02;
                                    cosemOutBuf[write_index++] = 0x02;
                                    cosemOutBuf[write_index++] = 0x0F;
                                    cosemOutBuf[write_index++] = AactnData.AssocLNAct.rem_object.access_right.meth_access[i].method_id;
                                    cosemOutBuf[write_index++] = 0x03;
                                    cosemOutBuf[write_index++] = (byte)AactnData.AssocLNAct.rem_object.access_right.meth_access[i].access_mode;
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                    }
            }
            retVal = 0;
            return retVal;
        }
        /// <summary>
        /// Computes SNBase plus a per-class offset plus 8 for each method after the first. For ic 8
        /// and methIndex 2, SNBase 0xFA00 gives 0xFA00 + 0x60 + 8 = 0xFA68. Classes not listed use
        /// offset 0, and methIndex 0 subtracts 8.
        /// </summary>
        public UInt16 cosem_CalcBase(UInt16 SNBase, UInt16 ic, byte methIndex)
        {
            UInt16 ret;
            byte tmp = 0x00;
            switch (ic)
            {
                case 3: //Register
                    tmp = 0x28;
                    break;
                case 4: //Extended Registers
                    tmp = 0x38;
                    break;
                case 5: //Demand Register
                    tmp = 0x48;
                    break;
                case 7://Profile Generic
                    tmp = 0x58;
                    break;
                case 8://Clock
                    tmp = 0x60;
                    break;
                case 9://Script Table
                    tmp = 0x20;
                    break;
                case 11://Special Days
                    tmp = 0x10;
                    break;
                case 12://Association LN
                    tmp = 0x30;
                    break;
                case 17://Activity Calendar Present Directory
                    tmp = 0x20;
                    break;
                case 20://Activity Calendar
                    tmp = 0x50;
                    break;

            }

            // If the sum falls outside 0 to 65535, Convert.ToUInt16 throws OverflowException.
            ret = Convert.ToUInt16(SNBase + tmp + (methIndex - 1) * 8);

            return ret;
        }
        /// <summary>
        /// Appends the value of the attribute named by curIC and curAttrIndex, taken from the
        /// matching DLMS_UNION member. Pairs not listed append nothing, and the method still
        /// returns 0. Fixed-width fields such as capture period or the class 42 values are written
        /// high byte first.
        /// </summary>
        public byte cosem_EncodeSetData(DataStructure.DLMS_UNION ASetData)
        {
            uint count;
            byte ret = 101;
            switch (curIC)
            {
                case 1://Data
                    switch (curAttrIndex)
                    {
                        case 2:
                            // Data and Register values go through cosem_EncodeVarValue with
                            // options 0, so an octet string gets a single length byte.
                            cosem_EncodeVarValue(ASetData.Data.value,0);
                            break;
                        default:
                            break;
                    }
                    break;
                case 3://Register
                    switch (curAttrIndex)
                    {
                        case 2:
                            //Register
                            cosem_EncodeVarValue(ASetData.Register.value,0);
                            break;
                        default:
                            break;
                    }
                    break;
                case 7://Profile Generic
                    switch (curAttrIndex)
                    {
                        case 4:
                            //Capture Period
                            cosemOutBuf[write_index++] = 0x06;
                            cosemOutBuf[write_index++] = (byte)(ASetData.Profile.capture_period >> 24);
                            cosemOutBuf[write_index++] = (byte)(ASetData.Profile.capture_period >> 16);
                            cosemOutBuf[write_index++] = (byte)(ASetData.Profile.capture_period >> 8);
                            cosemOutBuf[write_index++] = (byte)(ASetData.Profile.capture_period);
                            break;
                        case 7:
                            //Read Entries in Use
                            cosemOutBuf[write_index++] = 0x06;
                            cosemOutBuf[write_index++] = (byte)(ASetData.Profile.entries_in_use >> 24);
                            cosemOutBuf[write_index++] = (byte)(ASetData.Profile.entries_in_use >> 16);
                            cosemOutBuf[write_index++] = (byte)(ASetData.Profile.entries_in_use >> 8);
                            cosemOutBuf[write_index++] = (byte)(ASetData.Profile.entries_in_use);
                            break;
                        case 8:
                            //Profile Entries
                            cosemOutBuf[write_index++] = 0x06;
                            cosemOutBuf[write_index++] = (byte)(ASetData.Profile.max_entries >> 24);
                            cosemOutBuf[write_index++] = (byte)(ASetData.Profile.max_entries >> 16);
                            cosemOutBuf[write_index++] = (byte)(ASetData.Profile.max_entries >> 8);
                            cosemOutBuf[write_index++] = (byte)(ASetData.Profile.max_entries);
                            break;
                        default:
                            break;
                    }
                    break;
                case 8://clock
                    switch (curAttrIndex)
                    {
                        case 2:
                            //time
                            cosemOutBuf[write_index++] = 0x09;
                            cosemOutBuf[write_index++] = 0x0C;
                            cosemOutBuf[write_index++] = (byte)(ASetData.Clock.datetime.year >> 8);
                            cosemOutBuf[write_index++] = (byte)(ASetData.Clock.datetime.year);
                            cosemOutBuf[write_index++] = ASetData.Clock.datetime.month;
                            cosemOutBuf[write_index++] = ASetData.Clock.datetime.dayOfMonth;
                            cosemOutBuf[write_index++] = ASetData.Clock.datetime.dayOfWeek;
                            cosemOutBuf[write_index++] = ASetData.Clock.datetime.hour;
                            cosemOutBuf[write_index++] = ASetData.Clock.datetime.minute;
                            cosemOutBuf[write_index++] = ASetData.Clock.datetime.second;
                            cosemOutBuf[write_index++] = ASetData.Clock.datetime.hundredths;
                            cosemOutBuf[write_index++] = (byte)(ASetData.Clock.datetime.deviation >> 8);
                            cosemOutBuf[write_index++] = (byte)(ASetData.Clock.datetime.deviation);
                            cosemOutBuf[write_index++] = (byte)(ASetData.Clock.datetime.clock_status | (ASetData.Clock.daylight_enabled << 7));
                            break;
                        default:
                            break;
                    }
                    break;
                case 9://Script Table
                    switch (curAttrIndex)
                    {
                        case 2:
                            // The script count uses the short, 0x81 and 0x82 forms, so 130 scripts
                            // are written as 81 82.
                            cosemOutBuf[write_index++] = 0x01;
                            count = ASetData.ScriptTable.numScripts;
                            if (count > 255)
                            {
                                cosemOutBuf[write_index++] = 0x82;
                                cosemOutBuf[write_index++] = (byte)(count >> 8);
                                cosemOutBuf[write_index++] = (byte)(count);
                            }
                            else
                                if (count >= 128)
                                {
                                    cosemOutBuf[write_index++] = 0x81;
                                    cosemOutBuf[write_index++] = (byte)(count);
                                }
                                else
                                    cosemOutBuf[write_index++] = (byte)(count);

                            // Each script is a two-field structure: an id, then an array of
                            // actions.
                            for (int i = 0; i < ASetData.ScriptTable.numScripts; i++)
                            {
                                //Array of Struct containing :Script_ID; Actions
                                cosemOutBuf[write_index++] = 0x02;
                                cosemOutBuf[write_index++] = 0x02;

                                //1. long_unsigned(Script_ID)
                                cosemOutBuf[write_index++] = 0x12;
                                cosemOutBuf[write_index++] = (byte)(ASetData.ScriptTable.scripts[i].script_id >> 8);
                                cosemOutBuf[write_index++] = (byte)(ASetData.ScriptTable.scripts[i].script_id);

                                //2. Actions
                                cosemOutBuf[write_index++] = 0x01;
                                count = ASetData.ScriptTable.scripts[i].numActions;
                                if (count > 255)
                                {
                                    cosemOutBuf[write_index++] = 0x82;
                                    cosemOutBuf[write_index++] = (byte)(count >> 8);
                                    cosemOutBuf[write_index++] = (byte)(count);
                                }
                                else
                                    if (count >= 128)
                                    {
                                        cosemOutBuf[write_index++] = 0x81;
                                        cosemOutBuf[write_index++] = (byte)(count);
                                    }
                                    else
                                        cosemOutBuf[write_index++] = (byte)(count);

                                for (int j = 0; j < ASetData.ScriptTable.scripts[i].numActions; j++)
                                {
                                    //Action item:type,class id,link,params
                                    cosemOutBuf[write_index++] = 0x02;
                                    // Each action is a five-field structure. Its last field is the
                                    // parameter, encoded with options 1 so that long octet strings
                                    // get multi-byte length forms.
                                    cosemOutBuf[write_index++] = 0x05;

                                    //1. enum(service_id)
                                    cosemOutBuf[write_index++] = 0x16;
                                    cosemOutBuf[write_index++] = (byte)ASetData.ScriptTable.scripts[i].actions[j].serv_id;

                                    //2.long_unsigned(class_id)
                                    cosemOutBuf[write_index++] = 0x12;
                                    cosemOutBuf[write_index++] = (byte)(ASetData.ScriptTable.scripts[i].actions[j].class_id >> 8);
                                    cosemOutBuf[write_index++] = (byte)(ASetData.ScriptTable.scripts[i].actions[j].class_id);

                                    //3. octet_string(6) - LN
                                    cosemOutBuf[write_index++] = 0x09;
                                    cosemOutBuf[write_index++] = 0x06;
                                    cosemOutBuf[write_index++] = ASetData.ScriptTable.scripts[i].actions[j].obis.a;
                                    cosemOutBuf[write_index++] = ASetData.ScriptTable.scripts[i].actions[j].obis.b;
                                    cosemOutBuf[write_index++] = ASetData.ScriptTable.scripts[i].actions[j].obis.c;
                                    cosemOutBuf[write_index++] = ASetData.ScriptTable.scripts[i].actions[j].obis.d;
                                    cosemOutBuf[write_index++] = ASetData.ScriptTable.scripts[i].actions[j].obis.e;
                                    cosemOutBuf[write_index++] = ASetData.ScriptTable.scripts[i].actions[j].obis.f;

                                    //4. integer(0)
                                    cosemOutBuf[write_index++] = 0x0F;
                                    cosemOutBuf[write_index++] = (byte)ASetData.ScriptTable.scripts[i].actions[j].index;

                                    //5. SetData (Varvalue)
                                    cosem_EncodeVarValue(ASetData.ScriptTable.scripts[i].actions[j].param,1);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case 23://IEC_HDLC
                    switch (curAttrIndex)
                    {
                        case 9:
                            //Address
                            cosemOutBuf[write_index++] = 0x12;
                            cosemOutBuf[write_index++] = (byte)(ASetData.hdlcSetup.device_address >> 8);
                            cosemOutBuf[write_index++] = (byte)(ASetData.hdlcSetup.device_address);
                            break;
                        default:
                            break;
                    }
                    break;
                case 42:
                    switch (curAttrIndex)
                    {
                        case 3:
                            // Attributes 3, 6 and 7 of class 42 are each four-byte unsigned
                            // values, high byte first, so 0x01020304 is written as 06 01 02 03 04.
                            cosemOutBuf[write_index++] = 0x06;
                            cosemOutBuf[write_index++] = (byte)(ASetData.ipV4.IPAddress >> 24);
                            cosemOutBuf[write_index++] = (byte)(ASetData.ipV4.IPAddress >> 16);
                            cosemOutBuf[write_index++] = (byte)(ASetData.ipV4.IPAddress >> 8);
                            cosemOutBuf[write_index++] = (byte)(ASetData.ipV4.IPAddress);
                            break;
                        case 6:
                            cosemOutBuf[write_index++] = 0x06;
                            cosemOutBuf[write_index++] = (byte)(ASetData.ipV4.SubnetMask >> 24);
                            cosemOutBuf[write_index++] = (byte)(ASetData.ipV4.SubnetMask >> 16);
                            cosemOutBuf[write_index++] = (byte)(ASetData.ipV4.SubnetMask >> 8);
                            cosemOutBuf[write_index++] = (byte)(ASetData.ipV4.SubnetMask);
                            break;
                        case 7:
                            cosemOutBuf[write_index++] = 0x06;
                            cosemOutBuf[write_index++] = (byte)(ASetData.ipV4.Gateway_IP_addr >> 24);
                            cosemOutBuf[write_index++] = (byte)(ASetData.ipV4.Gateway_IP_addr >> 16);
                            cosemOutBuf[write_index++] = (byte)(ASetData.ipV4.Gateway_IP_addr >> 8);
                            cosemOutBuf[write_index++] = (byte)(ASetData.ipV4.Gateway_IP_addr);
                            break;
                        default:
                            break;
                    }
                    break;
                case 2:
                case 4:
                case 5:
                case 6:
                    break;
                default:
                    break;
            }
            ret = 0;
            return ret;
        }
        /// <summary>
        /// Decodes the attribute value at read_index into a new dlmsData, choosing the layout from
        /// curIC and curAttrIndex. It returns 111 as soon as a tag or length byte differs from the
        /// expected layout, leaving dlmsData partly filled. Otherwise it returns 0, including for
        /// pairs it does not decode.
        /// </summary>
        private byte cosem_ExtractGetData()
        {

            UInt16 arrSize;
            uint tmpSeq = 0;
            uint tmpIndex = 0;

            // Starting from a new union means every field not written below is at its default,
            // which the shift-in loops rely on to begin from 0.
            dlmsData = new DataStructure.DLMS_UNION();

            switch (curIC)
            {
                case 1://Data
                    switch (curAttrIndex)
                    {
                        case 1:
                            // A logical name must arrive as an octet string of exactly six bytes.
                            if (cosemInBuf[read_index++] != 0x09) return 111;
                            if (cosemInBuf[read_index++] != 0x06) return 111;
                            dlmsData.Data.obis.a = cosemInBuf[read_index++];
                            dlmsData.Data.obis.b = cosemInBuf[read_index++];
                            dlmsData.Data.obis.c = cosemInBuf[read_index++];
                            dlmsData.Data.obis.d = cosemInBuf[read_index++];
                            dlmsData.Data.obis.e = cosemInBuf[read_index++];
                            dlmsData.Data.obis.f = cosemInBuf[read_index++];
                            break;
                        case 2:
                            cosem_DecodeVarValue(ref dlmsData.Data.value);
                            break;
                        default:
                            break;
                    }
                    break;
                case 3://Register
                    switch (curAttrIndex)
                    {
                        case 1:
                            if (cosemInBuf[read_index++] != 0x09) return 111;
                            if (cosemInBuf[read_index++] != 0x06) return 111;
                            dlmsData.Register.obis.a = cosemInBuf[read_index++];
                            dlmsData.Register.obis.b = cosemInBuf[read_index++];
                            dlmsData.Register.obis.c = cosemInBuf[read_index++];
                            dlmsData.Register.obis.d = cosemInBuf[read_index++];
                            dlmsData.Register.obis.e = cosemInBuf[read_index++];
                            dlmsData.Register.obis.f = cosemInBuf[read_index++];
                            break;
                        case 2:
                            //Register
                            cosem_DecodeVarValue(ref dlmsData.Register.value);
                            break;
                        case 3:
                            // Scaler and unit must form a two-element structure of an integer
                            // scaler followed by an enum unit; any other shape gives 111.
                            if (cosemInBuf[read_index++] != 0x02) return 111;
                            if (cosemInBuf[read_index++] != 0x02) return 111;
                            if (cosemInBuf[read_index++] != 0x0F) return 111;
                            dlmsData.Register.scaler_unit.scaler = cosemInBuf[read_index++];
                            if (cosemInBuf[read_index++] != 0x16) return 111;
                            dlmsData.Register.scaler_unit.unit = (DataStructure.UNIT_ENUM)cosemInBuf[read_index++];
                            break;
                        default:
                            break;
                    }
                    break;
                case 4://Extended Register
                    switch (curAttrIndex)
                    {
                        case 1:
                            //Read OBIS Data
                            if (cosemInBuf[read_index++] != 0x09) return 111;
                            if (cosemInBuf[read_index++] != 0x06) return 111;
                            dlmsData.ExtRegister.obis.a = cosemInBuf[read_index++];
                            dlmsData.ExtRegister.obis.b = cosemInBuf[read_index++];
                            dlmsData.ExtRegister.obis.c = cosemInBuf[read_index++];
                            dlmsData.ExtRegister.obis.d = cosemInBuf[read_index++];
                            dlmsData.ExtRegister.obis.e = cosemInBuf[read_index++];
                            dlmsData.ExtRegister.obis.f = cosemInBuf[read_index++];
                            break;
                        case 2:
                            //Register
                            cosem_DecodeVarValue(ref dlmsData.ExtRegister.value);
                            break;
                        case 3:
                            if (cosemInBuf[read_index++] != 0x02) return 111;
                            if (cosemInBuf[read_index++] != 0x02) return 111;
                            if (cosemInBuf[read_index++] != 0x0F) return 111;
                            dlmsData.ExtRegister.scaler_unit.scaler = cosemInBuf[read_index++];
                            if (cosemInBuf[read_index++] != 0x16) return 111;
                            dlmsData.ExtRegister.scaler_unit.unit = (DataStructure.UNIT_ENUM)cosemInBuf[read_index++];
                            break;
                        case 4:
                            //Reading Value
                            cosem_DecodeVarValue(ref dlmsData.ExtRegister.value);
                            break;
                        case 5:
                            // The capture time must be a 12-byte octet string. Year and deviation
                            // take two bytes each, high byte first, and the rest one byte each.
                            if (cosemInBuf[read_index++] != 0x09) return 111;
                            if (cosemInBuf[read_index++] != 0x0C) return 111;
                            dlmsData.ExtRegister.captureTime.year = cosemInBuf[read_index++];
                            dlmsData.ExtRegister.captureTime.year <<= 8;
                            dlmsData.ExtRegister.captureTime.year |=
                            Convert.ToUInt16(cosemInBuf[read_index++]);
                            dlmsData.ExtRegister.captureTime.month = cosemInBuf[read_index++];
                            dlmsData.ExtRegister.captureTime.dayOfMonth = cosemInBuf[read_index++];
                            dlmsData.ExtRegister.captureTime.dayOfWeek = cosemInBuf[read_index++];
                            dlmsData.ExtRegister.captureTime.hour = cosemInBuf[read_index++];
                            dlmsData.ExtRegister.captureTime.minute = cosemInBuf[read_index++];
                            dlmsData.ExtRegister.captureTime.second = cosemInBuf[read_index++];
                            dlmsData.ExtRegister.captureTime.hundredths = cosemInBuf[read_index++];
                            dlmsData.ExtRegister.captureTime.deviation = cosemInBuf[read_index++];
                            dlmsData.ExtRegister.captureTime.deviation <<= 8;
                            dlmsData.ExtRegister.captureTime.deviation |= 
                            Convert.ToUInt16(cosemInBuf[read_index++]);
                            dlmsData.ExtRegister.captureTime.clock_status = cosemInBuf[read_index++];

                            break;
                        default:
                            break;
                    }
                    break;
                case 7://Profile Generic
                    switch (curAttrIndex)
                    {
                        case 1:
                            if (cosemInBuf[read_index++] != 0x09) return 111;
                            if (cosemInBuf[read_index++] != 0x06) return 111;
                            dlmsData.Profile.obis.a = cosemInBuf[read_index++];
                            dlmsData.Profile.obis.b = cosemInBuf[read_index++];
                            dlmsData.Profile.obis.c = cosemInBuf[read_index++];
                            dlmsData.Profile.obis.d = cosemInBuf[read_index++];
                            dlmsData.Profile.obis.e = cosemInBuf[read_index++];
                            dlmsData.Profile.obis.f = cosemInBuf[read_index++];
                            break;
                        case 2:
                            // The buffer must be an array. Its entry count may be in the short
                            // form or follow 0x81 to 0x84, as in the other length fields.
                            if (cosemInBuf[read_index++] != 0x01) return 111;
                            arrSize = cosemInBuf[read_index++];
                            if (arrSize == 0x81)
                            {
                                arrSize = cosemInBuf[read_index++];
                            }
                            else
                                if (arrSize == 0x82)
                                {
                                    arrSize = cosemInBuf[read_index++];
                                    arrSize <<= 8;
                                    arrSize |= cosemInBuf[read_index++];
                                }
                                else
                                    if (arrSize == 0x83)
                                    {
                                        arrSize = cosemInBuf[read_index++];
                                        arrSize <<= 16;
                                        arrSize |= cosemInBuf[read_index++];
                                        arrSize <<= 8;
                                        arrSize |= cosemInBuf[read_index++];
                                    }
                                    else
                                        if (arrSize == 0x84)
                                        {
                                            arrSize = cosemInBuf[read_index++];
                                            arrSize <<= 24;
                                            arrSize |= cosemInBuf[read_index++];
                                            arrSize <<= 16;
                                            arrSize |= cosemInBuf[read_index++];
                                            arrSize <<= 8;
                                            arrSize |= cosemInBuf[read_index++];
                                        }

                            dlmsData.Profile.numEntries = arrSize;
                            // The entries array is sized from the count before parsing. Each entry
                            // must be a structure whose field count sets the length of its
                            // entryValues, and each field is decoded in turn by
                            // cosem_DecodeVarValue.
                            dlmsData.Profile.entries = new DataStructure.PROFILEBUF_ENTRY[arrSize];

                            for (uint i = 0; i < dlmsData.Profile.numEntries; i++)
                            {
                                if (cosemInBuf[read_index++] != 0x02) return 111;
                                tmpSeq = cosemInBuf[read_index++];
                                if (tmpSeq == 0x81)
                                {
                                    tmpSeq = cosemInBuf[read_index++];
                                }
                                else
                                    if (tmpSeq == 0x82)
                                    {
                                        tmpSeq = cosemInBuf[read_index++];
                                        tmpSeq <<= 8;
                                        tmpSeq |= cosemInBuf[read_index++];
                                    }
                                dlmsData.Profile.entries[i].numValues = tmpSeq;
                                dlmsData.Profile.entries[i].entryValues =
                                new DataStructure.VARVALUE[tmpSeq];
                                for (uint j = 0; j < dlmsData.Profile.entries[i].numValues; j++)
                                {
                                    cosem_DecodeVarValue(ref dlmsData.Profile.entries[i].entryValues[j]);
                                }
                            }
                            break;
                        case 3:
                            if (cosemInBuf[read_index++] != 0x01) return 111;
                            arrSize = cosemInBuf[read_index++];
                            if (arrSize == 0x81)
                            {
                                arrSize = cosemInBuf[read_index++];
                            }
                            else
                                if (arrSize == 0x82)
                                {
                                    arrSize = cosemInBuf[read_index++];
                                    arrSize <<= 8;
                                    arrSize |= cosemInBuf[read_index++];
                                }
                                else
                                    if (arrSize == 0x83)
                                    {
                                        arrSize = cosemInBuf[read_index++];
                                        arrSize <<= 16;
                                        arrSize |= cosemInBuf[read_index++];
                                        arrSize <<= 8;
                                        arrSize |= cosemInBuf[read_index++];
                                    }
                                    else
                                        if (arrSize == 0x84)
                                        {
                                            arrSize = cosemInBuf[read_index++];
                                            arrSize <<= 24;
                                            arrSize |= cosemInBuf[read_index++];
                                            arrSize <<= 16;
                                            arrSize |= cosemInBuf[read_index++];
                                            arrSize <<= 8;
                                            arrSize |= cosemInBuf[read_index++];
                                        }
                            dlmsData.Profile.numCapObjects = arrSize;
                            dlmsData.Profile.capObjects = new DataStructure.CAPTURE_OBJECT[arrSize];
                            // Each capture object must be a four-field structure of class id,
                            // logical name, attribute index and data index, with a fixed tag
                            // checked before each field.
                            for (uint i = 0; i < dlmsData.Profile.numCapObjects; i++)
                            {
                                if (cosemInBuf[read_index++] != 0x02) return 111;
                                if (cosemInBuf[read_index++] != 0x04) return 111;
                                if (cosemInBuf[read_index++] != 0x12) return 111;
                                dlmsData.Profile.capObjects[i].class_id = cosemInBuf[read_index++];
                                dlmsData.Profile.capObjects[i].class_id = Convert.ToUInt16(dlmsData.Profile.capObjects[i].class_id << 8);
                                dlmsData.Profile.capObjects[i].class_id = Convert.ToUInt16(dlmsData.Profile.capObjects[i].class_id | cosemInBuf[read_index++]);
                                if (cosemInBuf[read_index++] != 0x09) return 111;
                                if (cosemInBuf[read_index++] != 0x06) return 111;
                                dlmsData.Profile.capObjects[i].obis.a = cosemInBuf[read_index++];
                                dlmsData.Profile.capObjects[i].obis.b = cosemInBuf[read_index++];
                                dlmsData.Profile.capObjects[i].obis.c = cosemInBuf[read_index++];
                                dlmsData.Profile.capObjects[i].obis.d = cosemInBuf[read_index++];
                                dlmsData.Profile.capObjects[i].obis.e = cosemInBuf[read_index++];
                                dlmsData.Profile.capObjects[i].obis.f = cosemInBuf[read_index++];
                                if (cosemInBuf[read_index++] != 0x0F) return 111;
                                dlmsData.Profile.capObjects[i].attr_index = cosemInBuf[read_index++];
                                if (cosemInBuf[read_index++] != 0x12) return 111;
                                dlmsData.Profile.capObjects[i].data_index = cosemInBuf[read_index++];
                                dlmsData.Profile.capObjects[i].data_index = Convert.ToUInt16(dlmsData.Profile.capObjects[i].data_index << 8);
                                dlmsData.Profile.capObjects[i].data_index = Convert.ToUInt16(dlmsData.Profile.capObjects[i].data_index | cosemInBuf[read_index++]);
                            }
                            break;
                        case 4:
                            if (cosemInBuf[read_index++] != 0x06) return 111;
                            // Four bytes are shifted in, high byte first, and the field starts at
                            // 0, so 00 00 03 84 gives 900.
                            for (int i = 0; i < 4; i++)
                            {
                                dlmsData.Profile.capture_period <<= 8;
                                dlmsData.Profile.capture_period = Convert.ToUInt32(dlmsData.Profile.capture_period |
                                cosemInBuf[read_index++]);
                            }
                            break;
                        case 5:
                            if (cosemInBuf[read_index++] != 0x16) return 111;
                            // The sort method is an enum tag followed by one byte, cast directly
                            // to SORTMETH_ENUM.
                            dlmsData.Profile.sort_meth = (DataStructure.SORTMETH_ENUM)cosemInBuf[read_index++];
                            break;
                        case 7:
                            if (cosemInBuf[read_index++] != 0x06) return 111;
                            for (int i = 0; i < 4; i++)
                            {
                                dlmsData.Profile.entries_in_use <<= 8;
                                dlmsData.Profile.entries_in_use = Convert.ToUInt32(dlmsData.Profile.entries_in_use |
                                cosemInBuf[read_index++]);
                            }
                            break;
                        case 8:
                            if (cosemInBuf[read_index++] != 0x06) return 111;
                            for (int i = 0; i < 4; i++)
                            {
                                dlmsData.Profile.max_entries <<= 8;
                                dlmsData.Profile.max_entries = Convert.ToUInt32(dlmsData.Profile.max_entries |
                                cosemInBuf[read_index++]);
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case 8://Clock
                    switch (curAttrIndex)
                    {
                        case 1:
                            if (cosemInBuf[read_index++] != 0x09) return 111;
                            if (cosemInBuf[read_index++] != 0x06) return 111;
                            dlmsData.Clock.obis.a = cosemInBuf[read_index++];
                            dlmsData.Clock.obis.b = cosemInBuf[read_index++];
                            dlmsData.Clock.obis.c = cosemInBuf[read_index++];
                            dlmsData.Clock.obis.d = cosemInBuf[read_index++];
                            dlmsData.Clock.obis.e = cosemInBuf[read_index++];
                            dlmsData.Clock.obis.f = cosemInBuf[read_index++];
                            break;
                        case 2:
                            if (cosemInBuf[read_index++] != 0x09) return 111;
                            if (cosemInBuf[read_index++] != 0x0C) return 111;
                            dlmsData.Clock.datetime.year = cosemInBuf[read_index++];
                            dlmsData.Clock.datetime.year <<= 8;
                            dlmsData.Clock.datetime.year |= Convert.ToUInt16(cosemInBuf[read_index++]);
                            dlmsData.Clock.datetime.month = cosemInBuf[read_index++];
                            dlmsData.Clock.datetime.dayOfMonth = cosemInBuf[read_index++];
                            dlmsData.Clock.datetime.dayOfWeek = cosemInBuf[read_index++];
                            dlmsData.Clock.datetime.hour = cosemInBuf[read_index++];
                            dlmsData.Clock.datetime.minute = cosemInBuf[read_index++];
                            dlmsData.Clock.datetime.second = cosemInBuf[read_index++];
                            dlmsData.Clock.datetime.hundredths = cosemInBuf[read_index++];
                            dlmsData.Clock.datetime.deviation = cosemInBuf[read_index++];
                            dlmsData.Clock.datetime.deviation <<= 8;
                            dlmsData.Clock.datetime.deviation |= Convert.ToUInt16(cosemInBuf[read_index++]);
                            dlmsData.Clock.datetime.clock_status = cosemInBuf[read_index++];
                            break;
                        default: break;
                    }
                    break;
                case 9://Script Table
                    switch (curAttrIndex)
                    {
                        case 1:
                            if (cosemInBuf[read_index++] != 0x09) return 111;
                            if (cosemInBuf[read_index++] != 0x06) return 111;
                            dlmsData.ScriptTable.obis.a = cosemInBuf[read_index++];
                            dlmsData.ScriptTable.obis.b = cosemInBuf[read_index++];
                            dlmsData.ScriptTable.obis.c = cosemInBuf[read_index++];
                            dlmsData.ScriptTable.obis.d = cosemInBuf[read_index++];
                            dlmsData.ScriptTable.obis.e = cosemInBuf[read_index++];
                            dlmsData.ScriptTable.obis.f = cosemInBuf[read_index++];
                            break;
                        case 2:
                            // tmpIndex marks where the array starts, so that the raw bytes can be
                            // copied into ScriptTable.param after parsing.
                            tmpIndex = read_index;
                            if (cosemInBuf[read_index++] != 0x01) return 111;
                            tmpSeq = cosemInBuf[read_index++];
                            if (tmpSeq == 0x81)
                            {
                                tmpSeq = cosemInBuf[read_index++];
                            }
                            else
                                if (tmpSeq == 0x82)
                                {
                                    tmpSeq = cosemInBuf[read_index++];
                                    tmpSeq = (byte)(tmpSeq << 8);
                                    tmpSeq = (byte)(tmpSeq | cosemInBuf[read_index++]);
                                }

                            dlmsData.ScriptTable.numScripts = tmpSeq;
                            // The arrays are resized to the parsed counts, so their elements start
                            // with default values before their fields are read.
                            Array.Resize(ref dlmsData.ScriptTable.scripts, (int)tmpSeq);
                            for (uint i = 0; i < dlmsData.ScriptTable.numScripts; i++)
                            {
                                if (cosemInBuf[read_index++] != 0x02) return 111;
                                if (cosemInBuf[read_index++] != 0x02) return 111;
                                if (cosemInBuf[read_index++] != 0x12) return 111;
                                //read script_id
                                for (uint j = 0; j <= 1; j++)
                                {
                                    dlmsData.ScriptTable.scripts[i].script_id = (byte)(dlmsData.ScriptTable.scripts[i].script_id << 8);
                                    dlmsData.ScriptTable.scripts[i].script_id = (byte)(dlmsData.ScriptTable.scripts[i].script_id
                                    | cosemInBuf[read_index++]);
                                }
                                if (cosemInBuf[read_index++] != 0x01) return 111;
                                //read number of actions
                                tmpSeq = cosemInBuf[read_index++];
                                if (tmpSeq == 0x81)
                                {
                                    tmpSeq = cosemInBuf[read_index++];
                                }
                                else
                                    if (tmpSeq == 0x82)
                                    {
                                        tmpSeq = cosemInBuf[read_index++];
                                        tmpSeq = (byte)(tmpSeq << 8);
                                        tmpSeq = (byte)(tmpSeq | cosemInBuf[read_index++]);
                                    }
                                dlmsData.ScriptTable.scripts[i].numActions = tmpSeq;
                                Array.Resize(ref dlmsData.ScriptTable.scripts[i].actions, (int)tmpSeq);
                                for (uint j = 0; j < dlmsData.ScriptTable.scripts[i].numActions; j++)
                                {
                                    if (cosemInBuf[read_index++] != 0x02) return 111;
                                    if (cosemInBuf[read_index++] != 0x05) return 111;
                                    if (cosemInBuf[read_index++] != 0x16) return 111;
                                    // An action must be a five-field structure: service id, class
                                    // id, logical name, integer index and a parameter of any type.
                                    dlmsData.ScriptTable.scripts[i].actions[j].serv_id = (DataStructure.SERVID_ENUM)cosemInBuf[read_index++];
                                    if (cosemInBuf[read_index++] != 0x12) return 111;
                                    //read class_id
                                    for (uint k = 0; k <= 1; k++)
                                    {
                                        dlmsData.ScriptTable.scripts[i].actions[j].class_id =
                                        (byte)(dlmsData.ScriptTable.scripts[i].actions[j].class_id << 8);
                                        dlmsData.ScriptTable.scripts[i].actions[j].class_id =
                                        (byte)(dlmsData.ScriptTable.scripts[i].actions[j].class_id | cosemInBuf[read_index++]);
                                    }
                                    if (cosemInBuf[read_index++] != 0x09) return 111;
                                    if (cosemInBuf[read_index++] != 0x06) return 111;
                                    //read OBIS
                                    dlmsData.ScriptTable.scripts[i].actions[j].obis.a = cosemInBuf[read_index++];
                                    dlmsData.ScriptTable.scripts[i].actions[j].obis.b = cosemInBuf[read_index++];
                                    dlmsData.ScriptTable.scripts[i].actions[j].obis.c = cosemInBuf[read_index++];
                                    dlmsData.ScriptTable.scripts[i].actions[j].obis.d = cosemInBuf[read_index++];
                                    dlmsData.ScriptTable.scripts[i].actions[j].obis.e = cosemInBuf[read_index++];
                                    dlmsData.ScriptTable.scripts[i].actions[j].obis.f = cosemInBuf[read_index++];
                                    if (cosemInBuf[read_index++] != 0x0F) return 111;
                                    //read index
                                    dlmsData.ScriptTable.scripts[i].actions[j].index = (char)cosemInBuf[read_index++];
                                    // The parameter can be of any type, so its length comes from
                                    // cosem_DecodeVarValue, which advances read_index past it.
                                    cosem_DecodeVarValue(ref dlmsData.ScriptTable.scripts[i].actions[j].param);
                                }
                            }
                            // The whole raw encoding, from the array tag up to read_index, is also
                            // saved in ScriptTable.param: valLength holds its byte count and
                            // valType is set to 15.
                            dlmsData.ScriptTable.param.valLength = Convert.ToUInt16(read_index - tmpIndex);
                            dlmsData.ScriptTable.param.valType = 15;
                            Array.Resize(ref dlmsData.ScriptTable.param.value, dlmsData.ScriptTable.param.valLength);
                            for (uint i = tmpIndex; i < read_index; i++)
                            {
                                dlmsData.ScriptTable.param.value[i - tmpIndex] = cosemInBuf[i];
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case 42:
                    switch (curAttrIndex)
                    {
                        case 3:
                            // Like the encoder, each class 42 attribute is four bytes read high
                            // byte first, so 01 02 03 04 gives 0x01020304.
                            if (cosemInBuf[read_index++] != 0x06) return 111;
                            for (int i = 0; i < 4; i++)
                            {
                                dlmsData.ipV4.IPAddress <<= 8;
                                dlmsData.ipV4.IPAddress = dlmsData.ipV4.IPAddress |
                                cosemInBuf[read_index++];
                            }
                            break;
                        case 6:
                            if (cosemInBuf[read_index++] != 0x06) return 111;
                            for (int i = 0; i < 4; i++)
                            {
                                dlmsData.ipV4.SubnetMask <<= 8;
                                dlmsData.ipV4.SubnetMask = dlmsData.ipV4.SubnetMask |
                                cosemInBuf[read_index++];
                            }
                            break;
                        case 7:
                            if (cosemInBuf[read_index++] != 0x06) return 111;
                            for (int i = 0; i < 4; i++)
                            {
                                dlmsData.ipV4.Gateway_IP_addr <<= 8;
                                dlmsData.ipV4.Gateway_IP_addr = dlmsData.ipV4.Gateway_IP_addr
                                | cosemInBuf[read_index++];
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case 2:
                    break;
                case 5:
                    break;
                case 6:
                    break;
                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Reads one tagged value at read_index into a new VARVALUE and moves read_index past it.
        /// An unknown tag consumes only the tag byte and leaves the value empty. The method always
        /// returns 0. Multi-byte numbers go through cosem_MemCpy, which stores them in host order,
        /// while strings are copied as received.
        /// </summary>
        byte cosem_DecodeVarValue(ref DataStructure.VARVALUE varValue)
        {
            int i = 0;
            byte data_size = 0;
            uint numBytes = 0;
            uint tmpIndex = 0;

            varValue = new DataStructure.VARVALUE();

            switch (cosemInBuf[read_index++])
            {
                case 0://NullData
                    varValue.valLength = 0;
                    varValue.valType = 0;
                    // Null data still gets a one-byte value array, holding 0, so later code can
                    // index value[0].
                    varValue.value = new byte[1];
                    varValue.value[0] = new Byte();
                    break;
                // Arrays and structures are kept as raw bytes. The size is measured from the count
                // byte, and value receives the tag followed by the bytes that come after it. A
                // structure of two unsigned values, 02 02 11 05 11 06, measures 1 + 1 + 2 + 2 = 6.
                case 1://Arrays
                    numBytes = 0;
                    tmpIndex = read_index;
                    numBytes = 1;
                    numBytes = cosem_DecodeArray(numBytes, tmpIndex);
                    varValue.valType = cosemInBuf[read_index - 1];
                    varValue.value = new byte[numBytes];
                    varValue.value[0] = cosemInBuf[read_index - 1]; //varValue.valType;
                    i = 1;
                    for (; i < numBytes; i++)
                        varValue.value[i] = cosemInBuf[read_index++];
                    break;
                case 2:	//Struct
                    numBytes = 0;
                    tmpIndex = read_index;
                    numBytes = 1;
                    numBytes = cosem_DecodeStructure(numBytes, tmpIndex);
                    varValue.valType = cosemInBuf[read_index - 1];	//STRUCTURE Data Type
                    varValue.valLength = (ushort)(numBytes);
                    varValue.value = new byte[varValue.valLength];
                    varValue.value[0] = cosemInBuf[read_index - 1]; //varValue.valType;
                    i = 1;
                    for (; i < numBytes; i++)
                        varValue.value[i] = cosemInBuf[read_index++];
                    break;
                case 3: //BOOLEAN Datatype
                    varValue.valLength = 1;
                    varValue.valType = 3;
                    varValue.value = new byte[varValue.valLength];
                    varValue.value[0] = Convert.ToByte(cosemInBuf[read_index++]);
                    break;
                case 4:
                    //BitString Data-Types
                    data_size = cosemInBuf[read_index++];
                    if (data_size == 0x81)
                    {
                        numBytes = cosemInBuf[read_index++];
                    }
                    else
                        if (data_size == 0x82)
                        {
                            numBytes = cosemInBuf[read_index++];
                            numBytes = (byte)(numBytes << 8 | cosemInBuf[read_index++]);
                        }
                        else
                            numBytes = data_size;

                    varValue.valLength = (ushort)(numBytes);
                    varValue.value = new byte[varValue.valLength];
                    varValue.valType = 4;
                    numBytes = (uint)((varValue.valLength + 7) / 8);

                    // cosem_MemCpy allocates its own array, replacing the one created just above.
                    cosem_MemCpy(ref varValue, read_index, (int)numBytes);
                    read_index += numBytes;

                    break;
                case 5:
                    //Double_Long
                    varValue.valLength = 4;
                    varValue.valType = 5;
                    cosem_MemCpy(ref varValue, read_index, varValue.valLength);
                    read_index += varValue.valLength;
                    break;
                case 6:
                    //Double_Long_Unsigned
                    varValue.valLength = 4;
                    varValue.valType = 6;
                    cosem_MemCpy(ref varValue, read_index, varValue.valLength);
                    read_index += varValue.valLength;
                    break;
                case 7:
                    //Float-32
                    varValue.valLength = 4;
                    varValue.valType = 7;
                    cosem_MemCpy(ref varValue, read_index, varValue.valLength);
                    read_index += varValue.valLength;
                    break;
                case 9:
                    //Octet String
                    data_size = cosemInBuf[read_index++];
                    if (data_size == 0x81)
                    {
                        numBytes = cosemInBuf[read_index++];
                    }
                    else
                        if (data_size == 0x82)
                        {
                            numBytes = cosemInBuf[read_index++];
                            numBytes <<= 8;
                            numBytes |= cosemInBuf[read_index++];
                        }
                        else
                            if (data_size == 0x83)
                            {
                                numBytes = cosemInBuf[read_index++];
                                numBytes=Convert.ToUInt32(numBytes << 16) |
                                         Convert.ToUInt32(cosemInBuf[read_index++] << 8) ;
                                numBytes |= cosemInBuf[read_index++];
                            }
                            else
                                if (data_size == 0x84)
                                {
                                    numBytes = cosemInBuf[read_index++];
                                    numBytes = Convert.ToUInt32(numBytes << 24) |
                                             Convert.ToUInt32(cosemInBuf[read_index++] << 16) |
                                             Convert.ToUInt32(cosemInBuf[read_index++] << 8);
                                    numBytes |= cosemInBuf[read_index++];
                                }
                                else
                                    numBytes = data_size;
                    varValue.valLength = (ushort)(numBytes);
                    varValue.valType = 9;
                    varValue.value = new byte[varValue.valLength];
                    i = 0;
                    for (; i < varValue.valLength; i++)
                    {
                        varValue.value[i] = cosemInBuf[read_index++];
                    }
                    break;
                case 10:
                    //Visible String
                    varValue.valLength = cosemInBuf[read_index++];
                    varValue.valType = 10;
                    varValue.value = new byte[varValue.valLength];
                    i = 0;
                    for (; i < varValue.valLength; i++)
                    {
                        varValue.value[i] = cosemInBuf[read_index++];
                    }
                    
                    break;
                case 13:
                    //Enumerate
                    varValue.valLength = 1;
                    varValue.valType = 13;
                    varValue.value = new byte[varValue.valLength];
                    varValue.value[0] = cosemInBuf[read_index++];
                    break;
                case 15:
                    //Integer
                    varValue.valLength = 1;
                    varValue.valType = 15;
                    varValue.value = new byte[varValue.valLength];
                    varValue.value[0] = cosemInBuf[read_index++];
                    break;
                case 16:
                    //LONG
                    varValue.valLength = 2;
                    varValue.valType = 16;
                    cosem_MemCpy(ref varValue, read_index, varValue.valLength);
                    read_index += varValue.valLength;
                    break;
                case 17:
                    //Unsigned
                    varValue.valLength = 1;
                    varValue.valType = 17;
                    varValue.value = new byte[varValue.valLength];
                    varValue.value[0] = cosemInBuf[read_index++];
                    break;
                case 18:
                    //Long_Unsigned_16
                    varValue.valLength = 2;
                    varValue.valType = 18;
                    cosem_MemCpy(ref varValue, read_index, varValue.valLength);
                    read_index += varValue.valLength;
                    break;
                case 20:
                    //long64
                    varValue.valLength = 8;
                    varValue.valType = 20;
                    cosem_MemCpy(ref varValue, read_index, varValue.valLength);
                    read_index += varValue.valLength;
                    break;
                case 21:
                    //long64unsigned
                    varValue.valLength = 8;
                    varValue.valType = 21;
                    cosem_MemCpy(ref varValue, read_index, varValue.valLength);
                    read_index += varValue.valLength;
                    break;
                case 22:
                    //Unit
                    varValue.valLength = 1;
                    varValue.valType = 22;
                    varValue.value = new byte[varValue.valLength];
                    varValue.value[0] = cosemInBuf[read_index++];
                    break;
                case 23:
                    //Enum(32)
                    varValue.valLength = 4;
                    varValue.valType = 23;
                    cosem_MemCpy(ref varValue, read_index, varValue.valLength);
                    read_index += varValue.valLength;
                    break;
                case 24:
                    //FLoat64
                    varValue.valLength = 8;
                    varValue.valType = 24;
                    cosem_MemCpy(ref varValue, read_index, varValue.valLength);
                    read_index += varValue.valLength;
                    break;
                default:
                    break;
            }
            return 0;
        }
        /// <summary>
        /// Returns aNumBytes plus one for the count byte plus the size of each element. The
        /// elements are measured from tempIndex by calculate_NumBytes without moving read_index.
        /// The element count is read as a single byte.
        /// </summary>
        uint cosem_DecodeArray(uint aNumBytes, uint tempIndex)
        {
            int i = 0;
            byte aNumElems = 0;
            uint numBytes = 0;

            aNumElems = cosemInBuf[tempIndex++];
            aNumBytes++;

            i = 0;
            for (; i < aNumElems; i++)
            {
                //Arrays can contain Arrays, Structures and
                //can also contain different data-types
                numBytes = calculate_NumBytes(tempIndex);
                tempIndex += numBytes;
                aNumBytes += numBytes;
            }
            return aNumBytes;
        }
        /// <summary>
        /// Measures a structure the same way cosem_DecodeArray measures an array: one count byte,
        /// then each element's size from calculate_NumBytes.
        /// </summary>
        uint cosem_DecodeStructure(uint aNumBytes, uint tempIndex)
        {
            int i = 0;
            byte aNumElems = 0, numBytesTmp = 0;
            uint numBytes = 0;


            aNumElems = cosemInBuf[tempIndex++];
            aNumBytes++;

            i = 0;
            for (; i < aNumElems; i++)
            {
                //Structures can contain Arrays, Structures and
                //can also contain different data-types
                numBytesTmp = cosemInBuf[tempIndex];
                numBytes = 0;
                numBytes = calculate_NumBytes(tempIndex);
                aNumBytes += numBytes;
                tempIndex += numBytes;
            }
            return aNumBytes;
        }
        /// <summary>
        /// Copies len received bytes into a new dest.value, reversing them on little-endian hosts.
        /// For example, 00 00 01 00 becomes {00, 01, 00, 00}, so BitConverter.ToInt32 on value
        /// gives 256.
        /// </summary>
        void cosem_MemCpy(ref DataStructure.VARVALUE dest, uint startIndex, int len)
        {
            int i = 0;
            bool isLSB = BitConverter.IsLittleEndian;
            dest.value = new byte[len];

            if (isLSB)
            {
                i = len - 1;
                for (; i >= 0; i--)
                    dest.value[i] = cosemInBuf[startIndex++];
            }
            else
            {
                i = 0;
                for (; i < len; i++)
                    dest.value[i] = cosemInBuf[startIndex++];
            }
        }
        /// <summary>
        /// Writes len bytes of src into dest from startIndex: last byte first when FEndian is 0, in
        /// order otherwise. dest is passed by ref but never reassigned, so the caller's array is
        /// filled in place.
        /// </summary>
        public void cosem_MemCopy(byte[] src, ref byte[] dest, int startIndex, int len)
        {
            int i = 0;
            int index = startIndex;
            if (this.FEndian == 0)
            {
                i = len - 1;
                for (; i >= 0; i--)
                    dest[index++] = src[i];

            }
            else
            {
                i = 0;
                for (; i <= (len - 1); i++)
                {
                    dest[index++] = src[i];
                }
            }
        }
        /// <summary>
        /// Formats the first Length bytes as decimals, each followed by a comma and a space, inside
        /// parentheses: {1, 2} gives "(1, 2, )".
        /// </summary>
        public string ByteArrayToString(byte[] data, int Length)
        {
            string strArrayData = @"(";
            for (int i = 0; i < Length; i++)
            {
                strArrayData = strArrayData + data[i] + ", ";
            }
            strArrayData = strArrayData + @")";
            return strArrayData;
        }

        /// <summary>
        /// Each byte becomes two upper-case hex digits and a space, so {0x0A, 0xFF} gives "0A FF ".
        /// </summary>
        private string ByteArrayToHexString(byte[] data, int Length)
        {
            StringBuilder sb = new StringBuilder(Length * 3);
            for (int i = 0; i < Length; i++)
            {
                sb.Append(Convert.ToString(data[i], 16).PadLeft(2, '0').PadRight(3, ' '));
            }
            return sb.ToString().ToUpper();
        }
        /// <summary>
        /// Returns the total encoded size, tag included, of the value that starts at AtempIndex,
        /// recursing into arrays and structures. Fixed types add their payload size to the tag
        /// byte, strings add a length byte and their contents, and unknown tags count as 1.
        /// </summary>
        uint calculate_NumBytes(uint AtempIndex)
        {
            byte data_size;
            uint numBytes, varLength = 0;

            data_size = cosemInBuf[AtempIndex++];
            numBytes = 1;
            switch (data_size)
            {
                case 0x02:	//Struct
                case 0x01:	//Array
                    varLength = cosemInBuf[AtempIndex++];
                    numBytes++;
                    // A zero count skips both the length forms and the recursion. Otherwise the
                    // count is read in the short or 0x81 to 0x84 form, and each element is
                    // measured in turn: 01 03 12 00 01 12 00 02 12 00 03 is 2 + 3 × 3 = 11 bytes.
                    if (varLength != 0)
                    {
                        //Length
                        if (varLength == 0x81)
                        {
                            varLength = cosemInBuf[AtempIndex++];
                            numBytes++;
                        }
                        else
                            if (varLength == 0x82)
                            {
                                varLength = cosemInBuf[AtempIndex++];
                                varLength <<= 8;
                                varLength |= cosemInBuf[AtempIndex++];
                                numBytes += 2;
                            }
                            else
                                if (varLength == 0x83)
                                {
                                    varLength = cosemInBuf[AtempIndex++];
                                    varLength <<= 16;
                                    varLength |= cosemInBuf[AtempIndex++];
                                    varLength <<= 8;
                                    varLength |= cosemInBuf[AtempIndex++];
                                    numBytes += 3;
                                }
                                else
                                    if (varLength == 0x84)
                                    {
                                        varLength = cosemInBuf[read_index++];
                                        varLength <<= 24;
                                        varLength |= cosemInBuf[AtempIndex++];
                                        varLength <<= 16;
                                        varLength |= cosemInBuf[AtempIndex++];
                                        varLength <<= 8;
                                        varLength |= cosemInBuf[AtempIndex++];
                                        numBytes += 4;
                                    }
                    }

                    uint i = 0;
                    uint numBytesTmp2;
                    // Each recursive call returns an element's full size, which moves AtempIndex
                    // to the start of the next element.
                    for (; i < varLength; i++)
                    {
                        numBytesTmp2 = calculate_NumBytes(AtempIndex);
                        numBytes += numBytesTmp2;
                        AtempIndex += numBytesTmp2;
                    }
                    break;
                case 0x03:	//Boolean
                case 0x0D:	//Enum
                case 0x0F:	//Byte
                case 0x11:	//Unsigned
                case 0x16:	//Unit
                    numBytes++;
                    break;

                case 0x10:	//Short
                case 0x12:	//Short Unsigned
                    numBytes += 2;
                    break;

                case 0x06:	//Double_Long_Unsigned
                case 0x05:	//Double_long
                case 0x07:	//Float
                case 0x17:	//Enum(32)
                    numBytes += 4;
                    break;

                case 0x14:	//Long64
                case 0x15:	//Long64 Unsigned
                case 0x18:
                    numBytes += 8;
                    break;

                case 0x09:	//Octet String
                    // Strings use the single byte after the tag as their length, so 09 04 followed
                    // by four bytes counts 1 + 5 = 6.
                    numBytes += (byte)(cosemInBuf[AtempIndex] + 1);
                    break;

                case 0x0A:  //Visible String
                    numBytes += (byte)(cosemInBuf[AtempIndex] + 1);
                    break;

                // Date-time, date and time have fixed sizes and carry no length byte, so only the
                // tag byte is added to their payload.
                case 0x19:  //Date-Time
                    numBytes += 12;
                    break;

                case 0x1A:  //Date
                    numBytes += 5;
                    break;

                case 0x1B:  //Time
                    numBytes += 4;
                    break;

                default:
                    break;

            }
            return numBytes;
        }
        /// <summary>
        /// Unlike calculate_NumBytes, this takes the tag value itself rather than an index, and
        /// returns the tag byte plus the fixed payload size; for example 0x12 gives 3. Strings,
        /// arrays and unknown tags give 1. cosem_EncodeVarValue uses it to size structure elements.
        /// </summary>
        byte calculate_Bytes(uint AtempIndex)
        {
            byte data_size, numBytes = 0;

            data_size = (byte)AtempIndex;

            numBytes++;
            switch (data_size)
            {

                case 0x03:	//Boolean
                case 0x0D:	//Enum
                case 0x0F:	//Byte
                case 0x11:	//Unsigned
                case 0x16:	//Unit
                    numBytes++;
                    break;

                case 0x10:	//Short
                case 0x12:	//Short Unsigned
                    numBytes += 2;
                    break;

                case 0x06:	//Double_Long_Unsigned
                case 0x05:	//Double_long
                case 0x07:	//Float
                case 0x17:	//Enum
                    numBytes += 4;
                    break;

                case 0x14:	//Long64
                case 0x15:	//Long64 Unsigned
                case 0x18:
                    numBytes += 8;
                    break;
                default:
                    break;

            }
            return numBytes;
        }
    }
}
