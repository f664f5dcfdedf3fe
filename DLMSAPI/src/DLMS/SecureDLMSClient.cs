/*
 * Wraps a DLMSClient link to a meter: it opens an association, reads and writes COSEM attributes,
 * and turns profile-generic captures into per-row RegisterData dictionaries keyed by OBIS code.
 * DoHandShaking opens the association (SNRM for non-TCP links, then AARQ with no password, a
 * password, or a 16-byte challenge exchange), and the read methods then go through the same
 * objDLMSClient. Profile reads always fetch the capture-object list before the buffer so each
 * buffer value can be paired with its column by position. ReadProfileData then merges scaler/unit
 * rows into data rows and numbers them. Shared state includes the key, the password, the exchanged
 * challenges and ADLMSRequiredInput, which DoHandShaking overwrites and getData and InterpretData
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Spark.Connections;
using DLMS;
using static DLMS.DataStructure;
using DLMS.Interpretaion;
using System.Globalization;
using System.Security.Cryptography;

namespace DLMS
{
    /// <summary>
    /// Holds one association's settings and challenge buffers. Methods are not reentrant: several
    /// of them write fields or the shared request that other methods read.
    /// </summary>
    public class SecureDLMSClient
    {
        /// <summary>
        /// Result code returned by InterpretPQEvents when a capture column's class does not match
        /// the fixed event layout it expects.
        /// </summary>
        private const byte PQ_PROFILE_FAIL = 111;

        /// <summary>
        /// Address width passed to SNRM and DISC. sendDISC() forces it to 1, and later handshakes
        /// keep that value.
        /// </summary>
        private byte AddressSize;
        /// <summary>
        /// Control Flags
        /// </summary>
        private byte passwd_len;
        /// <summary>
        /// HDLC window sizes and information field lengths below are offered in SNRM when
        /// negoParams is set. All of them come from DLMSClassConstants in SetProperties.
        /// </summary>
        private byte windowRx;
        private byte windowTx;

        /// <summary>
        /// Client address used in SNRM/DISC on serial links, and handed to objDLMSClient as the TCP
        /// client id on TCP links.
        /// </summary>
        public byte clientID;
        /// <summary>
        /// Selects the login path in DoHandShaking: 0 sends AARQ with no password, 1 sends a
        /// password, and 2 runs the challenge exchange.
        /// </summary>
        public byte auth_mech;

        public string OBISCodeStr;
        /// <summary>
        /// TCP Comms Parameters
        /// </summary>
        private UInt16 HDLCBufferSize;
        private UInt16 ResponseTimeOut;
        private UInt16 FrameTimeOut;
        private UInt16 ServerID;
        private UInt16 deviceaddr;
        private UInt16 infoFieldLenRx;
        private UInt16 infoFieldLenTx;
        public int DLMSMeterType;
        private UInt32 CosemBufferSize;
        private bool negoParams;
        private byte app_ctxt;

        /// <summary>
        /// Password bytes sent in AARQ. The field is replaced during handshaking: with a built-in
        /// default when auth_mech is 1 and it is empty, and with the client challenge when
        /// auth_mech is 2.
        /// </summary>
        public byte[] Password;
        /// <summary>
        /// Key used by EncryptWithAES during the auth_mech 2 handshake. It must be set through
        /// SetDLMSKey before DoHandShaking, because nothing else assigns it.
        /// </summary>
        public byte[] KeyArray;
        /// <summary>
        /// Conformance bits and maximum receive APDU size proposed in AARQ. Both are loaded from
        /// constants and not changed afterwards.
        /// </summary>
        private UInt32 conformance;
        private UInt16 max_apdu_size_recv;
        /// <summary>
        /// Chooses between SNRM/DISC (anything other than TCPCONNECTION) and RLRQ (TCPCONNECTION)
        /// for setup and teardown.
        /// </summary>
        public ConnectionTypeDLMS ConnectionType;
        // GetData Request Declaration
        public DLMSRequiredInput ADLMSRequiredInput;

        public int MaxRetries;
        /// <summary>
        /// Server-to-client challenge copied out of the AARQ response by sendAARQ. DoHandShaking
        /// encrypts it and returns it to the meter.
        /// </summary>
        private byte[] S_To_C_Challenge;
        /// <summary>
        /// Challenge data the meter returns after the action call, fetched by GetC_To_S_Challenge.
        /// DoHandShaking compares it with the client's own encrypted challenge.
        /// </summary>
        private byte[] C_To_S_Challenge;
        /// <summary>
        /// Connection supplied to the two-argument constructor and also passed on to DLMSClient.
        /// </summary>
        IConnection objIConnection;
        DLMSClient objDLMSClient;

        /// <summary>
        /// Decoder for values, dates and PQ structures. Only the connection constructor creates it,
        /// so the interpret paths need that constructor.
        /// </summary>
        InterpretResponse interpretResponse;


        /// <summary>
        /// Loads every protocol parameter from DLMSClassConstants and allocates the two 16-byte
        /// challenge buffers. Both constructors call it first, so later code can index the
        /// challenge buffers without null checks.
        /// </summary>
        private void SetProperties()
        {
            ResponseTimeOut = DLMSClassConstants.RESPONSE_TIME_OUT;
            FrameTimeOut = DLMSClassConstants.FRAME_TIME_OUT;

            HDLCBufferSize = DLMSClassConstants.HDLC_BUFFER_SIZE;
            CosemBufferSize = DLMSClassConstants.COSEM_BUFFER_SIZE;
            AddressSize = DLMSClassConstants.ADDRESS_SIZE;
            ServerID = DLMSClassConstants.SERVER_ID;
            deviceaddr = DLMSClassConstants.DEVICE_ID;
            negoParams = DLMSClassConstants.NEGO_PARAMS;
            //Window size is set to 1
            windowRx = DLMSClassConstants.WINDOW_RX;
            windowTx = DLMSClassConstants.WINDOW_TX;
            infoFieldLenRx = DLMSClassConstants.INFO_FIELD_LEN_RX;
            infoFieldLenTx = DLMSClassConstants.INFO_FIELD_LEN_TX;
            app_ctxt = DLMSClassConstants.APPL_CTXT;
            passwd_len = DLMSClassConstants.PASSWORD_LEN;
            Password = new byte[0];
            conformance = DLMSClassConstants.CONFORMANCE_BLOCK;
            max_apdu_size_recv = DLMSClassConstants.MAX_APDU_SIZE_RECV;
            S_To_C_Challenge = new byte[16];
            C_To_S_Challenge = new byte[16];

        }


        /// <summary>
        /// Builds a client with default settings but no connection. interpretResponse stays null,
        /// so any decode path throws until the other constructor is used.
        /// </summary>
        public SecureDLMSClient()
        {
            SetProperties();
            objDLMSClient = new DLMSClient();
        }

        /// <summary>
        /// Stores the connection and its type, then creates the DLMSClient that carries all traffic
        /// and the decoder used by the interpret methods.
        /// </summary>
        public SecureDLMSClient(IConnection aobjIConnection, SupportedProperties aSupportedProperties)
        {
            SetProperties();

            objIConnection = aobjIConnection;
            ConnectionType = aSupportedProperties.ConnectionType;

            objDLMSClient = new DLMSClient(aobjIConnection, aSupportedProperties);
            interpretResponse=new InterpretResponse();

        }

        /// <summary>
        /// Converts the key text to bytes using code page 0, the platform default encoding, so
        /// non-ASCII characters depend on the machine it runs on.
        /// </summary>
        public void SetDLMSKey(string aDLMSKey)
        {
            KeyArray = Encoding.GetEncoding(0).GetBytes(aDLMSKey);
        }


        /// <summary>
        /// Array.Resize allocates KeyArray when it is null and otherwise resizes it to the new
        /// length; the copy then overwrites every byte.
        /// </summary>
        public void SetDLMSKey(byte[] aDLMSKey)
        {
            Array.Resize(ref KeyArray, aDLMSKey.Length);
            Array.Copy(aDLMSKey, 0, KeyArray, 0, aDLMSKey.Length);
        }

        /// <summary>
        /// Password text is encoded with the platform default encoding, in the same way as
        /// SetDLMSKey.
        /// </summary>
        public void SetPassword(string aPassword)
        {
            Password = Encoding.GetEncoding(0).GetBytes(aPassword);
        }

        /// <summary>
        /// Resizes Password in place to the new length and copies the bytes in. An empty array
        /// leaves Password empty, which makes auth_mech 1 fall back to its built-in default.
        /// </summary>
        public void SetPassword(byte[] aPassword)
        {
            Array.Resize(ref Password, aPassword.Length);
            Array.Copy(aPassword, 0, Password, 0, aPassword.Length);
        }

        /// <summary>
        /// Builds a fresh request list from the input list, copying only OBIS, class and scaler
        /// flag, and fills the selective-access parameters from one shared selectivity. Base is
        /// reset to 0 and AttributeId is left for later code to set.
        /// </summary>
        public List<DLMSRequiredInput> SetDLMSRequiredInputProperties(List<DLMSRequiredInput> aDLMSRequiredInputSet, DataSelectivity aSelectivity)
        {
            byte[] dateArry;
            List<DLMSRequiredInput> objDLMSRequiredInputSet = new List<DLMSRequiredInput>();
            DLMSRequiredInput objDLMSRequiredInput;

            for (int i = 0; i < aDLMSRequiredInputSet.Count; i++)
            {
                objDLMSRequiredInput = new DLMSRequiredInput();
                objDLMSRequiredInput.OBIS_CODE = aDLMSRequiredInputSet[i].OBIS_CODE;
                objDLMSRequiredInput.ClassId = aDLMSRequiredInputSet[i].ClassId;
                objDLMSRequiredInput.IsScaler = aDLMSRequiredInputSet[i].IsScaler;
                objDLMSRequiredInput.Base = 0;

                // Scaler requests never get a selector, even when a range or entry selection is
                // given, because the scaler row is read as a whole. A selector value that matches
                // no branch leaves SelParams at its default.
                if (aSelectivity.selector == SELECTOR_ENUM.NONE || objDLMSRequiredInput.IsScaler == true)
                {
                    objDLMSRequiredInput.SelParams.selector = 0xff;
                }
                else if (aSelectivity.selector == SELECTOR_ENUM.RANGE_WISE)
                {
                    // Selector 1 restricts the rows by the clock object's time attribute, from
                    // startDate to endDate.
                    objDLMSRequiredInput.SelParams.selector = 1;

                    objDLMSRequiredInput.SelParams.obj7attr2Params.rangeParams.restrictingObject.class_id = DLMSClassConstants.CLOCK_CLASS_ID;
                    objDLMSRequiredInput.SelParams.obj7attr2Params.rangeParams.restrictingObject.obis = objDLMSClient.ConvertStrToOBISCode(DLMSClassConstants.CLOCK_OBIS_CODE);
                    objDLMSRequiredInput.SelParams.obj7attr2Params.rangeParams.restrictingObject.attr_index = DLMSClassConstants.CLOCK_ATTR_ID;
                    objDLMSRequiredInput.SelParams.obj7attr2Params.rangeParams.restrictingObject.data_index = 0;

                    objDLMSRequiredInput.SelParams.obj7attr2Params.rangeParams.fromValue.valType = (byte)DataType.DT_OCTET_STRING;
                    objDLMSRequiredInput.SelParams.obj7attr2Params.rangeParams.fromValue.valLength = 12;
                    objDLMSRequiredInput.SelParams.obj7attr2Params.rangeParams.fromValue.value = new byte[12];
                    // GetDateBytes must return at least 12 bytes: Array.Copy takes exactly 12 and
                    // throws if the source is shorter.
                    dateArry = Utility.GetDateBytes(aSelectivity.startDate);
                    Array.Copy(dateArry, objDLMSRequiredInput.SelParams.obj7attr2Params.rangeParams.fromValue.value, 12);

                    objDLMSRequiredInput.SelParams.obj7attr2Params.rangeParams.toValue.valType = (byte)DataType.DT_OCTET_STRING;
                    objDLMSRequiredInput.SelParams.obj7attr2Params.rangeParams.toValue.valLength = 12;
                    objDLMSRequiredInput.SelParams.obj7attr2Params.rangeParams.toValue.value = new byte[12];
                    dateArry = Utility.GetDateBytes(aSelectivity.endDate);
                    Array.Copy(dateArry, objDLMSRequiredInput.SelParams.obj7attr2Params.rangeParams.toValue.value, 12);

                }
                else if (aSelectivity.selector == SELECTOR_ENUM.ENTRY_WISE)
                {
                    //Calculation of offset
                    objDLMSRequiredInput.SelParams.selector = 2;
                    // fromEntry takes the offset and toEntry takes the count unchanged; no sum is
                    // formed here.
                    objDLMSRequiredInput.SelParams.obj7attr2Params.entryParams.fromEntry = aSelectivity.offset;
                    //Calculation of entries
                    objDLMSRequiredInput.SelParams.obj7attr2Params.entryParams.toEntry = aSelectivity.count;
                    objDLMSRequiredInput.SelParams.obj7attr2Params.entryParams.fromValue = 0;
                    objDLMSRequiredInput.SelParams.obj7attr2Params.entryParams.toValue = 0;
                }

                // Each pass adds exactly one request, so the output has the same count and order
                // as the input.
                objDLMSRequiredInputSet.Add(objDLMSRequiredInput);
            }

            return objDLMSRequiredInputSet;
        }

        /// <summary>
        /// Opens the association and returns an Errors code. The order is initClient, then SNRM on
        /// non-TCP links, then AARQ, plus an action round trip for auth_mech 2. Most failures after
        /// the link is up end with DISC or RLRQ. The exceptions are init failures, SNRM_FAIL and
        /// the OBISCODE result.
        /// </summary>
        public byte DoHandShaking()
        {
            byte[] AResponseArry, Rb, CtoSBuffer, StoCBuffer;
            int seconds;
            byte ret_val = (byte)Errors.DATA_ACCESS_ERR;
            ACTION_UNION dlmsAction = new ACTION_UNION();

            // If initialisation fails, the method returns at once with no teardown, since no link
            // exists yet.
            ret_val = objDLMSClient.initClient(ResponseTimeOut, FrameTimeOut, HDLCBufferSize, CosemBufferSize);

            if (ret_val != (byte)Errors.OK)
                return ret_val;

            // Only non-TCP links send SNRM. If SNRM fails with any code other than SNRM_FAIL, a
            // DISC is sent before returning.
            if (ConnectionType != ConnectionTypeDLMS.TCPCONNECTION)
            {
                ret_val = objDLMSClient.sendSNRM(AddressSize, clientID, ServerID, deviceaddr, negoParams, windowRx, windowTx, infoFieldLenRx, infoFieldLenTx);

                if (ret_val != (byte)Errors.OK)
                {
                    //DLMS SNRM Negotiation Failure
                    if (ret_val != (byte)Errors.SNRM_FAIL)
                        objDLMSClient.sendDISC(AddressSize, clientID, ServerID, deviceaddr);

                    return ret_val;
                }
            }
            else
            {
                // TCP links have no SNRM, so the client address is handed to DLMSClient directly
                // instead.
                objDLMSClient.setClientIdForTCPCommsProfile(this.clientID);
            }

            // An auth_mech value outside 0 to 2 skips AARQ; ret_val then still holds the result of
            // the earlier steps.
            switch (auth_mech)
            {
                case 0:
                    //do aarq without password
                    ret_val = sendAARQ(app_ctxt, auth_mech, Password, passwd_len, conformance, max_apdu_size_recv);
                    break;

                case 1:
                    // An empty password is replaced by eight built-in bytes. The field keeps this
                    // value for later calls too.
                    if (Password.Length == 0)
                    {
                        int i = 0;
                        Password = new byte[8];
                        //default meter password
                        Password[i++] = 0x41;
                        Password[i++] = 0x42;
                        Password[i++] = 0x43;
                        Password[i++] = 0x44;
                        Password[i++] = 0x30;
                        Password[i++] = 0x30;
                        Password[i++] = 0x30;
                        Password[i++] = 0x31;
                    }
                    // passwd_len follows the real password length, replacing the constant loaded
                    // in SetProperties.
                    passwd_len = (byte)Password.Length;
                    //do aarq with plain text password

                    ret_val = sendAARQ(app_ctxt, auth_mech, Password, passwd_len, conformance, max_apdu_size_recv);
                    break;

                case 2:
                    // The buffer is HDLCBufferSize long, but only the first 16 bytes are filled
                    // and used as the client challenge. The rest stays zero.
                    AResponseArry = new byte[HDLCBufferSize];
                    Array.Clear(AResponseArry, 0, HDLCBufferSize);
                    int j = 16;
                    using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                    {
                        byte[] challenge = new byte[j];
                        rng.GetBytes(challenge);
                        Array.Copy(challenge, 0, AResponseArry, 0, j);
                    }

                    // The client challenge becomes the AARQ password, so the meter receives it in
                    // the AARQ.
                    Password = new byte[j];

                    for (int i = 0; i < Password.Length; i++)
                    {
                        Password[i] = AResponseArry[i];
                    }
                    passwd_len = (byte)Password.Length;

                    //do aarq with cipher
                    ret_val = sendAARQ(app_ctxt, auth_mech, Password, passwd_len, conformance, max_apdu_size_recv);

                    //DLMS AARQ Failure
                    if (ret_val != (byte)Errors.OK)
                    {
                        // If AARQ fails in this mode, the link is closed right here by DISC or
                        // RLRQ according to the connection type, and the final cleanup block is
                        // not reached.
                        if (ConnectionType != ConnectionTypeDLMS.TCPCONNECTION)
                        {
                            objDLMSClient.sendDISC(AddressSize, clientID, ServerID, deviceaddr);
                            return ret_val;
                        }

                        if (ConnectionType == ConnectionTypeDLMS.TCPCONNECTION)
                        {
                            objDLMSClient.sendRLRQ(0);
                            return ret_val;
                        }
                    }
                    // These are three 16-byte working buffers: the copy of our challenge, the copy
                    // of the meter's challenge, and the encryption result.
                    CtoSBuffer = new byte[16];
                    StoCBuffer = new byte[16];
                    Rb = new byte[16];


                    // The client challenge is kept in CtoSBuffer because AResponseArry is
                    // overwritten during the final comparison.
                    for (int i = 0; i <= 15; i++)
                        CtoSBuffer[i] = AResponseArry[i];

                    if (ret_val == (byte)Errors.OK)
                    {
                        for (int i = 0; i <= 15; i++)
                            StoCBuffer[i] = S_To_C_Challenge[i];
                    }

                    // Rb becomes the meter's challenge encrypted under KeyArray. It is the proof
                    // that the action call sends back.
                    EncryptWithAES(StoCBuffer, ref Rb);
                    //ACTION DLMS Request Input

                    ADLMSRequiredInput.methodId = 1;
                    // This overwrites the shared ADLMSRequiredInput, so a later getData() or
                    // InterpretData() call sees this OBIS, class and method unless the caller
                    // resets them.
                    ADLMSRequiredInput.Base = 0;
                    ADLMSRequiredInput.OBIS_CODE = objDLMSClient.ConvertStrToOBISCode("0.0.40.0.0.255");

                    ADLMSRequiredInput.ClassId = 15;

                    //Send Action request
                    dlmsAction.AssocLNAct.reply_length = 16;
                    // rep_hls gets exactly 16 bytes, which the loop below fills from Rb.
                    dlmsAction.AssocLNAct.rep_hls = new byte[dlmsAction.AssocLNAct.reply_length];
                    try
                    {
                        for (int i = 0; i <= 15; i++)
                            dlmsAction.AssocLNAct.rep_hls[i] = Rb[i];

                        // Sends the encrypted server challenge through an action call. The meter's
                        // reply is fetched afterwards through GetC_To_S_Challenge.
                        ret_val = objDLMSClient.executeAction(dlmsAction, ADLMSRequiredInput.OBIS_CODE, ADLMSRequiredInput.Base, ADLMSRequiredInput.ClassId, ADLMSRequiredInput.methodId);

                        // If the action fails, the link is closed here by DISC or RLRQ, and the
                        // method returns before the comparison.
                        if (ret_val != (byte)Errors.OK)
                        {
                            //ACTION Failure
                            if (ConnectionType != ConnectionTypeDLMS.TCPCONNECTION)
                            {
                                objDLMSClient.sendDISC(AddressSize, clientID, ServerID, deviceaddr);

                                return ret_val;
                            }

                            if (ConnectionType == ConnectionTypeDLMS.TCPCONNECTION)
                            {
                                objDLMSClient.sendRLRQ(0);
                                return ret_val;
                            }
                        }
                        // Rb is reused: it now holds our own challenge encrypted under the same
                        // key, which the meter's reply must match byte for byte.
                        EncryptWithAES(CtoSBuffer, ref Rb);
                        GetC_To_S_Challenge();
                        // The comparison stops at the first differing byte and sets
                        // DATA_ACCESS_ERR. The final block then tears the link down.
                        for (int i = 0; i <= 15; i++)
                        {
                            AResponseArry[i] = C_To_S_Challenge[i];

                            // Comparing the encryption response of HLS5 with that of actual response
                            if (AResponseArry[i] != Rb[i])
                            {
                                ret_val = (byte)Errors.DATA_ACCESS_ERR;
                                break;
                            }
                        }

                    }
                    finally
                    {
                        // Runs even when an exception is thrown: rep_hls is replaced with an empty
                        // array so the encrypted bytes are not left in dlmsAction.
                        dlmsAction.AssocLNAct.rep_hls = new byte[0];
                    }
                    break;
            }

            // This is the common teardown for failures that reach this point, such as AARQ
            // failures in modes 0 and 1 or a challenge mismatch. An OBISCODE result is returned
            // without any teardown.
            if (ret_val != (byte)Errors.OK)
            {
                if (ret_val != (byte)Errors.OBISCODE)
                {
                    switch (ConnectionType)
                    {
                        case ConnectionTypeDLMS.TCPCONNECTION:
                            sendRLRQ();
                            break;

                        default:
                            sendDISC();
                            break;
                    }
                }
            }
            return ret_val;



        }

        /// <summary>
        /// Sends AARQ and, on success, copies the meter's server-to-client challenge into
        /// S_To_C_Challenge. The copy assumes the reported size is 16 or less, which is the length
        /// of the target field.
        /// </summary>
        private byte sendAARQ(byte app_ctxt, byte auth_mech, byte[] passwd, byte passwd_len, UInt32 conformance, UInt16 max_apdu_size_recv)
        {
            // The call passes the Password field together with the passwd_len argument.
            byte ret_val = objDLMSClient.sendAARQ(app_ctxt, auth_mech, Password, passwd_len, conformance, max_apdu_size_recv);
            if (ret_val == (byte)Errors.OK)
            {
                int challengeSize = 0;
                byte[] C_TO_S_Challenge = new byte[HDLCBufferSize];
                // The out parameter replaces the preallocated array, so challengeSize alone bounds
                // the copy.
                objDLMSClient.getS_To_C_Challenge(out challengeSize, out C_TO_S_Challenge);
                for (int i = 0; i < challengeSize; i++)
                    this.S_To_C_Challenge[i] = C_TO_S_Challenge[i];
            }
            return ret_val;
        }

        /// <summary>
        /// Sends DISC after fixing the address size to 1 and the device address to 0. Both fields
        /// keep these values for later SNRM and DISC calls.
        /// </summary>
        public byte sendDISC()
        {
            AddressSize = 1;
            deviceaddr = 0;
            return objDLMSClient.sendDISC(AddressSize, clientID, ServerID, deviceaddr);
        }

        /// <summary>
        /// Releases a TCP association. An HDLC timeout is reported as TCP_REQUEST_TIMEDOUT and any
        /// other failure as TCP_FAIL.
        /// </summary>
        public byte sendRLRQ()
        {
            byte ret_val = 1;
            ret_val = objDLMSClient.sendRLRQ(0);

            if (ret_val == (byte)Errors.OK)
                return (byte)Errors.OK;
            else if (ret_val == (byte)Errors.HDLC_TIMEOUT)
                return (byte)Errors.TCP_REQUEST_TIMEDOUT;
            else
                return (byte)Errors.TCP_FAIL;
        }

        /// <summary>
        /// Reads the attribute described by the shared ADLMSRequiredInput, not by an argument. The
        /// whole union is replaced and its result code is returned.
        /// </summary>
        public byte getData(ref DLMS_UNION dlmsUnion)
        {
            dlmsUnion = objDLMSClient.getData(ADLMSRequiredInput.OBIS_CODE, ADLMSRequiredInput.Base, ADLMSRequiredInput.ClassId, ADLMSRequiredInput.AttributeId, ADLMSRequiredInput.SelParams);
            return dlmsUnion.result;
        }

        /// <summary>
        /// Reads a profile attribute into dlmsUnion and returns the result code stored in the
        /// union.
        /// </summary>
        public byte getProfileData(DLMSRequiredInput aDLMSRequiredInput, ref DLMS_UNION dlmsUnion)
        {
            // A capture-object read always uses selector 0xff (no selection), so a range or entry
            // selector meant for the buffer is not applied to the column list.
            if (aDLMSRequiredInput.AttributeId == DLMSClassConstants.PROFILE_ATTR_ID_CAPTURE_OBJECTS)
            {
                aDLMSRequiredInput.SelParams.selector = 0xff;
                //Profile Capture Objects (Return ALL Objects)
            }

            dlmsUnion = objDLMSClient.getData(aDLMSRequiredInput.OBIS_CODE, aDLMSRequiredInput.Base, aDLMSRequiredInput.ClassId, aDLMSRequiredInput.AttributeId, aDLMSRequiredInput.SelParams);

            return dlmsUnion.result;

        }

        /// <summary>
        /// Writes dlmsUnion to the given attribute. The union is passed by ref but is not
        /// reassigned here.
        /// </summary>
        public byte setData(DLMSRequiredInput aDlmsRequiredInput, ref DLMS_UNION dlmsUnion)
        {
            return objDLMSClient.setData(dlmsUnion, aDlmsRequiredInput.OBIS_CODE, aDlmsRequiredInput.Base, aDlmsRequiredInput.ClassId, aDlmsRequiredInput.AttributeId);
        }



        /// <summary>
        /// 5.Read Designated profiles
        /// </summary>
        /// <param name="aDlmsRequiredInput"></param>
        /// <param name="objEn50160ConfigData"></param>
        /// <param name="aObjEN50160_MasterData"></param>
        /// <returns></returns>
        public byte ReadEN50160LoggerProfile(DLMSRequiredInput aDlmsRequiredInput, EN50160ConfigurationData objEn50160ConfigData, ref EN50160MasterDTO aObjEN50160_MasterData)
        {
            // Reads capture objects and buffer, then decodes the rows against the given
            // configuration. The decoder's own result is not checked, so success means only that
            // the read succeeded.
            byte ret_val = (byte)Errors.DATA_ACCESS_ERR;
            try
            {
                PROFILE profileData = new PROFILE();
                ret_val = this.CommonReadProfileData(aDlmsRequiredInput, ref profileData);
                if (ret_val != (byte)Errors.OK)
                    return ret_val;

                // Any exception here, whether from the read or the decode, is rethrown to the
                // caller instead of being turned into a return code.
                interpretResponse.InterpretEN50160_ReadingData(profileData, objEn50160ConfigData, ref aObjEN50160_MasterData);

            }
            catch (Exception)
            {
                ret_val = (byte)Errors.DATA_ACCESS_ERR;
                throw;
            }
            return ret_val;
        }

        /// <summary>
        /// Reads the configuration profile and decodes it. The result is the read error or the
        /// decoder's code.
        /// </summary>
        public byte ReadEN50160ConfigurationProfile(DLMSRequiredInput aDlmsRequiredInput, ref EN50160ConfigurationData aObjEN50160ConfigData)
        {
            byte ret_val = (byte)Errors.DATA_ACCESS_ERR;
            // The output is replaced before reading, so on any failure the caller gets an empty
            // configuration object, not the one it passed in.
            aObjEN50160ConfigData = new EN50160ConfigurationData ();
            try
            {
                PROFILE profileData = new PROFILE();
                ret_val = this.CommonReadProfileData(aDlmsRequiredInput, ref profileData);
                if (ret_val != (byte)Errors.OK)
                    return ret_val;

                ret_val = interpretResponse.InterpretEN50160_ConfigurationData(profileData, ref aObjEN50160ConfigData);

            }
            catch (Exception)
            {
                ret_val = (byte)Errors.DATA_ACCESS_ERR;
                throw;
            }
            return ret_val;
        }


        




        /// <summary>
        /// Same flow as the other logger reads: capture objects and buffer, then
        /// InterpretPQLoggerProfile, whose code is returned. Exceptions are rethrown.
        /// </summary>
        public byte ReadPQFixedLoggerProfile(DLMSRequiredInput aDLMSRequiredInput, ref PQ_FixedLoggerMaster objPQFixedLoggerMaster)
        {
            byte ret = (byte)Errors.DATA_ACCESS_ERR;
            try
            {
                PROFILE profileClass = new PROFILE();
                ret = CommonReadProfileData(aDLMSRequiredInput, ref profileClass);
                if (ret != (byte)Errors.OK)
                    return ret;

                ret = interpretResponse.InterpretPQLoggerProfile(profileClass, ref objPQFixedLoggerMaster);
            }
            catch (Exception)
            {
                ret = (byte)Errors.DATA_ACCESS_ERR;
                throw;
            }
            return ret;
        }
        
       

        /// <summary>
        /// Returns true for NaN, positive infinity or negative infinity, and false for every finite
        /// value.
        /// </summary>
        public bool IsNan_Double(double aValue)
        {
            bool blnRetVal = false;
            if (double.IsNaN(aValue) || double.IsInfinity(aValue) || double.IsNegativeInfinity(aValue) || double.IsPositiveInfinity(aValue))
            {
                blnRetVal = true;
            }
            return blnRetVal;
        }

        /// <summary>
        /// Single-precision version of IsNan_Double, with the same rule.
        /// </summary>
        public bool IsNan_float(float aValue)
        {
            bool blnRetVal = false;
            if (float.IsNaN(aValue) || float.IsInfinity(aValue) || float.IsNegativeInfinity(aValue) || float.IsPositiveInfinity(aValue))
            {
                blnRetVal = true;
            }
            return blnRetVal;
        }


        /// <summary>
        /// Processes each request in list order. It reads the profile, then decodes it either as PQ
        /// events (when PQ_EventDataList is given) or as meter rows. Data rows collect in
        /// objDataMeterData and reach objProfileMeterData only when a scaler request follows. So
        /// each group of data requests must be followed by the scaler request for the same profile,
        /// or its rows are not added to the output. Any exception returns DATA_ACCESS_ERR.
        /// </summary>
        public byte ReadProfileData(List<DLMSRequiredInput> aDlmsRequiredInputSet, ProfileMeterData objProfileMeterData, Session aSessiond, List<DLMSPQEvents_DTO.PQ_EventsData> PQ_EventDataList = null)
        {
            try
            {
                byte ret = 1;
                PROFILE profileData = new PROFILE();
                ProfileMeterData objScalerMeterData = new ProfileMeterData();
                Dictionary<ObisCode, RegisterData> registerDataDic = new Dictionary<ObisCode, RegisterData>();
                Dictionary<ObisCode, RegisterData> registerDataDic2 = new Dictionary<ObisCode, RegisterData>();
                ProfileMeterData objDataMeterData = new ProfileMeterData();
                int startEntryCount = 0;
                // profileData is reused across passes; CopyProfileData replaces its arrays on each
                // read.
                foreach (DLMSRequiredInput aDlmsRequiredInput in aDlmsRequiredInputSet)
                {
                    //Call the common profile function
                    ret = this.CommonReadProfileData(aDlmsRequiredInput, ref profileData);
                    
                    //If there is an issue
                    if (ret != (byte)Errors.OK)
                        return ret;

                    // In PQ-event mode every decoded event goes into PQ_EventDataList, and
                    // objProfileMeterData is left untouched.
                    if (PQ_EventDataList != null)
                    {
                        ret = InterpretPQEvents(profileData, PQ_EventDataList);
                        if (ret != (byte)Errors.OK)
                            return ret;
                    }
                    else
                    {
                        //Load survey and other profiles goes here
                        InterpretProfile(aDlmsRequiredInput.IsScaler, profileData, objDataMeterData, objScalerMeterData, aSessiond);
                    }

                    // For a scaler request, the first scaler row supplies Scaler and Unit to every
                    // collected data row that has the same OBIS. For example, a data row holding
                    // an energy value gets the energy register's scaler and unit, while OBIS codes
                    // missing from the scaler row keep their own values.
                    if (objScalerMeterData.ProfileMeterDataList.Count > 0 && aDlmsRequiredInput.IsScaler == true)
                    {
                        registerDataDic = objScalerMeterData.ProfileMeterDataList[0].RegisterDataDic;

                        for (int i = 0; i < objDataMeterData.ProfileMeterDataList.Count; i++)
                        {
                            registerDataDic2 = objDataMeterData.ProfileMeterDataList[i].RegisterDataDic;

                            foreach (KeyValuePair<ObisCode, RegisterData> itemReading in registerDataDic2)
                            {
                                if (registerDataDic.ContainsKey(itemReading.Key))
                                {
                                    itemReading.Value.Scaler = registerDataDic[itemReading.Key].Scaler;
                                    itemReading.Value.Unit = registerDataDic[itemReading.Key].Unit;

                                }

                            }


                        }
                    }

                    // History numbers count from the entry-wise fromEntry, or from 1 for any
                    // other selector. For example, fromEntry 5 and three rows give 5, 6, 7.
                    // Load-survey sessions and scaler requests are not numbered.
                    startEntryCount = 0;
                    if ((ret == (byte)Errors.OK) && aDlmsRequiredInput.IsScaler == false && (aSessiond != Session.LoadSurvey))
                    {
                        if (aDlmsRequiredInput.SelParams.selector == 2)
                            startEntryCount = (int)aDlmsRequiredInput.SelParams.obj7attr2Params.entryParams.fromEntry;
                        else
                            startEntryCount = 1;

                        for (int i = 0; i < objDataMeterData.ProfileMeterDataList.Count; i++)
                        {
                            objDataMeterData.ProfileMeterDataList[i].HistoryNumber = startEntryCount;

                            startEntryCount++;
                        }
                    }

                    // On the scaler request, rows with at least one register move to the output
                    // and both accumulators restart empty, ready for the next profile's group.
                    if (aDlmsRequiredInput.IsScaler == true)
                    {

                        for (int k = 0; k < objDataMeterData.ProfileMeterDataList.Count; k++)
                        {
                            // Check if there is atleast one data item
                            if (objDataMeterData.ProfileMeterDataList[k].RegisterDataDic.Count > 0)

                                objProfileMeterData.ProfileMeterDataList.Add(objDataMeterData.ProfileMeterDataList[k]);
                        }
                        objDataMeterData = new ProfileMeterData();

                        objScalerMeterData = new ProfileMeterData();
                    }
                }
            }
            catch (Exception)
            {
                return (byte)Errors.DATA_ACCESS_ERR;
            }
            return (byte)Errors.OK;

        }

        /// <summary>
        /// Reads capture objects (attribute 3) before the buffer (attribute 2). The buffer rows are
        /// matched to columns by position, so both must come from the same profile. Any failure
        /// returns DATA_ACCESS_ERR, except that an exception during the capture-object read
        /// returns the last code from that read.
        /// </summary>
        private byte CommonReadProfileData(DLMSRequiredInput aDLMSRequiredInput, ref PROFILE profileData)
        {
            // The caller's AttributeId is overwritten, first with capture object and then with
            // buffer, so after the call it holds the buffer attribute.
            byte ret = (byte)Errors.DATA_ACCESS_ERR;
            DLMS_UNION dlmsUnion = new DLMS_UNION();
            try
            {
                //Read the capture objects
                aDLMSRequiredInput.AttributeId = (byte)PROFILE_ATTRIBUTE_ID.CAPTURE_OBJECT;//Capture Objects - 3
                // Capture objects are read first because CommonInterpretProfileData needs the
                // column list to interpret each buffer value.
                ret = getProfileData(aDLMSRequiredInput, ref dlmsUnion);
                if (ret != (byte)Errors.OK)
                    return (byte)Errors.DATA_ACCESS_ERR;

                ret = CopyProfileData(aDLMSRequiredInput, ref profileData, dlmsUnion);
                if (ret != (byte)Errors.OK)
                    return (byte)Errors.DATA_ACCESS_ERR;
            }
            catch (Exception)
            {
                //Return error if there is an exception
                return ret;
            }
            // The buffer read uses the caller's SelParams, so a range or entry selection limits
            // the rows returned.
            try
            {
                //Read the profile buffer
                aDLMSRequiredInput.AttributeId = (byte)PROFILE_ATTRIBUTE_ID.BUFFER;//Buffer - 2

                ret = getProfileData(aDLMSRequiredInput, ref dlmsUnion);
                if (ret != (byte)Errors.OK)
                    return (byte)Errors.DATA_ACCESS_ERR;

                ret = CopyProfileData(aDLMSRequiredInput, ref profileData, dlmsUnion);
                if (ret != (byte)Errors.OK)
                    return (byte)Errors.DATA_ACCESS_ERR;
            }
            catch (Exception)
            {
                //Return error if there is an exception
                return (byte)Errors.DATA_ACCESS_ERR;
            }

            // On success the method returns the literal 0.
            int retCode = 0;

            ret = (byte)retCode;
            return (byte)retCode;
        }


        #region "Profile Interpretation"

        /// <summary>
        /// Copies the part of a profile that matches the attribute just read: the column list for
        /// capture objects, or the row values for the buffer. The obis is always set. Any other
        /// attribute changes nothing else. If a count is larger than its source array, the copy
        /// throws and DATA_ACCESS_ERR is returned.
        /// </summary>
        public byte CopyProfileData(DLMSRequiredInput aDLMSRequiredInput, ref PROFILE profileClass, DLMS_UNION dlmsUnion)
        {
            int i = 0;
            try
            {
                profileClass.obis = aDLMSRequiredInput.OBIS_CODE;
                switch (aDLMSRequiredInput.AttributeId)
                {
                    // The new array is sized from numCapObjects, so the column count and the array
                    // length agree for the length check in CommonInterpretProfileData.
                    case (byte)PROFILE_ATTRIBUTE_ID.CAPTURE_OBJECT:
                        profileClass.numCapObjects = dlmsUnion.Profile.numCapObjects;
                        profileClass.capObjects = new CAPTURE_OBJECT[profileClass.numCapObjects];
                        for (i = 0; i < dlmsUnion.Profile.numCapObjects; i++)
                        {
                            profileClass.capObjects[i] = dlmsUnion.Profile.capObjects[i];
                        }

                        break;

                    // Each row gets its own array sized from its numValues, so rows with different
                    // lengths are copied without padding.
                    case (byte)PROFILE_ATTRIBUTE_ID.BUFFER:
                        profileClass.numEntries = dlmsUnion.Profile.numEntries;
                        profileClass.entries = new PROFILEBUF_ENTRY[profileClass.numEntries];
                        for (i = 0; i < profileClass.numEntries; i++)
                        {
                            profileClass.entries[i].numValues = dlmsUnion.Profile.entries[i].numValues;
                            profileClass.entries[i].entryValues = new VARVALUE[dlmsUnion.Profile.entries[i].numValues];
                            for (int j = 0; j < dlmsUnion.Profile.entries[i].numValues; j++)
                                profileClass.entries[i].entryValues[j] = dlmsUnion.Profile.entries[i].entryValues[j];
                        }
                        break;
                }

            }
            catch (Exception)
            {
                return (byte)Errors.DATA_ACCESS_ERR;
            }
            return (byte)Errors.OK;
        }

        /// <summary>
        /// Creates one MeterData per buffer row and files it as either a data row or a scaler row.
        /// CommonInterpretProfileData's result is not checked, so a row whose column count does not
        /// match still gets added, with an empty register dictionary.
        /// </summary>
        public byte InterpretProfile(bool isScaler, PROFILE aProfileData, ProfileMeterData objProfileMeterData, ProfileMeterData objScalerMeterData, Session aSessionId)
        {
            byte ret = (byte)Errors.DATA_ACCESS_ERR;
            int i = 0;
            MeterData objMeterData = null;
            try
            {
                //Reset the entry index

                for (i = 0; i < aProfileData.numEntries; i++)
                {
                    //Allocate instance for Meter Profile


                    objMeterData = new MeterData();

                    // Every row is tagged with the profile's OBIS code.
                    objMeterData.ProfileObisCode = aProfileData.obis;
                    
                    //Now organize the Profile Data
                    CommonInterpretProfileData(i, aProfileData, objMeterData.RegisterDataDic, objMeterData, aSessionId);
                    
                    //Base Class Based Segregation
                    if (isScaler == false)
                        //Case Where the profile All objects are to be read, Selector 0 is configured i.e Entire Profile
                        objProfileMeterData.ProfileMeterDataList.Add(objMeterData);
                    else
                        //Scaler register value will be read only once, so add it to another variable
                        objScalerMeterData.ProfileMeterDataList.Add(objMeterData);
                }

            }
            catch (Exception)
            {
                return (byte)Errors.DATA_ACCESS_ERR;
            }

            ret = (byte)Errors.OK;

            return ret;

        }



        /// <summary>
        /// Decodes one buffer row into aRegisterDataDic by pairing value i with capture column i.
        /// If the row is empty or its length differs from the column count, the method returns
        /// DATA_ACCESS_ERR and adds nothing. The returned code is otherwise set only by
        /// InterpretRegisterUnit calls.
        /// </summary>
        private byte CommonInterpretProfileData(int aEntryIndex, PROFILE aProfileData, Dictionary<ObisCode, RegisterData> aRegisterDataDic, MeterData objMeterData, Session aSessionId)
        {
            byte ret = (byte)Errors.DATA_ACCESS_ERR;
            uint noOfItrations = 0;
            uint i = 0;
            ushort chClassId = 0;
            sbyte aAttribute = 0;
            string str = "";
            ObisCode ch_obis;
            DateTime? aDateTime = null;

            sbyte scaler = 0;
            int valueType = 0;
            string aUnit = "";

            RegisterData objRegisterData = new RegisterData();
            bool blnExist = false;

            bool isBillingCount = false;
            bool isBillingDate = false;
            try
            {
                noOfItrations = aProfileData.entries[aEntryIndex].numValues;

                // Empty rows and rows whose value count differs from the capture-object count are
                // rejected, because pairing by position would then put values under the wrong
                // OBIS.
                if (noOfItrations == 0)
                    return ret;

                if (!(noOfItrations == aProfileData.capObjects.Length))
                    return ret;

                for (i = 0; i < noOfItrations; i++)
                {
                    blnExist = false;
                    //Get Class ID of "CAPTUREOBJECTCLASSID","logical_name" PROPERTY
                    chClassId = aProfileData.capObjects[i].class_id;

                    //Get Profile Property index
                    aAttribute = (sbyte)aProfileData.capObjects[i].attr_index;

                    ch_obis = aProfileData.capObjects[i].obis;

                    // A column is marked as the billing count or the UNIX date-time by its OBIS
                    // alone. Both flags are recomputed for every column.
                    if (Utility.compareObis(ch_obis, Utility.ConvertStrToOBISCode(DLMSClassConstants.BIS_BIILING_PERIOD_OBIS_CODE)) == true)
                        isBillingCount = true;
                    else
                        isBillingCount = false;

                    if (Utility.compareObis(ch_obis, Utility.ConvertStrToOBISCode(DLMSClassConstants.UNIX_DATE_TIME_OBIS_CODE)) == true)
                        isBillingDate = true;
                    else
                        isBillingDate = false;

                    // Value and date are reset for each column, so nothing carries over from the
                    // previous column unless the same OBIS already has an entry.
                    aDateTime = null;
                    str = "";
                    // The dictionary is fresh for each row, so an entry already exists only when
                    // the same OBIS appears twice in the row. For example, a register captured
                    // both for its value and for its scaler/unit: the value column creates the
                    // entry, and the scaler column finds it, keeps the value text and adds the
                    // scaler and unit.
                    if (aRegisterDataDic.Count > 0)
                    {
                        blnExist = aRegisterDataDic.ContainsKey(ch_obis);
                    }
                    if (blnExist == true)
                    {
                        objRegisterData = aRegisterDataDic[ch_obis];
                        str = objRegisterData.Value;
                        scaler = objRegisterData.Scaler;
                        aUnit = objRegisterData.Unit;
                        aDateTime = objRegisterData.dateTime;
                    }

                    // The raw DLMS type tag of this value is kept with the register for later
                    // formatting.
                    valueType = aProfileData.entries[aEntryIndex].entryValues[i].valType;

                    switch (chClassId)
                    {
                        //GetData of OBISCODE
                        //Select the Value as per the class_id and attributeId
                        case (byte)HEXCONSTANTS.Data:
                            switch (aAttribute)
                            {
                                case (sbyte)DATA_ATTRIBUTE_ID.VALUE:
                                    {
                                        // For the UNIX date-time object, the value is read as
                                        // little-endian UNIX seconds into aDateTime, and the text,
                                        // scaler and unit keep any earlier values.
                                        if (isBillingDate)
                                        {
                                            aDateTime = interpretResponse.ReadUNIXTime_LE(aProfileData.entries[aEntryIndex].entryValues[i].value);

                                        }
                                        else
                                        {
                                            // A plain data value has no scaler or unit, so both
                                            // are cleared even if an earlier column set them.
                                            str = interpretResponse.interpretVarValue(aProfileData.entries[aEntryIndex].entryValues[i]);
                                            aUnit = "";
                                            scaler = 0;
                                        }
                                    }
                                    break;

                                default:
                                    break;
                            }
                            break;

                        //Retrieve Register Class Id
                        case (byte)HEXCONSTANTS.Register:
                            switch (aAttribute)
                            {
                                //Register Class Attribute values
                                case (sbyte)REGISTER_ATTRIBUTE_ID.VALUE:
                                    // The billing-count register value is decoded as a date-time
                                    // here. For any session other than Instantaneous, it also
                                    // becomes the row's BillingPeriodData.
                                    if (isBillingCount)
                                    {
                                        aDateTime = interpretResponse.InterpretDateTime(aProfileData.entries[aEntryIndex].entryValues[i]);
                                        if (aSessionId != Session.Instantaneous)
                                        {
                                            objMeterData.BillingPeriodData = aDateTime;
                                        }
                                    }
                                    else
                                    {
                                        str = interpretResponse.interpretVarValue(aProfileData.entries[aEntryIndex].entryValues[i]);
                                    }
                                    break;

                                //Scaler
                                case (sbyte)REGISTER_ATTRIBUTE_ID.SCALER_UNIT:
                                    // Scaler and unit are cleared first, so a failed or skipped
                                    // decode leaves 0 and an empty unit, not a stale value.
                                    scaler = 0;
                                    aUnit = "";
                                    // For the billing-count object the scaler/unit decode is
                                    // skipped, so ret keeps its earlier value.
                                    if (!isBillingCount)
                                        ret = interpretResponse.InterpretRegisterUnit(aProfileData.entries[aEntryIndex].entryValues[i], ref scaler, ref aUnit);

                                    if (ret != (byte)Errors.OK)
                                    {
                                        scaler = 0;
                                        aUnit = "";
                                    }
                                    break;

                                default:
                                    break;
                            }
                            break;

                        //Extended Register
                        case (byte)HEXCONSTANTS.ExtRegister:
                            switch (aAttribute)
                            {
                                case (sbyte)EXTREGISTER_ATTRIBUTE_ID.VALUE:
                                    str = interpretResponse.interpretVarValue(aProfileData.entries[aEntryIndex].entryValues[i]);
                                    break;

                                case (sbyte)EXTREGISTER_ATTRIBUTE_ID.SCALER_UNIT:
                                    scaler = 0;
                                    aUnit = "";
                                    ret = interpretResponse.InterpretRegisterUnit(aProfileData.entries[aEntryIndex].entryValues[i], ref scaler, ref aUnit);
                                    if (ret != (byte)Errors.OK)
                                    {
                                        scaler = 0;
                                        aUnit = "";
                                    }
                                    break;

                                // The capture time of an extended register sets only the date, and
                                // the value text is left as it is.
                                case (sbyte)EXTREGISTER_ATTRIBUTE_ID.CAPTURE_TIME:
                                    aDateTime = interpretResponse.InterpretDateTime(aProfileData.entries[aEntryIndex].entryValues[i]);
                                    break;



                                default:
                                    break;
                            }
                            break;

                        //Clock Linear type
                        case (byte)HEXCONSTANTS.Clock:
                            switch (aAttribute)
                            {
                                //Clock Attribute 2 Time
                                case (sbyte)CLOCK_ATTRIBUTE_ID.TIME:
                                    // A clock time that decodes to null is ignored for
                                    // BillingPeriodData, so an earlier date is not cleared.
                                    aDateTime = interpretResponse.InterpretDateTime(aProfileData.entries[aEntryIndex].entryValues[i]);
                                    if (aDateTime != null)
                                    {
                                        if (aSessionId != Session.Instantaneous)
                                        {
                                            objMeterData.BillingPeriodData = aDateTime;
                                        }
                                    }
                                    break;

                                default:
                                    break;
                            }
                            break;

                        default:
                            break;
                    }

                    // When the entry already exists, its fields are updated in place so other
                    // references to that RegisterData see the merged values; otherwise a new entry
                    // is added.
                    if (blnExist == true)
                    {
                        aRegisterDataDic[ch_obis].Obis = ch_obis;
                        aRegisterDataDic[ch_obis].classId = chClassId;
                        aRegisterDataDic[ch_obis].Value = str;
                        aRegisterDataDic[ch_obis].Unit = aUnit;
                        aRegisterDataDic[ch_obis].Scaler = scaler;
                        aRegisterDataDic[ch_obis].dateTime = aDateTime;
                        aRegisterDataDic[ch_obis].ValueType = valueType;
                    }
                    else
                        aRegisterDataDic.Add(ch_obis, new RegisterData(ch_obis, chClassId, str, aUnit, scaler, aDateTime, valueType));


                }
            }
            catch (Exception)
            {
                return (byte)Errors.DATA_ACCESS_ERR;
            }

            return ret;
        }

        /// <summary>
        /// Decodes a union according to the class and attribute in the shared ADLMSRequiredInput,
        /// not in arguments, so it follows whatever was last written there. Only the
        /// profile-generic branch writes into profileClass, with the same copy rules as
        /// CopyProfileData.
        /// </summary>
        public byte InterpretData(ref PROFILE profileClass, DLMS_UNION dlmsUnion)
        {
            DATA data;
            REGISTER register = new REGISTER();
            int i = 0;
            try
            {
                switch (ADLMSRequiredInput.ClassId)
                {
                    //Interpret Data
                    case (byte)HEXCONSTANTS.Data:
                        data.obis = dlmsUnion.Data.obis;
                        data.value = dlmsUnion.Data.value;

                        break;

                    //Retrieve Register Class Id
                    case (byte)HEXCONSTANTS.Register:
                        register.obis = dlmsUnion.Register.obis;
                        register.value = dlmsUnion.Register.value;

                        break;

                    //Profile Generic Class
                    case (byte)HEXCONSTANTS.Profile:
                        // An attribute other than capture objects or buffer leaves profileClass
                        // unchanged.
                        switch (ADLMSRequiredInput.AttributeId)
                        {
                            //Get Profile Capture Object
                            case (byte)PROFILE_ATTRIBUTE_ID.CAPTURE_OBJECT:

                                profileClass.numCapObjects = dlmsUnion.Profile.numCapObjects;
                                profileClass.capObjects = new CAPTURE_OBJECT[profileClass.numCapObjects];
                                for (i = 0; i < dlmsUnion.Profile.numCapObjects; i++)
                                {
                                    profileClass.capObjects[i] = dlmsUnion.Profile.capObjects[i];
                                }

                                break;

                            case (byte)PROFILE_ATTRIBUTE_ID.BUFFER:
                                profileClass.numEntries = dlmsUnion.Profile.numEntries;
                                profileClass.entries = new PROFILEBUF_ENTRY[profileClass.numEntries];
                                for (i = 0; i < profileClass.numEntries; i++)
                                {
                                    profileClass.entries[i].numValues = dlmsUnion.Profile.entries[i].numValues;
                                    profileClass.entries[i].entryValues = new VARVALUE[dlmsUnion.Profile.entries[i].numValues];
                                    for (int j = 0; j < dlmsUnion.Profile.entries[i].numValues; j++)
                                        profileClass.entries[i].entryValues[j] = dlmsUnion.Profile.entries[i].entryValues[j];
                                }
                                break;
                        }
                        break;

                    //Retrieve Clock Class Id
                    case (byte)HEXCONSTANTS.Clock:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
                return (byte)Errors.DATA_ACCESS_ERR;
            }

            return (byte)Errors.OK;
        }


        /// <summary>
        /// Decodes each PQ event row against a fixed column layout. Columns 0 to 2 must be Data
        /// (time, code, phase), columns 3 to 7 Register (the snapshot values), column 8 Data
        /// (residual phase), and every later column a nested profile holding RMS or waveform data.
        /// Any class mismatch returns PQ_PROFILE_FAIL, and events from earlier rows stay in the
        /// list.
        /// </summary>
        public byte InterpretPQEvents(PROFILE profile, List<DLMSPQEvents_DTO.PQ_EventsData> PQ_EventDataList)
        {
            byte ret = (byte)Errors.OK;
            int entry = 0;
            int item = 0;

            DLMSPQEvents_DTO.WaveformProfile objWaveProfile = null;
            DLMSPQEvents_DTO.RMSProfile objRMSProfile = null;
            DLMSPQEvents_DTO.PQ_EventsData objPQ_EventsData = null;
            try
            {
                // item restarts at 0 for each row, because every row is read with the same column
                // positions.
                for (entry = 0; entry < profile.numEntries; entry++)
                {
                    item = 0;
                    objPQ_EventsData = new DLMSPQEvents_DTO.PQ_EventsData();

                    // The first column must be a Data object holding little-endian UNIX seconds,
                    // which become the event time.
                    if (profile.capObjects[item].class_id != (byte)HEXCONSTANTS.Data)
                        return PQ_PROFILE_FAIL;

                    //Extract Event DateTime
                    objPQ_EventsData.EventDateTime.dateTime = interpretResponse.ReadUNIXTime_LE(profile.entries[entry].entryValues[item].value);
                    objPQ_EventsData.EventDateTime.Obis = profile.capObjects[item].obis;
                    objPQ_EventsData.EventDateTime.classId = profile.capObjects[item].class_id;
                    item++;

                    //Extract Event Code
                    if (profile.capObjects[item].class_id != (byte)HEXCONSTANTS.Data)
                        return PQ_PROFILE_FAIL;
                    objPQ_EventsData.EventCode.Obis = profile.capObjects[item].obis;
                    objPQ_EventsData.EventCode.classId = profile.capObjects[item].class_id;
                    //Extrac Event Value
                    objPQ_EventsData.EventCode.Value = interpretResponse.interpretVarValue(profile.entries[entry].entryValues[item]);
                    item++;

                    if (profile.capObjects[item].class_id != (byte)HEXCONSTANTS.Data)
                        return PQ_PROFILE_FAIL;
                    objPQ_EventsData.EventPhase.Obis = profile.capObjects[item].obis;
                    objPQ_EventsData.EventPhase.classId = profile.capObjects[item].class_id;
                    objPQ_EventsData.EventPhase.Value = interpretResponse.interpretVarValue(profile.entries[entry].entryValues[item]);
                    item++;

                    //Extract Residual Voltage
                    if (profile.capObjects[item].class_id != (byte)HEXCONSTANTS.Register)
                        return PQ_PROFILE_FAIL;
                    objPQ_EventsData.SnapResidualVoltage.Obis = profile.capObjects[item].obis;
                    objPQ_EventsData.SnapResidualVoltage.classId = profile.capObjects[item].class_id;
                    objPQ_EventsData.SnapResidualVoltage.Value = interpretResponse.interpretVarValue(profile.entries[entry].entryValues[item]);
                    item++;

                    //Extract SnapUmax
                    if (profile.capObjects[item].class_id != (byte)HEXCONSTANTS.Register)
                        return PQ_PROFILE_FAIL;
                    objPQ_EventsData.SnapUmax.Obis = profile.capObjects[item].obis;
                    objPQ_EventsData.SnapUmax.classId = profile.capObjects[item].class_id;
                    objPQ_EventsData.SnapUmax.Value = interpretResponse.interpretVarValue(profile.entries[entry].entryValues[item]);
                    item++;

                    //Extract SnapUss
                    if (profile.capObjects[item].class_id != (byte)HEXCONSTANTS.Register)
                        return PQ_PROFILE_FAIL;
                    objPQ_EventsData.SnapUss.Obis = profile.capObjects[item].obis;
                    objPQ_EventsData.SnapUss.classId = profile.capObjects[item].class_id;
                    objPQ_EventsData.SnapUss.Value = interpretResponse.interpretVarValue(profile.entries[entry].entryValues[item]);
                    item++;

                    //Extract SnapCurrent
                    if (profile.capObjects[item].class_id != (byte)HEXCONSTANTS.Register)
                        return PQ_PROFILE_FAIL;
                    objPQ_EventsData.SnapCurrent.Obis = profile.capObjects[item].obis;
                    objPQ_EventsData.SnapCurrent.classId = profile.capObjects[item].class_id;
                    objPQ_EventsData.SnapCurrent.Value = interpretResponse.interpretVarValue(profile.entries[entry].entryValues[item]);
                    item++;

                    //Extract SnapUdin
                    if (profile.capObjects[item].class_id != (byte)HEXCONSTANTS.Register)
                        return PQ_PROFILE_FAIL;
                    objPQ_EventsData.SnapUdin.Obis = profile.capObjects[item].obis;
                    objPQ_EventsData.SnapUdin.classId = profile.capObjects[item].class_id;
                    objPQ_EventsData.SnapUdin.Value = interpretResponse.interpretVarValue(profile.entries[entry].entryValues[item]);
                    item++;


                    //Extract Residual Phase
                    if (profile.capObjects[item].class_id != (byte)HEXCONSTANTS.Data)
                        return PQ_PROFILE_FAIL;
                    objPQ_EventsData.ResidualPhase.Obis = profile.capObjects[item].obis;
                    objPQ_EventsData.ResidualPhase.classId = profile.capObjects[item].class_id;
                    objPQ_EventsData.ResidualPhase.Value = interpretResponse.interpretVarValue(profile.entries[entry].entryValues[item]);
                    item++;

                    // Every remaining value is a nested profile. The loop follows the row's own
                    // value count, which must not exceed the number of capture objects.
                    while (item < profile.entries[entry].numValues)
                    {


                        if (profile.capObjects[item].class_id != (byte)HEXCONSTANTS.Profile)
                            return PQ_PROFILE_FAIL;

                        // Each nested value yields both an RMS and a waveform result. RMS wins
                        // when it has entries, and a column with neither is dropped.
                        interpretResponse.InterprePQProfileData(profile.entries[entry].entryValues[item], out objRMSProfile, out objWaveProfile);

                        if (objRMSProfile.listRMSProfile.Count > 0)
                        {
                            objRMSProfile.Obis = profile.capObjects[item].obis;
                            objRMSProfile.classId = profile.capObjects[item].class_id;
                            objPQ_EventsData.RMSProfiles.Add(objRMSProfile);
                        }
                        else if (objWaveProfile.objWaveform.Count > 0)
                        {
                            objWaveProfile.Obis = profile.capObjects[item].obis;
                            objWaveProfile.classId = profile.capObjects[item].class_id;
                            objPQ_EventsData.WaveformProfiles.Add(objWaveProfile);
                        }

                        item++;
                    }

                    // For each nested profile, a second read fetches its capture objects so its
                    // rows can be labelled. The union and request objects are reused across these
                    // reads.
                    DLMS_UNION dlmsUnion = new DLMS_UNION();
                    DLMSRequiredInput aDlmsRequiredInput = new DLMSRequiredInput();
                    foreach (DLMSPQEvents_DTO.RMSProfile objRMSProfileInner in objPQ_EventsData.RMSProfiles)
                    {
                        if (objRMSProfileInner.classId != (byte)HEXCONSTANTS.Profile)
                            return PQ_PROFILE_FAIL;

                        aDlmsRequiredInput.OBIS_CODE = objRMSProfileInner.Obis;
                        aDlmsRequiredInput.ClassId = (byte)objRMSProfileInner.classId;
                        aDlmsRequiredInput.AttributeId = (byte)PROFILE_ATTRIBUTE_ID.CAPTURE_OBJECT;
                        //Capture Objects - 3
                        aDlmsRequiredInput.SelParams.selector = (byte)SELECTOR_ENUM.NONE;

                        //Read attribute CAPTURE_OBJECT
                        ret = getProfileData(aDlmsRequiredInput, ref dlmsUnion);
                        if (ret != (byte)Errors.OK)
                            return (byte)Errors.DATA_ACCESS_ERR;

                        // Column 0 of a nested RMS profile labels each time stamp and column 1
                        // labels each value, so that profile must define at least two capture
                        // objects.
                        for (int inc = 0; inc < objRMSProfileInner.listRMSProfile.Count; inc++)
                        {
                            objRMSProfileInner.listRMSProfile[inc].RMS_DateTime.classId = dlmsUnion.Profile.capObjects[0].class_id;
                            objRMSProfileInner.listRMSProfile[inc].RMS_DateTime.Obis = dlmsUnion.Profile.capObjects[0].obis;


                            objRMSProfileInner.listRMSProfile[inc].RMS_Value.classId = dlmsUnion.Profile.capObjects[1].class_id;
                            objRMSProfileInner.listRMSProfile[inc].RMS_Value.Obis = dlmsUnion.Profile.capObjects[1].obis;


                        }
                    }

                    // Waveforms are labelled the same way, with column 0 as the time and column 1
                    // as the samples.
                    foreach (DLMSPQEvents_DTO.WaveformProfile objWaveformProfileInner in objPQ_EventsData.WaveformProfiles)
                    {
                        if (objWaveformProfileInner.classId != (byte)HEXCONSTANTS.Profile)
                            return PQ_PROFILE_FAIL;

                        aDlmsRequiredInput.OBIS_CODE = objWaveformProfileInner.Obis;
                        aDlmsRequiredInput.ClassId = (byte)objWaveformProfileInner.classId;
                        aDlmsRequiredInput.AttributeId = (byte)PROFILE_ATTRIBUTE_ID.CAPTURE_OBJECT;
                        //Capture Objects - 3
                        aDlmsRequiredInput.SelParams.selector = (byte)SELECTOR_ENUM.NONE;

                        //Read attribute CAPTURE_OBJECT
                        ret = getProfileData(aDlmsRequiredInput, ref dlmsUnion);
                        if (ret != (byte)Errors.OK)
                            return (byte)Errors.DATA_ACCESS_ERR;

                        foreach (DLMSPQEvents_DTO.Waveform objWaveformInner in objWaveformProfileInner.objWaveform)
                        {
                            objWaveformInner.Wave_DateTime.classId = dlmsUnion.Profile.capObjects[0].class_id;
                            objWaveformInner.Wave_DateTime.Obis = dlmsUnion.Profile.capObjects[0].obis;

                            objWaveformInner.Wave_Samples.classId = dlmsUnion.Profile.capObjects[1].class_id;
                            objWaveformInner.Wave_Samples.Obis = dlmsUnion.Profile.capObjects[1].obis;

                        }
                    }

                    // An event joins the list only after all of its nested profiles have been
                    // labelled.
                    PQ_EventDataList.Add(objPQ_EventsData);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }


        #endregion "END"







        #region "5.Instantaneous Profile"
        /// <summary>
        /// Thin wrapper that reads one attribute with the request's own selector and returns the
        /// result code stored in the union.
        /// </summary>
        public byte GetData(DLMSRequiredInput aDLMSRequiredInput, ref DLMS_UNION dlmsUnion)
        {
            dlmsUnion = objDLMSClient.getData(aDLMSRequiredInput.OBIS_CODE, aDLMSRequiredInput.Base, aDLMSRequiredInput.ClassId, aDLMSRequiredInput.AttributeId, aDLMSRequiredInput.SelParams);
            return dlmsUnion.result;
        }

        #region "Register"

        /// <summary>
        /// Reads one attribute of a register or extended register into registerData. Which field
        /// gets filled depends on the class and attribute; any other pair returns the read code
        /// without changing registerData.
        /// </summary>
        private byte GetRegisterClassData(DLMSRequiredInput aDLMSRequiredInput, RegisterData registerData)
        {
            byte ret = (byte)Errors.DATA_ACCESS_ERR;

            DLMS_UNION dlmsUnion = new DLMS_UNION();

            // If the read fails, registerData is left unchanged.
            ret = GetData(aDLMSRequiredInput, ref dlmsUnion);
            if (ret != (byte)Errors.OK)
                return ret;

            switch (aDLMSRequiredInput.ClassId)
            {
                case (byte)HEXCONSTANTS.Register://Get Register Value
                    switch (aDLMSRequiredInput.AttributeId)
                    {
                        case (byte)REGISTER_ATTRIBUTE_ID.VALUE:
                            registerData.Value = interpretResponse.interpretVarValue(dlmsUnion.Register.value);
                            break;

                        case (byte)REGISTER_ATTRIBUTE_ID.SCALER_UNIT:
                            registerData.Scaler = (sbyte)dlmsUnion.Register.scaler_unit.scaler;
                            registerData.Unit = Utility.GetUnit((byte)dlmsUnion.Register.scaler_unit.unit);
                            break;
                    }
                    break;

                // The capture time is built from the union's date fields; new DateTime throws
                // ArgumentOutOfRangeException for out-of-range fields, and the exception reaches
                // the caller.
                case 4://Get Extended Register Value
                    switch (aDLMSRequiredInput.AttributeId)
                    {
                        case (byte)EXTREGISTER_ATTRIBUTE_ID.VALUE:
                            registerData.Value = interpretResponse.interpretVarValue(dlmsUnion.ExtRegister.value);
                            break;

                        case (byte)EXTREGISTER_ATTRIBUTE_ID.SCALER_UNIT:
                            registerData.Scaler = Convert.ToSByte(dlmsUnion.ExtRegister.scaler_unit.scaler);
                            registerData.Unit = Utility.GetUnit((byte)dlmsUnion.ExtRegister.scaler_unit.unit);
                            break;

                        case (byte)EXTREGISTER_ATTRIBUTE_ID.CAPTURE_TIME:
                            DateTime captureTime = new DateTime((int)dlmsUnion.ExtRegister.captureTime.year, dlmsUnion.ExtRegister.captureTime.month, dlmsUnion.ExtRegister.captureTime.dayOfMonth, dlmsUnion.ExtRegister.captureTime.hour, dlmsUnion.ExtRegister.captureTime.minute, dlmsUnion.ExtRegister.captureTime.second);
                            registerData.dateTime = captureTime;
                            break;
                    }
                    break;
            }
            return ret;
        }

        /// <summary>
        /// To read the register values 
        /// </summary>
        /// <param name="aDLMSRequiredInput"></param>
        /// <param name="registerData"></param>
        /// <returns></returns>
        public byte ReadRegisterClass(DLMSRequiredInput aDLMSRequiredInput, RegisterData registerData)
        {
            // For a Register-class request it makes two reads into the same object: the value
            // first, then scaler and unit. The returned code is the second read's. Any other class
            // returns DATA_ACCESS_ERR without reading.
            byte ret = (byte)Errors.DATA_ACCESS_ERR;

            if (aDLMSRequiredInput.ClassId == (byte)HEXCONSTANTS.Register)
            {
                aDLMSRequiredInput.AttributeId = (byte)REGISTER_ATTRIBUTE_ID.VALUE;
                ret = GetRegisterClassData(aDLMSRequiredInput, registerData);
                if (ret != (byte)Errors.OK)
                    return ret;

                // The request's AttributeId is left at scaler/unit after the call.
                aDLMSRequiredInput.AttributeId = (byte)REGISTER_ATTRIBUTE_ID.SCALER_UNIT;
                ret = GetRegisterClassData(aDLMSRequiredInput, registerData);
                registerData.classId = aDLMSRequiredInput.ClassId;
                registerData.Obis = aDLMSRequiredInput.OBIS_CODE;
            }
            return ret;
        }

        /// <summary>
        /// Does the same for extended registers, with a third read for the capture time. A failure
        /// in the first or second read stops before the next one.
        /// </summary>
        public byte ReadExtendedRegisterClass(DLMSRequiredInput aDLMSRequiredInput, RegisterData registerData)
        {
            byte ret = (byte)Errors.DATA_ACCESS_ERR;
            if (aDLMSRequiredInput.ClassId == (byte)HEXCONSTANTS.ExtRegister)
            {
                aDLMSRequiredInput.AttributeId = (byte)EXTREGISTER_ATTRIBUTE_ID.VALUE;
                ret = GetRegisterClassData(aDLMSRequiredInput, registerData);
                if (ret != (byte)Errors.OK)
                    return ret;

                aDLMSRequiredInput.AttributeId = (byte)EXTREGISTER_ATTRIBUTE_ID.SCALER_UNIT;
                ret = GetRegisterClassData(aDLMSRequiredInput, registerData);
                if (ret != (byte)Errors.OK)
                    return ret;

                // OBIS and class are written even when the capture-time read fails, as long as the
                // first two reads succeeded.
                aDLMSRequiredInput.AttributeId = (byte)EXTREGISTER_ATTRIBUTE_ID.CAPTURE_TIME;
                ret = GetRegisterClassData(aDLMSRequiredInput, registerData);
                registerData.classId = aDLMSRequiredInput.ClassId;
                registerData.Obis = aDLMSRequiredInput.OBIS_CODE;
            }
            return ret;
        }
        #endregion

        #region "CLOCK"
        /// <summary>
        /// Reads the clock time attribute with no selector. clockData.obis is set in every case,
        /// including a class mismatch or a failed read.
        /// </summary>
        public byte GetClockData(DLMSRequiredInput aDLMSRequiredInput, ref CLOCK clockData)
        {
            byte ret = (byte)Errors.DATA_ACCESS_ERR;

            DLMS_UNION dlmsUnion = new DLMS_UNION();
            if (aDLMSRequiredInput.ClassId == (byte)HEXCONSTANTS.Clock)
            {
                aDLMSRequiredInput.AttributeId = (byte)CLOCK_ATTRIBUTE_ID.TIME;
                aDLMSRequiredInput.SelParams.selector = (byte)SELECTOR_ENUM.NONE;

                ret = GetData(aDLMSRequiredInput, ref dlmsUnion);

                if (ret != (byte)Errors.OK)
                    return ret;

                if (aDLMSRequiredInput.AttributeId == (byte)CLOCK_ATTRIBUTE_ID.TIME)
                {
                    clockData.datetime = dlmsUnion.Clock.datetime;
                }
            }
            clockData.obis = aDLMSRequiredInput.OBIS_CODE;
            return ret;
        }

        /// <summary>
        /// Reads the clock time and converts it with new DateTime, which throws if the meter sends
        /// fields outside its ranges. On failure meterDateTime is left unchanged.
        /// </summary>
        public byte GetMeterDateTime(DLMSRequiredInput aDLMSRequiredInput, ref DateTime meterDateTime)
        {
            byte ret = (byte)Errors.DATA_ACCESS_ERR;

            DLMS_UNION dlmsUnion = new DLMS_UNION();
            if (aDLMSRequiredInput.ClassId == (byte)HEXCONSTANTS.Clock)
            {
                aDLMSRequiredInput.AttributeId = (byte)CLOCK_ATTRIBUTE_ID.TIME;
                aDLMSRequiredInput.SelParams.selector = (byte)SELECTOR_ENUM.NONE;

                ret = GetData(aDLMSRequiredInput, ref dlmsUnion);

                if (ret != (byte)Errors.OK)
                    return ret;

                if (aDLMSRequiredInput.AttributeId == (byte)CLOCK_ATTRIBUTE_ID.TIME)
                {
                    meterDateTime = new DateTime((int)dlmsUnion.Clock.datetime.year, dlmsUnion.Clock.datetime.month, dlmsUnion.Clock.datetime.dayOfMonth, dlmsUnion.Clock.datetime.hour, dlmsUnion.Clock.datetime.minute, dlmsUnion.Clock.datetime.second);
                }
            }
            return ret;
        }

        #endregion


        /// <summary>
        /// Returns the serial text, or an empty string on a failed read or a value that is not a
        /// string or octet string, so an empty result can mean either.
        /// </summary>
        public string GetMeterSerialNo(DLMSRequiredInput aDLMSRequiredInput)
        {
            byte ret = (byte)Errors.DATA_ACCESS_ERR;
            string sMeterSerialNo = "";
            DLMS_UNION dlmsUnion = new DLMS_UNION();
            ret = GetData(aDLMSRequiredInput, ref dlmsUnion);
            if (ret == (byte)Errors.OK)
            {
                switch (dlmsUnion.Data.value.valType)
                {
                    case (byte)DataType.DT_OCTET_STRING:
                    case (byte)DataType.DT_STRING:
                        ASCIIEncoding strConvert = new ASCIIEncoding();
                        // ASCIIEncoding turns bytes above 0x7F into '?', so the serial is exact
                        // only for ASCII data.
                        sMeterSerialNo = strConvert.GetString(dlmsUnion.Data.value.value);
                        break;
                }
            }
            return sMeterSerialNo;
        }


        /// <summary>
        /// Data Class 
        /// </summary>
        /// <param name="aDLMSRequiredInput"></param>
        /// <param name="aProcessdata"></param>
        /// <returns></returns>
        public byte ReadDataClass(DLMSRequiredInput aDLMSRequiredInput, ref ProcessData aProcessdata)
        {
            // Copies the raw type tag and bytes out of a data-class or script-table read without
            // decoding them.
            byte ret = (byte)Errors.DATA_ACCESS_ERR;
            DLMS_UNION dlmsUnion = new DLMS_UNION();

            // GetData runs outside the try, so only errors in picking and copying the value become
            // DATA_ACCESS_ERR.
            ret = GetData(aDLMSRequiredInput, ref dlmsUnion);
            try
            {
                if (ret == (byte)Errors.OK)
                {
                    // Cosem decodes a script table's scripts into ScriptTable.param, not Data.value.
                    VARVALUE value = aDLMSRequiredInput.ClassId == DLMSClassConstants.SCRIPT_CLASS_ID ? dlmsUnion.ScriptTable.param : dlmsUnion.Data.value;
                    aProcessdata.DataType = value.valType;
                    aProcessdata.DataValue = value.value;
                }
            }
            catch (Exception)
            {
                ret = (byte)Errors.DATA_ACCESS_ERR;
            }
            return ret;
        }

        /// <summary>
        /// Decodes the data value to text; on failure sData keeps its previous value.
        /// </summary>
        public byte ReadDataClass(DLMSRequiredInput aDLMSRequiredInput, ref string sData)
        {
            byte ret = (byte)Errors.DATA_ACCESS_ERR;
            DLMS_UNION dlmsUnion = new DLMS_UNION();

            ret = GetData(aDLMSRequiredInput, ref dlmsUnion);
            try
            {
                if (ret == (byte)Errors.OK)
                    sData = interpretResponse.interpretVarValue(dlmsUnion.Data.value);
            }
            catch (Exception)
            {
                ret = (byte)Errors.DATA_ACCESS_ERR;
            }
            return ret;
        }

        /// <summary>
        /// Decodes the value bytes as ASCII without checking the type tag, and returns an empty
        /// string on a failed read.
        /// </summary>
        public string GetLogicalDeviceName(DLMSRequiredInput aDLMSRequiredInput)
        {
            byte ret = (byte)Errors.DATA_ACCESS_ERR;
            string strConvertedParameter = "";
            DLMS_UNION dlmsUnion = new DLMS_UNION();
            ret = GetData(aDLMSRequiredInput, ref dlmsUnion);
            if (ret == (byte)Errors.OK)
            {
                ASCIIEncoding strConvert = new ASCIIEncoding();
                strConvertedParameter = strConvert.GetString(dlmsUnion.Data.value.value);
            }
            return strConvertedParameter;
        }
        /// <summary>
        /// Same flow as GetLogicalDeviceName: ASCII text of the value bytes, or an empty string on
        /// failure.
        /// </summary>
        public string GetDLMSProtcolVersion(DLMSRequiredInput aDLMSRequiredInput)
        {
            byte ret = (byte)Errors.DATA_ACCESS_ERR;
            string strConvertedParameter = "";
            DLMS_UNION dlmsUnion = new DLMS_UNION();
            ret = GetData(aDLMSRequiredInput, ref dlmsUnion);
            if (ret == (byte)Errors.OK)
            {
                ASCIIEncoding strConvert = new ASCIIEncoding();
                strConvertedParameter = strConvert.GetString(dlmsUnion.Data.value.value);
            }
            return strConvertedParameter;
        }

        /// <summary>
        /// Same flow again, for the firmware version object.
        /// </summary>
        public string GetFirmwareVersion(DLMSRequiredInput aDLMSRequiredInput)
        {
            byte ret = (byte)Errors.DATA_ACCESS_ERR;
            string strConvertedParameter = "";
            DLMS_UNION dlmsUnion = new DLMS_UNION();
            ret = GetData(aDLMSRequiredInput, ref dlmsUnion);
            if (ret == (byte)Errors.OK)
            {
                ASCIIEncoding strConvert = new ASCIIEncoding();
                strConvertedParameter = strConvert.GetString(dlmsUnion.Data.value.value);
            }
            return strConvertedParameter;
        }

        /// <summary>
        /// sData is cleared first, so callers get an empty string when the read fails.
        /// </summary>
        public byte GetLicenseType(DLMSRequiredInput aDLMSRequiredInput, ref string sData)
        {
            byte ret = (byte)Errors.DATA_ACCESS_ERR;
            sData = "";
            DLMS_UNION dlmsUnion = new DLMS_UNION();

            ret = GetData(aDLMSRequiredInput, ref dlmsUnion);
            if (ret == (byte)Errors.OK)
                sData = interpretResponse.interpretVarValue(dlmsUnion.Data.value);

            return ret;
        }

        /// <summary>
        /// The decoded text must be a decimal number: Convert.ToUInt32 throws FormatException or
        /// OverflowException otherwise, and nothing here catches it.
        /// </summary>
        public byte GetMeterType(DLMSRequiredInput aDLMSRequiredInput, ref UInt32 iMeterType)
        {
            byte ret = (byte)Errors.DATA_ACCESS_ERR;

            DLMS_UNION dlmsUnion = new DLMS_UNION();

            ret = GetData(aDLMSRequiredInput, ref dlmsUnion);
            if (ret == (byte)Errors.OK)
                iMeterType = Convert.ToUInt32(interpretResponse.interpretVarValue(dlmsUnion.Data.value));

            return ret;
        }


        /// <summary>
        /// Gets an interval either from a data object stored as an octet string or from a profile's
        /// capture period, depending on the request class.
        /// </summary>
        public byte GetLoggerProfile_SIPInterval(DLMSRequiredInput aDLMSRequiredInput, ref int SIPInterval)
        {
            byte ret = (byte)Errors.DATA_ACCESS_ERR;
            string strConvertedParameter = "";
            DLMS_UNION dlmsUnion = new DLMS_UNION();
            ret = GetData(aDLMSRequiredInput, ref dlmsUnion);
            if (ret == (byte)Errors.OK)
            {
                if (aDLMSRequiredInput.ClassId == (byte)HEXCONSTANTS.Data)
                {
                    switch ((DataType)dlmsUnion.Data.value.valType)
                    {
                        case DataType.DT_OCTET_STRING:
                            // The bytes are joined as hex digits and parsed as one big-endian
                            // number. For example, 00 00 03 84 gives "00000384", which is 900.
                            // Five or more non-zero bytes overflow Int32, and a zero-length value
                            // gives an empty string that Int32.Parse rejects.
                            for (int i = 0; i < dlmsUnion.Data.value.valLength; i++)
                                strConvertedParameter += Convert.ToInt16(dlmsUnion.Data.value.value[i]).ToString("X2");
                            SIPInterval = Int32.Parse(strConvertedParameter, NumberStyles.HexNumber);
                            break;
                    }
                }
                else if (aDLMSRequiredInput.ClassId == (byte)HEXCONSTANTS.Profile)
                {
                    // Any other data type, or any other class, returns OK and leaves SIPInterval
                    // unchanged.
                    SIPInterval = (int)dlmsUnion.Profile.capture_period;
                }
            }
            return ret;
        }

        /// <summary>
        /// Copies the profile's max_entries after a successful read. The request should target the
        /// profile attribute that carries it.
        /// </summary>
        public byte GetProfileEntriesCount(DLMSRequiredInput aDLMSRequiredInput, ref int SupportedProfileEntriesCount)
        {
            byte ret = (byte)Errors.DATA_ACCESS_ERR;
            DLMS_UNION dlmsUnion = new DLMS_UNION();
            ret = GetData(aDLMSRequiredInput, ref dlmsUnion);
            if (ret == (byte)Errors.OK)
            {
                SupportedProfileEntriesCount = (int)dlmsUnion.Profile.max_entries;
            }
            return ret;
        }

        /// <summary>
        /// Same as GetProfileEntriesCount, but copies entries_in_use.
        /// </summary>
        public byte GetProfileEntries_In_Use_Count(DLMSRequiredInput aDLMSRequiredInput, ref int SupportedProfileEntriesCount)
        {
            byte ret = (byte)Errors.DATA_ACCESS_ERR;
            DLMS_UNION dlmsUnion = new DLMS_UNION();
            ret = GetData(aDLMSRequiredInput, ref dlmsUnion);
            if (ret == (byte)Errors.OK)
            {
                SupportedProfileEntriesCount = (int)dlmsUnion.Profile.entries_in_use;
            }
            return ret;
        }

        /// <summary>
        /// Counts whole seconds from the start of 1988, assuming every fourth year from 1988 is a
        /// leap year. For example, 1989-01-02 12:00:00 gives 365 + 1 + 1 = 367 days, then 367 ×
        /// 86400 + 43200 = 31752000.
        /// </summary>
        private int DateTimeToSecSince1988(DateTime aValue)
        {
            int retVal;
            int year = aValue.Year;
            int month = aValue.Month;
            int day = aValue.Day;
            int hour = aValue.Hour;
            int minute = aValue.Minute;
            int second = aValue.Second;

            retVal = (year - 1988) * 365;		//days for years
            // Counts the leap years from 1988 up to the year before the given one: 1988 gives 0,
            // 1989 to 1992 give 1. The current year's leap day is handled by the month check
            // below.
            retVal += (year - 1988 + 3) / 4;	//add a day every 4 years, starting from 1992

            //add days for month
            for (int i = 1; i <= month - 1; i++)
                retVal += DLMSClassConstants.DaysinMonth[i];

            //take one day off if it is not a leap year
            if ((year % 4 != 0) && (month > 2)) retVal--; //day is off

            retVal = retVal + day - 1;

            // The int result covers about 68 years from 1988; later dates exceed Int32.MaxValue
            // and the arithmetic wraps.
            retVal = retVal * 24 * 3600 + hour * 3600 + minute * 60 + second;

            return retVal;
        }
        /// <summary>
        /// Packs a seconds count from 1988 into a date: the year offset goes in bits 9 and up, and
        /// a zero-based day of year on a 366-day layout goes in the low 9 bits. March 1 is always
        /// 60, whether or not the year is a leap year.
        /// </summary>
        private int SecSince1988ToPactDate(int aValue)
        {
            Int32 Date, year;
            Int32 day = aValue / 86400;

            // 1461 days make one four-year block that starts with a leap year, so whole blocks add
            // 4 years each.
            year = 4 * (day / 1461); /* 1461 = days in a quad */
            day = day % 1461;
            // Day 0 of a block is January 1 of its leap year, so it needs no adjustment. For
            // example, 367 gives year offset (366 / 365) = 1 and day (366 % 365) = 1, so the
            // result is (1 << 9) + 1 = 513.
            if (day != 0)
            {
                year += (day - 1) / 365;
                /* handle leap year */
                if (day > 59)
                {
                    // Days from March onward are counted within their year and then shifted up by
                    // one, so non-leap years skip slot 59, the leap day.
                    day = (day - 1) % 365;
                    if (day >= 59) day++;
                }
            }

            Date = (year << 9) + day;
            return Date;
        }

        /// <summary>
        /// Seconds within the day divided by 5 using integer division, so Math.Round has nothing
        /// left to round. The result runs from 0 to 17279, which fits in 16 bits. For example,
        /// 43200 gives 8640.
        /// </summary>
        private int SecSince1988ToPactTime(int aValue)
        {
            return (int)Math.Round(Convert.ToDecimal(((aValue % 86400) / 5)));
        }

        /// <summary>
        /// Date in the high 16 bits and time in the low 16 bits. For example, 31752000 gives (513
        /// &lt;&lt; 16) + 8640 = 33628608.
        /// </summary>
        private int SecSince1988ToPactDateTime(int aValue)
        {
            return ((SecSince1988ToPactDate(aValue) << 16) + SecSince1988ToPactTime(aValue));
        }



        /// <summary>
        /// Encrypts AInputArray under KeyArray and writes the result through AresArray. KeyArray
        /// must already be set.
        /// </summary>
        private void EncryptWithAES(byte[] AInputArray, ref byte[] AresArray)
        {
            SecureBTAES128 objSecureBTAES = new SecureBTAES128();
            try
            {
                objSecureBTAES.encrypt(KeyArray, ref AInputArray, ref AresArray);
            }
            finally
            {
                objSecureBTAES = null;
            }
        }

        /// <summary>
        /// Copies the meter's reply from the action call into the 16-byte C_To_S_Challenge field.
        /// More than 16 bytes would overflow that field.
        /// </summary>
        private void GetC_To_S_Challenge()
        {

            int challengeSize = 0;
            byte[] C_TO_S_Challenge = new byte[HDLCBufferSize];
            objDLMSClient.getC_To_S_Challenge(out challengeSize, out C_TO_S_Challenge);

            for (int i = 0; i < challengeSize; i++)
                this.C_To_S_Challenge[i] = C_TO_S_Challenge[i];
        }


        /// <summary>
        /// Stages the big string in objDLMSClient and then calls setData with a newly created,
        /// empty union.
        /// </summary>
        public byte DownloadConfigurationDataIntoMeter(DLMSRequiredInput aDLMSRequiredInput, string aBigStringFlextendData)
        {
            byte ret = (byte)Errors.DATA_ACCESS_ERR;
            DLMS_UNION dlmsUnion = new DLMS_UNION();

            //Big string buffer for flextend
            objDLMSClient.setBigStringTransactionStr(aBigStringFlextendData);
            ret = objDLMSClient.setData(dlmsUnion, aDLMSRequiredInput.OBIS_CODE, aDLMSRequiredInput.Base, aDLMSRequiredInput.ClassId, aDLMSRequiredInput.AttributeId);

            return ret;
        }

        /// <summary>
        /// Stages the big string, runs initClient again (its result is ignored), sends only the
        /// first part of the set transfer, and then copies the header bytes out.
        /// </summary>
        public byte GetDLMSTariffDataWithHeader(DLMSRequiredInput aDLMSRequiredInput, string aBigStringFlextendData, ref byte[] aTatiffwithHeader)
        {
            byte ret = (byte)Errors.DATA_ACCESS_ERR;
            DLMS_UNION dlmsUnion = new DLMS_UNION();

            //Big string buffer for flextend
            objDLMSClient.setBigStringTransactionStr(aBigStringFlextendData);

            //Intial packet
            objDLMSClient.initClient(ResponseTimeOut, FrameTimeOut, HDLCBufferSize, CosemBufferSize);

            ret = objDLMSClient.setDataInitial(dlmsUnion, aDLMSRequiredInput.OBIS_CODE, aDLMSRequiredInput.Base, aDLMSRequiredInput.ClassId, aDLMSRequiredInput.AttributeId);

            // The header copy happens whatever setDataInitial returned, so callers must check the
            // return code before using aTatiffwithHeader.
            objDLMSClient.getHeaderDataOnly(ref aTatiffwithHeader);

            return ret;
        }


        /// <summary>
        /// sortMethod is written only when the request targets the sort-method attribute and the
        /// read succeeds. Otherwise it keeps its earlier value.
        /// </summary>
        public byte GetProfileSortMethod(DLMSRequiredInput aDLMSRequiredInput, ref string sortMethod)
        {
            byte ret = (byte)Errors.DATA_ACCESS_ERR;
            try
            {


                DLMS_UNION dlmsUnion = new DLMS_UNION();

                ret = GetData(aDLMSRequiredInput, ref dlmsUnion);

                if (aDLMSRequiredInput.AttributeId == DLMSClassConstants.PROFILE_ATTR_ID_SORT_METHOD)
                {
                    if (ret == (byte)Errors.OK)
                    {
                        sortMethod = dlmsUnion.Profile.sort_meth.ToString();

                    }
                }
            }
            catch (Exception)
            {
                // On an exception after a successful read, the code becomes DATA_ACCESS_ERR; a
                // read failure code is returned unchanged.
                if (ret == (byte)Errors.OK)
                    ret = (byte)Errors.DATA_ACCESS_ERR;
                return ret;

            }
            return ret;
        }



        #endregion




    }
}
