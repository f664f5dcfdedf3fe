/*
 * Exercises the tariff-image decoder by building byte images by hand, passing them to
 * TarToConfigurationConverter and checking the configuration model it fills. Each test prepares a
 * Cfg_ConfigurationData whose section objects carry their section number and whose
 * FDicSecNodicSSNoSize gives the entry byte size of each sub-section per section. The image must
 * agree with those sizes. Every decoding test calls AssignTariffData with the image and then
 * AssignConfigurationObject with the model, always in that order. Section and Image supply the
 * length-word framing, the header and the end marker, so the arrays in the tests hold only section
 * bodies.
 */
using System.Collections.Generic;
using System.Linq;
using JalteMex;
using ObteVan;
using VelriNex;
using VelriNex.ConfigurationData;
using Xunit;

namespace JalteMex.Converter.Tests
{
    /// <summary>
    /// Tariff images written by hand from the decoders' layout: an 8-byte header, then sections of
    /// [length word (without itself), section number, per sub-section: entry count, entries],
    /// then the 0xFFFF end marker.
    /// </summary>
    public class TarToConfigurationConverterTests
    {
        /// <summary>
        /// Frames a section body behind a big-endian length word that counts the section-number
        /// byte plus the body but not the two length bytes; Section(1, 1, 0x41) gives 00 03 01 01
        /// 41, five bytes in all.
        /// </summary>
        static byte[] Section(int number, params byte[] body)
        {
            int length = body.Length + 1;
            return new byte[] { (byte)(length >> 8), (byte)length, (byte)number }.Concat(body).ToArray();
        }

        static byte[] Image(params byte[][] sections)
        {
            // Every image gets these same eight header bytes, so the header assertions of the
            // decoding test rest on them.
            var header = new byte[] { 1, 2, 7, 3, 0, 0x30, 0, 0 };
            // The trailing 0xFF 0xFF sits where the next length word would be read.
            return header.Concat(sections.SelectMany(s => s)).Concat(new byte[] { 0xFF, 0xFF }).ToArray();
        }

        /// <summary>
        /// Only the section number is set; after decoding, the converter has marked the matching
        /// section object visited, as the first decoding test asserts.
        /// </summary>
        static StructSectionMaster Info(int number)
        {
            return new StructSectionMaster { FStructSectionNumber = number };
        }

        /// <summary>
        /// Candidate parameters are named "P" plus their code, so an assertion such as "P2" shows
        /// which code the decoder picked from the list.
        /// </summary>
        static List<Cfg_Parameters> Parameters(params int[] codes)
        {
            return codes.Select(c => new Cfg_Parameters { FParameterCode = c, FParameterName = "P" + c }).ToList();
        }

        [Fact]
        public void SectionsAreSplitByTheirLengthWordUpToTheEndMarker()
        {
            // Section 1 has a 2-byte body and section 33 a 3-byte body.
            byte[] image = Image(Section(1, 1, 0x41), Section(33, 0, 0, 0));
            var sections = new Dictionary<int, List<int>>();

            // Each section number maps to [offset, size], with the size counting the length word.
            // Section 1 starts after the 8-byte header at 8 and takes 2 + 3 = 5 bytes, and section
            // 33 starts at 13 and takes 2 + 4 = 6. The header itself is entered as section 0.
            TarToConfigurationConverter.ExtractSectionNoAndSize(image, sections);

            Assert.Equal(new[] { 0, 1, 33 }, sections.Keys.ToArray());
            Assert.Equal(new List<int> { 0, 8 }, sections[0]);
            Assert.Equal(new List<int> { 8, 5 }, sections[1]);
            Assert.Equal(new List<int> { 13, 6 }, sections[33]);
        }

        [Fact]
        public void ImageFillsHeaderNameBillingSnapshotAndEventLogging()
        {
            // The header's 7 is the key of FdicFamilyIdentifierOption that gives "Poly", and
            // FdicFamilyTypeOption turns "Poly" into the family type 2 asserted below.
            var data = new Cfg_ConfigurationData();
            data.FObjMasterConfig.DLMSMeterType = 1;
            data.FObjMasterConfig.FdicFamilyIdentifierOption = new Dictionary<int, string> { { 7, "Poly" } };
            data.FObjMasterConfig.FdicFamilyTypeOption = new Dictionary<string, int> { { "Poly", 2 } };
            data.FObjConfigurationName.FObjSectionInfo = Info(1);
            data.FObjBillingDates = new Cfg_BillingData
            {
                FObjSectionInfo = Info(5),
                FObjListBillingStart = Parameters(1),
                FObjListBillingApply = Parameters(1, 2)
            };
            data.FObjEnergySnapData = new Cfg_EnergySnapData { FObjSectionInfo = Info(33), FObjListParameters = Parameters(1, 2, 3), FObjOptions = new EnergySnapOptions() };
            data.FObjEventEnable = new Cfg_EventEnable
            {
                FObjSectionInfo = Info(36),
                FObjListEventAlarmRecord = new List<EventAlarmRecord>(),
                FObjListEventEnb = new[] { 5, 6, 35 }.Select(bit => new Cfg_EventAlarms_Parameters
                {
                    FParameterCode = 100 + bit, FParameterName = "E" + bit, FEventCodeBit = bit, FCategory = "Events",
                    FEventAlarmLimitDetails = new List<EventAlarmLimitDetail>()
                }).ToList()
            };
            // Entry byte sizes per sub-section, which the decoder needs to walk each body. Section
            // 5 has 3-byte billing entries in sub-section 1 and 1-byte entries in sub-section 2;
            // all other sub-sections use single bytes.
            data.FDicSecNodicSSNoSize = new Dictionary<int, Dictionary<int, int>>
            {
                { 1, new Dictionary<int, int> { { 1, 1 } } },
                { 5, new Dictionary<int, int> { { 1, 3 }, { 2, 1 } } },
                { 33, new Dictionary<int, int> { { 1, 1 }, { 2, 1 } } },
                { 36, new Dictionary<int, int> { { 1, 1 }, { 2, 1 } } }
            };
            // Section 1: count 4 followed by four one-byte entries, which read back as the name
            // "East".
            byte[] image = Image(
                Section(1, 4, (byte)'E', (byte)'a', (byte)'s', (byte)'t'),
                // Billing: day-of-week code 1, date 0x0215 (apply type 2), then the unused last entry.
                Section(5, 2, 0x01, 0x02, 0x15, 0x00, 0x00, 0x00, 1, 23),
                // Snapshot: parameter mask bytes least significant first (codes 1 and 3), snap time 22.
                Section(33, 4, 0x05, 0, 0, 0, 1, 22),
                // Event enable: no size entries, then the two 32-bit logging masks (bit 5, bit 35).
                Section(36, 0, 8, 0, 0, 0, 0x20, 0, 0, 0, 0x08));

            TarToConfigurationConverter.AssignTariffData(image.ToList());
            TarToConfigurationConverter.AssignConfigurationObject(data);

            Assert.Equal(2, data.FObjHeaderData.FFamilyTypeID);
            Assert.Equal(3, data.FObjHeaderData.FClassTypeID);
            Assert.Equal(3, data.FObjHeaderData.FVersionTypeID);
            Assert.Equal("East", data.FObjConfigurationName.FConfigName);

            // Sub-section 1 had count 2, yet a single billing record results, because the last
            // entry does not become a record.
            BillingRecord billing = Assert.Single(data.FObjBillingDates.FObjListBillingrecord);
            Assert.Equal("P1", billing.FDOWType);
            Assert.Equal("P2", billing.FApplyType);
            Assert.Equal(CommonLibrary.GetPactFormatDate(0x0215), billing.FBillDate);
            // Sub-section 2 of the billing section holds count 1 and the time 23.
            Assert.Equal(23, data.FObjBillingDates.FBillingTime);

            // Mask 0x05 sets bits 0 and 2, which select the first and third entries of the
            // parameter list, codes 1 and 3.
            Assert.Equal(new[] { 1, 3 }, data.FObjEnergySnapData.FObjListParameters.Where(p => p.FIsSelected).Select(p => p.FParameterCode));
            Assert.Equal(22, data.FObjEnergySnapData.FSnapTime);

            // The event words are read most significant byte first, unlike the snapshot mask. 00
            // 00 00 20 is bit 5, and 00 00 00 08 in the second word is bit 32 + 3 = 35. So
            // parameters 105 and 135 get records, while bit 6 (code 106) gets none.
            Assert.Equal(new[] { 105, 135 }, data.FObjEventEnable.FObjListEventAlarmRecord.Select(r => r.FParameterCode));
            Assert.True(data.FObjEventEnable.FObjListEventAlarmRecord.All(r => r.FIsEventLogging == true));
            Assert.True(data.FObjConfigurationName.FObjSectionInfo.FIsVisited && data.FObjEventEnable.FObjSectionInfo.FIsVisited);
        }

        /// <summary>
        /// Builds a section 9 model with ten sub-sections for meter type 1 and four for any other
        /// type. Sub-section 2 takes displayEntryBytes per entry and every other sub-section one
        /// byte. Group 1 holds a plain item 5, and group 3 holds item 5 with type codes 3 and 1.
        /// </summary>
        static Cfg_ConfigurationData DisplayModel(int meterType, int displayEntryBytes)
        {
            var data = new Cfg_ConfigurationData();
            data.FObjMasterConfig.DLMSMeterType = meterType;
            data.FObjDisplayData = new Cfg_DisplayData
            {
                FObjSectionInfo = Info(9),
                FDicOfDisplayList = new Dictionary<int, List<Display>>(),
                FdicPageSeparatorNoAndName = new Dictionary<int, string>(),
                FNoOfDisplayPageSep = 3,
                FObjLanguageList = Parameters(2),
                FListGroupMaster = new List<GroupDisplay>
                {
                    new GroupDisplay { FGroupNo = 1, FListDisplay = new List<Display> { new Display(1, 5, -1, -1, -1) } },
                    new GroupDisplay { FGroupNo = 3, FListDisplay = new List<Display> { new Display(3, 5, 3, 1, -1) } }
                }
            };
            var sizes = new Dictionary<int, int>();
            for (int sub = 1; sub <= (meterType == 1 ? 10 : 4); sub++)
                sizes[sub] = sub == 2 ? displayEntryBytes : 1;
            data.FDicSecNodicSSNoSize = new Dictionary<int, Dictionary<int, int>> { { 9, sizes } };
            return data;
        }

        /// <summary>
        /// Sub-section 1 entries, one byte each: 30 and 10 are the normal and auto-scroll timeouts,
        /// 0x01 0x2C reads as 300 for the display-off timeout, the 2 near the end picks language
        /// code 2 ("P2"), and the last two characters form the password "12".
        /// </summary>
        static readonly byte[] TimeOut = { 30, 10, 0, 1, 0, 0, 0x01, 0x2C, 0, 3, 0, 0, 5, 2, (byte)'1', (byte)'2' };
        /// <summary>
        /// Page separator names as length-prefixed strings: 2 then "AB", 1 then "C".
        /// </summary>
        static readonly byte[] Names = { 2, (byte)'A', (byte)'B', 1, (byte)'C' };

        /// <summary>
        /// Checks shared by both display layouts. The image holds only two names while the model
        /// expects three separators, so the third name is the default passed as lastPageName, which
        /// differs between meter type 1 and 0.
        /// </summary>
        static void AssertDisplay(Cfg_ConfigurationData data, string lastPageName)
        {
            Cfg_DisplayData display = data.FObjDisplayData;
            Assert.Equal(30, display.FSelNormalTimeOut);
            Assert.Equal(10, display.FSelAutoScrollTimeOut);
            Assert.Equal(1, display.FSelStartAutoScrollingIndex);
            Assert.Equal(300, display.FSelDisplayOffTimeOut);
            Assert.Equal(5, display.FDisplayFeaturesSS1);
            Assert.Equal("P2", display.FSelDisplayLanguage);
            Assert.Equal("12", display.FSelDisplayConfigPagePassword);
            // The list-end word 1037 splits the display entries: the one before it goes to list 0
            // and the one after it to list 1.
            Assert.Equal(5, Assert.Single(display.FDicOfDisplayList[0]).FItemCode);
            Display second = Assert.Single(display.FDicOfDisplayList[1]);
            Assert.Equal(new[] { 3, 5, 3, 1 }, new[] { second.FGroupNo, second.FItemCode, second.FType1Code, second.FType2Code });
            Assert.Equal(new[] { "AB", "C", lastPageName }, display.FdicPageSeparatorNoAndName.OrderBy(p => p.Key).Select(p => p.Value));
        }

        /// <summary>
        /// Wraps the given sub-sections, each a count byte followed by its entries, into a
        /// one-section image for section 9.
        /// </summary>
        static byte[] Display(params byte[][] subsections)
        {
            return Image(Section(9, subsections.SelectMany(s => s).ToArray()));
        }

        [Fact]
        public void ExtendedDisplayReadsFourByteCodesAndTheNamesAfterNineSubSections()
        {
            Cfg_ConfigurationData data = DisplayModel(1, 4);
            // Sub-section 2 holds three four-byte entries. Sub-sections 3 to 9 each give count 0,
            // so the names land in sub-section 10.
            byte[] image = Display(
                new byte[] { (byte)TimeOut.Length }, TimeOut,
                // Group 1 item 5, the list end 1037, then group 3 (type byte 2) item 5 with codes 3 and 1.
                new byte[] { 3, 0, 0, 0, 5, 0, 0, 0x04, 0x0D, 2, 5, 3, 1 },
                new byte[] { 0, 0, 0, 0, 0, 0, 0 },
                new byte[] { (byte)Names.Length }, Names);

            TarToConfigurationConverter.AssignTariffData(image.ToList());
            TarToConfigurationConverter.AssignConfigurationObject(data);

            AssertDisplay(data, "Sealed Button Display");
        }

        [Fact]
        public void CompactDisplayReadsTwoByteCodesAndTheNamesAfterThreeSubSections()
        {
            Cfg_ConfigurationData data = DisplayModel(0, 2);
            // Compact layout: sub-section 2 holds three two-byte entries, the middle one again the
            // list end 0x040D = 4 × 256 + 13 = 1037. Sub-section 3 has count 0, and the names sit
            // in sub-section 4.
            byte[] image = Display(
                new byte[] { (byte)TimeOut.Length }, TimeOut,
                new byte[] { 3, 0x00, 0x05, 0x04, 0x0D, 0x25, 0x31 },
                new byte[] { 0 },
                new byte[] { (byte)Names.Length }, Names);

            TarToConfigurationConverter.AssignTariffData(image.ToList());
            TarToConfigurationConverter.AssignConfigurationObject(data);

            AssertDisplay(data, "Page Separator 3");
        }

        [Fact]
        public void StodOffsetByteAboveTwentyFourReadsBackTheNegativeOffsetTime()
        {
            var data = new Cfg_ConfigurationData();
            data.FObjStodData = new Cfg_StodData
            {
                FObjSectionInfo = Info(3),
                FObjOptions = new STODOptions(),
                FObjListPrimaryChnMDReg = Parameters(),
                FObjListPrimaryChnRateReg = Parameters(),
                FObjListDIPValue = Parameters(1),
                FObjListSTODOffset = Parameters(0, 1, 2),
                FObjListTime = Parameters(1, 6)
            };
            // Section 3 is read as sub-section 1 with one-byte entries. The decoded offset and
            // time are looked up among codes 0, 1, 2 and 1, 6.
            data.FDicSecNodicSSNoSize = new Dictionary<int, Dictionary<int, int>> { { 3, new Dictionary<int, int> { { 1, 1 } } } };
            // Header: no registers, DIP 1, offset byte 250 = 256 - 6, as StodStructToTar writes time 6 before.
            byte[] image = Image(Section(3, 9, 0, 0, 0, 0, 0, 0, 0, 1, 250));

            TarToConfigurationConverter.AssignTariffData(image.ToList());
            TarToConfigurationConverter.AssignConfigurationObject(data);

            // A byte above 24 selects offset code 1 and gives back the time 256 - 250 = 6, found
            // as "P6" in FObjListTime.
            Assert.Equal("P1", data.FObjStodData.FStodOffset);
            Assert.Equal("P6", data.FObjStodData.FStodOffsetTime);
        }

        [Fact]
        public void LongStodHeaderKeepsTheCodesOfThePrimaryRegisters()
        {
            var data = new Cfg_ConfigurationData();
            // Twenty register codes, 0 to 19, so registers 16 and up are only reachable through
            // the masks at header bytes 16 to 19.
            int[] codes = Enumerable.Range(0, 20).ToArray();
            data.FObjStodData = new Cfg_StodData
            {
                FObjSectionInfo = Info(3),
                FObjOptions = new STODOptions(),
                FObjListPrimaryChnMDReg = Parameters(codes),
                FObjListPrimaryChnRateReg = Parameters(codes),
                FObjListDIPValue = Parameters(1),
                FObjListSTODOffset = Parameters(0, 1, 2),
                FObjListTime = Parameters(1)
            };
            data.FDicSecNodicSSNoSize = new Dictionary<int, Dictionary<int, int>> { { 3, new Dictionary<int, int> { { 1, 1 } } } };
            // 20-byte header: registers 0 (masks at 2 and 4), DIP 1, no offset; the masks of the last four
            // registers at 16 and 18 select register 16 (MD) and register 17 (rate).
            byte[] image = Image(Section(3, 20, 0, 0, 0, 1, 0, 1, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0, 2));

            TarToConfigurationConverter.AssignTariffData(image.ToList());
            TarToConfigurationConverter.AssignConfigurationObject(data);

            // Both register lists keep all twenty entries and their codes; only FIsSelected
            // changes. 0x0001 at bytes 2-3 and at 4-5 selects register 0, 0x0001 at 16-17 selects
            // register 16 + 0, and 0x0002 at 18-19 selects register 16 + 1 = 17.
            Assert.Equal(codes, data.FObjStodData.FObjListPrimaryChnMDReg.Select(p => p.FParameterCode));
            Assert.Equal(codes, data.FObjStodData.FObjListPrimaryChnRateReg.Select(p => p.FParameterCode));
            Assert.Equal(new[] { 0, 16 }, data.FObjStodData.FObjListPrimaryChnMDReg.Where(p => p.FIsSelected).Select(p => p.FParameterCode));
            Assert.Equal(new[] { 0, 17 }, data.FObjStodData.FObjListPrimaryChnRateReg.Where(p => p.FIsSelected).Select(p => p.FParameterCode));
        }

        [Fact]
        public void NewAlarmRecordKeepsItsAlarmTime()
        {
            var data = new Cfg_ConfigurationData();
            data.FObjPowerQuality = new Cfg_PowerQuality { FObjSectionInfo = Info(12) };
            data.FObjEventEnable = new Cfg_EventEnable
            {
                FLimRecOccurrenceTime = new LimitRecord { FMax = 600 },
                FObjListEventAlarmRecord = new List<EventAlarmRecord>(),
                FObjListEventEnb = new List<Cfg_EventAlarms_Parameters>
                {
                    new Cfg_EventAlarms_Parameters { FParameterCode = 7, FParameterName = "A7", FCategory = "Alarms", FAlarmOffset = 2, FEventAlarmLimitDetails = new List<EventAlarmLimitDetail>() }
                }
            };
            data.FDicSecNodicSSNoSize = new Dictionary<int, Dictionary<int, int>> { { 12, new Dictionary<int, int> { { 1, 1 }, { 2, 1 } } } };
            // Sub-section 2: one byte per offset, alarm time 12 steps of 5 at offset 2.
            byte[] image = Image(Section(12, 0, 3, 0, 0, 12));

            TarToConfigurationConverter.AssignTariffData(image.ToList());
            TarToConfigurationConverter.AssignConfigurationObject(data);

            // Byte 12 at the parameter's offset 2, times the step of 5, gives 60. That time is
            // stored on the one record added to the empty list.
            Assert.Equal(60, Assert.Single(data.FObjEventEnable.FObjListEventAlarmRecord).FOccTimeValue);
        }

        [Fact]
        public void SevenByteVariantSectionOfAnIec61850MeterDoesNotStopTheConversion()
        {
            var data = new Cfg_ConfigurationData();
            // Meter type 6 with an IEC 61850 data object, and a size table with no entry for
            // section 34; the name section after it must still decode.
            data.FObjMasterConfig.DLMSMeterType = 6;
            data.FObjIEC61850Data = new Cfg_IEC61850Data();
            data.FObjConfigurationName.FObjSectionInfo = Info(1);
            data.FDicSecNodicSSNoSize = new Dictionary<int, Dictionary<int, int>> { { 1, new Dictionary<int, int> { { 1, 1 } } } };
            // Section 34 as the ProQ 100 stand-in holds it (I/O variant 1), then the name section.
            byte[] image = Image(Section(34, 3, 0, 0, 1), Section(1, 4, (byte)'E', (byte)'a', (byte)'s', (byte)'t'));

            TarToConfigurationConverter.AssignTariffData(image.ToList());
            TarToConfigurationConverter.AssignConfigurationObject(data);

            // The last body byte of section 34, 1, becomes the I/O variant code. The section takes
            // 2 + 5 = 7 bytes in the image.
            Assert.Equal(1, data.FObjHeaderData.FIOVariantCodeInMeter);
            Assert.Equal("East", data.FObjConfigurationName.FConfigName);
        }

        [Fact]
        public void WaveformLoggerOnSetsItsPostCaptureLength()
        {
            var data = new Cfg_ConfigurationData();
            data.FObjPowerQualityEvent = new Cfg_PowerQualityEvent
            {
                FObjSectionInfo = Info(43),
                ObjListPowerQualityEvent = new List<Cfg_PowerQualityEventAlarms_Parameters> { new Cfg_PowerQualityEventAlarms_Parameters() }
            };
            data.FDicSecNodicSSNoSize = new Dictionary<int, Dictionary<int, int>> { { 43, new Dictionary<int, int> { { 1, 1 } } } };
            // One 44-byte record, no events selected; byte 25 = 255 turns the waveform logger on.
            byte[] record = new byte[45];
            // Count byte 44 followed by 44 one-byte entries, matching the size 1 given for
            // sub-section 1.
            record[0] = 44;
            // Entry 25 sits one byte further on, after the count byte.
            record[1 + 25] = 255;

            TarToConfigurationConverter.AssignTariffData(Image(Section(43, record)).ToList());
            TarToConfigurationConverter.AssignConfigurationObject(data);

            Assert.True(data.FObjPowerQualityEvent.Waveformlogger);
            // Both capture lengths come out as 10, with only byte 25 set in the record.
            Assert.Equal(new[] { 10, 10 }, new[] { data.FObjPowerQualityEvent.PreWave, data.FObjPowerQualityEvent.PostWave });
        }
    }
}
