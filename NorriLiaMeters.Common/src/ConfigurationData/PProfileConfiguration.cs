/*
 * Converts load profile type definitions to and from byte blocks in two layouts. In the standard
 * layout, written by Pack and read by Unpack, each type is a 16-bit profile type, interval,
 * parameter count and parameter codes. The diagnostic layout from PackWithDiagnostic adds a
 * leading type count and, per type, a type and size header, with non-standard types in 32-bit
 * fields. UnpackDiagnostic reads one such 32-bit body and pairs it with an existing standard
 * definition. Every method returns how far it moved the offset.
 */
using System;
using System.Collections.Generic;
using Spark.Extensions;
using NorriLia.Interpretation.ZSep;

namespace NorriLiaMeters.Common.ConfigurationData
{
    /// <summary>
    /// <para>Profile Configuration</para>
    /// <para>Contains details of Profile Types of Load Profile</para>
    /// </summary>
    public class PProfileConfiguration
    {
        /// <summary>
        /// Position matters: Unpack fills a single entry, and UnpackDiagnostic places the standard
        /// definition at index 0 and the diagnostic one at index 1.
        /// </summary>
        public ProfileTypeDefinition[] ProfileTypes { get; set; }
        /// <summary>
        /// Pack into byte buffer
        /// </summary>
        /// <param name="buffer">byte buffer</param>
        /// <param name="offset">starting offset</param>
        /// <param name="profileConfig">load profile configuration</param>
        /// <returns>packed bytes</returns>
        public static int Pack(byte[] buffer, int offset, PProfileConfiguration profileConfig)
        {
            // check for data validity of input params
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }

            // check for validity of input params
            if (profileConfig == null)
            {
                throw new ArgumentNullException("aInformation");
            }

            // A null or empty ProfileTypes array, or any null entry, throws ArgumentException. All
            // checks finish before the first write, so a rejected configuration leaves the buffer
            // untouched.
            if (profileConfig == null
                    || profileConfig.ProfileTypes == null
                    || profileConfig.ProfileTypes.Length == 0)
            {
                throw new ArgumentException(string.Format("Invalid input Argument : {0}", "profileConfig"));
            }

            for (int k = 0; k < profileConfig.ProfileTypes.Length; k++)
            {
                if (profileConfig.ProfileTypes[k] == null)
                {
                    throw new ArgumentException(string.Format("Invalid input Argument : {0}", "profileConfig"));
                }
            }

            // Each type takes 6 + 2 × ParameterCount bytes; a type with 4 parameters takes 14.
            int lstartIndex = offset;

            for (int k = 0; k < profileConfig.ProfileTypes.Length; k++)
            {
                // ProfileType
                BufferUtils.WriteUInt16(buffer, ref offset, (UInt16)profileConfig.ProfileTypes[k].ProfileType);

                // ProfileInterval
                BufferUtils.WriteUInt16(buffer, ref offset, (UInt16)profileConfig.ProfileTypes[k].IntervalPeriod);

                // Count of profile configuration
                BufferUtils.WriteUInt16(buffer, ref offset, (UInt16)profileConfig.ProfileTypes[k].ParameterCount);

                // The loop runs to ParameterCount, not to the length of ParameterCodes.
                // ParameterCodes must therefore hold at least that many entries, or an exception
                // stops the pack part way.
                for (int iLoop = 0; iLoop < profileConfig.ProfileTypes[k].ParameterCount; iLoop++)
                {
                    BufferUtils.WriteUInt16(buffer, ref offset, (UInt16)profileConfig.ProfileTypes[k].ParameterCodes[iLoop]);
                }
            }

            return (offset - lstartIndex);

        }
        /// <summary>
        /// Pack into byte buffer With Meter Diagnostic Profile
        /// </summary>
        /// <param name="buffer">byte buffer</param>
        /// <param name="offset">starting offset</param>
        /// <param name="profileConfig">load profile configuration</param>
        /// <returns>packed bytes</returns>
        public static int PackWithDiagnostic(byte[] buffer, int offset, PProfileConfiguration profileConfig)
        {
            // check for data validity of input params
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }

            // check for validity of input params
            if (profileConfig == null)
            {
                throw new ArgumentNullException("aInformation");
            }

            if (profileConfig == null
                    || profileConfig.ProfileTypes == null
                    || profileConfig.ProfileTypes.Length == 0)
            {
                throw new ArgumentException(string.Format("Invalid input Argument : {0}", "profileConfig"));
            }

            for (int k = 0; k < profileConfig.ProfileTypes.Length; k++)
            {
                if (profileConfig.ProfileTypes[k] == null)
                {
                    throw new ArgumentException(string.Format("Invalid input Argument : {0}", "profileConfig"));
                }
            }

            // Output begins with the number of types as a 16-bit value, then for each type its
            // type code, its body size and the body.
            int lstartIndex = offset;
            //count of data type
            BufferUtils.WriteUInt16(buffer, ref offset, (UInt16)profileConfig.ProfileTypes.Length);
            for (int k = 0; k < profileConfig.ProfileTypes.Length; k++)
            {
                
                // Size of profcol configuration
                int lsize = 3;
                // Body size is three header fields plus one per parameter, times the field width.
                // A Standard type with 4 parameters gives (3 + 4) × 2 = 14 bytes; any other type
                // gives (3 + 4) × 4 = 28.
                lsize = lsize + profileConfig.ProfileTypes[k].ParameterCount;
                lsize = (profileConfig.ProfileTypes[k].ProfileType == ZbProfileType.Standard) ? lsize * 2 : lsize * 4;
                BufferUtils.WriteUInt16(buffer, ref offset, (UInt16)profileConfig.ProfileTypes[k].ProfileType);
                BufferUtils.WriteUInt16(buffer, ref offset, (UInt16)lsize);

                // Standard types keep the 16-bit body that Pack writes, so the type code appears
                // twice: once in the header and once in the body.
                if (profileConfig.ProfileTypes[k].ProfileType == ZbProfileType.Standard)
                {
                    // ProfileType
                    BufferUtils.WriteUInt16(buffer, ref offset, (UInt16)profileConfig.ProfileTypes[k].ProfileType);

                    // ProfileInterval
                    BufferUtils.WriteUInt16(buffer, ref offset, (UInt16)profileConfig.ProfileTypes[k].IntervalPeriod);

                    // Count of profile configuration
                    BufferUtils.WriteUInt16(buffer, ref offset, (UInt16)profileConfig.ProfileTypes[k].ParameterCount);
                    for (int iLoop = 0; iLoop < profileConfig.ProfileTypes[k].ParameterCount; iLoop++)
                    {
                        BufferUtils.WriteUInt16(buffer, ref offset, (UInt16)profileConfig.ProfileTypes[k].ParameterCodes[iLoop]);
                    }
                }
                else
                {                    
                    // ProfileType
                    BufferUtils.WriteUInt32(buffer, ref offset, (UInt32)profileConfig.ProfileTypes[k].ProfileType);

                    // ProfileInterval
                    BufferUtils.WriteUInt32(buffer, ref offset, (UInt32)profileConfig.ProfileTypes[k].IntervalPeriod);

                    // Count of profile configuration
                    BufferUtils.WriteUInt32(buffer, ref offset, (UInt32)profileConfig.ProfileTypes[k].ParameterCount);

                    for (int iLoop = 0; iLoop < profileConfig.ProfileTypes[k].ParameterCount; iLoop++)
                    {
                        // Codes are narrowed to 16 bits before being widened into the 32-bit
                        // field, so the upper half of each word is zero.
                        BufferUtils.WriteUInt32(buffer, ref offset, (UInt16)profileConfig.ProfileTypes[k].ParameterCodes[iLoop]);
                    }
                }
            }
            // Total is 2 plus, for each type, 4 plus the body size; one Standard type with 4
            // parameters gives 2 + 4 + 14 = 20.
            return (offset - lstartIndex);

        }
        /// <summary>
        /// UnPack from byte buffer
        /// </summary>
        /// <param name="buffer">byte buffer</param>
        /// <param name="offset">starting offset</param>
        /// <param name="profileConfig">Standard load profile configuration</param>
        /// <returns>packed bytes</returns>
        public static int Unpack(byte[] buffer, int offset, out PProfileConfiguration profileConfig)
        {

            // check for data validity of input params
            if (!ZsepUtils.IsValidArray(buffer, offset, buffer.Length))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }

            // Reads exactly one type in the Pack layout, with no leading count or size header, so
            // offset must point at its 16-bit profile type.
            int lstartIndex = offset;

            profileConfig = new PProfileConfiguration();

            profileConfig.ProfileTypes =  new ProfileTypeDefinition[1];

            // loop
            for (int k = 0; k < profileConfig.ProfileTypes.Length; k++)
            {
                // Type, interval and count are each cut to the low byte of their 16-bit field. A
                // stored count of 0x0105 therefore reads as 5, and only 5 codes are consumed.
                ProfileTypeDefinition profileConfiguration = new ProfileTypeDefinition();
                // ProfileType
                profileConfiguration.ProfileType = (ZbProfileType)(byte)BufferUtils.ReadUInt16(buffer, ref offset);

                // ProfileInterval
                profileConfiguration.IntervalPeriod = (ZbProfileIntervalPeriod)(byte)BufferUtils.ReadUInt16(buffer, ref offset);

                // Count of profile configuration
                profileConfiguration.ParameterCount = (Byte)BufferUtils.ReadUInt16(buffer, ref offset);

                profileConfiguration.ParameterCodes = new ZbParameterCode[profileConfiguration.ParameterCount];
                for (int iLoop = 0; iLoop < profileConfiguration.ParameterCount; iLoop++)
                {
                    profileConfiguration.ParameterCodes[iLoop] = (ZbParameterCode)BufferUtils.ReadUInt16(buffer, ref offset);
                }

                profileConfig.ProfileTypes[k] = profileConfiguration;
            }


            // Returns 6 + 2 × count, the same size Pack writes for one type.
            return (offset - lstartIndex);

        }

        /// <summary>
        /// UnPack Meter Diagnostic Profile from byte buffer
        /// </summary>
        /// <param name="buffer">byte buffer</param>
        /// <param name="offset">starting offset</param>
        /// <param name="profileConfig">load profile configuration</param>
        /// <param name="StandardProfile">Standard load profile configuration</param>
        /// <returns>packed bytes</returns>
        public static int UnpackDiagnostic(byte[] buffer, int offset, out PProfileConfiguration profileConfig, PProfileConfiguration StandardProfile)
        {
            // check for data validity of input params
            if (!ZsepUtils.IsValidArray(buffer, offset, buffer.Length))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }

            // Index 0 is reserved for the standard definition and index 1 for the one read here;
            // without a StandardProfile, index 0 stays null.
            int lstartIndex = offset;
            ProfileTypeDefinition[] ProfileTypes = new ProfileTypeDefinition[2];
            // With a StandardProfile, that same object is returned, so its ProfileTypes array is
            // replaced and the caller's standard configuration also gains the diagnostic entry.
            // Its ProfileTypes must hold at least one element.
            if (StandardProfile != null)
            {
                profileConfig = StandardProfile;
                ProfileTypes[0] = StandardProfile.ProfileTypes[0];
            }
            else
            {
                profileConfig = new PProfileConfiguration();
            }

                  
            // Reads a 32-bit type, interval and count, then count 32-bit codes, as
            // PackWithDiagnostic writes for a non-standard body. No count or size header is read
            // here, so offset must point at the body.
            ProfileTypeDefinition profileConfiguration = new ProfileTypeDefinition();
            profileConfiguration.ProfileType = (ZbProfileType)(byte)BufferUtils.ReadUInt32(buffer, ref offset);
            profileConfiguration.IntervalPeriod = (ZbProfileIntervalPeriod)(byte)BufferUtils.ReadUInt32(buffer, ref offset);
            // Each field is cut to its low byte, and each code to its low 16 bits, so a count
            // field of 0x00000103 yields 3 codes.
            profileConfiguration.ParameterCount = (Byte)BufferUtils.ReadUInt32(buffer, ref offset);
            profileConfiguration.ParameterCodes = new ZbParameterCode[profileConfiguration.ParameterCount];
            for (int iLoop = 0; iLoop < profileConfiguration.ParameterCount; iLoop++)
            {
                profileConfiguration.ParameterCodes[iLoop] = (ZbParameterCode)(UInt16)BufferUtils.ReadUInt32(buffer, ref offset);
            }
            ProfileTypes[1] = profileConfiguration;
            // A fresh array receives the two references, so the result does not share the local
            // array.
            profileConfig.ProfileTypes = new ProfileTypeDefinition[ProfileTypes.Length];
            ProfileTypes.CopyTo(profileConfig.ProfileTypes,0);
           

            // Returns 12 + 4 × count; with 3 codes that is 24.
            return (offset - lstartIndex);
        }
    }
    
   
}
