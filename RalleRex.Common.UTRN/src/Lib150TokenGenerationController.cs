/*
 * Builds numeric meter tokens. Lib150ProcessRequest validates a request, packs its fields lowest
 * bit first into a 44-bit or 62-bit header plus optional sections, and cuts the bit string into
 * 62-bit blocks with an optional 28-bit tail. It can insert a keyed authenticator from
 * GenerateAuthenticator, chain-encrypt the blocks with AesFfx, and then print each block as 19
 * digits plus a Verhoeff check digit. ProcessFRequest, ProcessGRequest, ProcessERequest and
 * ProcessD1Request first estimate the packed size; above 248 bits they change the caller's request
 * to produce two or three smaller tokens, raising TxnNo and GroupNo between them.
 * PerformDecryption takes a digit string back to the plain block bytes.
 */
#region Using clauses

using System;
using System.Linq;
using Spark.Extensions;
using Spark.Security;
using System.Numerics;

using RalleRex.Common.UTRN.Security;

#endregion

namespace RalleRex.Common.UTRN
{
    /// <summary>
    /// Has no fields, so every call is independent. The two instance methods only forward to the
    /// static Lib150ProcessRequest, which is why the Process*Request helpers can create a throwaway
    /// instance and use it for each part.
    /// </summary>
    public class Lib150TokenGenerationController
    {
                
        /// <summary>
        /// Turns one request into the digit token and two side outputs. RawToken is the hex of the
        /// little-endian block buffer after the authenticator is inserted but before encryption.
        /// TokenByte is the packed bit string as ceil(nLength / 8) little-endian bytes. Every
        /// exception raised inside is caught and reported as ResultCode.UnhandledException with an
        /// empty Token, including the key checks and failed downcasts, so callers learn of failure
        /// only through Result.
        /// </summary>
        private static TokenResponse Lib150ProcessRequest(Lib150TokenRequest aRequest, out string RawToken, out byte[] TokenByte)
        {
            
            TokenResponse tokenResponse = new TokenResponse();
            // Both out values are set first, so an early return after failed validation hands back
            // an empty string and null.
            RawToken = "";
            TokenByte = null;

            uint TxnNo = 0;
            uint grpNo = 0;

            // Takes the final packed bit length in the multi-section cases and sizes TokenByte.
            // The single-block cases (Vend, TariffE1 to E4) never set it, so for them TokenByte
            // comes back as an empty array.
            int nRemainingDebt = 0;

            // True when the packed length leaves between 1 and 28 bits after the last full 62-bit
            // block. Those bits then travel as a separate 32-bit tail rather than as another
            // block.
            bool boolIsFourbyteblock = false;
            // Holds the 62-bit blocks in order. Element 0 carries the lowest bits of the packed
            // value and, later, the authenticator.
            ulong[] Token = null;
            ulong Authenticator = 0;
            int nLength = 0;
            // Has two roles. It is first 0 or 1, the number of extra blocks to allocate for a
            // remainder above 28 bits. When a tail is used, it afterwards holds the tail bits
            // themselves.
            uint FourByteblock = 0;
            // Set to GroupNo in every case except TariffABC, where it stays 0. It becomes the
            // second 32-bit word of the authenticator input, so a different GroupNo changes the
            // authenticator.
            uint DataVersion = 0;
        
            
            try
            {
                // Validation runs before any packing; a non-success code is returned unchanged.
                tokenResponse.Result = ValidateLib150Request(aRequest);
                if (tokenResponse.Result != ResultCode.Success)
                {
                    return tokenResponse;
                }
                             
                // TxnNo and GrpNo are copied into the response here. They survive a later
                // exception, because the catch clears only Result and Token.
                TxnNo = aRequest.TxnNo;
                tokenResponse.TxnNo = TxnNo;
                grpNo = aRequest.GroupNo;
                tokenResponse.GrpNo = grpNo;

                // Dispatch is by Lib150TokenRequestType, and each section downcasts with as. If
                // the runtime class does not match, the cast yields null and the first member
                // access throws into the catch. A type with no case leaves Token null, which also
                // ends in the catch when Token.Length is read.
                switch (aRequest.Lib150TokenRequestType)
                {

                    case Lib150TokenRequestType.Vend:
                        Lib150VendCodeRequest vendCodeRequest = aRequest as Lib150VendCodeRequest;
                       
                        // Each step shifts the block left to make room and ORs in the next field,
                        // so the field written first ends up in the highest bits. Read from bit 0
                        // upwards, the Vend block is TxnType 0–4, TxnNo 5–14, a zero slot 15–38,
                        // three zero bits 39–41, VendTypeV 42–44, Amount 45–58 and Resolution
                        // 59–61. That is exactly 62 bits, so one block suffices.
                        Token = new ulong[1];
                        DataVersion = aRequest.GroupNo;
                        Token[0] = (Token[0] << 3) | ((byte)vendCodeRequest.Resolution);
                        Token[0] = (Token[0] << 14) | vendCodeRequest.Amount;
                        Token[0] = (Token[0] << 3) | ((byte)vendCodeRequest.VendTypeV);
                        // These shifts add only zeros: three spare bits, then the 24-bit slot at
                        // bits 15–38 into which the authenticator is later ORed.
                        Token[0] = (Token[0] << 3);
                        Token[0] = (Token[0] << 24);
                        // Only the low 10 bits of TxnNo are kept, so 1025 is encoded as 1. The
                        // other fields are ORed in unmasked and must already fit their widths, or
                        // they spill into the neighbouring field.
                        Token[0] = (Token[0] << 10) | (0x3FF & TxnNo);
                        Token[0] = (Token[0] << 5) | vendCodeRequest.TxnType;

                        break;

                    case Lib150TokenRequestType.TariffA:
                        Lib150TariffACodeRequest tariffACodeRequest = aRequest as Lib150TariffACodeRequest;
                        // Builds the 44-bit header shared by the multi-section tariffs: TxnType at
                        // bits 0–4, TxnNo at 5–14, the zero authenticator slot at 15–38, HasVend
                        // at 39 and four zero bits at 40–43. The other tariff cases use the same
                        // layout with their own presence flags in bits 39–43.
                        Token = new ulong[1];
                        DataVersion = aRequest.GroupNo;
                        Token[0] = (Token[0] << 4);
                        Token[0] = (Token[0] << 1) | tariffACodeRequest.HasVend;
                        
                        Token[0] = (Token[0] << 24);
                        Token[0] = (Token[0] << 10) | (0x3FF & TxnNo);
                        Token[0] = (Token[0] << 5) | tariffACodeRequest.TxnType;

                        // From here the token is a BigInteger, because the sections can run past
                        // 64 bits. Each field is ORed in at bit nLength, and nLength then advances
                        // by that field's width.
                        BigInteger Tokens1 = Token[0];

                        // Bit 44 is the first free position after the header; every section below
                        // is appended from here upwards.
                        nLength = 44;


                        Tokens1 = (BigInteger)(Token[0]);

                        if (Convert.ToBoolean(tariffACodeRequest.HasVend))
                        {
                            // The vend section is 18 bits: VendTypeV 1, Amount 14, Resolution 3,
                            // from low to high. Every multi-section tariff repeats it in this form
                            // when HasVend is set.
                            Tokens1 |= ((BigInteger)(byte)tariffACodeRequest.VendTypeV) << nLength;
                            nLength += 1;
                            Tokens1 |= ((BigInteger)tariffACodeRequest.Amount) << nLength;
                            nLength += 14;
                            Tokens1 |= ((BigInteger)(byte)tariffACodeRequest.Resolution) << nLength;
                            nLength += 3;
                           
                        }

                        // TariffA writes the 9-bit ActivationMonth whether or not the vend section
                        // is present.
                        Tokens1 |= ((BigInteger)tariffACodeRequest.ActivationMonth) << nLength;
                        nLength += 9;

                        Tokens1 |= ((BigInteger)(byte)tariffACodeRequest.FACType) << nLength;
                        nLength += 1;
                        Tokens1 |= ((BigInteger)(byte)tariffACodeRequest.FACFrequency) << nLength;
                        nLength += 3;
                        // The 3-bit FACValueCount is followed by FACValueCount + 1 values of 11
                        // bits each. A count of 0 still sends one value; a count of 2 sends three
                        // values, 33 bits.
                        Tokens1 |= ((BigInteger)tariffACodeRequest.FACValueCount) << nLength;
                        nLength += 3;

                        for (int i = 0; i < (tariffACodeRequest.FACValueCount + 1); i++)
                        {
                            // The ushort cast keeps the low 16 bits, but nothing masks the value
                            // to 11 bits, so each value must be below 2048 to stay clear of the
                            // next field.
                            Tokens1 |= ((BigInteger)(ushort)tariffACodeRequest.FACValues[i]) << nLength;
                            nLength += 11;
                        }

                        #region Multiple Token Generation
                        // Decides how the packed bits are cut. A remainder of 1 to 28 bits after
                        // the whole 62-bit blocks goes into a 28-bit tail; a larger remainder gets
                        // one more zero-padded block; a remainder of 0 needs neither. Example:
                        // TariffA without vend and with FACValueCount 0 is 44 + 9 + 1 + 3 + 3 + 11
                        // = 71 bits, giving one block plus a 9-bit tail.
                        if (nLength % 62 != 0 && (nLength % 62) <= 28)
                        {
                            FourByteblock = 0;
                            boolIsFourbyteblock = true;
                        }
                        // Example: 100 bits leave a remainder of 38, more than a tail holds.
                        // FourByteblock becomes 1 and two blocks are allocated; the second holds
                        // 38 data bits above 24 zero bits.
                        if (nLength % 62 != 0 && (nLength % 62) > 28)
                        {
                            FourByteblock = 1;
                            boolIsFourbyteblock = false;
                        }

                        // With a remainder of 0 both tests above fail, so FourByteblock stays 0
                        // and exactly nLength / 62 blocks are made; 124 bits give two blocks.
                        Token = new ulong[((nLength / 62) + FourByteblock)];

                        for (int i = 0; i < Token.Length; i++)
                        {
                            // The mask is 62 one bits. Each pass moves the lowest 62 bits into the
                            // next block and shifts them away, so block i ends up holding bits
                            // i*62 to i*62+61.
                            Token[i] = (ulong)(Tokens1 & 0x3FFFFFFFFFFFFFFF);
                            Tokens1 >>= 62;
                        }
                        if (boolIsFourbyteblock)
                        {
                            // What remains after the blocks is at most 28 bits. It replaces the
                            // 0/1 count in FourByteblock and becomes the tail value.
                            FourByteblock = (uint)(Tokens1 & 0xFFFFFFF);
                        }

                        #endregion Multiple Token Generation

                        // The full length is recorded so that TokenByte can be sized after the
                        // switch.
                        nRemainingDebt = nLength;


                        break;

                    case Lib150TokenRequestType.TariffC:
                        Lib150TariffCCodeRequest tariffCCodeRequest = aRequest as Lib150TariffCCodeRequest;
                        // Header flags from bit 39 upwards are HasVend, HasConsumerCategory,
                        // HasElectricalLimits, HasMonetoryLimits and HasTempConn. The sections are
                        // appended below in that same order, with ActivationMonth last.
                        Token = new ulong[1];
                        DataVersion = aRequest.GroupNo;
                        Token[0] = (Token[0] << 1) | tariffCCodeRequest.HasTempConn;
                        Token[0] = (Token[0] << 1) | tariffCCodeRequest.HasMonetoryLimits;
                        Token[0] = (Token[0] << 1) | tariffCCodeRequest.HasElectricalLimits;
                        Token[0] = (Token[0] << 1) | tariffCCodeRequest.HasConsumerCategory;
                        Token[0] = (Token[0] << 1) | tariffCCodeRequest.HasVend;
                        Token[0] = (Token[0] << 24);
                        Token[0] = (Token[0] << 10) | (0x3FF & TxnNo);
                        Token[0] = (Token[0] << 5) | tariffCCodeRequest.TxnType;



                        nLength = 44;

                        BigInteger tariffCTokens = new BigInteger();
                        tariffCTokens = (BigInteger)(Token[0]);

                        if (Convert.ToBoolean(tariffCCodeRequest.HasVend))
                        {
                            tariffCTokens |= ((BigInteger)(byte)tariffCCodeRequest.VendTypeV) << nLength;
                            nLength += 1;
                            tariffCTokens |= ((BigInteger)tariffCCodeRequest.Amount) << nLength;
                            nLength += 14;
                            tariffCTokens |= ((BigInteger)(byte)tariffCCodeRequest.Resolution) << nLength;
                            nLength += 3;

                        }

                        // Four 1-bit flags come first. Each optional part after them is written
                        // only when its own flag is set, so a reader can tell from the flags which
                        // parts follow.
                        if (Convert.ToBoolean(tariffCCodeRequest.HasConsumerCategory))
                        {
                            tariffCTokens |= ((BigInteger)tariffCCodeRequest.mConsumerCategory.CategoryFlag) << nLength;
                            nLength += 1;
                            tariffCTokens |= ((BigInteger)tariffCCodeRequest.mConsumerCategory.AccInfoFlag) << nLength;
                            nLength += 1;
                            tariffCTokens |= ((BigInteger)tariffCCodeRequest.mConsumerCategory.GroupFlag) << nLength;
                            nLength += 1;
                            tariffCTokens |= ((BigInteger)tariffCCodeRequest.mConsumerCategory.IsActiveTariffParameterMask) << nLength;
                            nLength += 1;
                            // Category takes 3 bits. The accounting part below is 2 + 3 + 12 = 17
                            // bits, and the group number is 16 bits.
                            if (Convert.ToBoolean(tariffCCodeRequest.mConsumerCategory.CategoryFlag))
                            {
                                tariffCTokens |= ((BigInteger)(byte)(tariffCCodeRequest.mConsumerCategory.Category)) << nLength;
                                nLength += 3;

                            }
                            if (Convert.ToBoolean(tariffCCodeRequest.mConsumerCategory.AccInfoFlag))
                            {
                                tariffCTokens |= ((BigInteger)(byte)(tariffCCodeRequest.mConsumerCategory.AccountingEnergy)) << nLength;
                                nLength += 2;
                                tariffCTokens |= ((BigInteger)(byte)(tariffCCodeRequest.mConsumerCategory.SlabResetPeriod)) << nLength;
                                nLength += 3;
                                tariffCTokens |= ((BigInteger)tariffCCodeRequest.mConsumerCategory.MeterRent) << nLength;
                                nLength += 12;

                            }
                            if (Convert.ToBoolean(tariffCCodeRequest.mConsumerCategory.GroupFlag))
                            {
                                tariffCTokens |= ((BigInteger)tariffCCodeRequest.mConsumerCategory.GroupNo) << nLength;
                                nLength += 16;
                            }

                            // Seven mask bits are followed by nine skipped bits, so this part
                            // always takes 16 bits.
                            if (Convert.ToBoolean(tariffCCodeRequest.mConsumerCategory.IsActiveTariffParameterMask))
                            {
                                for (int i = 0; i < 7; i++)
                                {
                                    tariffCTokens |= ((BigInteger)tariffCCodeRequest.mConsumerCategory.ActiveTariffParameterMask[i]) << nLength;
                                    nLength += 1;
                                }
                                nLength += 9;

                            }
                            
                        }


                        if (Convert.ToBoolean(tariffCCodeRequest.HasElectricalLimits))
                        {
                            // Loads are multiplied by 10 and rounded to the nearest integer, so
                            // 3.46 becomes 35. In a 10-bit field the largest load that fits is
                            // 102.3.
                            int SanctionedLoad = Convert.ToInt32(tariffCCodeRequest.mElectricalLimits.SanctionedLoad * 10);
                            int MaxLoadLimit = Convert.ToInt32(tariffCCodeRequest.mElectricalLimits.MaxLoadLimit * 10);
                            tariffCTokens |= ((BigInteger)(double)SanctionedLoad) << nLength;
                            nLength += 10;
                            tariffCTokens |= ((BigInteger)(double)MaxLoadLimit) << nLength;
                            nLength += 10;
                            tariffCTokens |= ((BigInteger)tariffCCodeRequest.mElectricalLimits.MaxCurrentLimit) << nLength;
                            nLength += 8;

                        }

                        if (Convert.ToBoolean(tariffCCodeRequest.HasMonetoryLimits))
                        {
                            
                            // The monetary limits take 20 + 17 + 1 = 38 bits; the first value is
                            // cast to uint before widening.
                            tariffCTokens |= ((BigInteger)(uint)tariffCCodeRequest.mMonetoryLimits.MaxCurrentLimitValue) << nLength;
                            nLength += 20;
                            tariffCTokens |= ((BigInteger)tariffCCodeRequest.mMonetoryLimits.ECLimitValue) << nLength;
                            nLength += 17;
                            tariffCTokens |= ((BigInteger)(byte)(tariffCCodeRequest.mMonetoryLimits.ECType)) << nLength;
                            nLength += 1;

                        }

                        if (Convert.ToBoolean(tariffCCodeRequest.HasTempConn))
                        {
                            // A 1-bit ConnectionDaysSetting comes first. Only when it is 0 do
                            // ConnType and the 19-bit ActivationDateTime follow. The 14-bit
                            // ConnectionDays is written in both cases.
                            tariffCTokens |= ((BigInteger)(byte)(tariffCCodeRequest.mTempConn.ConnectionDaysSetting)) << nLength;
                            nLength += 1;

                            if ((byte)(tariffCCodeRequest.mTempConn.ConnectionDaysSetting) == 0)
                            {
                                tariffCTokens |= ((BigInteger)(byte)(tariffCCodeRequest.mTempConn.ConnType)) << nLength;
                                nLength += 1;
                                tariffCTokens |= ((BigInteger)tariffCCodeRequest.mTempConn.ActivationDateTime) << nLength;
                                nLength += 19;
                            }

                            tariffCTokens |= ((BigInteger)tariffCCodeRequest.mTempConn.ConnectionDays) << nLength;
                            nLength += 14;
                        }

                        // For TariffC the activation month depends on the vend section. TariffA, E
                        // and F always write it.
                        if (Convert.ToBoolean(tariffCCodeRequest.HasVend))
                        {
                            tariffCTokens |= ((BigInteger)tariffCCodeRequest.ActivationMonth) << nLength;
                            nLength += 9;
                        }


                        // With no section present, the 44-bit header built above stays as the only
                        // block, with no tail.
                        if (Convert.ToBoolean(tariffCCodeRequest.HasVend) || Convert.ToBoolean(tariffCCodeRequest.HasConsumerCategory) ||
                            Convert.ToBoolean(tariffCCodeRequest.HasElectricalLimits) || Convert.ToBoolean(tariffCCodeRequest.HasMonetoryLimits) || 
                            Convert.ToBoolean(tariffCCodeRequest.HasTempConn))
                        {

                            #region Multiple Token Generation
                            if (nLength % 62 != 0 && (nLength % 62) <= 28)
                            {
                                FourByteblock = 0;
                                boolIsFourbyteblock = true;
                            }
                            if (nLength % 62 != 0 && (nLength % 62) > 28)
                            {
                                FourByteblock = 1;
                                boolIsFourbyteblock = false;
                            }

                            Token = new ulong[((nLength / 62) + FourByteblock)];

                            for (int i = 0; i < Token.Length; i++)
                            {
                                Token[i] = (ulong)(tariffCTokens & 0x3FFFFFFFFFFFFFFF);
                                tariffCTokens >>= 62;
                            }
                            if (boolIsFourbyteblock)
                            {
                                FourByteblock = (uint)(tariffCTokens & 0xFFFFFFF);
                            }

                            #endregion Multiple Token Generation
                            
                        }

                        nRemainingDebt = nLength;

                        break;

                    case Lib150TokenRequestType.TariffD1:
                        Lib150TariffD1CodeRequest tariffD1CodeRequest = aRequest as Lib150TariffD1CodeRequest;
                        // Bit 43 is left zero. HasMinCHandFCH, HasRatePrice, HasSlab and HasVend
                        // take bits 42 down to 39.
                        Token = new ulong[1];
                        DataVersion = aRequest.GroupNo;
                        Token[0] = (Token[0] << 1);
                        Token[0] = (Token[0] << 1) | tariffD1CodeRequest.HasMinCHandFCH;
                        Token[0] = (Token[0] << 1) | tariffD1CodeRequest.HasRatePrice;
                        Token[0] = (Token[0] << 1) | tariffD1CodeRequest.HasSlab;
                        Token[0] = (Token[0] << 1) | tariffD1CodeRequest.HasVend;
                        Token[0] = (Token[0] << 24);
                        Token[0] = (Token[0] << 10) | (0x3FF & TxnNo);
                        Token[0] = (Token[0] << 5) | tariffD1CodeRequest.TxnType;



                        nLength = 44;


                        BigInteger Tokens = new BigInteger();
                        Tokens = (BigInteger)(Token[0]);

                        if (Convert.ToBoolean(tariffD1CodeRequest.HasVend))
                        {
                            Tokens |= ((BigInteger)(byte)tariffD1CodeRequest.VendTypeV) << nLength;
                            nLength += 1;
                            Tokens |= ((BigInteger)tariffD1CodeRequest.Amount) << nLength;
                            nLength += 14;
                            Tokens |= ((BigInteger)(byte)tariffD1CodeRequest.Resolution) << nLength;
                            nLength += 3;

                        }

                        if (Convert.ToBoolean(tariffD1CodeRequest.HasSlab))
                        {
                            // Each slab value is written in BitSizeText bits, while the token
                            // carries only the 2-bit SlabBitSize code. The two must describe the
                            // same width for the values to be read back.
                            int SlabbitSize = tariffD1CodeRequest.mSlabs.BitSizeText;
                            int[] SlabByte = new int[Convert.ToUInt16(tariffD1CodeRequest.mSlabs.SlabCount)];
                            int[] Slab10 = new int[Convert.ToUInt16(tariffD1CodeRequest.mSlabs.SlabCount)];

                            // Slab values are taken as cumulative boundaries and turned into
                            // widths: the first stays as it is, and each later one becomes its
                            // difference from the previous one. Boundaries 100, 250, 400 give 100,
                            // 150, 150. A decreasing pair makes the difference negative;
                            // Convert.ToUInt16 then throws OverflowException, and the request
                            // fails as UnhandledException.
                            for (int i = 0; i < Convert.ToUInt16(tariffD1CodeRequest.mSlabs.SlabCount); i++)
                            {
                                if (i == 0)
                                {
                                    SlabByte[i] = tariffD1CodeRequest.mSlabs.SlabValues[i];
                                }

                                if (i > 0)
                                {
                                    SlabByte[i] = Convert.ToUInt16(tariffD1CodeRequest.mSlabs.SlabValues[i] - tariffD1CodeRequest.mSlabs.SlabValues[i - 1]);
                                }

                            }

                            // Picks the coarsest unit that divides every slab width: 10, otherwise
                            // 5, otherwise 1. Widths 100, 150, 150 all divide by 10 and become 10,
                            // 15, 15. Widths 100, 5 fail the test for 10, pass the test for 5, and
                            // become 20, 1.
                            bool boolTenkWhperTenkVAh = true;
                            bool boolFivekWhperFivekVAh = true;
                            bool boolOnekWhperOnekVAh = true;

                            for (int i = 0; i < Convert.ToUInt16(tariffD1CodeRequest.mSlabs.SlabCount); i++)
                            {
                                if (((SlabByte[i]) % 10) != 0)
                                {
                                    boolTenkWhperTenkVAh = false;
                                    break;
                                }
                            }
                            if (boolTenkWhperTenkVAh == false)
                            {
                                for (int i = 0; i < Convert.ToUInt16(tariffD1CodeRequest.mSlabs.SlabCount); i++)
                                {
                                    if (((SlabByte[i]) % 5) != 0)
                                    {
                                        boolFivekWhperFivekVAh = false;
                                        break;
                                    }
                                }

                                if (boolFivekWhperFivekVAh == false)
                                {
                                    for (int i = 0; i < Convert.ToUInt16(tariffD1CodeRequest.mSlabs.SlabCount); i++)
                                    {
                                        // Any integer modulo 1 is 0, so this loop never clears the
                                        // flag. The 1-unit resolution is therefore chosen whenever
                                        // the 5-unit test fails.
                                        if (((SlabByte[i]) % 1) != 0)
                                        {
                                            boolOnekWhperOnekVAh = false;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    boolOnekWhperOnekVAh = false;
                                }                                                                
                            }
                            else
                            {
                                boolFivekWhperFivekVAh = false;
                                boolOnekWhperOnekVAh = false;
                            }

                            if (boolTenkWhperTenkVAh)
                            {
                                // The chosen resolution is written back into the request's mSlabs,
                                // so the caller's object changes. The value encoded below is
                                // always this computed one.
                                tariffD1CodeRequest.mSlabs.mSlabResolution = SlabResolutionD1.TenkWhperTenkVAh;
                                for (int i = 0; i < Convert.ToUInt16(tariffD1CodeRequest.mSlabs.SlabCount); i++)
                                {
                                    
                                    Slab10[i] = Convert.ToUInt16((SlabByte[i]) / 10);

                                }
                            }
                            if (boolFivekWhperFivekVAh)
                            {
                               tariffD1CodeRequest.mSlabs.mSlabResolution = SlabResolutionD1.FivekWhperFivekVAh;
                                for (int i = 0; i < Convert.ToUInt16(tariffD1CodeRequest.mSlabs.SlabCount); i++)
                                {
                                    
                                    Slab10[i] = Convert.ToUInt16((SlabByte[i]) / 5);

                                }
                            }
                            if (boolOnekWhperOnekVAh)
                            {
                                tariffD1CodeRequest.mSlabs.mSlabResolution = SlabResolutionD1.OnekWhperOnekVAh;
                                for (int i = 0; i < Convert.ToUInt16(tariffD1CodeRequest.mSlabs.SlabCount); i++)
                                {
                                    
                                    Slab10[i] = Convert.ToUInt16((SlabByte[i]) / 1);

                                }
                            } 

                            // SlabCount takes 4 bits. When it is 0, nothing else of the slab
                            // section is written and the section is 4 bits long.
                            Tokens |= ((BigInteger)(ushort)(byte)tariffD1CodeRequest.mSlabs.SlabCount) << nLength;
                            nLength += 4;
                            if ((byte)tariffD1CodeRequest.mSlabs.SlabCount != 0)
                            {
                                Tokens |= ((BigInteger)(byte)(tariffD1CodeRequest.mSlabs.mSlabResolution)) << nLength;
                                nLength += 2;
      

                                Tokens |= ((BigInteger)(byte)tariffD1CodeRequest.mSlabs.SlabBitSize) << nLength;
                                nLength += 2;
                                Tokens |= ((BigInteger)(byte)tariffD1CodeRequest.mSlabs.SlabTypeInToken) << nLength;
                                nLength += 1;

                                for (int i = 0; i < Convert.ToUInt16(tariffD1CodeRequest.mSlabs.SlabCount); i++)
                                {
                                    // The scaled widths from Slab10 are written, not the raw
                                    // boundaries.
                                    Tokens |= ((BigInteger)(ushort)Slab10[i]) << nLength;
                                    nLength += SlabbitSize;
                                }
                                // With the mask variant, one telescopic bit per slab follows the
                                // slab values.
                                if (tariffD1CodeRequest.mSlabs.SlabTypeInToken == SlabTypeInToken.TelMaskBits_Present_In_Token)
                                {
                                    for (int i = 0; i < Convert.ToUInt16(tariffD1CodeRequest.mSlabs.SlabCount); i++)
                                    {
                                        Tokens |= ((BigInteger)tariffD1CodeRequest.mSlabs.TelescopicorNot[i]) << nLength;
                                        nLength += 1;
                                    }

                                }
                            }
                        }

                        if (Convert.ToBoolean(tariffD1CodeRequest.HasRatePrice))
                        {
                            int RatePricebitSize = tariffD1CodeRequest.mRatePrice.PriceBitText;
                            // Rate prices are PriceCount in 4 bits, PriceResolution in 3 and
                            // PriceBitSize in 2, then PriceCount + 1 prices of PriceBitText bits
                            // each. A count of 3 with 10-bit prices adds 9 + 40 = 49 bits.
                            Tokens |= ((BigInteger)tariffD1CodeRequest.mRatePrice.PriceCount) << nLength;
                            nLength += 4;
                            Tokens |= ((BigInteger)(byte)(tariffD1CodeRequest.mRatePrice.PriceResolution)) << nLength;
                            nLength += 3;
                            Tokens |= ((BigInteger)(byte)tariffD1CodeRequest.mRatePrice.PriceBitSize) << nLength;
                            nLength += 2;

                            for (int i = 0; i < (tariffD1CodeRequest.mRatePrice.PriceCount + 1); i++)
                            {
                                Tokens |= ((BigInteger)tariffD1CodeRequest.mRatePrice.Prices[i]) << nLength;
                                nLength += RatePricebitSize;
                            }

                        }

                        if (Convert.ToBoolean(tariffD1CodeRequest.HasMinCHandFCH))
                        {
                            int MinimumChargebitSize = tariffD1CodeRequest.mMinimumCharge.MinimumChargeBitText;
                            // Two presence bits, IsMinCh and IsFC, come before the optional
                            // minimum-charge and fixed-charge parts, in that order.
                            Tokens |= ((BigInteger)tariffD1CodeRequest.mMinimumCharge.IsMinCh) << nLength;
                            nLength += 1;
                            Tokens |= ((BigInteger)tariffD1CodeRequest.mMinimumCharge.IsFC) << nLength;
                            nLength += 1;

                            if (Convert.ToBoolean(tariffD1CodeRequest.mMinimumCharge.IsMinCh))
                            {
                                // The minimum charge is type 2 bits, size code 2, formula 3, then
                                // the value in MinimumChargeBitText bits.
                                Tokens |= ((BigInteger)(byte)tariffD1CodeRequest.mMinimumCharge.MinimumChargeType) << nLength;
                                nLength += 2;
                                Tokens |= ((BigInteger)(byte)tariffD1CodeRequest.mMinimumCharge.MinimumChargeBitSize) << nLength;
                                nLength += 2;
                                Tokens |= ((BigInteger)(byte)(tariffD1CodeRequest.mMinimumCharge.MinimumChargeFormula)) << nLength;
                                nLength += 3;
                                Tokens |= ((BigInteger)tariffD1CodeRequest.mMinimumCharge.MinimumChargeValue) << nLength;
                                nLength += MinimumChargebitSize;

                            }

                            if (Convert.ToBoolean(tariffD1CodeRequest.mMinimumCharge.IsFC))
                            {
                                int FixedChargebitSize = tariffD1CodeRequest.mMinimumCharge.mFixedCharge.FixedChargeBitText;
                                // The fixed-charge header is 4 + 3 + 2 + 3 + 1 = 13 bits, ahead of
                                // the optional mask and the prices.
                                Tokens |= ((BigInteger)tariffD1CodeRequest.mMinimumCharge.mFixedCharge.FCPriceCount) << nLength;
                                nLength += 4;
                                Tokens |= ((BigInteger)(byte)(tariffD1CodeRequest.mMinimumCharge.mFixedCharge.FixedChargeResolution)) << nLength;
                                nLength += 3;
                                Tokens |= ((BigInteger)(byte)tariffD1CodeRequest.mMinimumCharge.mFixedCharge.FixedChargeBitSize) << nLength;
                                nLength += 2;
                                Tokens |= ((BigInteger)(byte)(tariffD1CodeRequest.mMinimumCharge.mFixedCharge.FixedChargeType)) << nLength;
                                nLength += 3;
                                Tokens |= ((BigInteger)tariffD1CodeRequest.mMinimumCharge.mFixedCharge.IsTelescopic) << nLength;
                                nLength += 1;

                                // The telescopic mask has FCPriceCount bits, one fewer than the
                                // FCPriceCount + 1 prices written after it.
                                if (Convert.ToBoolean(tariffD1CodeRequest.mMinimumCharge.mFixedCharge.IsTelescopic))
                                {
                                    for (uint i = 0; i < tariffD1CodeRequest.mMinimumCharge.mFixedCharge.FCPriceCount; i++)
                                    {
                                        Tokens |= ((BigInteger)tariffD1CodeRequest.mMinimumCharge.mFixedCharge.TelescopicorNot[i]) << nLength;
                                        nLength += 1;
                                    }

                                }

                                for (uint i = 0; i < (tariffD1CodeRequest.mMinimumCharge.mFixedCharge.FCPriceCount + 1); i++)
                                {
                                    Tokens |= ((BigInteger)tariffD1CodeRequest.mMinimumCharge.mFixedCharge.FCPrice[i]) << nLength;
                                    nLength += FixedChargebitSize;
                                }

                            }

                        }

                        // Here ActivationMonth is appended only with the vend section, after all
                        // the other sections.
                        if (Convert.ToBoolean(tariffD1CodeRequest.HasVend))
                        {
                            Tokens |= ((BigInteger)tariffD1CodeRequest.ActivationMonth) << nLength;
                            nLength += 9;
                        }


                        if (Convert.ToBoolean(tariffD1CodeRequest.HasVend) || Convert.ToBoolean(tariffD1CodeRequest.HasSlab) ||
                            Convert.ToBoolean(tariffD1CodeRequest.HasRatePrice) || Convert.ToBoolean(tariffD1CodeRequest.HasMinCHandFCH))
                        {

                            #region Multiple Token Generation
                            if (nLength % 62 != 0 && (nLength % 62) <= 28)
                            {
                                FourByteblock = 0;
                                boolIsFourbyteblock = true;
                            }
                            if (nLength % 62 != 0 && (nLength % 62) > 28)
                            {
                                FourByteblock = 1;
                                boolIsFourbyteblock = false;
                            }

                            Token = new ulong[((nLength / 62) + FourByteblock)];

                            for (int i = 0; i < Token.Length; i++)
                            {
                                Token[i] = (ulong)(Tokens & 0x3FFFFFFFFFFFFFFF);
                                Tokens >>= 62;
                            }
                            if (boolIsFourbyteblock)
                            {
                                FourByteblock = (uint)(Tokens & 0xFFFFFFF);
                            }

                            #endregion Multiple Token Generation
                            
                        }

                        nRemainingDebt = nLength;
                        break;

                    case Lib150TokenRequestType.TariffD2:
                        Lib150TariffD2CodeRequest tariffD2CodeRequest = aRequest as Lib150TariffD2CodeRequest;
                        Token = new ulong[1];
                        DataVersion = aRequest.GroupNo;
                        // Bits 41–43 stay zero; HasTimeZone is at bit 40 and HasVend at bit 39.
                        Token[0] = (Token[0] << 1);
                        Token[0] = (Token[0] << 1);
                        Token[0] = (Token[0] << 1);
                        Token[0] = (Token[0] << 1) | tariffD2CodeRequest.HasTimeZone;
                        Token[0] = (Token[0] << 1) | tariffD2CodeRequest.HasVend;
                        Token[0] = (Token[0] << 24);
                        Token[0] = (Token[0] << 10) | (0x3FF & TxnNo);
                        Token[0] = (Token[0] << 5) | tariffD2CodeRequest.TxnType;

                        nLength = 44;


                        BigInteger tariffD2Tokens = new BigInteger();
                        tariffD2Tokens = (BigInteger)(Token[0]);

                        if (Convert.ToBoolean(tariffD2CodeRequest.HasVend))
                        {
                            tariffD2Tokens |= ((BigInteger)(byte)tariffD2CodeRequest.VendTypeV) << nLength;
                            nLength += 1;
                            tariffD2Tokens |= ((BigInteger)tariffD2CodeRequest.Amount) << nLength;
                            nLength += 14;
                            tariffD2Tokens |= ((BigInteger)(byte)tariffD2CodeRequest.Resolution) << nLength;
                            nLength += 3;

                        }

                        if (Convert.ToBoolean(tariffD2CodeRequest.HasTimeZone))
                        {

                            // The time-zone header is a 4-bit TimeZoneCount, seven WeekDefinition
                            // day bits, a 1-bit resolution and a 2-bit NumofDayType: 14 bits in
                            // all.
                            tariffD2Tokens |= ((BigInteger)(byte)tariffD2CodeRequest.mTimeZoneSettings.TimeZoneCount) << nLength;
                            nLength += 4;

                            for (int i = 0; i < 7; i++)
                            {
                                tariffD2Tokens |= ((BigInteger)tariffD2CodeRequest.mTimeZoneSettings.WeekDefinition[i]) << nLength;
                                nLength += 1;
                            }
                            tariffD2Tokens |= ((BigInteger)(byte)tariffD2CodeRequest.mTimeZoneSettings.mTimeZoneResolution) << nLength;
                            nLength += 1;
                            tariffD2Tokens |= ((BigInteger)(byte)tariffD2CodeRequest.mTimeZoneSettings.NumofDayType) << nLength;
                            nLength += 2;

                            // Resolution 0 stores each of the TimeZoneCount values in 6 bits; any
                            // other resolution uses 5 bits. Four zones cost 24 or 20 bits.
                            if (((byte)tariffD2CodeRequest.mTimeZoneSettings.mTimeZoneResolution == 0))
                            {
                                for (int i = 0; i < Convert.ToUInt16(tariffD2CodeRequest.mTimeZoneSettings.TimeZoneCount); i++)
                                {

                                    tariffD2Tokens |= ((BigInteger)tariffD2CodeRequest.mTimeZoneSettings.TimeZoneValues[i]) << nLength;
                                    nLength += 6;
                                }

                            }

                            else
                            {
                                for (int i = 0; i < Convert.ToUInt16(tariffD2CodeRequest.mTimeZoneSettings.TimeZoneCount); i++)
                                {

                                    tariffD2Tokens |= ((BigInteger)tariffD2CodeRequest.mTimeZoneSettings.TimeZoneValues[i]) << nLength;
                                    nLength += 5;
                                }

                            }

                            // The loop runs TimeZoneCount + 1 times and writes a 4-bit register
                            // entry each time. Four zone values therefore give five entries, 20
                            // bits.
                            for (int i = 0; i < Convert.ToUInt16((TimeZoneCount)(byte)((byte)tariffD2CodeRequest.mTimeZoneSettings.TimeZoneCount + 1)); i++)
                            {
                                tariffD2Tokens |= ((BigInteger)Convert.ToUInt16(tariffD2CodeRequest.mTimeZoneSettings.TimeZoneRateReg1[i])) << nLength;

                                nLength += 4;
                            }

                            // A second register table of the same size follows only when
                            // NumofDayType is D2DayType.Two.
                            if (tariffD2CodeRequest.mTimeZoneSettings.NumofDayType == D2DayType.Two)
                            {
                                for (int i = 0; i < Convert.ToUInt16((TimeZoneCount)(byte)((byte)tariffD2CodeRequest.mTimeZoneSettings.TimeZoneCount + 1)); i++)
                                {
                                    tariffD2Tokens |= ((BigInteger)Convert.ToUInt16(tariffD2CodeRequest.mTimeZoneSettings.TimeZoneRateReg2[i])) << nLength;
                                    nLength += 4;
                                }

                            }

                        }

                        if (Convert.ToBoolean(tariffD2CodeRequest.HasVend))
                        {
                            tariffD2Tokens |= ((BigInteger)tariffD2CodeRequest.ActivationMonth) << nLength;
                            nLength += 9;
                        }


                        if (Convert.ToBoolean(tariffD2CodeRequest.HasVend) || 
                            Convert.ToBoolean(tariffD2CodeRequest.HasTimeZone))
                        {

                            #region Multiple Token Generation
                            if (nLength % 62 != 0 && (nLength % 62) <= 28)
                            {
                                FourByteblock = 0;
                                boolIsFourbyteblock = true;
                            }
                            if (nLength % 62 != 0 && (nLength % 62) > 28)
                            {
                                FourByteblock = 1;
                                boolIsFourbyteblock = false;
                            }

                            Token = new ulong[((nLength / 62) + FourByteblock)];

                            for (int i = 0; i < Token.Length; i++)
                            {
                                Token[i] = (ulong)(tariffD2Tokens & 0x3FFFFFFFFFFFFFFF);
                                tariffD2Tokens >>= 62;
                            }
                            if (boolIsFourbyteblock)
                            {
                                FourByteblock = (uint)(tariffD2Tokens & 0xFFFFFFF);
                            }

                            #endregion Multiple Token Generation
                        }

                        nRemainingDebt = nLength;
                        break;

                    case Lib150TokenRequestType.TariffG:
                        Lib150TariffGCodeRequest tariffGCodeRequest = aRequest as Lib150TariffGCodeRequest;
                        // Bit 43 stays zero. HasRebateOnGS, HasFCDCGovtSub, HasEnergyChargeGS and
                        // HasVend take bits 42 down to 39.
                        Token = new ulong[1];
                        DataVersion = aRequest.GroupNo;
                        Token[0] = (Token[0] << 1);
                        Token[0] = (Token[0] << 1) | tariffGCodeRequest.HasRebateOnGS;
                        Token[0] = (Token[0] << 1) | tariffGCodeRequest.HasFCDCGovtSub;
                        Token[0] = (Token[0] << 1) | tariffGCodeRequest.HasEnergyChargeGS;
                        Token[0] = (Token[0] << 1) | tariffGCodeRequest.HasVend;
                        Token[0] = (Token[0] << 24);
                        Token[0] = (Token[0] << 10) | (0x3FF & TxnNo);
                        Token[0] = (Token[0] << 5) | tariffGCodeRequest.TxnType;

                        nLength = 44;


                        BigInteger tariffGTokens = new BigInteger();
                        tariffGTokens = (BigInteger)(Token[0]);

                        if (Convert.ToBoolean(tariffGCodeRequest.HasVend))
                        {
                            tariffGTokens |= ((BigInteger)(byte)tariffGCodeRequest.VendTypeV) << nLength;
                            nLength += 1;
                            tariffGTokens |= ((BigInteger)tariffGCodeRequest.Amount) << nLength;
                            nLength += 14;
                            tariffGTokens |= ((BigInteger)(byte)tariffGCodeRequest.Resolution) << nLength;
                            nLength += 3;

                        }

                        if (Convert.ToBoolean(tariffGCodeRequest.HasEnergyChargeGS))
                        {
                            int ECbitSize = tariffGCodeRequest.mEnergyChargeGS.ECSupportedBitText;
                            // The energy-charge section is resolution 3 bits, ECSlabCount 4 and
                            // size code 2, then ECSlabCount + 1 values of ECSupportedBitText bits
                            // each.
                            tariffGTokens |= ((BigInteger)(byte)tariffGCodeRequest.mEnergyChargeGS.mEngyChGSResolution) << nLength;
                            nLength += 3;
                            tariffGTokens |= ((BigInteger)(byte)tariffGCodeRequest.mEnergyChargeGS.ECSlabCount) << nLength;
                            nLength += 4;
                            tariffGTokens |= ((BigInteger)(byte)tariffGCodeRequest.mEnergyChargeGS.ECSupportedBitSize) << nLength;
                            nLength += 2;

                            for (int i = 0; i < Convert.ToUInt16((ECGSSlabCount)((int)tariffGCodeRequest.mEnergyChargeGS.ECSlabCount + 1)); i++)
                            {
                                tariffGTokens |= ((BigInteger)tariffGCodeRequest.mEnergyChargeGS.ECSlabValues[i]) << nLength;
                                nLength += ECbitSize;
                            }
                          

                        }

                        if (Convert.ToBoolean(tariffGCodeRequest.HasFCDCGovtSub))
                        {
                            // The FCDC section is subsidy type 3 bits, FCDCSlabCount 3 and size
                            // code 2, then FCDCSlabCount + 1 values of FCDCSupportedBitText bits
                            // each.
                            int FCDCbitSize = tariffGCodeRequest.mFixedChargeGS.FCDCSupportedBitText;
                            tariffGTokens |= ((BigInteger)(byte)(tariffGCodeRequest.mFixedChargeGS.FCDCGovtSubsidyType)) << nLength;
                            nLength += 3;
                            tariffGTokens |= ((BigInteger)tariffGCodeRequest.mFixedChargeGS.FCDCSlabCount) << nLength;
                            nLength += 3;
                            tariffGTokens |= ((BigInteger)(byte)tariffGCodeRequest.mFixedChargeGS.FCDCSupportedBitSize) << nLength;
                            nLength += 2;

                            for (int i = 0; i < (tariffGCodeRequest.mFixedChargeGS.FCDCSlabCount + 1); i++)
                            {
                                tariffGTokens |= ((BigInteger)tariffGCodeRequest.mFixedChargeGS.FCDCSlabValue[i]) << nLength;
                                nLength += FCDCbitSize;
                            }

                        }

                        if (Convert.ToBoolean(tariffGCodeRequest.HasRebateOnGS))
                        {

                            tariffGTokens |= ((BigInteger)(byte)(tariffGCodeRequest.mRebateOnGS.GSRebateECType)) << nLength;
                            nLength += 2;
                            // Converting a double to BigInteger truncates toward zero, so a rebate
                            // of 12.7 is sent as 12 in the 14-bit field.
                            tariffGTokens |= ((BigInteger)(double)tariffGCodeRequest.mRebateOnGS.GSRebateValue) << nLength;
                            nLength += 14;

                        }

                        if (Convert.ToBoolean(tariffGCodeRequest.HasVend))
                        {
                            tariffGTokens |= ((BigInteger)tariffGCodeRequest.ActivationMonth) << nLength;
                            nLength += 9;
                        }

                        if (Convert.ToBoolean(tariffGCodeRequest.HasEnergyChargeGS) || 
                            Convert.ToBoolean(tariffGCodeRequest.HasFCDCGovtSub) || Convert.ToBoolean(tariffGCodeRequest.HasVend) ||
                            Convert.ToBoolean(tariffGCodeRequest.HasRebateOnGS))
                        {

                            #region Multiple Token Generation
                            if (nLength % 62 != 0 && (nLength % 62) <= 28)
                            {
                                FourByteblock = 0;
                                boolIsFourbyteblock = true;
                            }
                            if (nLength % 62 != 0 && (nLength % 62) > 28)
                            {
                                FourByteblock = 1;
                                boolIsFourbyteblock = false;
                            }

                            Token = new ulong[((nLength / 62) + FourByteblock)];

                            for (int i = 0; i < Token.Length; i++)
                            {
                                Token[i] = (ulong)(tariffGTokens & 0x3FFFFFFFFFFFFFFF);
                                tariffGTokens >>= 62;
                            }
                            if (boolIsFourbyteblock)
                            {
                                FourByteblock = (uint)(tariffGTokens & 0xFFFFFFF);
                            }

                                #endregion Multiple Token Generation
                            
                        }

                        nRemainingDebt = nLength;
                        break;

                    case Lib150TokenRequestType.TariffF:
                        Lib150TariffFCodeRequest tariffFCodeRequest = aRequest as Lib150TariffFCodeRequest;
                        Token = new ulong[1];
                        
                        DataVersion = aRequest.GroupNo;
                        // All five header bits are used: HasVend at bit 39, then HasFixedFCDays,
                        // HasVaryingFCDays, HasDailyFCTime and HasWeekOffDef up to bit 43.
                        Token[0] = (Token[0] << 1) | tariffFCodeRequest.HasWeekOffDef;
                        Token[0] = (Token[0] << 1) | tariffFCodeRequest.HasDailyFCTime;
                        Token[0] = (Token[0] << 1) | tariffFCodeRequest.HasVaryingFCDays;
                        Token[0] = (Token[0] << 1) | tariffFCodeRequest.HasFixedFCDays;
                        Token[0] = (Token[0] << 1) | tariffFCodeRequest.HasVend;
                        Token[0] = (Token[0] << 24);
                        Token[0] = (Token[0] << 10) | (0x3FF & TxnNo);
                        Token[0] = (Token[0] << 5) | tariffFCodeRequest.TxnType;

                        nLength = 44;


                        BigInteger tariffFTokens = new BigInteger();
                        tariffFTokens = (BigInteger)(Token[0]);

                        if (Convert.ToBoolean(tariffFCodeRequest.HasVend))
                        {
                            tariffFTokens |= ((BigInteger)(byte)tariffFCodeRequest.VendTypeV) << nLength;
                            nLength += 1;
                            tariffFTokens |= ((BigInteger)tariffFCodeRequest.Amount) << nLength;
                            nLength += 14;
                            tariffFTokens |= ((BigInteger)(byte)tariffFCodeRequest.Resolution) << nLength;
                            nLength += 3;

                        }

                        // TariffF always writes ActivationMonth. It comes directly after the
                        // optional vend section and before the other sections.
                        tariffFTokens |= ((BigInteger)tariffFCodeRequest.ActivationMonth) << nLength;
                        nLength += 9;

                        if (Convert.ToBoolean(tariffFCodeRequest.HasFixedFCDays))
                        {
                            // FixedFCCount is the exact number of 9-bit days that follow, so 0
                            // sends none; the count field itself is 5 bits. The varying days below
                            // use the same scheme.
                            tariffFTokens |= ((BigInteger)tariffFCodeRequest.mFixedFCDays.FixedFCCount) << nLength;
                            nLength += 5;
                            for (int i = 0; i < tariffFCodeRequest.mFixedFCDays.FixedFCCount; i++)
                            {
                                
                                tariffFTokens |= ((BigInteger)tariffFCodeRequest.mFixedFCDays.FixedFCDay[i]) << nLength;
                                nLength += 9;
                            }
                        }

                        if (Convert.ToBoolean(tariffFCodeRequest.HasVaryingFCDays))
                        {
                            tariffFTokens |= ((BigInteger)tariffFCodeRequest.mVaryingFCDays.VaryingFCCount) << nLength;
                            nLength += 5;

                            for (int i = 0; i < tariffFCodeRequest.mVaryingFCDays.VaryingFCCount; i++)
                            {
                                tariffFTokens |= ((BigInteger)tariffFCodeRequest.mVaryingFCDays.VaryingFCDay[i]) << nLength;
                                nLength += 9;
                            }
                        }

                        if (Convert.ToBoolean(tariffFCodeRequest.HasDailyFCTime))
                        {
                            // Start time and end time take 5 bits each.
                            tariffFTokens |= ((BigInteger)tariffFCodeRequest.mDailyFCTime.DailyFCStartTime) << nLength;
                            nLength += 5;
                            tariffFTokens |= ((BigInteger)tariffFCodeRequest.mDailyFCTime.DailyFCEndTime) << nLength;
                            nLength += 5;

                        }

                        if (Convert.ToBoolean(tariffFCodeRequest.HasWeekOffDef))
                        {
                            
                            // One bit per weekday, seven bits in all.
                            for (int i = 0; i < 7; i++)
                            {
                                tariffFTokens |= ((BigInteger)tariffFCodeRequest.mWeekOffDefinition.WeekOffDays[i]) << nLength;
                                nLength += 1;
                            }
                        }


                        if (Convert.ToBoolean(tariffFCodeRequest.HasVend) || Convert.ToBoolean(tariffFCodeRequest.HasFixedFCDays) ||
                            Convert.ToBoolean(tariffFCodeRequest.HasVaryingFCDays) || Convert.ToBoolean(tariffFCodeRequest.HasDailyFCTime) ||
                            Convert.ToBoolean(tariffFCodeRequest.HasWeekOffDef))
                        {

                            #region Multiple Token Generation
                            if (nLength % 62 != 0 && (nLength % 62) <= 28)
                            {
                                FourByteblock = 0;
                                boolIsFourbyteblock = true;
                            }
                            if (nLength % 62 != 0 && (nLength % 62) > 28)
                            {
                                FourByteblock = 1;
                                boolIsFourbyteblock = false;
                            }

                            Token = new ulong[((nLength / 62) + FourByteblock)];

                            for (int i = 0; i < Token.Length; i++)
                            {
                                Token[i] = (ulong)(tariffFTokens & 0x3FFFFFFFFFFFFFFF);
                                tariffFTokens >>= 62;
                            }
                            if (boolIsFourbyteblock)
                            {
                                FourByteblock = (uint)(tariffFTokens & 0xFFFFFFF);
                            }

                            #endregion Multiple Token Generation
                        }

                        nRemainingDebt = nLength;
                        break;

                    case Lib150TokenRequestType.TariffE:
                        Lib150TariffECodeRequest tariffECodeRequest = aRequest as Lib150TariffECodeRequest;
                        // Bit 43 stays zero. HasWaterConsrvtnCess, HasUrbanCess, HasED and HasVend
                        // take bits 42 down to 39.
                        Token = new ulong[1];
                        
                        DataVersion = aRequest.GroupNo;
                        Token[0] = (Token[0] << 1);
                        Token[0] = (Token[0] << 1) | tariffECodeRequest.HasWaterConsrvtnCess;
                        Token[0] = (Token[0] << 1) | tariffECodeRequest.HasUrbanCess;
                        Token[0] = (Token[0] << 1) | tariffECodeRequest.HasED;
                        Token[0] = (Token[0] << 1) | tariffECodeRequest.HasVend;
                        Token[0] = (Token[0] << 24);
                        Token[0] = (Token[0] << 10) | (0x3FF & TxnNo);
                        Token[0] = (Token[0] << 5) | tariffECodeRequest.TxnType;

                        nLength = 44;


                        BigInteger tariffETokens = new BigInteger();
                        tariffETokens = (BigInteger)(Token[0]);

                        if (Convert.ToBoolean(tariffECodeRequest.HasVend))
                        {
                            tariffETokens |= ((BigInteger)(byte)tariffECodeRequest.VendTypeV) << nLength;
                            nLength += 1;
                            tariffETokens |= ((BigInteger)tariffECodeRequest.Amount) << nLength;
                            nLength += 14;
                            tariffETokens |= ((BigInteger)(byte)tariffECodeRequest.Resolution) << nLength;
                            nLength += 3;

                        }

                        // TariffE writes ActivationMonth unconditionally, right after the vend
                        // section.
                        tariffETokens |= ((BigInteger)tariffECodeRequest.ActivationMonth) << nLength;
                        nLength += 9;



                        if (Convert.ToBoolean(tariffECodeRequest.HasED))
                        {
                            int SlabbitSize = tariffECodeRequest.mED.SlabBitText;
                            int EDbitSize = tariffECodeRequest.mED.EDBitText;
                            // The ED block opens with eight 1-bit fields, then four skipped bits,
                            // then the 3-bit SlabCount.
                            tariffETokens |= ((BigInteger)(byte)tariffECodeRequest.mED.mEDType) << nLength;
                            nLength += 1;
                            tariffETokens |= ((BigInteger)(byte)tariffECodeRequest.mED.mDiffEDSlabs) << nLength;
                            nLength += 1;
                            tariffETokens |= ((BigInteger)(byte)tariffECodeRequest.mED.SendData) << nLength;
                            nLength += 1;
                            tariffETokens |= ((BigInteger)(byte)tariffECodeRequest.mED.mOnlyEDPrices) << nLength;
                            nLength += 1;
                            tariffETokens |= ((BigInteger)tariffECodeRequest.mED.ApplyonEnergyCharge) << nLength;
                            nLength += 1;
                            tariffETokens |= ((BigInteger)tariffECodeRequest.mED.ApplyonDemandCharge) << nLength;
                            nLength += 1;
                            tariffETokens |= ((BigInteger)tariffECodeRequest.mED.ApplyonMinimumCharge) << nLength;
                            nLength += 1;
                            tariffETokens |= ((BigInteger)tariffECodeRequest.mED.ApplyonFAC) << nLength;
                            nLength += 1;
                            nLength += 4;

                            tariffETokens |= ((BigInteger)(ushort)tariffECodeRequest.mED.SlabCount) << nLength;
                            nLength += 3;

                            // With SlabCount 0, no slab bits or telescopic bits are written. The
                            // EDBitSize code and one ED value below are still written.
                            if ((byte)tariffECodeRequest.mED.SlabCount != 0)
                            {
                                // When mOnlyEDPrices is 0, boundaries are sent as widths, as in
                                // TariffD1 but without resolution scaling. Slabs 50 and 120 become
                                // 50 and 70, each in SlabBitText bits.
                                if (tariffECodeRequest.mED.mOnlyEDPrices == 0)
                                {
                                    long[] Slab = new long[Convert.ToUInt16(tariffECodeRequest.mED.SlabCount)];

                                    tariffETokens |= ((BigInteger)(byte)tariffECodeRequest.mED.SlabBitSize) << nLength;
                                    nLength += 2;

                                    for (int i = 0; i < Convert.ToUInt16(tariffECodeRequest.mED.SlabCount); i++)
                                    {
                                        if (i == 0)
                                        {
                                            Slab[i] = tariffECodeRequest.mED.Slabs[i];
                                        }

                                        if (i > 0)
                                        {
                                            Slab[i] = Convert.ToInt64(tariffECodeRequest.mED.Slabs[i] - tariffECodeRequest.mED.Slabs[i - 1]);
                                        }

                                    }
                                    for (int i = 0; i < Convert.ToUInt16(tariffECodeRequest.mED.SlabCount); i++)
                                    {

                                        tariffETokens |= (BigInteger)Slab[i] << nLength;
                                        nLength += SlabbitSize;

                                    }
                                }

                                // SendData adds one telescopic bit per slab, whether or not slab
                                // widths were written.
                                if (Convert.ToBoolean(tariffECodeRequest.mED.SendData))
                                {
                                    for (int i = 0; i < Convert.ToUInt16(tariffECodeRequest.mED.SlabCount); i++)
                                    {
                                        tariffETokens |= ((BigInteger)tariffECodeRequest.mED.Telescopic[i]) << nLength;
                                        nLength += 1;
                                    }

                                }
                            }


                            tariffETokens |= ((BigInteger)(byte)(tariffECodeRequest.mED.EDBitSize)) << nLength;
                            nLength += 2;

                            // SlabCount + 1 ED values follow, each EDBitText bits wide; two slabs
                            // give three values.
                            for (int i = 0; i < Convert.ToUInt16((EDSlabCount)(byte)((byte)tariffECodeRequest.mED.SlabCount + 1)); i++)
                            {
                                tariffETokens |= ((BigInteger)tariffECodeRequest.mED.EDValues[i]) << nLength;
                                nLength += EDbitSize;

                            }
                        }

                        if (Convert.ToBoolean(tariffECodeRequest.HasUrbanCess))
                        {

                            int UrbanCessbitSize = tariffECodeRequest.mUrbanCess.UrbanCessValueBitText;
                            // The urban cess is type 1 bit, threshold flag 1 and size code 2, then
                            // the value in UrbanCessValueBitText bits, truncated to an integer. A
                            // 10-bit threshold follows only when the flag is set.
                            tariffETokens |= ((BigInteger)(byte)(tariffECodeRequest.mUrbanCess.mUrbanCessType)) << nLength;
                            nLength += 1;
                            tariffETokens |= ((BigInteger)tariffECodeRequest.mUrbanCess.ConsumptionThresholdCheck) << nLength;
                            nLength += 1;
                            tariffETokens |= ((BigInteger)(byte)tariffECodeRequest.mUrbanCess.UrbanCessValueBitSize) << nLength;
                            nLength += 2;

                            tariffETokens |= ((BigInteger)(double)tariffECodeRequest.mUrbanCess.UrbanCessValue) << nLength;
                            nLength += UrbanCessbitSize;

                            if (Convert.ToBoolean(tariffECodeRequest.mUrbanCess.ConsumptionThresholdCheck))
                            {
                                tariffETokens |= ((BigInteger)tariffECodeRequest.mUrbanCess.ConsumptionThresholdValue) << nLength;
                                nLength += 10;
                            }
                        }

                        if (Convert.ToBoolean(tariffECodeRequest.HasWaterConsrvtnCess))
                        {

                            int WCCessbitSize = tariffECodeRequest.mWaterConsrvtnCess.WaterConsrvtnCessValueBitText;
                            // The water conservation cess uses the same layout as the urban cess
                            // above.
                            tariffETokens |= ((BigInteger)(byte)(tariffECodeRequest.mWaterConsrvtnCess.mWaterCessType)) << nLength;
                            nLength += 1;
                            tariffETokens |= ((BigInteger)tariffECodeRequest.mWaterConsrvtnCess.ConsumptionThresholdCheck) << nLength;
                            nLength += 1;
                            tariffETokens |= ((BigInteger)(byte)tariffECodeRequest.mWaterConsrvtnCess.WaterConsrvtnCessValueBitSize) << nLength;
                            nLength += 2;

                            tariffETokens |= ((BigInteger)(double)tariffECodeRequest.mWaterConsrvtnCess.WaterConsrvtnCessValue) << nLength;
                            nLength += WCCessbitSize;

                            if (Convert.ToBoolean(tariffECodeRequest.mWaterConsrvtnCess.ConsumptionThresholdCheck))
                            {
                                tariffETokens |= ((BigInteger)tariffECodeRequest.mWaterConsrvtnCess.ConsumptionThresholdValue) << nLength;
                                nLength += 10;

                            }

                        }


                        if (Convert.ToBoolean(tariffECodeRequest.HasVend) ||
                            Convert.ToBoolean(tariffECodeRequest.HasED) || Convert.ToBoolean(tariffECodeRequest.HasUrbanCess) || 
                            Convert.ToBoolean(tariffECodeRequest.HasWaterConsrvtnCess))
                        {

                            #region Multiple Token Generation
                            if (nLength % 62 != 0 && (nLength % 62) <= 28)
                            {
                                FourByteblock = 0;
                                boolIsFourbyteblock = true;
                            }
                            if (nLength % 62 != 0 && (nLength % 62) > 28)
                            {
                                FourByteblock = 1;
                                boolIsFourbyteblock = false;
                            }

                            Token = new ulong[((nLength / 62) + FourByteblock)];

                            for (int i = 0; i < Token.Length; i++)
                            {
                                Token[i] = (ulong)(tariffETokens & 0x3FFFFFFFFFFFFFFF);
                                tariffETokens >>= 62;
                            }
                            if (boolIsFourbyteblock)
                            {
                                FourByteblock = (uint)(tariffETokens & 0xFFFFFFF);
                            }

                            #endregion Multiple Token Generation
                           
                        }

                        nRemainingDebt = nLength;
                        break;

                    case Lib150TokenRequestType.TariffR:
                        Lib150TariffRCodeRequest tariffRCodeRequest = aRequest as Lib150TariffRCodeRequest;
                        // Bits 40–43 are zero and HasVend is at bit 39. The debt-recovery fields
                        // follow any vend section and are always present.
                        Token = new ulong[1];
                        DataVersion = aRequest.GroupNo;
                        Token[0] = (Token[0] << 4);
                        Token[0] = (Token[0] << 1) | tariffRCodeRequest.HasVend;
                        Token[0] = (Token[0] << 24);
                        Token[0] = (Token[0] << 10) | (0x3FF & TxnNo);
                        Token[0] = (Token[0] << 5) | tariffRCodeRequest.TxnType;

                        BigInteger tariffRTokens = new BigInteger();
                        nLength = 44;


                        tariffRTokens = (BigInteger)(Token[0]);

                        if (Convert.ToBoolean(tariffRCodeRequest.HasVend))
                        {
                            tariffRTokens |= ((BigInteger)(byte)tariffRCodeRequest.VendTypeV) << nLength;
                            nLength += 1;
                            tariffRTokens |= ((BigInteger)tariffRCodeRequest.Amount) << nLength;
                            nLength += 14;
                            tariffRTokens |= ((BigInteger)(byte)tariffRCodeRequest.Resolution) << nLength;
                            nLength += 3;

                        }

                       
                        // Frequency takes 2 bits and type 1 bit; only type 0 adds the 3-bit unit.
                        tariffRTokens |= ((BigInteger)(byte)(tariffRCodeRequest.DebtRecoveryFrequency)) << nLength;
                        nLength += 2;
                        tariffRTokens |= ((BigInteger)(byte)(tariffRCodeRequest.DebtRecoveryType)) << nLength;
                        nLength += 1;

                        if (tariffRCodeRequest.DebtRecoveryType == 0)
                        {
                            tariffRTokens |= ((BigInteger)(byte)(tariffRCodeRequest.DebtRecoveryTypeUnit)) << nLength;
                            nLength += 3;
                        }

                        // The 14-bit amount is truncated toward zero by the double-to-BigInteger
                        // conversion.
                        tariffRTokens |= ((BigInteger)(double)tariffRCodeRequest.DebtRecoveryAmount) << nLength;
                        nLength += 14;

                        #region Multiple Token Generation
                        // TariffR always goes through the split. Without vend it is 44 + 3 + 14 =
                        // 61 bits, or 64 with the unit. The 61-bit remainder is above 28 and
                        // becomes one block; 64 bits give one block plus a 2-bit tail.
                        if (nLength % 62 != 0 && (nLength % 62) <= 28)
                        {
                            FourByteblock = 0;
                            boolIsFourbyteblock = true;
                        }
                        if (nLength % 62 != 0 && (nLength % 62) > 28)
                        {
                            FourByteblock = 1;
                            boolIsFourbyteblock = false;
                        }

                        Token = new ulong[((nLength / 62) + FourByteblock)];

                        for (int i = 0; i < Token.Length; i++)
                        {
                            Token[i] = (ulong)(tariffRTokens & 0x3FFFFFFFFFFFFFFF);
                            tariffRTokens >>= 62;
                        }
                        if (boolIsFourbyteblock)
                        {
                            FourByteblock = (uint)(tariffRTokens & 0xFFFFFFF);
                        }

                        #endregion Multiple Token Generation

                        nRemainingDebt = nLength;

                        break;


                    case Lib150TokenRequestType.TariffE1:
                        Lib150TariffE1CodeRequest tariffE1CodeRequest = aRequest as Lib150TariffE1CodeRequest;
                        // A single 62-bit block, from bit 0 upwards: TxnType 0–4, TxnNo 5–14, the
                        // authenticator slot 15–38, the 20-bit SupplyControlActivationTime at
                        // 39–58, ConnectDisconnectType at 59 and two zero bits at 60–61.
                        Token = new ulong[1];
                        DataVersion = aRequest.GroupNo;
                        Token[0] = (Token[0] << 2);
                        Token[0] = (Token[0] << 1) | (byte)(tariffE1CodeRequest.ConnectDisconnectType);
                        Token[0] = (Token[0] << 20) | (tariffE1CodeRequest.SupplyControlActivationTime);
                        Token[0] = (Token[0] << 24);
                        Token[0] = (Token[0] << 10) | (0x3FF & tariffE1CodeRequest.TxnNo);
                        Token[0] = (Token[0] << 5) | tariffE1CodeRequest.TxnType;
                        
                        break;

                    case Lib150TokenRequestType.TariffE2:
                        Lib150TariffE2CodeRequest tariffE2CodeRequest = aRequest as Lib150TariffE2CodeRequest;
                        // A single 62-bit block: TxnType, TxnNo and the slot as usual, then
                        // GenerationType at 39, RetainAmoun at 40–53, Resolution at 54–56 and five
                        // zero bits at 57–61.
                        Token = new ulong[1];
                        DataVersion = aRequest.GroupNo;
                        Token[0] = (Token[0] << 5);
                        Token[0] = (Token[0] << 3) | (byte)(tariffE2CodeRequest.Resolution);
                        Token[0] = (Token[0] << 14) | (tariffE2CodeRequest.RetainAmoun);
                        Token[0] = (Token[0] << 1) | (byte)(tariffE2CodeRequest.GenerationType);
                        Token[0] = (Token[0] << 24);
                        Token[0] = (Token[0] << 10) | (0x3FF & TxnNo);
                        Token[0] = (Token[0] << 5) | tariffE2CodeRequest.TxnType;
                        
                        break;

                    case Lib150TokenRequestType.TariffE3:
                        Lib150TariffE3CodeRequest tariffE3CodeRequest = aRequest as Lib150TariffE3CodeRequest;
                        // The leading 18 zero bits (0x12) fill bits 44–61. ConnectLoadSwitch4,
                        // ConnectLoadSwitch3, ConnectLoadSwitch, OverLoadResetCountFlag and
                        // TamperReset take bits 43 down to 39.
                        Token = new ulong[1];
                        DataVersion = aRequest.GroupNo;
                        Token[0] = (Token[0] << 0x12);
                        Token[0] = (Token[0] << 1) | tariffE3CodeRequest.ConnectLoadSwitch4;
                        Token[0] = (Token[0] << 1) | tariffE3CodeRequest.ConnectLoadSwitch3;
                        Token[0] = (Token[0] << 1) | tariffE3CodeRequest.ConnectLoadSwitch;
                        Token[0] = (Token[0] << 1) | tariffE3CodeRequest.OverLoadResetCountFlag;
                        Token[0] = (Token[0] << 1) | tariffE3CodeRequest.TamperReset;
                        Token[0] = (Token[0] << 24);
                        Token[0] = (Token[0] << 10) | (0x3FF & TxnNo);
                        Token[0] = (Token[0] << 5) | tariffE3CodeRequest.TxnType;
                        break;

                    case Lib150TokenRequestType.TariffE4:
                        Lib150TariffE4CodeRequest tariffE4CodeRequest = aRequest as Lib150TariffE4CodeRequest;
                        // A single 62-bit block: ExpiryTime at 39–52, ValidityInMin at 53–58,
                        // TestModeState at 59, Previleges at 60 and a zero bit at 61, above the
                        // usual low 39 bits.
                        Token = new ulong[1];
                        DataVersion = aRequest.GroupNo;
                        Token[0] = (Token[0] << 1);
                        Token[0] = (Token[0] << 1) | tariffE4CodeRequest.Previleges;
                        Token[0] = (Token[0] << 1) | tariffE4CodeRequest.TestModeState;
                        Token[0] = (Token[0] << 6) | tariffE4CodeRequest.ValidityInMin;
                        Token[0] = (Token[0] << 14) | tariffE4CodeRequest.ExpiryTime;
                        Token[0] = (Token[0] << 24);
                        Token[0] = (Token[0] << 10) | (0x3FF & TxnNo);
                        Token[0] = (Token[0] << 5) | tariffE4CodeRequest.TxnType;
                        break;

                    case Lib150TokenRequestType.TariffABC:
                        Lib150TariffABCCodeRequest tariffABCCodeRequest = aRequest as Lib150TariffABCCodeRequest;
                        // TariffABC has no TxnNo/TxnType header, so CodeIdentifier starts at bit
                        // 0. It reuses the Tokens variable declared in the TariffD1 section, which
                        // C# allows because all switch sections share one scope. DataVersion is
                        // never set here and stays 0.
                        nLength = 0;
                        Tokens = new BigInteger();

                        Tokens |= ((BigInteger)(byte)tariffABCCodeRequest.CodeIdentifier) << nLength;
                        nLength += 4;
                        Tokens |= ((BigInteger)tariffABCCodeRequest.TokenGenerationMonth) << nLength;
                        nLength += 9;
                        Tokens |= ((BigInteger)tariffABCCodeRequest.MeterHealthStatus) << nLength;
                        nLength += 1;
                        // Auth takes bits 14–37 and CumulativeEnergy 38–57. The flags at bits 58
                        // and 59 decide whether 20 and 17 more bits follow.
                        Tokens |= ((BigInteger)tariffABCCodeRequest.Auth) << nLength;
                        nLength += 24;

                        Tokens |= ((BigInteger)tariffABCCodeRequest.CumulativeEnergy) << nLength;
                        nLength += 20;
                        Tokens |= ((BigInteger)tariffABCCodeRequest.IsCumulativeMoneyConsumed) << nLength;
                        nLength += 1;
                        Tokens |= ((BigInteger)tariffABCCodeRequest.IsRemainingDebt) << nLength;
                        nLength += 1;

                        if (tariffABCCodeRequest.IsCumulativeMoneyConsumed == 1)
                        {
                            Tokens |= ((BigInteger)tariffABCCodeRequest.CumulativeMoneyConsumed) << nLength;
                            nLength += 20;
                        }
                        if (tariffABCCodeRequest.IsRemainingDebt == 1)
                        {
                            Tokens |= ((BigInteger)tariffABCCodeRequest.RemainingDebt) << nLength;
                            nLength += 17;
                        }
                        #region Multiple Token Generation
                        // The base length is 60 bits, a remainder above 28, so it becomes one
                        // block with no tail. With money consumed it is 80 bits: one block plus an
                        // 18-bit tail. With both optional fields it is 97 bits: two blocks.
                        if (nLength % 62 != 0 && (nLength % 62) <= 28)
                        {
                            FourByteblock = 0;
                            boolIsFourbyteblock = true;
                        }
                        if (nLength % 62 != 0 && (nLength % 62) > 28)
                        {
                            FourByteblock = 1;
                            boolIsFourbyteblock = false;
                        }

                        Token = new ulong[((nLength / 62) + FourByteblock)];

                        for (int i = 0; i < Token.Length; i++)
                        {
                            Token[i] = (ulong)(Tokens & 0x3FFFFFFFFFFFFFFF);
                            Tokens >>= 62;
                        }
                        if (boolIsFourbyteblock)
                        {
                            FourByteblock = (uint)(Tokens & 0xFFFFFFF);
                        }

                        #endregion Multiple Token Generation

                        nRemainingDebt = nLength;

                        break;

                }
                    
           
                // The authenticator is computed over the blocks while their 24-bit slot is still
                // zero, together with TxnNo and DataVersion. Only then is it ORed into the first
                // block at bit 15, so any change to this order changes the result.
                if (aRequest.PerformLib150Authentication)
                {
                    // A missing key throws, and the catch turns that into UnhandledException with
                    // an empty token.
                    if (aRequest.Lib150AuthKey == null || aRequest.Lib150AuthKey.Length == 0)
                    {
                        throw new ArgumentException("Authentication key is required.");
                    }
                    Authenticator = GenerateAuthenticator(TxnNo, DataVersion, Token, boolIsFourbyteblock, FourByteblock, aRequest.Lib150AuthKey, Token.Length);
                    
                    Token[0] = (Authenticator << 15) | Token[0];
                    
                }

                // A read cursor into buffer, advanced by ReadUInt64_LE(ref ...) while the digits
                // are produced.
                int indexBuffer = 0;

                byte[] buffer = new byte[0];

                // This byte layout is shared with the encryption step and with PerformDecryption:
                // 8 little-endian bytes per block, then the 4-byte tail at offset size when
                // present. Two blocks and a tail make 20 bytes.
                int size = 8 * Token.Length;
                if (boolIsFourbyteblock)
                {
                    buffer = new byte[size + 4];
                }
                else
                {
                    buffer = new byte[size];
                }


                for (int i = 0; i < Token.Length; i++)
                {
                    // Block i goes at byte offset 8 * i.
                    buffer.WriteUInt64_LE(8 * i, Token[i]);
                }

                if (boolIsFourbyteblock)
                {
                    buffer.WriteUInt32_LE(size, FourByteblock);
                }

                int shifter;


                // Rebuilds the packed bit string: block i goes to bit i * 62, and the tail goes
                // just above the last block. This runs after the authenticator is inserted, so
                // TokenByte includes it.
                BigInteger dl;
                dl = new BigInteger();


                shifter = 0;


                for (int i = 0; i < Token.Length; i++)
                {
                    shifter = i * 62;

                    dl = (((BigInteger)Token[i]) << shifter) | dl;
                }
                if (boolIsFourbyteblock)
                {
                    // After the loop, shifter is the last block's offset, (Token.Length - 1) * 62.
                    // Adding 62 places the tail at Token.Length * 62, which is bit 124 for two
                    // blocks.
                    shifter += 62;

                    dl = (((BigInteger)FourByteblock) << shifter) | dl;
                }

                // The byte count is nRemainingDebt rounded up to whole bytes: 71 bits give 9
                // bytes, and 0 gives an empty array.
                byte[] data = new byte[(nRemainingDebt / 8) + ((nRemainingDebt % 8) > 0 ? 1 : 0)];

                int i2 = 0;

                byte i1;
                while (i2 < data.Length)
                {

                    // Bytes are taken lowest first, so the result is a little-endian byte string.
                    i1 = (byte)(dl & 0xFF);

                    data[i2++] = i1;
                    dl >>= 8;
                }


                // RawToken is taken before encryption. It shows the plain blocks with the
                // authenticator, not the encrypted blocks behind the digits.
                RawToken = buffer.ToHex();

                TokenByte = data;


                #region Encryption

                if (aRequest.PerformEncryption)
                {
                    // This check comes after RawToken and TokenByte are assigned. When it throws,
                    // those outputs keep their values while Result becomes UnhandledException and
                    // Token is empty.
                    if (aRequest.Lib150EncKey == null || aRequest.Lib150EncKey.Length == 0)
                    {
                        throw new ArgumentException("Encryption key is required.");
                    }

                    // nText carries the previous ciphertext block, which chains each block to the
                    // one before it.
                    ulong nText = 0x00;
                    uint n4Text = 0x00;
                    
                    // Integer division counts only the 8-byte blocks; the 4-byte tail is handled
                    // after the loop.
                    int no = buffer.Length / 8;
                    int nIndex = 0;
                    for (int i = 0; i < no; i++)
                    {

                        // XOR with zero changes nothing, so this test only skips a redundant XOR
                        // on the first block. Each later block is XORed with the previous
                        // ciphertext before AesFfx.Encrypt.
                        ulong nDataBlockXOR = (nText == 0x00) ? buffer.ReadUInt64_LE(nIndex) : (nText ^ buffer.ReadUInt64_LE(nIndex));

                        nText = AesFfx.Encrypt(nDataBlockXOR, aRequest.Lib150EncKey);

                        buffer.WriteUInt64_LE(nIndex, nText);

                        nIndex += 8;
                    }

                    if (boolIsFourbyteblock)
                    {
                        // The tail is chained to the low 32 bits of the last ciphertext block and
                        // cut to 28 bits before Encrypt4Bytes.
                        uint rrText = (uint)(nText ^ buffer.ReadUInt32_LE(size));
                        rrText = rrText & 0xFFFFFFF;
                        
                        n4Text = AesFfx.Encrypt4Bytes(rrText, aRequest.Lib150EncKey);

                        buffer.WriteUInt32_LE(size, n4Text);
                        
                    }

                }
                #endregion Encryption

                // Each 8-byte block is printed as 19 digits plus a Verhoeff check digit, and the
                // tail, if any, as 9 digits plus a check digit. Adding 5,000,000,000,000,000,000
                // to a block marks that more digits follow, and PerformDecryption subtracts it
                // again.
                int nTokenCount = Token.Length;
                if (boolIsFourbyteblock)
                {
                    // With a tail, every 8-byte block is followed by something. The test below is
                    // therefore always true, and every block gets the offset.
                    for (; nTokenCount > 0; nTokenCount--)
                    {
                        string strChecksumInput = "0";
                        ulong nBlock = buffer.ReadUInt64_LE(ref indexBuffer);
                        if (nTokenCount > 0)
                        {
                            // A value below 2^62, about 4.61e18, plus 5e18 stays below 1e19. It
                            // still prints as 19 digits, now with a leading digit of 5 or more.
                            nBlock += 5000000000000000000UL;
                        }
                        // The custom format pads with leading zeros to 19 digits, so every group
                        // has a fixed width.
                        string strBlock = nBlock.ToString("0000000000000000000");
                        // If the response token is empty, the check digit covers this group's
                        // digits alone. Otherwise it covers the last character already emitted,
                        // the previous check digit, followed by this group's digits, which links
                        // consecutive groups.
                        if (tokenResponse.Token != "")
                        {
                            strChecksumInput = tokenResponse.Token.Substring(tokenResponse.Token.Length - 1, 1) + strBlock;
                        }
                        else
                        {
                            strChecksumInput = strBlock;
                        }
                        tokenResponse.Token = tokenResponse.Token + strBlock + Verhoeff.GenerateVerhoeff(strChecksumInput);
                    }

                    // The tail is read from just after the last block and printed with the
                    // nine-digit zero-padded format.
                    uint nFourByteBlock = buffer.ReadUInt32_LE(8 * Token.Length);
                    string strFourByteBlock = nFourByteBlock.ToString("000000000");
                    string strFourByteChecksumInput = "0";
                    // The tail's check digit is chained to the preceding check digit in the same
                    // way as the blocks.
                    strFourByteChecksumInput = tokenResponse.Token.Substring(tokenResponse.Token.Length - 1, 1) + strFourByteBlock;
                    tokenResponse.Token = tokenResponse.Token + strFourByteBlock + Verhoeff.GenerateVerhoeff(strFourByteChecksumInput);
                }
                else
                {
                    // Post-decrement means the body sees how many blocks remain after this one, so
                    // only the last block is printed without the offset. Two blocks give a first
                    // group starting with 5–9 and 40 digits in all.
                    while (nTokenCount-- > 0)
                    {
                        string strChecksumInput = "0";
                        ulong nBlock = buffer.ReadUInt64_LE(ref indexBuffer);
                        if (nTokenCount > 0)
                        {
                            nBlock += 5000000000000000000UL;
                        }
                        string strBlock = nBlock.ToString("0000000000000000000");
                        if (tokenResponse.Token != "")
                        {
                            strChecksumInput = tokenResponse.Token.Substring(tokenResponse.Token.Length - 1, 1) + strBlock;
                        }
                        else
                        {
                            strChecksumInput = strBlock;
                        }
                        tokenResponse.Token = tokenResponse.Token + strBlock + Verhoeff.GenerateVerhoeff(strChecksumInput);
                    }
                }

                tokenResponse.Result = ResultCode.Success;



            }
            catch
            {
                // Every exception lands here, whether from validation casts, packing, key checks,
                // authentication or encryption. The partly built token is discarded.
                tokenResponse.Result = ResultCode.UnhandledException;
                tokenResponse.Token = string.Empty;
            }

            return tokenResponse;
        }
        
        
                

        /// <summary>
        /// Checks a null request and an empty MeterNo for every request. It then runs a per-type
        /// check chosen by TxnType 0x01, 0x0F or 0x10.
        /// </summary>
        private static ResultCode ValidateLib150Request(Lib150TokenRequest aRequest)
        {
            if (aRequest == null)
            {
                return ResultCode.NullRequest;
                
            }

            if (string.IsNullOrEmpty(aRequest.MeterNo))
            {
                return ResultCode.InvalidMeterNo;
            }
            // These are hard casts keyed on TxnType, not on Lib150TokenRequestType. A request of
            // another class with one of these TxnType values throws InvalidCastException, which
            // Lib150ProcessRequest's catch reports as UnhandledException.
            if (aRequest.TxnType == 0x01)
            {
                
                
                    return ValidateVendToken((Lib150VendCodeRequest)aRequest);
                
            }
            else if (aRequest.TxnType == 0x0F)
            {
                return ValidateVendE1Token((Lib150TariffE1CodeRequest)aRequest);
            }
            else if (aRequest.TxnType == 0x10)
            {
                return ValidateVendE2Token((Lib150TariffE2CodeRequest)aRequest);
            }

            // Every other TxnType passes without further checks.
            return ResultCode.Success;
        }

       
        private static ResultCode ValidateVendToken(Lib150VendCodeRequest aVendCodeRequest)
        {
            
            // Returns Success for any vend request.
            return ResultCode.Success;
        }

        private static ResultCode ValidateVendE2Token(Lib150TariffE2CodeRequest aVendCodeRequest)
        {
            
            // Fails when Resolution is not a defined member of Lib150AmountResolution, for example
            // a number cast to the enum that matches no member.
            if (!Enum.IsDefined(typeof(Lib150AmountResolution), aVendCodeRequest.Resolution))
                return ResultCode.InvalidAmountResolution;
            return ResultCode.Success;
        }

        private static ResultCode ValidateVendE1Token(Lib150TariffE1CodeRequest aVendCodeRequest)
        {
            
            // Returns Success for any TariffE1 request.
            return ResultCode.Success;
        }

        private static bool IsInRange(uint aValue, uint aMinValue, uint aMaxValue)
        {
            // Both bounds are inclusive: IsInRange(5, 5, 10) and IsInRange(10, 5, 10) are true,
            // and IsInRange(11, 5, 10) is false.
            if (aValue < aMinValue || aValue > aMaxValue)
            {
                return false;
            }

            return true;
        }

        public TokenResponse GenerateLib150VendCode(Lib150VendCodeRequest aVendCodeRequest, out string RawToken, out byte[] TokenByte)
        {
            // An overload for the concrete vend request type. It forwards unchanged, so it behaves
            // exactly like the Lib150TokenRequest overload below.
            return Lib150ProcessRequest(aVendCodeRequest, out RawToken, out TokenByte);
            
        }


        /// <summary>
        /// Generates a token for Meter v1.50.
        /// </summary>
        /// <param name="aVendCodeRequest">Request describing the token to be generated</param>
        /// <returns>TokenResponse</returns>
        public TokenResponse GenerateLib150VendCode(Lib150TokenRequest aVendCodeRequest, out string RawToken, out byte[] TokenByte)
        {
            // Makes a single call with no size check. ProcessFRequest, ProcessGRequest,
            // ProcessERequest and ProcessD1Request call this once for each part of a split.
            return Lib150ProcessRequest(aVendCodeRequest, out RawToken, out TokenByte);
        }

        /// <summary>
        /// Generates Non-Vend Token for Meter Class C v1.50.
        /// </summary>
        /// <param name="F1">Control object sent in for generating Non-Vend tokens corresponding to Tariff F</param>
        /// <returns>Array of Tariff F TokenResponses</returns>
        public static TokenResponse[] ProcessFRequest(Lib150TariffFCodeRequest F1, out string[] Rawdata)
        {
            // Both result arrays have two slots. When no split is needed, the second response
            // stays a fresh TokenResponse and the second raw token stays empty.
            string[] RawToken = new string[2];
            TokenResponse[] tariffResponse = new TokenResponse[2];
            Lib150TokenGenerationController objLibController = new Lib150TokenGenerationController();
            Lib150TariffFCodeRequest PartF1 = new Lib150TariffFCodeRequest();
            string RawToken1 = "";
            string RawToken2 = "";
            byte[] TokenByte = null;

            TokenResponse ResponseF1 = new TokenResponse();
            TokenResponse ResponseF2 = new TokenResponse();
            BigInteger TariffF = new BigInteger();

            TariffF = 0;
            // n1 to n5 hold the bit widths of the vend, fixed-FC-day, varying-FC-day, daily-time
            // and week-off sections. They use the same widths as the Tariff F encoding in
            // Lib150ProcessRequest, and only these sizes drive the split decision.
            int n1 = 0;
            int n2 = 0;
            int n3 = 0;
            int n4 = 0;
            int n5 = 0;

            // PartF1 refers to the caller's F1 object, not a copy. After a split the caller sees
            // the cleared flags and the raised TxnNo and GroupNo, and the instance created above
            // is discarded.
            PartF1 = F1;

	    if (Convert.ToBoolean(PartF1.HasVend))
	    {
            TariffF |= ((BigInteger)(byte)PartF1.VendTypeV) << n1;
            n1 += 1;
            TariffF |= ((BigInteger)PartF1.Amount) << n1;
            n1 += 14;
            TariffF |= ((BigInteger)(byte)PartF1.Resolution) << n1;
	        n1 += 3;

	    }
     
	    
	    if (Convert.ToBoolean(PartF1.HasFixedFCDays))
	    {
	        TariffF |= ((BigInteger)PartF1.mFixedFCDays.FixedFCCount) << n2;
	        n2 += 5;

	        for (int i=0;i< PartF1.mFixedFCDays.FixedFCCount;i++)
	        {

	            TariffF |= ((BigInteger)PartF1.mFixedFCDays.FixedFCDay[i]) << n2;
	            n2 += 9;
	        }
	    }

	    if (Convert.ToBoolean(PartF1.HasVaryingFCDays))
	    {
	        TariffF |= ((BigInteger)PartF1.mVaryingFCDays.VaryingFCCount) << n3;
	        n3 += 5;

	        for (int i=0;i< PartF1.mVaryingFCDays.VaryingFCCount;i++)
	        {

	            TariffF |= ((BigInteger)PartF1.mVaryingFCDays.VaryingFCDay[i]) << n3;
	            n3 += 9;
	        }
	    }

	    if (Convert.ToBoolean(PartF1.HasDailyFCTime))
	    {
            TariffF |= ((BigInteger)PartF1.mDailyFCTime.DailyFCStartTime) << n4;
	        n4 += 5;
	        TariffF |= ((BigInteger)PartF1.mDailyFCTime.DailyFCEndTime) << n4;
	        n4 += 5;

	    }

	    if (Convert.ToBoolean(PartF1.HasWeekOffDef))
	    {
	        for (int i=0;i< 7;i++)
	        {
	            TariffF |= ((BigInteger)PartF1.mWeekOffDefinition.WeekOffDays[i]) << n5;
	            n5 += 1;
	        }
	    }
        byte Vendvalue = 0;
        byte VaryingFCDaysvalue = 0;
        // The 44 header bits, the sections and the 9-bit ActivationMonth are compared with 248
        // bits, four 62-bit blocks. Example: vend 18, ten fixed days 95, ten varying days 95,
        // daily time 10 and week-off 7 total 278, so the request is split.
        if ((44 + n1 + n2 + n3 + n4 + n5 + 9) > 248)
		{
		    // If dropping vend alone still leaves more than 248 bits, the varying FC days move to
		    // the second token too. In the example, 260 bits remain without vend. The first token
		    // carries fixed days, daily time and week-off (165 bits), and the second carries vend
		    // and varying days (166 bits).
		    if (((44 + n2 + n3 + n4 + n5 + 9) > 248))
		    {
		        // The original flags are saved before they are cleared, so they can be restored
		        // for the second token.
		        if (Convert.ToBoolean(PartF1.HasVend))
		        {
		            Vendvalue = 1;
		        }
                if (Convert.ToBoolean(PartF1.HasVaryingFCDays))
                {
                    VaryingFCDaysvalue = 1;
                }
                PartF1.HasVend = 0;
                PartF1.HasVaryingFCDays = 0;
                // Each call encodes PartF1 as it stands at that moment, so the flag changes must
                // come before the call.
                ResponseF1 = objLibController.GenerateLib150VendCode(PartF1, out RawToken1, out TokenByte);

		        // The second token is attempted only when the first succeeded; otherwise
		        // ResponseF2 keeps its default.
		        if (ResponseF1.Result == ResultCode.Success)
		        {
	                // Both numbers go up by one for the second token. It gets its own transaction
	                // number and, through DataVersion, its own authenticator input.
	                PartF1.TxnNo = PartF1.TxnNo + 1;
		            PartF1.GroupNo = PartF1.GroupNo + 1;
		            PartF1.HasVend = Vendvalue;
		            PartF1.HasFixedFCDays = 0;
		            PartF1.HasVaryingFCDays = VaryingFCDaysvalue;
		            PartF1.HasDailyFCTime = 0;
		            PartF1.HasWeekOffDef = 0;
		            ResponseF2 = objLibController.GenerateLib150VendCode(PartF1, out RawToken2, out TokenByte);

		        }
		    }
		    else
		    {

                // This branch is reached only when removing vend brought the size down to 248 or
                // less, which needs n1 > 0, so HasVend was set. The second token then carries just
                // vend and the activation month that Tariff F always writes.
                if (Convert.ToBoolean(PartF1.HasVend))
                {
                    Vendvalue = 1;
                }
		        PartF1.HasVend = 0;
		        ResponseF1 = objLibController.GenerateLib150VendCode(PartF1, out RawToken1, out TokenByte);

		        if (ResponseF1.Result == ResultCode.Success)
		        {
		            
		            PartF1.TxnNo = PartF1.TxnNo + 1;
		            PartF1.GroupNo = PartF1.GroupNo + 1;
		            PartF1.HasVend = Vendvalue;
		            PartF1.HasFixedFCDays = 0;
		            PartF1.HasVaryingFCDays = 0;
		            PartF1.HasDailyFCTime = 0;
		            PartF1.HasWeekOffDef = 0;
		            ResponseF2 = objLibController.GenerateLib150VendCode(PartF1, out RawToken2, out TokenByte);

		        }

		    }
		}
		else
		{
		    // No split: one token with all sections, encoded from F1, the same object as PartF1.
		    ResponseF1 = objLibController.GenerateLib150VendCode(F1, out RawToken1, out TokenByte);
		}
        tariffResponse[0] = ResponseF1;
        tariffResponse[1] = ResponseF2;
        RawToken[0] = RawToken1;
	    RawToken[1] = RawToken2;
        Rawdata = RawToken;
        return tariffResponse;
   


        }


        /// <summary>
        /// Generates Non-Vend Token for Meter Class C v1.50.
        /// </summary>
        /// <param name="G1">Control object sent in for generating Non-Vend tokens corresponding to Tariff G</param>
        /// <returns>Array of Tariff G TokenResponses</returns>
        public static TokenResponse[] ProcessGRequest(Lib150TariffGCodeRequest G1, out string[] Rawdata)
        {
            // Same two-slot pattern as ProcessFRequest, with at most one split: first everything
            // except vend, then vend alone.
            string[] RawToken = new string[2];
            TokenResponse[] tariffResponse = new TokenResponse[2];
            Lib150TokenGenerationController objLibController = new Lib150TokenGenerationController();
            Lib150TariffGCodeRequest PartG1 = new Lib150TariffGCodeRequest();
            string RawToken1 = "";
            string RawToken2 = "";
            byte[] TokenByte = null;

            TokenResponse ResponseG1 = new TokenResponse();
            TokenResponse ResponseG2 = new TokenResponse();
            BigInteger TariffG = new BigInteger();

            TariffG = 0;
            // n1 to n4 are the bit widths of the vend, energy-charge, FCDC and rebate sections,
            // computed as in the Tariff G encoding; only the sizes are used.
            int n1 = 0;
            int n2 = 0;
            int n3 = 0;
            int n4 = 0;
            
                        // PartG1 is the caller's G1 object, so the flag changes and the TxnNo and
                        // GroupNo increases below are visible to the caller.
                        PartG1 = G1;

            if (Convert.ToBoolean(PartG1.HasVend))
            {
                TariffG |= ((BigInteger)(byte)PartG1.VendTypeV) << n1;
                n1 += 1;
                TariffG |= ((BigInteger)PartG1.Amount) << n1;
                n1 += 14;
                TariffG |= ((BigInteger)(byte)PartG1.Resolution) << n1;
                n1 += 3;

            }
            int ECbitSize;

            if (Convert.ToBoolean(PartG1.HasEnergyChargeGS))
            {
                ECbitSize = PartG1.mEnergyChargeGS.ECSupportedBitText;
                TariffG |= ((BigInteger)(byte)PartG1.mEnergyChargeGS.mEngyChGSResolution) << n2;
                n2 += 3;
                TariffG |= ((BigInteger)(byte)PartG1.mEnergyChargeGS.ECSlabCount) << n2;
                n2 += 4;
                TariffG |= ((BigInteger)(byte)PartG1.mEnergyChargeGS.ECSupportedBitSize) << n2;
                n2 += 2;

                for (int i = 0; i < Convert.ToUInt16((ECGSSlabCount)((int)PartG1.mEnergyChargeGS.ECSlabCount + 1)); i++)
                {
                    TariffG |= ((BigInteger)PartG1.mEnergyChargeGS.ECSlabValues[i]) << n2;
                    n2 += ECbitSize;
                }


            }
            int FCDCbitSize;
            if (Convert.ToBoolean(PartG1.HasFCDCGovtSub))
            {
                FCDCbitSize = PartG1.mFixedChargeGS.FCDCSupportedBitText;
                TariffG |= ((BigInteger)(byte)(PartG1.mFixedChargeGS.FCDCGovtSubsidyType)) << n3;
                n3 += 3;
                TariffG |= ((BigInteger)PartG1.mFixedChargeGS.FCDCSlabCount) << n3;
                n3 += 3;
                TariffG |= ((BigInteger)(byte)PartG1.mFixedChargeGS.FCDCSupportedBitSize) << n3;
                n3 += 2;

                for (int i = 0; i < (PartG1.mFixedChargeGS.FCDCSlabCount + 1); i++)
                {
                    TariffG |= ((BigInteger)(ushort)PartG1.mFixedChargeGS.FCDCSlabValue[i]) << n3;
                    n3 += FCDCbitSize;
                }

            }

            if (Convert.ToBoolean(PartG1.HasRebateOnGS))
            {

                TariffG |= ((BigInteger)(byte)(PartG1.mRebateOnGS.GSRebateECType)) << n4;
                n4 += 2;
                TariffG |= ((BigInteger)(double)PartG1.mRebateOnGS.GSRebateValue) << n4;
                n4 += 14;

            }




            byte Vendvalue = 0;
            // Example: vend 18 bits and other sections totalling 190 give 44 + 18 + 190 + 9 = 261,
            // above 248, so vend moves to its own second token.
            if ((44 + n1 + n2 + n3 + n4 + 9) > 248)
            {
                if (Convert.ToBoolean(PartG1.HasVend))
                {
                    Vendvalue = 1;
                }
                // Clearing HasVend also drops ActivationMonth from the first token, because Tariff
                // G writes it only with vend.
                PartG1.HasVend = 0;

                ResponseG1 = objLibController.GenerateLib150VendCode(PartG1, out RawToken1, out TokenByte);

                if (ResponseG1.Result == ResultCode.Success)
                {
                    
                    // The second token keeps only vend and its activation month; every other
                    // section flag is cleared.
                    PartG1.TxnNo = PartG1.TxnNo + 1;
                    PartG1.GroupNo = PartG1.GroupNo + 1;
                    PartG1.HasVend = Vendvalue;
                    PartG1.HasEnergyChargeGS = 0;
                    PartG1.HasFCDCGovtSub = 0;
                    PartG1.HasRebateOnGS = 0;
                    ResponseG2 = objLibController.GenerateLib150VendCode(PartG1, out RawToken2, out TokenByte);

                }
                
            }
            else
            {
                // No split: G1 is encoded as given.
                ResponseG1 = objLibController.GenerateLib150VendCode(G1, out RawToken1, out TokenByte);
            }
            tariffResponse[0] = ResponseG1;
            tariffResponse[1] = ResponseG2;
            RawToken[0] = RawToken1;
            RawToken[1] = RawToken2;
            Rawdata = RawToken;
            return tariffResponse;
        }


        /// <summary>
        /// Generates Non-Vend Token for Meter Class C v1.50.
        /// </summary>
        /// <param name="E1">Control object sent in for generating Non-Vend tokens corresponding to Tariff E</param>
        /// <returns>Array of Tariff E TokenResponses</returns>
        public static TokenResponse[] ProcessERequest(Lib150TariffECodeRequest E1, out string[] Rawdata)
        {
            // The same two-token pattern for Tariff E: the first token drops vend, and the second
            // carries vend alone.
            string[] RawToken = new string[2];
            TokenResponse[] tariffResponse = new TokenResponse[2];
            Lib150TokenGenerationController objLibController = new Lib150TokenGenerationController();
            Lib150TariffECodeRequest PartE1 = new Lib150TariffECodeRequest();
            string RawToken1 = "";
            string RawToken2 = "";
            byte[] TokenByte = null;

            TokenResponse ResponseE1 = new TokenResponse();
            TokenResponse ResponseE2 = new TokenResponse();
            BigInteger TariffE = new BigInteger();

            TariffE = 0;
            // n1 to n4 are the bit widths of the vend, ED, urban-cess and water-cess sections,
            // estimated the way Lib150ProcessRequest encodes them; only the sizes matter.
            int n1 = 0;
            int n2 = 0;
            int n3 = 0;
            int n4 = 0;

            // PartE1 is the caller's E1 object, so the flag changes and increases below are
            // visible to the caller.
            PartE1 = E1;

            if (Convert.ToBoolean(PartE1.HasVend))
            {
                TariffE |= ((BigInteger)(byte)PartE1.VendTypeV) << n1;
                n1 += 1;
                TariffE |= ((BigInteger)PartE1.Amount) << n1;
                n1 += 14;
                TariffE |= ((BigInteger)(byte)PartE1.Resolution) << n1;
                n1 += 3;

            }

            if (Convert.ToBoolean(PartE1.HasED))
            {
                int SlabbitSize = 0;
                int EDbitSize = 0;

                SlabbitSize = PartE1.mED.SlabBitText;
                EDbitSize = PartE1.mED.EDBitText;

                TariffE |= ((BigInteger)(byte)(PartE1.mED.mEDType)) << n2;
                n2 += 1;
                TariffE |= ((BigInteger)(byte)(PartE1.mED.mDiffEDSlabs)) << n2;
                n2 += 1;
                TariffE |= ((BigInteger)(byte)(PartE1.mED.SendData)) << n2;
                n2 += 1;
                TariffE |= ((BigInteger)(byte)(PartE1.mED.mOnlyEDPrices)) << n2;
                n2 += 1;
                TariffE |= ((BigInteger)PartE1.mED.ApplyonEnergyCharge) << n2;
                n2 += 1;
                TariffE |= ((BigInteger)PartE1.mED.ApplyonDemandCharge) << n2;
                n2 += 1;
                TariffE |= ((BigInteger)PartE1.mED.ApplyonMinimumCharge) << n2;
                n2 += 1;
                TariffE |= ((BigInteger)PartE1.mED.ApplyonFAC) << n2;
                n2 += 1;
                n2 = n2 + 4;

                TariffE |= ((BigInteger)(ushort)PartE1.mED.SlabCount) << n2;
                n2 += 3;

                if (PartE1.mED.mOnlyEDPrices == 0)
                {

                    TariffE |= ((BigInteger)(byte)PartE1.mED.SlabBitSize) << n2;
                    n2 += 2;

                    for (int i = 0; i < Convert.ToUInt16(PartE1.mED.SlabCount); i++)
                    {
                        TariffE |= ((BigInteger)(ushort)PartE1.mED.Slabs[i]) << n2;
                        n2 += SlabbitSize;
                    }

                }

                if (Convert.ToBoolean(PartE1.mED.SendData))
                {
                    for (int i = 0; i < Convert.ToUInt16(PartE1.mED.SlabCount); i++)
                    {
                        TariffE |= (BigInteger)PartE1.mED.Telescopic[i] << n2;
                        n2 += 1;
                    }
                    
                }

                TariffE |= ((BigInteger)(byte)PartE1.mED.EDBitSize) << n2;
                n2 += 2;

                for (int i = 0; i < Convert.ToUInt16((EDSlabCount)(byte)((byte)PartE1.mED.SlabCount + 1)); i++)
                {
                    TariffE |= ((BigInteger)PartE1.mED.EDValues[i]) << n2;
                    n2 += EDbitSize;

                }

            }

            if (Convert.ToBoolean(PartE1.HasUrbanCess))
            {

                int UrbanCessbitSize = PartE1.mUrbanCess.UrbanCessValueBitText;
                TariffE |= ((BigInteger)(byte)(PartE1.mUrbanCess.mUrbanCessType)) << n3;
                n3 += 1;
                TariffE |= ((BigInteger)PartE1.mUrbanCess.ConsumptionThresholdCheck) << n3;
                n3 += 1;
                TariffE |= ((BigInteger)(byte)PartE1.mUrbanCess.UrbanCessValueBitSize) << n3;
                n3 += 2;

                TariffE |= ((BigInteger)(double)PartE1.mUrbanCess.UrbanCessValue) << n3;
                n3 += UrbanCessbitSize;

                if (Convert.ToBoolean(PartE1.mUrbanCess.ConsumptionThresholdCheck))
                {
                    TariffE |= ((BigInteger)PartE1.mUrbanCess.ConsumptionThresholdValue) << n3;
                    n3 += 10;
                }
            }

            if (Convert.ToBoolean(PartE1.HasWaterConsrvtnCess))
            {

                int WCCessbitSize = PartE1.mWaterConsrvtnCess.WaterConsrvtnCessValueBitText;
                TariffE |= ((BigInteger)(byte)(PartE1.mWaterConsrvtnCess.mWaterCessType)) << n4;
                n4 += 1;
                TariffE |= ((BigInteger)PartE1.mWaterConsrvtnCess.ConsumptionThresholdCheck) << n4;
                n4 += 1;
                TariffE |= ((BigInteger)(byte)PartE1.mWaterConsrvtnCess.WaterConsrvtnCessValueBitSize) << n4;
                n4 += 2;

                TariffE |= ((BigInteger)(double)PartE1.mWaterConsrvtnCess.WaterConsrvtnCessValue) << n4;
                n4 += WCCessbitSize;

                if (Convert.ToBoolean(PartE1.mWaterConsrvtnCess.ConsumptionThresholdCheck))
                {
                    TariffE |= ((BigInteger)(ushort)PartE1.mWaterConsrvtnCess.ConsumptionThresholdValue) << n4;
                    n4 += 10;

                }

            }

            byte Vendvalue = 0;
            // The +9 is the activation month that Tariff E always writes. Example: vend 18 and
            // sections of 190 bits give 261, above 248, so two tokens are made.
            if ((44 + n1 + n2 + n3 + n4 + 9) > 248)
            {
                if (Convert.ToBoolean(PartE1.HasVend))
                {
                    Vendvalue = 1;
                }
                // The first Tariff E token still carries ActivationMonth, because that field does
                // not depend on HasVend.
                PartE1.HasVend = 0;

                ResponseE1 = objLibController.GenerateLib150VendCode(PartE1, out RawToken1, out TokenByte);

                if (ResponseE1.Result == ResultCode.Success)
                {
                    PartE1.TxnNo = PartE1.TxnNo + 1;
                    PartE1.GroupNo = PartE1.GroupNo + 1;
                    // The second token has only vend plus the activation month.
                    PartE1.HasVend = Vendvalue;
                    PartE1.HasED = 0;
                    PartE1.HasUrbanCess = 0;
                    PartE1.HasWaterConsrvtnCess = 0;
                    ResponseE2 = objLibController.GenerateLib150VendCode(PartE1, out RawToken2, out TokenByte);

                }
                
            }
            else
            {
                ResponseE1 = objLibController.GenerateLib150VendCode(E1, out RawToken1, out TokenByte);
            }



            tariffResponse[0] = ResponseE1;
            tariffResponse[1] = ResponseE2;
            RawToken[0] = RawToken1;
            RawToken[1] = RawToken2;
            Rawdata = RawToken;
            return tariffResponse;




        }

        /// <summary>
        /// Generates Non-Vend Token for Meter Class C v1.50.
        /// </summary>
        /// <param name="D1">Control object sent in for generating Non-Vend tokens corresponding to Tariff D1</param>
        /// <returns>Array of Tariff D1 TokenResponses</returns>
        public static TokenResponse[] ProcessD1Request(Lib150TariffD1CodeRequest D1, out string[] Rawdata)
        {
            // There are three result slots because the D1 split can produce up to three tokens.
            // Unused slots keep a fresh TokenResponse and an empty raw token.
            string[] RawToken = new string[3];
            TokenResponse[] tariffResponse = new TokenResponse[3];
            Lib150TokenGenerationController objLibController = new Lib150TokenGenerationController();
            Lib150TariffD1CodeRequest PartD0 = new Lib150TariffD1CodeRequest();
            Lib150TariffD1CodeRequest PartD1 = new Lib150TariffD1CodeRequest();
            string RawToken1 = "";
            string RawToken2 = "";
            string RawToken3 = "";
            byte[] TokenByte = null;
            
            TokenResponse ResponseD1 = new TokenResponse();
            TokenResponse ResponseD2 = new TokenResponse();
            TokenResponse ResponseD3 = new TokenResponse();
            BigInteger TariffD = new BigInteger();

            TariffD = 0;
            // n1 to n4 are the bit widths of the vend, slab, rate-price and minimum/fixed-charge
            // sections.
            int n1 = 0;
	        int n2 = 0;
	        int n3 = 0;
	        int n4 = 0;

	        
	        // PartD0 and PartD1 both refer to the caller's D1 object, so every flag change and
	        // increase below is made on the caller's request.
	        PartD0 = D1;
            PartD1 = D1;

            if (Convert.ToBoolean(PartD1.HasVend))
            {
                TariffD |= ((BigInteger)(byte)PartD1.VendTypeV) << n1;
                n1 += 1;
                TariffD |= ((BigInteger)PartD1.Amount) << n1;
                n1 += 14;
                TariffD |= ((BigInteger)(byte)PartD1.Resolution) << n1;
                n1 += 3;

            }

            if (Convert.ToBoolean(PartD1.HasSlab))
            {
                // The slab estimate is 4 + 2 + 2 + 1 header bits, plus SlabCount values of
                // BitSizeText bits, plus one bit per slab with the mask variant. Ten 8-bit slabs
                // give 89 bits.
                int SlabbitSize = PartD1.mSlabs.BitSizeText;

                TariffD |= ((BigInteger)(ushort)(int)PartD1.mSlabs.SlabCount) << n2;
                n2 += 4;
                TariffD |= ((BigInteger)(byte)(PartD1.mSlabs.mSlabResolution)) << n2;
                n2 += 2;
                TariffD |= ((BigInteger)(byte)PartD1.mSlabs.SlabBitSize) << n2;
                n2 += 2;
                TariffD |= ((BigInteger)(byte)PartD1.mSlabs.SlabTypeInToken) << n2;
                n2 += 1;

                for (int i = 0; i < Convert.ToUInt16(PartD1.mSlabs.SlabCount); i++)
                {
                    TariffD |= ((BigInteger)(ushort)PartD1.mSlabs.SlabValues[i]) << n2;
                    n2 += SlabbitSize;
                }
                if (PartD1.mSlabs.SlabTypeInToken == SlabTypeInToken.TelMaskBits_Present_In_Token)
                {
                    for (int i = 0; i < Convert.ToUInt16(PartD1.mSlabs.SlabCount); i++)
                    {
                        TariffD |= ((BigInteger)PartD1.mSlabs.TelescopicorNot[i]) << n2;
                        n2 += 1;
                    }

                }
            }

            if (Convert.ToBoolean(PartD1.HasRatePrice))
            {
                // The rate estimate is 9 header bits plus PriceCount + 1 prices; ten 10-bit prices
                // with PriceCount 9 give 109 bits.
                int RatePricebitSize = PartD1.mRatePrice.PriceBitText;
	            TariffD |= ((BigInteger)PartD1.mRatePrice.PriceCount) << n3;
	            n3 += 4;
	            TariffD |= ((BigInteger)(byte)(PartD1.mRatePrice.PriceResolution)) << n3;
	            n3 += 3;
	            TariffD |= ((BigInteger)(byte)PartD1.mRatePrice.PriceBitSize) << n3;
	            n3 += 2;

                for (int i = 0; i < (PartD1.mRatePrice.PriceCount + 1); i++)
                {
                    TariffD |= ((BigInteger)PartD1.mRatePrice.Prices[i]) << n3;
                    n3 += RatePricebitSize;
                }

            }

            if (Convert.ToBoolean(PartD1.HasMinCHandFCH))
            {
                // The charge estimate grows with each optional part, in the same order and widths
                // as the encoder.
                int MinimumChargebitSize = PartD1.mMinimumCharge.MinimumChargeBitText;
	            TariffD |= ((BigInteger)PartD1.mMinimumCharge.IsMinCh) << n4;
	            n4 += 1;
	            TariffD |= ((BigInteger)PartD1.mMinimumCharge.IsFC) << n4;
	            n4 += 1;

	            if (Convert.ToBoolean(PartD1.mMinimumCharge.IsMinCh))
	            {
	                TariffD |= ((BigInteger)(byte)PartD1.mMinimumCharge.MinimumChargeType) << n4;
	                n4 += 2;
	                TariffD |= ((BigInteger)(byte)PartD1.mMinimumCharge.MinimumChargeBitSize) << n4;
	                n4 += 2;
	                TariffD |= ((BigInteger)(byte)(PartD1.mMinimumCharge.MinimumChargeFormula)) << n4;
	                n4 += 3;
	                TariffD |= ((BigInteger)(ushort)PartD1.mMinimumCharge.MinimumChargeValue) << n4;
	                n4 += MinimumChargebitSize;

	            }

	            if (Convert.ToBoolean(PartD1.mMinimumCharge.IsFC))
	            {

	                int FixedChargebitSize = PartD1.mMinimumCharge.mFixedCharge.FixedChargeBitText;
	                TariffD |= ((BigInteger)PartD1.mMinimumCharge.mFixedCharge.FCPriceCount) << n4;
	                n4 += 4;
	                TariffD |= ((BigInteger)(byte)(PartD1.mMinimumCharge.mFixedCharge.FixedChargeResolution)) << n4;
	                n4 += 3;
	                TariffD |= ((BigInteger)(byte)PartD1.mMinimumCharge.mFixedCharge.FixedChargeBitSize) << n4;
	                n4 += 2;
	                TariffD |= ((BigInteger)(byte)(PartD1.mMinimumCharge.mFixedCharge.FixedChargeType)) << n4;
	                n4 += 3;
	                TariffD |= ((BigInteger)PartD1.mMinimumCharge.mFixedCharge.IsTelescopic) << n4;
	                n4 += 1;

	                if (Convert.ToBoolean(PartD1.mMinimumCharge.mFixedCharge.IsTelescopic))
	                {
	                    for (uint i = 0;i< PartD1.mMinimumCharge.mFixedCharge.FCPriceCount;i++)
	                    {
	                        TariffD |= ((BigInteger)PartD1.mMinimumCharge.mFixedCharge.TelescopicorNot[i]) << n4;
	                        n4 += 1;
	                    }

	                }

	                for (uint i = 0; i < (PartD1.mMinimumCharge.mFixedCharge.FCPriceCount+1); i++)
	                {
	                    TariffD |= ((BigInteger)PartD1.mMinimumCharge.mFixedCharge.FCPrice[i]) << n4;
	                    n4 += FixedChargebitSize;
	                }

	            }
	                

            }

            byte Vendvalue = 0;
            byte SlabTxnvalue = 0;
            byte MinCHValue = 0;
            byte RatePricevalue = 0;
            // This total includes the 44-bit header and the 9-bit activation month; above 248 bits
            // the request is split.
            if ((44 + n1 + n2 + n3 + n4 + 9) > 248)
		    {
		        // This test leaves out both vend and the activation month. It asks whether the
		        // three non-vend sections fit together in one token.
		        if ((44 + n2 + n3 + n4) > 248)
		        {
					// First choice: slab and rate prices together in the first token, vend and
					// charges in the second. Example: slab 89, rates 109 and charges 60 give 44 +
					// 89 + 109 + 60 = 302, above 248, while 44 + 89 + 109 = 242 is below 248, so
					// this branch is taken.
					if ((((44 + n2 + n3) < 248) && (n2 > 0) && (n3 > 0)))
                    {
		                if (Convert.ToBoolean(PartD0.HasVend))
		                {
		                    Vendvalue = 1;
		                }
                        if (Convert.ToBoolean(PartD0.HasMinCHandFCH))
                        {
                            MinCHValue = 1;
                        }
                        PartD0.HasVend = 0;
						PartD0.HasMinCHandFCH = 0;

						ResponseD1 = objLibController.GenerateLib150VendCode(PartD0, out RawToken1, out TokenByte);

						if (ResponseD1.Result == ResultCode.Success)
						{

							// The second token restores vend and the charge section from the saved
							// values and clears slab and rate.
							PartD0.TxnNo = PartD0.TxnNo + 1;
							PartD0.GroupNo = PartD0.GroupNo + 1;
							PartD0.HasVend = Vendvalue;
							PartD0.HasSlab = 0;
							PartD0.HasMinCHandFCH = MinCHValue;
							PartD0.HasRatePrice = 0;
							ResponseD2 = objLibController.GenerateLib150VendCode(PartD0, out RawToken2, out TokenByte);

						}
                        
		            }
					else if ((((44 + n2 + n4) < 248) && (n2 > 0) && (n4 > 0)))
					{
						// Second choice: slab with charges first, then vend with rate prices.
						if (Convert.ToBoolean(PartD0.HasVend))
						{
							Vendvalue = 1;
						}
                        if (Convert.ToBoolean(PartD0.HasRatePrice))
                        {
                            RatePricevalue = 1;
                        }
                        PartD0.HasVend = 0;
						PartD0.HasRatePrice = 0;

						ResponseD1 = objLibController.GenerateLib150VendCode(PartD0, out RawToken1, out TokenByte);

						if (ResponseD1.Result == ResultCode.Success)
						{

							PartD0.TxnNo = PartD0.TxnNo + 1;
							PartD0.GroupNo = PartD0.GroupNo + 1;
							PartD0.HasVend = Vendvalue;
							PartD0.HasSlab = 0;
							PartD0.HasMinCHandFCH = 0;
							PartD0.HasRatePrice = RatePricevalue;
							ResponseD2 = objLibController.GenerateLib150VendCode(PartD0, out RawToken2, out TokenByte);

						}

					}
					else if ((((44 + n3 + n4) < 248) && (n3 > 0) && (n4 > 0)))
					{
						// Third choice: rate prices and charges fit together. If slabs exist, they
						// go alone in the first token, and the other two follow with vend.
						if (Convert.ToBoolean(PartD0.HasVend))
						{
							Vendvalue = 1;
						}
                        if (Convert.ToBoolean(PartD0.HasSlab))
                        {
                            SlabTxnvalue = 1;
                        }
                        if (SlabTxnvalue == 1)
						{
							PartD0.HasVend = 0;
							PartD0.HasSlab = SlabTxnvalue;
							PartD0.HasMinCHandFCH = 0;
							PartD0.HasRatePrice = 0;


							ResponseD1 = objLibController.GenerateLib150VendCode(PartD0, out RawToken1, out TokenByte);

							if (ResponseD1.Result == ResultCode.Success)
							{

								PartD0.TxnNo = PartD0.TxnNo + 1;
								PartD0.GroupNo = PartD0.GroupNo + 1;
								PartD0.HasVend = Vendvalue;
								PartD0.HasSlab = 0;
								// Both flags are set to 1 directly. Reaching this branch required
								// n3 > 0 and n4 > 0, so both sections were present.
								PartD0.HasMinCHandFCH = 1;
								PartD0.HasRatePrice = 1;
								ResponseD2 = objLibController.GenerateLib150VendCode(PartD0, out RawToken2, out TokenByte);

							}
						}
						else
						{
							// Without slabs, the first token keeps rate prices and charges and
							// drops vend. The second carries vend only, since SlabTxnvalue is 0.
							PartD0.HasVend = 0;
							PartD0.HasSlab = 0;

							ResponseD1 = objLibController.GenerateLib150VendCode(PartD0, out RawToken1, out TokenByte);

							if (ResponseD1.Result == ResultCode.Success)
							{

								PartD0.TxnNo = PartD0.TxnNo + 1;
								PartD0.GroupNo = PartD0.GroupNo + 1;
								PartD0.HasVend = Vendvalue;
								PartD0.HasSlab = SlabTxnvalue;
								PartD0.HasMinCHandFCH = 0;
								PartD0.HasRatePrice = 0;
								ResponseD2 = objLibController.GenerateLib150VendCode(PartD0, out RawToken2, out TokenByte);
							}
						}
						
					}
					else
					{
						// No pair fits, so the sections are spread over up to three tokens: slab
						// first, then rate prices, then vend with the charges.
						if (Convert.ToBoolean(PartD0.HasVend))
						{
							Vendvalue = 1;
						}
                        if (Convert.ToBoolean(PartD0.HasSlab))
                        {
                            SlabTxnvalue = 1;
                        }
                        if (Convert.ToBoolean(PartD0.HasRatePrice))
                        {
                            RatePricevalue = 1;
                        }
                        if (Convert.ToBoolean(PartD0.HasMinCHandFCH))
                        {
                            MinCHValue = 1;
                        }
                        // The first token keeps only the slab section, since HasSlab is left as it
                        // was.
                        PartD0.HasVend = 0;
						PartD0.HasRatePrice = 0;
						PartD0.HasMinCHandFCH = 0;

						ResponseD1 = objLibController.GenerateLib150VendCode(PartD0, out RawToken1, out TokenByte);
                        // When rate prices exist, they get the second token alone and
                        // RatePricevalue is reset. Otherwise the second token carries vend and
                        // charges, and MinCHValue is reset so no third token follows.
                        if (ResponseD1.Result == ResultCode.Success && RatePricevalue == 1)
                        {
                            PartD0.TxnNo = PartD0.TxnNo + 1;
                            PartD0.GroupNo = PartD0.GroupNo + 1;
                            PartD0.HasVend = 0;
                            PartD0.HasSlab = 0;
                            PartD0.HasRatePrice = RatePricevalue;
                            PartD0.HasMinCHandFCH = 0;
                            ResponseD2 = objLibController.GenerateLib150VendCode(PartD0, out RawToken2, out TokenByte);
                            RatePricevalue = 0;
                        }
                        else
                        {
                            // This path is also taken when the first token failed, because the
                            // test above combines success with RatePricevalue.
                            PartD0.TxnNo = PartD0.TxnNo + 1;
                            PartD0.GroupNo = PartD0.GroupNo + 1;
                            PartD0.HasVend = Vendvalue;
                            PartD0.HasSlab = 0;
                            PartD0.HasRatePrice = 0;
                            PartD0.HasMinCHandFCH = MinCHValue;
                            ResponseD2 = objLibController.GenerateLib150VendCode(PartD0, out RawToken2, out TokenByte);
                            MinCHValue = 0;
                        }

						// A third token with vend and charges is made only after the rate-price
						// token succeeded and charges were present.
						if (ResponseD2.Result == ResultCode.Success && MinCHValue == 1)
						{

							PartD0.TxnNo = PartD0.TxnNo + 1;
							PartD0.GroupNo = PartD0.GroupNo + 1;
							PartD0.HasVend = Vendvalue;
							PartD0.HasSlab = 0;
							PartD0.HasRatePrice = 0;
                            PartD0.HasMinCHandFCH = MinCHValue;
                            ResponseD3 = objLibController.GenerateLib150VendCode(PartD0, out RawToken3, out TokenByte);

						}

					}
						
		        }
		        else
		        {

                    // All three non-vend sections fit together, so the first token carries them
                    // and the second carries vend alone.
                    if (Convert.ToBoolean(PartD0.HasVend))
                    {
                        Vendvalue = 1;
                    }
		            PartD0.HasVend = 0;
		            ResponseD1 = objLibController.GenerateLib150VendCode(PartD0, out RawToken1, out TokenByte);

		            if (ResponseD1.Result == ResultCode.Success)
		            {
						PartD0.TxnNo = PartD0.TxnNo + 1;
						PartD0.GroupNo = PartD0.GroupNo + 1;
						PartD0.HasVend = Vendvalue;
						PartD0.HasSlab = 0;
						PartD0.HasRatePrice = 0;
						PartD0.HasMinCHandFCH = 0;
                        ResponseD2 = objLibController.GenerateLib150VendCode(PartD0, out RawToken2, out TokenByte);
		                
		            }
					
		            
		        }
		    }
		    else
		    {
		        // No split: the whole request goes into one token.
		        ResponseD1 = objLibController.GenerateLib150VendCode(PartD1, out RawToken1, out TokenByte);
		    }

		    tariffResponse[0] = ResponseD1;
		    tariffResponse[1] = ResponseD2;
            tariffResponse[2] = ResponseD3;
            RawToken[0] = RawToken1;
		    RawToken[1] = RawToken2;
            RawToken[2] = RawToken3;
		    Rawdata = RawToken;
		    return tariffResponse;


        }
        ///<summary>
        ///This function is used to Generate Authenticator
        ///</summary>
        public static ulong GenerateAuthenticator(uint txnNo, uint aad, ulong[] Messages, bool IsFourbyteblock, uint Fourbytes, byte[] authKey, int NoOftoken)
        {
            // Builds the input for the keyed function: txnNo and aad as 4 little-endian bytes
            // each, then 8 bytes per block, then the 4-byte tail when present. Two blocks and a
            // tail make 28 bytes.
            byte[] input = null;
            if (!IsFourbyteblock)
            {
                input = new byte[8 + (8 * (NoOftoken))];
            }
            else
            {
                input = new byte[8 + (8 * (NoOftoken)) + 4];
            }
             
            input.WriteUInt32_LE(0, txnNo);
            input.WriteUInt32_LE(4, aad);
           
            int messageOffset = 8;
          
          
            byte i;

            for (i = 0; i < NoOftoken; i++)
            {
            // Blocks and tail are written with WriteUInt64 and WriteUInt32 rather than the _LE
            // variants used for the first two words, so their byte order follows those helpers.
            input.WriteUInt64(ref messageOffset, Messages[i]);
            }
            if (IsFourbyteblock)
            {

                input.WriteUInt32(ref messageOffset, Fourbytes);
            }

            int off = 0;
            
        
            // Only the first three bytes of AuthCmacNative.Auth's result are kept. Five zero bytes
            // pad them to eight so they can be read as a ulong, which Lib150ProcessRequest ORs
            // into the slot at bit 15.
            return (AuthCmacNative.Auth(authKey, input).ReadArray(0, 3).Append(new byte[5]).ReadUInt64(ref off));
        }
        /// <summary>
        /// Reverses Lib150ProcessRequest's digit printing and encryption. Each 20-digit group is
        /// checked against its chained Verhoeff digit and stripped of the 5e18 offset. The groups
        /// are then laid out as little-endian blocks with an optional 28-bit tail and decrypted
        /// with AesFfx. If any check digit fails, the zero-filled buffer of the expected length is
        /// returned at once.
        /// </summary>
        public static byte[] PerformDecryption(Lib150TokenRequest aRequest,string Token)
        {
            // A missing or empty key is replaced by a new 16-byte array, which is also stored on
            // the request.
            if (aRequest.Lib150EncKey == null || aRequest.Lib150EncKey.Length == 0)
            {
                aRequest.Lib150EncKey = new byte[16];
            }
            ulong[] Tokens = null;
            int x = 0;//Value for selecting the substring 20 digits
            // Digit1 + 1 is the 19 block digits of a group. DigitR is the index of the group's
            // check digit, 19 for the first group.
            int Digit1 = 18;
            int DigitR = 19;
            byte[] Message = new byte[0];
            bool IsFourByte = false;
            
            uint FourByteBlock = 0;
            uint FourByteBlock1 = 0;
            string Digit1Nineteenth = null;
            uint Digitthchecksum = 0;
            uint Tokens4Byte = 0;
            ulong Token1 = 0;
            // Each full block is 20 characters; any shorter remainder is taken as the 10-character
            // tail. A 50-character token is two blocks plus a tail.
            int NoOfTokens = (Token.Length) / 20;
            int size = 8 * NoOfTokens;

            if (Token.Length % 20 != 0)
            {
                IsFourByte = true;
                NoOfTokens = NoOfTokens + 1;
                Tokens = new ulong[NoOfTokens];

            }
            else
            {
                IsFourByte = false;
                Tokens = new ulong[NoOfTokens];

            }
            if (IsFourByte == true)
            {
                Message = new byte[size + 4];
            }
            else
            {
                Message = new byte[size];
            }
            byte[] arrBuffer = new byte[Message.Length];
            
            for (int i = 0; i < NoOfTokens; i++)
            {
                                
                if (i == (NoOfTokens - 1))
                {
                    if (IsFourByte == true)
                    {
                        // The tail's check digit sits 9 characters after its start. It covers the
                        // previous group's check digit followed by the tail's 9 digits.
                        Tokens4Byte = Convert.ToUInt32(Token.Substring(DigitR, 1));
                        Digit1Nineteenth = Token.Substring(DigitR - 10, 1);
                        Digitthchecksum = Verhoeff.GenerateVerhoeff(Digit1Nineteenth + Token.Substring(x, 9));
                        if (Tokens4Byte == Digitthchecksum)
                        {
                            Tokens[i] = Convert.ToUInt64(Token.Substring(x, 9));
                        }
                        else
                        {
                            // Returns the zero-filled Message as soon as a check digit does not
                            // match.
                            return Message;
                        }
                    }
                    else
                    {


                        // DigitR gains 10 here and 10 more at the end of each pass, so for every
                        // group after the first it equals x + 19. The character 20 before it is
                        // the previous group's check digit.
                        if (x > 0)
                        {
                            DigitR = DigitR + 10;
                            Digit1Nineteenth = Token.Substring(DigitR - 20, 1);
                        }
                        Tokens4Byte = Convert.ToUInt32(Token.Substring(DigitR, 1));

                        if (Digit1Nineteenth == null)
                        {
                            // A lone block has no predecessor, so its check digit covers only its
                            // own 19 digits.
                            Digitthchecksum = Verhoeff.GenerateVerhoeff(Token.Substring(x, Digit1 + 1));
                        }
                        else
                        {
                            Digitthchecksum = Verhoeff.GenerateVerhoeff(Digit1Nineteenth + Token.Substring(x, Digit1 + 1));
                        }

                        if (Tokens4Byte == Digitthchecksum)
                        {
                            // When there is no tail, the last full block carries no offset and is
                            // used as parsed.
                            Tokens[i] = Convert.ToUInt64(Token.Substring(x, Digit1 + 1));
                        }
                        else
                        {
                            return Message;
                        }
                    }
                }
                else
                {
                    if (x > 0)
                    {
                        DigitR = DigitR + 10;
                        Digit1Nineteenth = Token.Substring(DigitR - 20, 1);
                    }
                    Tokens4Byte = Convert.ToUInt32(Token.Substring(DigitR, 1));

                    if (Digit1Nineteenth == null)
                    {
                        // The check is recomputed from the parsed number's string. This matches
                        // the printed digits because a block with the offset starts with 5 or more
                        // and so has no leading zeros.
                        Token1 = Convert.ToUInt64(Token.Substring(x, Digit1 + 1));
                        Digitthchecksum = Verhoeff.GenerateVerhoeff(Token1.ToString());
                    }
                    else
                    {
                        Token1 = Convert.ToUInt64(Token.Substring(x, Digit1 + 1));
                        Digitthchecksum = Verhoeff.GenerateVerhoeff(Digit1Nineteenth + Token1);
                    }

                    if (Tokens4Byte == Digitthchecksum)
                    {
                        // Subtracting 5 from the first digit and joining the other 18 back on
                        // undoes the 5e18 offset: 7123… becomes 2123….
                        Tokens[i] = Convert.ToUInt64(Token.Substring(x, 1));
                        Tokens[i] = Tokens[i] - 5;
                        Tokens[i] = Convert.ToUInt64(Tokens[i].ToString() + Token.Substring(x + 1, Digit1).ToString());
                    }
                    else
                    {
                        return Message;
                    }

                }
                // Moves x to the next 20-character group.
                x = x + 20;
                DigitR = DigitR + 10;
            }

            for (int i = 0; i < NoOfTokens; i++)
            {
                // The tail is written as 4 bytes at offset size and the blocks as 8 bytes each,
                // matching the encoder's buffer.
                if (IsFourByte && i == (NoOfTokens - 1))
                    Message.WriteUInt32_LE(size, (uint)Tokens[i]);
                else
                    Message.WriteUInt64_LE((8 * i), Tokens[i]);
            }

            // The ciphertext is copied before decryption overwrites Message, because every block
            // after the first is XORed with the previous ciphertext block.
            Array.Copy(Message, arrBuffer, Message.Length);

            #region Decryption
            int nDecIndex = 0;
            ulong nDataBlock = 0;
            ulong nDataBlockxor = 0;
            int nDecIndexabd = -8;
            // The loop covers only the 8-byte blocks; the tail is decrypted after it.
            for (int i = 0; i < (Message.Length)/8; i++)
            {

                if (nDecIndex == 0)
                {
                    ulong nText = Message.ReadUInt64_LE(nDecIndex);
                    nDataBlock = AesFfx.Decrypt(nText, aRequest.Lib150EncKey); 
                    Message.WriteUInt64_LE(nDecIndex, nDataBlock);
                }
                else
                {
                    ulong nText = Message.ReadUInt64_LE(nDecIndex);
                    nDataBlock = AesFfx.Decrypt(nText, aRequest.Lib150EncKey);
                    // Decrypting and then XORing with the previous ciphertext block undoes the
                    // chained encryption step.
                    nDataBlockxor = (nDataBlock) ^ (arrBuffer.ReadUInt64_LE(nDecIndexabd));
                    Message.WriteUInt64_LE(nDecIndex, nDataBlockxor);
                }

                nDecIndex += 8;
                nDecIndexabd += 8;
            }
            if (IsFourByte == true)
            {
                // The tail is decrypted, XORed with the low 32 bits of the last ciphertext block
                // and cut to 28 bits, mirroring the encoder.
                uint rrText = Message.ReadUInt32_LE(size);
                FourByteBlock = AesFfx.Decrypt4Bytes(rrText, aRequest.Lib150EncKey);
                FourByteBlock1 = (FourByteBlock) ^ (arrBuffer.ReadUInt32_LE(8 * ((Token.Length / 20) - 1)));
                FourByteBlock1 = FourByteBlock1 & 0xFFFFFFF;
                Message.WriteUInt32_LE(size, FourByteBlock1);
            }
            #endregion Decryption

            // Message now holds the plain blocks in the same layout as the buffer behind RawToken,
            // including the authenticator, which is not checked here.
            return Message;
            
        }

        

    }
    
}
