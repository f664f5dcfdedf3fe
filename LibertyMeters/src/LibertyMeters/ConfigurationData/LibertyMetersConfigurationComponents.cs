/*
 * Converts meter configuration records to and from fixed byte layouts in a buffer supplied by the
 * caller. Each record class pairs its properties with a static Pack that writes from startindex
 * and a static Unpack that builds a new instance through an out parameter. Both methods return the
 * final offset minus the starting offset. ABCCodeGeneration, Alarms and TestModeValidity take an
 * int flag: 0 selects big-endian and any other value selects little-endian. BillingDates,
 * DefaultTarIndex and DipSip always use big-endian. All methods are static and hold no state of
 * their own; each works only on the buffer and offset passed in.
 */
using System;
using System.Data.OleDb;
using LibertyMeters.DataOperation;
using LibertyMeters.ConfigurationData;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel.Tables;
using PdfSharpCore.Pdf.AcroForms;
using Spark.Extensions;

namespace LibertyMeters.ConfigurationData
{
    /// <summary>
    /// A two-field record that takes 4 bytes in the buffer: ABCParameter followed by BCSupport,
    /// each as a 16-bit value.
    /// </summary>
    public class ABCCodeGeneration
    {
        public ushort ABCParameter { get; set; }
        public ushort BCSupport { get; set; }


        /// <summary>
        /// Writes both fields through a local cursor that the BufferUtils writers advance by ref.
        /// The count returned is therefore how far that cursor moved, 4 for two 16-bit values. The
        /// caller's startindex is passed by value and is not advanced.
        /// </summary>
        public static int Pack(byte[] buff, int startindex, ABCCodeGeneration config, int IsLittleEndean)
        {
            int startindex1 = startindex;
            if (IsLittleEndean == 0)
            {
                BufferUtils.WriteUInt16_BE(buff, ref startindex1, config.ABCParameter);
                BufferUtils.WriteUInt16_BE(buff, ref startindex1, config.BCSupport);

            }
            else
            {
                BufferUtils.WriteUInt16_LE(buff, ref startindex1, config.ABCParameter);
                BufferUtils.WriteUInt16_LE(buff, ref startindex1, config.BCSupport);

            }
            return startindex1 - startindex;
        }
        /// <summary>
        /// Reads from fixed offsets and returns the 4 bytes read, so callers can step through the
        /// buffer.
        /// </summary>
        public static int Unpack(byte[] buff, int startindex, int IsLittleEndean, out ABCCodeGeneration config)
        {
            int startindex1 = startindex;


            config = new ABCCodeGeneration();

            // The flag must match the one Pack used for the same bytes. For example, a pair
            // written big-endian and read with a nonzero flag comes back with each value's bytes
            // swapped, so 0x0102 is read as 0x0201.
            if (IsLittleEndean == 0)
            {
                config.ABCParameter = BufferUtils.ReadUInt16_BE(buff, startindex1);
                config.BCSupport = BufferUtils.ReadUInt16_BE(buff, startindex1 + 2);

            }
            else
            {
                config.ABCParameter = BufferUtils.ReadUInt16_LE(buff, startindex1);

                config.BCSupport = BufferUtils.ReadUInt16_LE(buff, startindex1 + 2);

            }
            // The readers take absolute positions rather than a ref cursor, so the cursor is moved
            // once, by the fixed record size, after both reads.
            startindex1 += 4;
            return startindex1 - startindex;
        }
    }

    /// <summary>
    /// Three 16-bit fields in 6 bytes, in the order alarmsupport, alarmQuiteStartTime,
    /// alarmQuiteEndTime. The endianness flag works as it does for ABCCodeGeneration.
    /// </summary>
    public class Alarms
    {
        public ushort alarmsupport { get; set; }
        public ushort alarmQuiteStartTime { get; set; }
        public ushort alarmQuiteEndTime { get; set; }


        /// <summary>
        /// The write order here must match the offsets 0, 2 and 4 that Unpack reads from, or the
        /// fields come back swapped.
        /// </summary>
        public static int Pack(byte[] buff, int startindex, Alarms config, int IsLittleEndean)
        {
            int d = startindex;
            if (IsLittleEndean == 0)
            {
                BufferUtils.WriteUInt16_BE(buff, ref d, config.alarmsupport);


                BufferUtils.WriteUInt16_BE(buff, ref d, config.alarmQuiteStartTime);

                BufferUtils.WriteUInt16_BE(buff, ref d, config.alarmQuiteEndTime);


            }
            else
            {
                BufferUtils.WriteUInt16_LE(buff, ref d, config.alarmsupport);


                BufferUtils.WriteUInt16_LE(buff, ref d, config.alarmQuiteStartTime);

                BufferUtils.WriteUInt16_LE(buff, ref d, config.alarmQuiteEndTime);

            }
            return d - startindex;
        }
        /// <summary>
        /// As with ABCCodeGeneration.Unpack, this returns the 6 bytes read.
        /// </summary>
        public static int Unpack(byte[] buff, int startindex, int IsLittleEndean, out Alarms config)
        {
            int d = startindex;

            config = new Alarms();

            if (IsLittleEndean == 0)
            {
                config.alarmsupport = BufferUtils.ReadUInt16_BE(buff, d);

                config.alarmQuiteStartTime = BufferUtils.ReadUInt16_BE(buff, d + 2);

                config.alarmQuiteEndTime = BufferUtils.ReadUInt16_BE(buff, d + 4);

            }
            else
            {
                config.alarmsupport = BufferUtils.ReadUInt16_LE(buff, d);

                config.alarmQuiteStartTime = BufferUtils.ReadUInt16_LE(buff, d + 2);

                config.alarmQuiteEndTime = BufferUtils.ReadUInt16_LE(buff, d + 4);

            }

            d += 6;
            return d - startindex;
        }
    }

    /// <summary>
    /// Holds a selector index and two parallel arrays: entry j of BillDatearr pairs with entry j of
    /// BillTimearr to form one anchor billing date and time.
    /// </summary>
    public class BillingDates
    {
        public int MAXBILLDATE { get; set; }
        public byte[] SCRIPTNAME { get; set; }
        public int SELECTORINDEX { get; set; }
        public int SUPPORTOFYEAR { get; set; }

        public BillDate[] BillDatearr { get; set; }
        public BillTime[] BillTimearr { get; set; }

        /// <summary>
        /// Always big-endian. The layout is the byte 0x02, SCRIPTNAME through WriteArray,
        /// SELECTORINDEX as 16 bits, the fixed bytes 0x03, 5 and 4, and an entry count. After that
        /// come 9 bytes per entry: hour, minute, second, hundredths, a 16-bit year, month, day and
        /// a zero. The loop runs over BillDatearr.Length but also indexes BillTimearr, so the time
        /// array needs at least as many entries. For example, 2 dates with 1 time throws
        /// IndexOutOfRangeException at j = 1.
        /// </summary>
        public static int Pack(byte[] buff, int startindex, BillingDates config)
        {
            int i = startindex;

            buff[i++] = 0x02;

            BufferUtils.WriteArray(buff, ref i, config.SCRIPTNAME);

            // The int is cast to ushort, so only its low 16 bits are written; 65537 would go out
            // as 1.
            BufferUtils.WriteUInt16_BE(buff, ref i, (ushort)config.SELECTORINDEX);

            buff[i++] = 0x03;

            //selector
            buff[i++] = 5;

            buff[i++] = 4;

            // Convert.ToByte throws OverflowException above 255, so at most 255 entries can be
            // packed. The same limit applies to each hour, minute, second, hundredths, month and
            // day, even though those properties are ushort.
            buff[i++] = Convert.ToByte(config.BillDatearr.Length);

            if (config.BillDatearr.Length != 0)
            {
                for (int j = 0; j < config.BillDatearr.Length; j++)
                {
                    buff[i++] = Convert.ToByte(config.BillTimearr[j].Hour);
                    buff[i++] = Convert.ToByte(config.BillTimearr[j].Minute);
                    buff[i++] = Convert.ToByte(config.BillTimearr[j].Second);
                    buff[i++] = Convert.ToByte(config.BillTimearr[j].Sec100);

                    BufferUtils.WriteUInt16_BE(buff, ref i, config.BillDatearr[j].Year);
                    buff[i++] = Convert.ToByte(config.BillDatearr[j].Month);
                    buff[i++] = Convert.ToByte(config.BillDatearr[j].Day);
                    // Unpack skips this byte, so weekDayAfterDate is neither written here nor
                    // filled in on reading.
                    buff[i++] = 0; // Dow pack value is 0.

                }
            }
            return i - startindex;
        }

        /// <summary>
        /// Reads the layout Pack writes, but d is reset to 7, so positions are counted from the
        /// start of buff rather than from startindex. The selector sits at bytes 7–8, the count at
        /// byte 12 and the entries from byte 13. With startindex 0 and a count of 2, the loop ends
        /// at 13 + 2 × 9 = 31, and 31 is returned.
        /// </summary>
        public static int Unpack(byte[] buff, int startindex, out LibertyMeters.ConfigurationData.BillingDates config)
        {
            int d = startindex;

            config = new BillingDates();

            d = 7;// 0x02010907 : by default in ILSDK, we shall discard first 7 bytes.

            config.SELECTORINDEX = BufferUtils.ReadUInt16_BE(buff, d);

            // Moves past the 2 selector bytes and the 3 bytes that Pack fills with 0x03, 5 and 4,
            // landing on the entry count byte.
            d = d + 5;

            // No. of anchor billing dates.
            config.BillDatearr = new BillDate[buff[d++]];

            // The time array is sized from the date count, which keeps the two arrays parallel as
            // Pack requires.
            config.BillTimearr = new BillTime[config.BillDatearr.Length];

            for (int i = 0; i < config.BillDatearr.Length; i++)
            {
                config.BillTimearr[i] = new BillTime();

                config.BillDatearr[i] = new BillDate();

                config.BillTimearr[i].Hour = buff[d++];

                config.BillTimearr[i].Minute = buff[d++];

                config.BillTimearr[i].Second = buff[d++];

                config.BillTimearr[i].Sec100 = buff[d++];

                config.BillDatearr[i].Year = BufferUtils.ReadUInt16_BE(buff, d);

                d = d + 2;

                config.BillDatearr[i].Month = buff[d++];

                config.BillDatearr[i].Day = buff[d++];

                // Steps over the day-of-week byte, which Pack writes as zero.
                d = d + 1;
            }

            return d - startindex;
        }
    }

    /// <summary>
    /// Pack stores Year as 16 bits but Month and Day as one byte each.
    /// </summary>
    public class BillDate
    {
        public ushort Year { get; set; }
        public ushort Month { get; set; }
        public ushort Day { get; set; }

        public ushort weekDayAfterDate { get; set; }
    }

    /// <summary>
    /// Pack stores each field as one byte, so every value must stay within 0–255.
    /// </summary>
    public class BillTime
    {
        public ushort Hour { get; set; }
        public ushort Minute { get; set; }
        public ushort Second { get; set; }
        public ushort Sec100 { get; set; }
    }

    public class ConfigurationName
    {
        public string configname;


        public static int Pack(byte[] buff, int startindex, ConfigurationName config)
        {
            int i = startindex;



            return i - startindex;
        }
        public static int Unpack(byte[] buff, int startindex, out ConfigurationName config)
        {
            int i = startindex;

            config = new ConfigurationName();

            return i - startindex;
        }
    }

    /// <summary>
    /// One 16-bit value taking 2 bytes. A flag of 0 selects big-endian and any other value selects
    /// little-endian, as in ABCCodeGeneration.
    /// </summary>
    public class TestModeValidity
    {
        public ushort ValidityInDays { get; set; }


        public static int Pack(byte[] buff, int startindex, TestModeValidity config, int IsLittleEndean)
        {
            int d = startindex;
            if (IsLittleEndean == 0)
            {
                BufferUtils.WriteUInt16_BE(buff, ref d, config.ValidityInDays);



            }
            else
            {
                BufferUtils.WriteUInt16_LE(buff, ref d, config.ValidityInDays);

            }
            return d - startindex;
        }
        /// <summary>
        /// This returns the 2 bytes read.
        /// </summary>
        public static int Unpack(byte[] buff, int startindex, int IsLittleEndean, out TestModeValidity config)
        {
            int d = startindex;

            config = new TestModeValidity();

            if (IsLittleEndean == 0)
            {
                config.ValidityInDays = BufferUtils.ReadUInt16_BE(buff, d);

            }
            else
            {
                config.ValidityInDays = BufferUtils.ReadUInt16_LE(buff, d);

            }

            d += 2;
            return d - startindex;
        }
    }
    /// <summary>
    /// One 16-bit value, always written and read big-endian; unlike the flagged records it takes no
    /// endianness argument.
    /// </summary>
    public class DefaultTarIndex
    {
        public ushort DefTarIndex { get; set; }

        public static int Pack(byte[] buff, int startindex, DefaultTarIndex config)
        {
            int i = startindex;

            BufferUtils.WriteUInt16_BE(buff, ref i, config.DefTarIndex);

            return i - startindex;

        }

        /// <summary>
        /// Returns the 2 bytes read.
        /// </summary>
        public static int Unpack(byte[] buff, int startindex, out DefaultTarIndex config)
        {

            int i = startindex;

            config = new DefaultTarIndex();

            config.DefTarIndex = BufferUtils.ReadUInt16_BE(buff, i);

            i += 2;
            return i - startindex;
        }
    }

    /// <summary>
    /// Pack writes an 18-byte block: two zero bytes, six 0xFF bytes, DIP and SIP as big-endian
    /// 16-bit values, then six more 0xFF bytes. DIP comes before SIP in the buffer even though SIP
    /// is declared first.
    /// </summary>
    public class DipSip
    {
        public ushort SIP { get; set; }
        public ushort DIP { get; set; }

        public static int Pack(byte[] buff, int startindex, DipSip config)
        {

            int i = startindex;

            buff[i++] = 0;
            buff[i++] = 0;
            buff[i++] = 0xFF; buff[i++] = 0xFF;
            buff[i++] = 0xFF; buff[i++] = 0xFF; buff[i++] = 0xFF;
            buff[i++] = 0xFF; 

            BufferUtils.WriteUInt16_BE(buff, ref i, config.DIP);

            BufferUtils.WriteUInt16_BE(buff, ref i, config.SIP);

            buff[i++] = 0xFF; buff[i++] = 0xFF; buff[i++] = 0xFF;
            buff[i++] = 0xFF; buff[i++] = 0xFF; buff[i++] = 0xFF;
            return i - startindex; 

        }

        /// <summary>
        /// Skips the 8-byte prefix without checking its contents, then reads DIP at startindex + 8
        /// and SIP at startindex + 10. The trailing 0xFF bytes are not read.
        /// </summary>
        public static int Unpack(byte[] buff, int startindex, out DipSip config)
        {
            int i = startindex; 
            config = new DipSip();
            
            i+=8;

            config.DIP = BufferUtils.ReadUInt16_BE(buff, i);
            config.SIP = BufferUtils.ReadUInt16_BE(buff, i + 2);
            return i - startindex; ;
        }
    }
}
