using System;

namespace DLMS
{
    partial class Cosem
    {
        /// <summary>
        /// Reads the AARE that follows the 0x61 tag: application context, association result,
        /// authentication mechanism, the server-to-client challenge (high level authentication)
        /// and, from the initiate response, the largest APDU the server accepts. Returns 0 when
        /// the association is accepted, AARQ_NO_REASON_GIVEN otherwise.
        /// </summary>
        private byte cosem_AARE()
        {
            byte result = 0xFF;
            uint length = cosem_ReadBerLength();
            uint end = read_index + length;

            while (read_index < end)
            {
                byte tag = cosemInBuf[read_index++];
                uint itemLength = cosem_ReadBerLength();
                uint next = read_index + itemLength;
                switch (tag)
                {
                    case 0xA1://Application context name: 06 07 60 85 74 05 08 01 ctx
                        curContext = cosemInBuf[next - 1];
                        break;
                    case 0xA2://Association result: 02 01 result
                        result = cosemInBuf[next - 1];
                        break;
                    case 0x89://Mechanism name: 60 85 74 05 08 02 mech
                        curAuthMech = cosemInBuf[next - 1];
                        break;
                    case 0xAA://Responding authentication value: 80 len challenge
                        S_To_C_ChallengeLength = cosemInBuf[read_index + 1];
                        for (int i = 0; i < S_To_C_ChallengeLength; i++)
                            S_To_C_Challenge[i] = cosemInBuf[read_index + 2 + i];
                        break;
                    case 0xBE://User information: 04 len InitiateResponse
                        cosem_InitiateResponse(read_index + 2);
                        break;
                    default:
                        break;
                }
                read_index = next;
            }

            if (result == 0)
                return 0;
            return Config.AARQ_NO_REASON_GIVEN;
        }

        /// <summary>
        /// InitiateResponse: 08, negotiated quality of service (absent 00, or 01 value), DLMS
        /// version, conformance 5F 1F 04 00 c c c, server max receive PDU size, VAA name.
        /// </summary>
        private void cosem_InitiateResponse(uint index)
        {
            if (cosemInBuf[index++] != 0x08)
                return;
            if (cosemInBuf[index++] != 0x00)
                index++;
            index++;                //DLMS version
            index += 4;             //Conformance tag 5F 1F 04 00
            index += 3;             //Conformance
            nego_MAX_APDU_SIZE_SEND = (UInt16)((cosemInBuf[index] << 8) | cosemInBuf[index + 1]);
        }

        private uint cosem_ReadBerLength()
        {
            uint length = cosemInBuf[read_index++];
            if (length == 0x81)
                length = cosemInBuf[read_index++];
            else if (length == 0x82)
            {
                length = cosemInBuf[read_index++];
                length = (length << 8) | cosemInBuf[read_index++];
            }
            return length;
        }
    }
}
