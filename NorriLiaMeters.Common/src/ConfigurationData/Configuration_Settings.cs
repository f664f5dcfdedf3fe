/*
 * Holds configuration records and converts them to and from byte buffers. Most Pack methods write
 * at a start offset and return the bytes written, and most Unpack methods read from an offset and
 * return the bytes consumed, so callers can chain sections by adding the counts. The
 * featureConfigBitmask conversions are the exception: they return a four-byte array or the filled
 * object. Low-level reads and writes go through BufferUtils, and the display and event encoders
 * check the buffer with ZsepUtils before touching it. Display-code unpacking shares one static
 * list between DiplayCodeUnpack and AddtoList, and it names each entry through a DataFilter
 * lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriLia.Interpretation;
using Spark.Extensions;
using System.Data.SqlClient;
using System.Data;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.DataOperation;

namespace NorriLiaMeters.Common.ConfigurationData
{
    /// <summary>
    /// Its static Pack and UnPack move only a 32-bit value that the caller supplies, and they
    /// neither read nor set the boost properties. The nested featureConfigBitmask has its own
    /// one-byte encoding. BoostnDiversityConfiguration below declares the same members and encodes
    /// identically, but a change to one class does not affect the other.
    /// </summary>
    public class BoostConfigurationnSwitchStatusAtPDD
    {
        /// <summary>
        /// Single data object holding all properties
        /// </summary>
        public uint boostcount { get; set; }

        public uint boostduration { get; set; }

        public uint diversityperiod { get; set; }

        /// <summary>
        /// Stays null until a caller assigns it, because nothing in this class creates it.
        /// </summary>
        public featureConfigBitmask featurecfgbitmask { get; set; }
        /// <summary>
        /// Do not change type!
        /// </summary>
        public enum DiversityType : short
        {
            /// <summary>
            /// Random maps to bit 3 (value 8) of the bitmask byte, and Fixed is the absence of that
            /// bit.
            /// </summary>
            Fixed = 0,
            Random
        }
        /// <summary>
        /// Do not change type!
        /// </summary>
        public enum NumberOfElement : short
        {
            /// <summary>
            /// Element1 is 1, so a new featureConfigBitmask holds element 0. That matches none of
            /// these names, and Pack sets none of the three element bits for it.
            /// </summary>
            Element1 = 1,
            Element2,
            Element3
        }

        /// <summary>
        /// Bit layout of byte 0: 1 = Element1, 2 = Element2, 4 = Element3, 8 = Random diversity, 16
        /// = diversity on E1, 32 = main switch open, 64 = aux switch open. Bit 7 is never set.
        /// </summary>
        public class featureConfigBitmask
        {
            // bitmask structure for element, type of diversity, diversity on E1, MainSwitch and Aux switch

            public NumberOfElement element { get; set; }

            public DiversityType diversitytype { get; set; }

            public bool isDiversityonE1 { get; set; }

            public bool isMainSwitchOpen { get; set; }

            public bool isAuxSwitchOpen { get; set; }

            public static byte[] Pack(featureConfigBitmask featureconfig)
            {
                // Four bytes are returned, but only byte 0 is filled and bytes 1 to 3 stay zero.
                // Each flag adds a distinct power of two to a byte that starts at zero, so the
                // additions never carry and act as OR.
                byte[] abitmask = new byte[4];

                // element holds a single value, so at most one of these three branches adds.
                // Example: Element2 and Random with the main switch open and the rest false gives
                // 2 + 8 + 32 = 42 (0x2A).
                if (featureconfig.element == NumberOfElement.Element1)
                {
                    abitmask[0] = (byte)(abitmask[0] + 1);
                }
                if (featureconfig.element == NumberOfElement.Element2)
                {
                    abitmask[0] = (byte)(abitmask[0] + 2);
                }
                if (featureconfig.element == NumberOfElement.Element3)
                {
                    abitmask[0] = (byte)(abitmask[0] + 4);
                }
                if (featureconfig.diversitytype == DiversityType.Random)
                {
                    abitmask[0] = (byte)(abitmask[0] + 8);
                }
                if (featureconfig.isDiversityonE1 == true)
                {
                    abitmask[0] = (byte)(abitmask[0] + 16);
                }
                if (featureconfig.isMainSwitchOpen == true)
                {
                    abitmask[0] = (byte)(abitmask[0] + 32);
                }
                if (featureconfig.isAuxSwitchOpen == true)
                {
                    abitmask[0] = (byte)(abitmask[0] + 64);
                }

                return abitmask;
            }

            /// <summary>
            /// Reads only aBuffer[0] and writes the decoded values into the featureconfig instance
            /// passed in. It returns that same instance, so featureconfig must not be null.
            /// </summary>
            public static featureConfigBitmask UnPack(byte[] aBuffer, featureConfigBitmask featureconfig)
            {
                byte item = aBuffer[0];

                // Element checks run in rising bit order, so when several element bits are set the
                // highest wins (0x06 gives Element3). With none set, element keeps whatever value
                // the passed object already had.
                if ((item & 1) == 1)
                {
                    featureconfig.element = NumberOfElement.Element1;
                }
                if ((item & 2) == 2)
                {
                    featureconfig.element = NumberOfElement.Element2;
                }
                if ((item & 4) == 4)
                {
                    featureconfig.element = NumberOfElement.Element3;
                }
                // Unlike element, each remaining field is assigned on both branches and so always
                // reflects the byte. Example: 0x2A yields Element2, Random, no diversity on E1,
                // main switch open and aux switch closed.
                if ((item & 8) == 8)
                {
                    featureconfig.diversitytype = DiversityType.Random;
                }
                else
                {
                    featureconfig.diversitytype = DiversityType.Fixed;
                }
                if ((item & 16) == 16)
                {
                    featureconfig.isDiversityonE1 = true;
                }
                else
                {
                    featureconfig.isDiversityonE1 = false;
                }
                if ((item & 32) == 32)
                {
                    featureconfig.isMainSwitchOpen = true;
                }
                else
                {
                    featureconfig.isMainSwitchOpen = false;
                }
                if ((item & 64) == 64)
                {
                    featureconfig.isAuxSwitchOpen = true;
                }
                else
                {
                    featureconfig.isAuxSwitchOpen = false;
                }

                return featureconfig;
            }
        }

        /// <summary>
        /// Writes the given uint through BufferUtils.WriteUInt32 at startindex and returns 4. The
        /// byte order is whatever that helper uses.
        /// </summary>
        public static int Pack(byte[] buff, int startindex, uint var_bcount_bduration_dperiod)
        {
            int index = startindex;

            BufferUtils.WriteUInt32(buff, index, var_bcount_bduration_dperiod);
            index += 4;

            return (index - startindex);
        }

        /// <summary>
        /// Mirror of Pack: reads the four bytes at startindex into the out value and returns 4.
        /// </summary>
        public static int UnPack(byte[] buff, int startindex, out uint var_bcount_bduration_dperiod)
        {

            var_bcount_bduration_dperiod = 0;
            int index = startindex;

            var_bcount_bduration_dperiod = BufferUtils.ReadUInt32(buff, index);
            index += 4;

            return (index - startindex);
        }
    }

    /// <summary>
    /// Carries the same members, bit values and encodings as BoostConfigurationnSwitchStatusAtPDD,
    /// so the comments there apply here too.
    /// </summary>
    public class BoostnDiversityConfiguration
    {
        /// <summary>
        /// Single data object holding all properties
        /// </summary>
        public uint boostcount { get; set; }

        public uint boostduration { get; set; }

        public uint diversityperiod { get; set; }

        public featureConfigBitmask featurecfgbitmask { get; set; }
        /// <summary>
        /// Do not change type!
        /// </summary>
        public enum DiversityType : short
        {
            Fixed = 0,
            Random
        }
        /// <summary>
        /// Do not change type!
        /// </summary>
        public enum NumberOfElement : short
        {
            Element1 = 1,
            Element2,
            Element3
        }

        public class featureConfigBitmask
        {
            // bitmask structure for element, type of diversity, diversity on E1, MainSwitch and Aux switch

            public NumberOfElement element { get; set; }

            public DiversityType diversitytype { get; set; }

            public bool isDiversityonE1 { get; set; }

            public bool isMainSwitchOpen { get; set; }

            public bool isAuxSwitchOpen { get; set; }

            /// <summary>
            /// Same bit values as the other featureConfigBitmask.Pack: 1, 2 or 4 for the element, 8
            /// for Random, 16 for diversity on E1, 32 for main switch open and 64 for aux switch
            /// open, all in byte 0 of a four-byte array.
            /// </summary>
            public static byte[] Pack(featureConfigBitmask featureconfig)
            {
                byte[] abitmask = new byte[4];

                if (featureconfig.element == NumberOfElement.Element1)
                {
                    abitmask[0] = (byte)(abitmask[0] + 1);
                }
                if (featureconfig.element == NumberOfElement.Element2)
                {
                    abitmask[0] = (byte)(abitmask[0] + 2);
                }
                if (featureconfig.element == NumberOfElement.Element3)
                {
                    abitmask[0] = (byte)(abitmask[0] + 4);
                }
                if (featureconfig.diversitytype == DiversityType.Random)
                {
                    abitmask[0] = (byte)(abitmask[0] + 8);
                }
                if (featureconfig.isDiversityonE1 == true)
                {
                    abitmask[0] = (byte)(abitmask[0] + 16);
                }
                if (featureconfig.isMainSwitchOpen == true)
                {
                    abitmask[0] = (byte)(abitmask[0] + 32);
                }
                if (featureconfig.isAuxSwitchOpen == true)
                {
                    abitmask[0] = (byte)(abitmask[0] + 64);
                }

                return abitmask;
            }

            /// <summary>
            /// As in the other UnPack, the highest set element bit wins. If no element bit is set,
            /// element is left as it was on the passed object.
            /// </summary>
            public static featureConfigBitmask UnPack(byte[] aBuffer, featureConfigBitmask featureconfig)
            {
                byte item = aBuffer[0];

                if ((item & 1) == 1)
                {
                    featureconfig.element = NumberOfElement.Element1;
                }
                if ((item & 2) == 2)
                {
                    featureconfig.element = NumberOfElement.Element2;
                }
                if ((item & 4) == 4)
                {
                    featureconfig.element = NumberOfElement.Element3;
                }
                if ((item & 8) == 8)
                {
                    featureconfig.diversitytype = DiversityType.Random;
                }
                else
                {
                    featureconfig.diversitytype = DiversityType.Fixed;
                }
                if ((item & 16) == 16)
                {
                    featureconfig.isDiversityonE1 = true;
                }
                else
                {
                    featureconfig.isDiversityonE1 = false;
                }
                if ((item & 32) == 32)
                {
                    featureconfig.isMainSwitchOpen = true;
                }
                else
                {
                    featureconfig.isMainSwitchOpen = false;
                }
                if ((item & 64) == 64)
                {
                    featureconfig.isAuxSwitchOpen = true;
                }
                else
                {
                    featureconfig.isAuxSwitchOpen = false;
                }

                return featureconfig;
            }
        }

        /// <summary>
        /// Writes the caller's uint as four bytes and returns 4. It does not read boostcount,
        /// boostduration or diversityperiod.
        /// </summary>
        public static int Pack(byte[] buff, int startindex, uint var_bcount_bduration_dperiod)
        {
            int index = startindex;

            BufferUtils.WriteUInt32(buff, index, var_bcount_bduration_dperiod);
            index += 4;

            return (index - startindex);
        }

        /// <summary>
        /// Reads back the four bytes that Pack writes and returns 4.
        /// </summary>
        public static int UnPack(byte[] buff, int startindex, out uint var_bcount_bduration_dperiod)
        {

            var_bcount_bduration_dperiod = 0;
            int index = startindex;

            var_bcount_bduration_dperiod = BufferUtils.ReadUInt32(buff, index);
            index += 4;

            return (index - startindex);
        }
    }

    /// <summary>
    /// Wraps a switch-1 configuration and adds count and duration values for switch 2. Its static
    /// Pack and UnPack handle one caller-supplied 32-bit value, just like those of the nested type,
    /// and read no properties.
    /// </summary>
    public class BoostnDiversityMultiSwitchConfig
    {
        public BoostnDiversityConfiguration aBoostnDiversitySwitch1 { get; set; }

        public uint boostcountSwitch2 { get; set; }

        public uint boostdurationSwitch2 { get; set; }


        public BoostnDiversityMultiSwitchConfig()
        {
            // Because switch 1 is created here, aBoostnDiversitySwitch1 is non-null after
            // construction. Its featurecfgbitmask is still null.
            aBoostnDiversitySwitch1 = new BoostnDiversityConfiguration();
        }
        public static int Pack(byte[] buff, int startindex, uint var_bcount_bduration_dperiod)
        {
            int index = startindex;

            BufferUtils.WriteUInt32(buff, index, var_bcount_bduration_dperiod);
            index += 4;

            return (index - startindex);
        }

        public static int UnPack(byte[] buff, int startindex, out uint var_bcount_bduration_dperiod)
        {

            var_bcount_bduration_dperiod = 0;
            int index = startindex;

            var_bcount_bduration_dperiod = BufferUtils.ReadUInt32(buff, index);
            index += 4;

            return (index - startindex);
        }
    }

    public class Cfg_SectionInformation
    {
    }

    /// <summary>
    /// Encodes an array of display code entries as a tagged block and decodes it back. Decoding
    /// collects entries in the static lst and copies them into a new instance at the end.
    /// </summary>
    public class ConfigDisplaySettings
    {
        /// <summary>
        /// Static, so it is shared by every call and every instance. DiplayCodeUnpack replaces it
        /// with a fresh list before decoding and AddtoList appends to the current one, so after a
        /// call it holds the entries of the last unpack.
        /// </summary>
        static List<GBSMMasterData.DisplayConfigParameters> lst = new List<GBSMMasterData.DisplayConfigParameters>();
        public GBSMMasterData.DisplayConfigParameters[] DisplayConfigParameter { get; set; }


        /// <summary>
        /// An empty array is written as three 0xFF bytes. Otherwise the block is a header of 0xAA
        /// 0x01 0x00, a one-byte entry count, then Displaycode and DisplayIdentifier as 16-bit
        /// values for each entry. The result is 3 when empty, else 4 + 4 * count; two entries give
        /// 12 bytes.
        /// </summary>
        public static int DiplayCodePack(byte[] buffer, int offset, ConfigDisplaySettings displayConfig)
        {
            // check valid buffer starting address and valid offset
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }

            int initial_offset = offset;

            // check single header property null assignment
            if (displayConfig == null)
            {
                // The buffer is validated before the configuration, so when both are bad the
                // buffer error is the one thrown.
                throw new ArgumentNullException("aConfiguration");
            }
            if (displayConfig.DisplayConfigParameter == null)
            {

                throw new ArgumentException(string.Format("Invalid input Argument : {0}", "aConfiguration"));
            }

            GBSMMasterData.DisplayConfigParameters[] DisplaycodeArray = displayConfig.DisplayConfigParameter.ToArray();

            if (DisplaycodeArray.Length == 0)
            {
                buffer[offset++] = 0xFF;
                buffer[offset++] = 0xFF;
                buffer[offset++] = 0xFF;
            }
            else
            {
                buffer[offset++] = 0xAA;
                buffer[offset++] = 0x01;
                buffer[offset++] = 0x00;
                // The count is a single byte, so it can record 0 to 255 entries.
                buffer[offset++] = (byte)DisplaycodeArray.Length;
                for (int i = 0; i < DisplaycodeArray.Length; i++)
                {
                    // Displaycode is written before DisplayIdentifier, and AddtoList reads them
                    // back in the same order.
                    BufferUtils.WriteUInt16(buffer, ref offset, DisplaycodeArray[i].Displaycode);
                    BufferUtils.WriteUInt16(buffer, ref offset, DisplaycodeArray[i].DisplayIdentifier);

                }
            }

            return (offset - initial_offset);
        }

        /// <summary>
        /// A first byte of 0xFF yields an empty list after consuming the three bytes Pack writes;
        /// any other first byte than 0xAA yields an empty list after consuming one byte; with 0xAA
        /// the two following bytes are skipped unread before the count.
        /// </summary>
        public static int DiplayCodeUnpack(byte[] buffer, int offset, out ConfigDisplaySettings displayConfig)
        {
            // check valid buffer starting address and valid offset
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }

            int initial_offset = offset;
            // init single header object
            displayConfig = null;

            lst = new List<GBSMMasterData.DisplayConfigParameters>();
            // The first byte is consumed here whatever its value, which is how an unknown tag ends
            // with exactly one byte consumed.
            if (buffer[offset++] == 0xAA)
            {
                // Moves to the count byte, passing over the 0x01 0x00 header bytes without
                // checking them.
                offset = initial_offset + 3;

                int aLength = buffer[offset++];

                if (aLength > 0)
                {

                    for (int i = 0; i < aLength; i++)
                    {
                        {
                            // Every decoded entry is tagged as Page0 whatever the buffer holds,
                            // and each call advances the offset by one four-byte entry. Example:
                            // AA 01 00 02 followed by eight entry bytes returns 12.
                            offset = AddtoList(PageType.Page0, buffer, offset);
                        }
                    }
                }
            }
            else if (buffer[initial_offset] == 0xFF)
            {
                // Jumps past the three 0xFF bytes Pack writes for an empty list.
                offset = initial_offset + 3;
            }

            // A new instance is built whatever the tag byte held, so a normal return never leaves
            // displayConfig null.
            displayConfig = new ConfigDisplaySettings();
            displayConfig.DisplayConfigParameter = lst.ToArray();
            // continue reading other properties (nothing)
            return (offset - initial_offset);
        }

        /// <summary>
        /// Reads one four-byte entry at offset into a new DisplayConfigParameters, appends it to
        /// the static lst and returns the offset just past it. It relies on DiplayCodeUnpack having
        /// reset lst first.
        /// </summary>
        private static int AddtoList(PageType Pageid, byte[] buffer, int offset)
        {
            GBSMMasterData.DisplayConfigParameters newitem = new GBSMMasterData.DisplayConfigParameters();
            // With Page0 this gives PageId "0" and PageNo "Page 0".
            newitem.PageId = ((ushort)Pageid).ToString();
            newitem.PageNo = "Page " + (ushort)Pageid;



            newitem.Displaycode = BufferUtils.ReadUInt16(buffer, ref offset);

            newitem.DisplayIdentifier = BufferUtils.ReadUInt16(buffer, ref offset);
            // The code is formatted as uppercase hex before the lookup; for example 0x1A becomes
            // "1A", and GetDisplayName turns that into "001A".
            newitem.Displayname = GetDisplayName(newitem.Displaycode.ToString("X"));

            lst.Add(newitem);

            return offset;
        }

        /// <summary>
        /// Pads the hex code to four digits and asks a new DataFilter for its name. A ushort from
        /// AddtoList is at most four hex digits, so no longer key reaches the lookup.
        /// </summary>
        private static string GetDisplayName(string displaycode)
        {
            DataFilter aDataFilterObj = new DataFilter();
            if (displaycode.Length < 4)
            {
                displaycode = displaycode.PadLeft(4, '0');
            }

            return aDataFilterObj.GetDisplayConfigName(displaycode);
        }

        /// <summary>
        /// Values are cast to ushort to build the page strings. None is declared first but holds 4,
        /// so the order of the names does not follow their values.
        /// </summary>
        public enum PageType : short
        {
            None = 4,
            Page0 = 0,
            Page1 = 1,
            Page2 = 2,
            Page3 = 3,

        }
    }

    public class DisplayResolutionConfiguration
    {
        /// <summary>
        /// Single data object holding all properties
        /// </summary>
        public byte DispRes { get; set; }

        /// <summary>
        /// Pack the Display Resolution configuration data structure into a buffer
        /// </summary>
        /// <param name="buff">Target buffer for packing</param>
        /// <param name="startindex">Starting index for packing</param>
        /// <param name="config">Display Resolution configuration containing values to be packed</param>
        /// <returns>The number of bytes packed into the buffer</returns>
        public static int Pack(byte[] buff, int startindex, DisplayResolutionConfiguration config)
        {
            int index = startindex;


            // Uses the WriteUInt8 overload without ref, so index is advanced here by hand and the
            // result is always 1.
            BufferUtils.WriteUInt8(buff, index, config.DispRes);
            index++;

            return (index - startindex);
        }

        /// <summary>
        /// Unpack the Display Resolution configuration data structure from a buffer
        /// </summary>
        /// <param name="buff">Target buffer in to unpack</param>
        /// <param name="startindex">Starting index for unpacking</param>
        /// <param name="MetroLedConfig">Display Resolution configuration containing values to be unpacked</param>
        /// <returns>The number of bytes unpacked from the buffer</returns>
        public static int Unpack(byte[] buff, int startindex, out DisplayResolutionConfiguration MetroLedConfig)
        {
            int index = startindex;
            MetroLedConfig = new DisplayResolutionConfiguration();

            // Reads the byte directly rather than through BufferUtils. The index is never
            // advanced, hence the + 1 in the returned count.
            MetroLedConfig.DispRes = buff[index];

            return (index + 1 - startindex);
        }
    }

    /// <summary>
    /// Packs per-event flags into four bitmaps (HAN notify, WAN notify, logging, supply disconnect)
    /// with one bit per event code. Unpacking gives one EventDefinition per ZbEventCode name.
    /// </summary>
    public class EvtConfigurationMultiElement
    {
        public EventDefinition[] Events { get; set; }

        public static int Pack(byte[] buffer, int offset, EvtConfigurationMultiElement eventConfig)
        {
            // check valid buffer starting address and valid offset
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }

            int initial_offset = offset;

            // check single header property null assignment
            if (eventConfig == null)
            {
                throw new ArgumentNullException("aConfiguration");
            }
            if (eventConfig.Events == null)
            {

                throw new ArgumentException(string.Format("Invalid input Argument : {0}", "aConfiguration"));
            }
            // get hold of the input sorted (from low EventId to high EventId)
            EventDefinition[] sortedEvents = eventConfig.Events.OrderBy(o => (byte)o.EventCode).ToArray();
            // buffers that have informations about events start from Event_ID=0 
            // and continues with next event ID values
            byte[] EventHANBit = new byte[64];
            // Each bitmap is 64 bytes and covers event codes 0 to 511. A code of 512 or more
            // indexes past the end and throws IndexOutOfRangeException.
            byte[] EventWANBit = new byte[64];
            byte[] EventLoggingBit = new byte[64];
            byte[] EventSwitchbit = new byte[64];

            int quotient = 0;
            int remainder = 0;

            for (int i = 0; i < sortedEvents.Length; i++)
            {
                // Event code c goes to byte c / 8, bit c % 8; for example, code 19 gives quotient
                // 2 and remainder 3, so byte 2 gains 0x08. Bits are ORed, so neither the sort
                // order nor repeated codes change the result beyond adding flags.
                quotient = Math.DivRem((int)sortedEvents[i].EventCode, 8, out remainder);

                //set status of hanbit
                if (sortedEvents[i].NotifyHan == true)
                {
                    EventHANBit[quotient] = (byte)(EventHANBit[quotient] | (byte)(1 << remainder));
                }

                //set status of wanbit
                if (sortedEvents[i].NotifyWan == true)
                {
                    EventWANBit[quotient] = (byte)(EventWANBit[quotient] | (byte)(1 << remainder)); // make bit true
                }

                //set status of event logging bit
                if (sortedEvents[i].LogEvent == true)
                {
                    EventLoggingBit[quotient] = (byte)(EventLoggingBit[quotient] | (byte)(1 << remainder)); // make bit true
                }

                //set status of switch operation bit
                if (sortedEvents[i].DisconnectSupply == true)
                {
                    EventSwitchbit[quotient] = (byte)(EventSwitchbit[quotient] | (byte)(1 << remainder)); // make bit true
                }
            }

            // Each bitmap is preceded by its length byte, which is always 64 here, giving 4 * (1 +
            // 64) = 260 bytes in all.
            buffer[offset++] = (byte)EventHANBit.Length;
            BufferUtils.WriteArray(buffer, ref offset, EventHANBit);

            buffer[offset++] = (byte)EventWANBit.Length;
            BufferUtils.WriteArray(buffer, ref offset, EventWANBit);

            buffer[offset++] = (byte)EventLoggingBit.Length;
            BufferUtils.WriteArray(buffer, ref offset, EventLoggingBit);

            buffer[offset++] = (byte)EventSwitchbit.Length;
            BufferUtils.WriteArray(buffer, ref offset, EventSwitchbit);

            // return the total number of bytes packed
            return (offset - initial_offset);
        }

        /// <summary>
        /// Reads the four length-prefixed bitmaps in the order Pack writes them. It then builds one
        /// EventDefinition for each index from 0 up to the number of ZbEventCode names and casts
        /// the index to the code, so the decoded codes run 0, 1, 2 and so on whatever values the
        /// enum declares.
        /// </summary>
        public static int Unpack(byte[] buffer, int offset, out EvtConfigurationMultiElement eventConfig)
        {
            // check valid buffer starting address and valid offset
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }

            // The start is recorded so the result also counts the four length bytes. In each
            // ReadArray call below, arguments are evaluated left to right: buffer[offset++]
            // consumes the length byte, and the by-ref offset already points past it when the
            // bitmap is read.
            int initial_offset = offset;
            // init single header object
            eventConfig = null;

            // remainder and quotient for calculation
            int remainder = 0;
            int quotient = 0;

            // read NotifyHan bitmask buffer length
            byte[] EventHANBit = BufferUtils.ReadArray(buffer, ref offset, (int)buffer[offset++]);
            // read NotifyWan bitmask buffer length
            byte[] EventWANBit = BufferUtils.ReadArray(buffer, ref offset, (int)buffer[offset++]);
            // read LogEvent bitmask buffer length
            byte[] EventLoggingBit = BufferUtils.ReadArray(buffer, ref offset, (int)buffer[offset++]);
            // read DisconnectSupply bitmask buffer length
            byte[] EventSwitchbit = BufferUtils.ReadArray(buffer, ref offset, (int)buffer[offset++]);

            //To get all ZbEventCodes count
            int aLength = Enum.GetNames(typeof(ZbEventCode)).Length;

            List<EventDefinition> lstEventDefinition = new List<EventDefinition>();
            for (int i = 0; i < aLength; i++)
            {
                EventDefinition eventDefinition = new EventDefinition();
                quotient = 0;
                remainder = 0;

                eventDefinition.EventCode = (ZbEventCode)i;

                //To get index of buffer value
                quotient = Math.DivRem(i, 8, out remainder);

                // A bitmap shorter than needed does not throw; it leaves the flags of higher codes
                // at whatever a new EventDefinition starts with.
                if (quotient < EventHANBit.Length)
                    eventDefinition.NotifyHan = ((EventHANBit[quotient] >> remainder) & 1) == 1;

                if (quotient < EventWANBit.Length)
                    eventDefinition.NotifyWan = ((EventWANBit[quotient] >> remainder) & 1) == 1;

                if (quotient < EventLoggingBit.Length)
                    eventDefinition.LogEvent = ((EventLoggingBit[quotient] >> remainder) & 1) == 1;

                if (quotient < EventSwitchbit.Length)
                    eventDefinition.DisconnectSupply = ((EventSwitchbit[quotient] >> remainder) & 1) == 1;

                lstEventDefinition.Add(eventDefinition);
            }

            // The result holds every enumerated code, not only those with a set bit. The method
            // returns the bytes consumed, which is 260 for Pack's output.
            eventConfig = new EvtConfigurationMultiElement();
            eventConfig.Events = lstEventDefinition.ToArray();

            // continue reading other properties (nothing)
            return (offset - initial_offset);
        }
    }

    /// <summary>
    /// A currency code plus two symbol characters, packed as four bytes.
    /// </summary>
    public class CurrencyConfiguration
    {
        public ZbCurrencyCode CCode { get; set; }

        public char highsymbol { get; set; }

        public char lowsymbol { get; set; }

        /// <summary>
        /// Pack the Currency configuration data structure into a buffer
        /// </summary>
        /// <param name="buff">Target buffer for packing</param>
        /// <param name="startindex">Starting index for packing</param>
        /// <param name="config">Currency configuration values to be packed</param>
        /// <returns>The number of bytes packed into the buffer</returns>
        public static int Pack(byte[] buff, int startindex, CurrencyConfiguration config)
        {
            int index = startindex;

            // Writes the code first through the _LE helper, then the high symbol, then the low
            // symbol, and Unpack reads them in the same order. Each char is cast to one byte, so
            // only symbols from 0 to 255 survive the round trip.
            BufferUtils.WriteUInt16_LE(buff, ref index, (ushort)config.CCode);
            BufferUtils.WriteUInt8(buff, ref index, (byte)config.highsymbol);
            BufferUtils.WriteUInt8(buff, ref index, (byte)config.lowsymbol);


            return (index - startindex);
        }

        /// <summary>
        /// Unpack the Currency configuration data structure from a buffer
        /// </summary>
        /// <param name="buff">Target buffer in to unpack</param>
        /// <param name="startindex">Starting index for unpacking</param>
        /// <param name="CurrencyConfiguration">Currency configuration containing values to be unpacked</param>
        /// <returns>The number of bytes unpacked from the buffer</returns>
        public static int Unpack(byte[] buff, int startindex, out CurrencyConfiguration CurrencyConfiguration)
        {
            int index = startindex;
            CurrencyConfiguration = new CurrencyConfiguration();

            CurrencyConfiguration.CCode = (ZbCurrencyCode)BufferUtils.ReadUInt16_LE(buff, ref index);

            CurrencyConfiguration.highsymbol = (char)BufferUtils.ReadUInt8(buff, ref index);
            CurrencyConfiguration.lowsymbol = (char)BufferUtils.ReadUInt8(buff, ref index);

            return (index - startindex);
        }
    }

    public class DefaultConfiguration
    {
        public byte[] defaultcfg { get; set; }
    }
}
