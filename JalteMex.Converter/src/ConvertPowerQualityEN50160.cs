/*
 * Decodes the EN50160 power quality section of a raw configuration block into the EN50160 object
 * of the given configuration data. ConvertTariff splits the block into numbered subsections and
 * hands each one in turn to ExtractSubSectionData. That method turns the subsection's hex strings
 * into a byte array (or, for subsection 7, into floats) and calls one handler per subsection
 * number. Subsection 1 picks one of four report types, and handlers 2 to 8 read that choice to
 * decide whether to overwrite fixed indexes of the LV, MV or HV lists or to append entries to the
 * custom lists. The HarmonicsPercentage field carries a custom harmonics entry from subsection 6
 * to subsection 8. Each handler catches and logs its own exceptions, so a malformed subsection
 * keeps whatever it wrote before failing and the remaining subsections still run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Spark.Extensions;
using VelriNex;
using ObteVan;
using VelriNex.ConfigurationData;
namespace JalteMex.Converter
{
   /// <summary>
   /// ConvertTariff is an explicit interface implementation, so it is reachable only through an
   /// IConvertTariff reference. The HarmonicsPercentage field is instance state shared by every
   /// call on the same object.
   /// </summary>
   public class ConvertPowerQualityEN50160:IConvertTariff
    {
        // Local Variables
        private SupplyCharateristics HarmonicsPercentage;
        // Interface Method
        void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // The section is flagged as visited before any parsing, so it counts as visited
                // even when extraction throws or yields no subsections.
                AObjCfgData.FObjEN50160.FObjSectionInfo.FIsVisited = true;
                // Reset at the start of each conversion so that subsection 8 cannot append a
                // harmonics entry built by subsection 6 of an earlier conversion on this instance.
                HarmonicsPercentage = null;

                // Subsections are handled in the order this array returns them. That order
                // matters: handlers 2 to 8 read the report type set by subsection 1, and
                // subsection 8 reads the entry built by subsection 6.
                KeyValuePair<int, Collection<String>>[] tmpArray = (LibraryTariff.ExtractSubSectionsIDWithData(temp, 0, AObjCfgData.FDicSecNodicSSNoSize, -1)).ToArray();

                // Each subsection is converted independently. A failure inside one is caught in
                // ExtractSubSectionData, so the loop continues with the next key.
                foreach (var valuePair in tmpArray)
                    this.ExtractSubSectionData(valuePair.Key, valuePair.Value, AObjCfgData);
            }
            catch (Exception ex)
            {
                // Only failures of the extraction step itself reach this handler. They are logged
                // under the ConvertGComms tag rather than the tag the other methods use.
                Spark.Extensions.Logger.Log("ConvertGComms", "ConvertTariff - On Exe: " + ex.Message);
            }
        }
        /// <summary>
        /// Routes one subsection to its handler by key. Keys 1 to 6 and 8 are parsed into a byte
        /// array, and key 7 is parsed into floats. An empty value collection returns before
        /// parsing, so the configuration for that subsection stays as it was.
        /// </summary>
        private void ExtractSubSectionData(int Akey, Collection<String> ValueDataArray, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                byte[] array;
                switch (Akey)
                {
                    case 1://"PQ /EN50160 Report Type
                        if (ValueDataArray.Count == 0)
                            return;
                        // The hex strings become UInt64 values, which are then flattened into
                        // bytes. The handlers read floats from this array at fixed byte offsets,
                        // so the number of strings decides how many of those offsets exist.
                        array = LibraryBitsNBytes.UInt64CollectionToByteArray(LibraryStringManipulation.HexStringFormatToArray(ValueDataArray));
                        this.GetReportType(array, ACfgObjData);
                        break;
                    case 2://"PQ /EN50160 Power Frequency Configuration"
                        if (ValueDataArray.Count == 0) return;
                        array = LibraryBitsNBytes.UInt64CollectionToByteArray(LibraryStringManipulation.HexStringFormatToArray(ValueDataArray));
                        this.PowerFrequencyConfiguration(array, ACfgObjData);
                        break;
                    case 3://"PQ /EN50160 Supply Volatge Configuration"
                        if (ValueDataArray.Count == 0) return;
                        array = LibraryBitsNBytes.UInt64CollectionToByteArray(LibraryStringManipulation.HexStringFormatToArray(ValueDataArray));
                        this.SupplyVoltageConfiguration(array, ACfgObjData);
                        break;
                    case 4://"PQ /EN50160 Flicker Pst Configuration"
                        if (ValueDataArray.Count == 0) return;
                        array = LibraryBitsNBytes.UInt64CollectionToByteArray(LibraryStringManipulation.HexStringFormatToArray(ValueDataArray));
                        this.FlickerConfiguration(array, ACfgObjData);
                        break;
                    case 5://"PQ /EN50160 Voltage Unbalance Configuration"
                        if (ValueDataArray.Count == 0) return;
                        array = LibraryBitsNBytes.UInt64CollectionToByteArray(LibraryStringManipulation.HexStringFormatToArray(ValueDataArray));
                        this.VoltageUnbalanceConfiguration(array, ACfgObjData);
                        break;
                    case 6://"PQ /EN50160 Harmonics Voltage Configuration"
                        if (ValueDataArray.Count == 0) return;
                        array = LibraryBitsNBytes.UInt64CollectionToByteArray(LibraryStringManipulation.HexStringFormatToArray(ValueDataArray));
                        this.HarmonicsVoltageConfiguration(array, ACfgObjData);
                        break;
                    case 7://"PQ /EN50160 Harmonics Voltage Limit Configuration"
                        if (ValueDataArray.Count == 0) return;
                        // The harmonic limits need no byte layout, so the strings convert straight
                        // to floats, with one float per harmonic order.
                        Collection<float> floatArrayHarmonicVoltageValue = LibraryStringManipulation.HexStringFormatToFloatArray(ValueDataArray);
                        this.HarmonicsVoltageLimitConfiguration(floatArrayHarmonicVoltageValue, ACfgObjData);
                        break;
                    case 8://"PQ/EN50160 Main Signaling Voltage Configuration"
                        if (ValueDataArray.Count == 0) return;
                        array = LibraryBitsNBytes.UInt64CollectionToByteArray(LibraryStringManipulation.HexStringFormatToArray(ValueDataArray));
                        this.MainSignalingVoltageConfiguration(array, ACfgObjData);
                        break;
                    // Keys outside 1 to 8 are ignored silently.
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                // Also catches exceptions thrown outside a handler's own try block, such as the
                // Clear at the start of HarmonicsVoltageLimitConfiguration, and logs them under
                // this method's name.
                Spark.Extensions.Logger.Log("ConvertPowerQualityEN50160", "ExtractSubSectionData - On Exe: " + ex.Message);
            }
        }
        //"1/ EN50160 Report Type
        private void GetReportType(byte[] temp, Cfg_ConfigurationData ACfgObjData)
        {
            // Byte layout: temp[0] is the report type code, temp[1] the enable flag, temp[2] the
            // weekday code, and temp[3] onward the report name. An array shorter than 3 bytes
            // throws partway through, after the type flags have already been cleared.
            try
            {
                // All four flags are cleared first so that at most one is selected afterward. A
                // type code above 3 leaves none selected, and then handlers 2 to 8 match no
                // branch. In that case the only effect is that the harmonic limit handler resets
                // the custom harmonics list.
                ACfgObjData.FObjEN50160.FObjListReportType[0].FIsSelected = false;
                ACfgObjData.FObjEN50160.FObjListReportType[1].FIsSelected = false;
                ACfgObjData.FObjEN50160.FObjListReportType[2].FIsSelected = false;
                //Custom Supply Characteristics
                ACfgObjData.FObjEN50160.FObjListReportType[3].FIsSelected = false;

                if (temp[0] == 0)
                {
                    ACfgObjData.FObjEN50160.FObjListReportType[0].FIsSelected = true;

                }
                else if (temp[0] == 1)
                {
                    ACfgObjData.FObjEN50160.FObjListReportType[1].FIsSelected = true;

                }
                else if (temp[0] == 2)
                {
                    ACfgObjData.FObjEN50160.FObjListReportType[2].FIsSelected = true;
                }
                else if (temp[0] == 3)
                {
                    ACfgObjData.FObjEN50160.FObjListReportType[3].FIsSelected = true;
                   
                }

                // Only the exact value 1 enables the report. Any other byte, such as 2, counts as
                // disabled.
                if (temp[1] == 1)
                    ACfgObjData.FObjEN50160.PQReportEnable = 1;
                else
                    ACfgObjData.FObjEN50160.PQReportEnable = 0;
                if (ACfgObjData.FObjEN50160.PQReportEnable == 1)
                {
                    // When no weekday matches temp[2], no weekday is selected and the report name
                    // is still read.
                    var selectWeekCode = ACfgObjData.FObjEN50160.FObjReportWeekDay.Where(m => m.WeekDayCode == temp[2]).FirstOrDefault();
                    // FirstOrDefault selects only the first weekday with the code. Any later
                    // entries sharing that code are neither selected here nor cleared by the next
                    // query.
                    if (selectWeekCode != null)
                    {
                        selectWeekCode.IsSelected = 1;
                        ACfgObjData.FObjEN50160.ConfiguredweekDay = selectWeekCode.WeekDayCode;
                    }

                    // Every weekday whose code differs from temp[2] is cleared, so when a match
                    // exists it is the only selected day.
                    List<WeekDay> unSelectedweekDay= ACfgObjData.FObjEN50160.FObjReportWeekDay.Where(c => c.WeekDayCode != temp[2]).ToList();
                    unSelectedweekDay.ForEach(cc => { cc.IsSelected = 0; });
                  
                }
                else
                {
                    // When the report is disabled, only entries with code -1 are selected. Other
                    // weekdays keep their previous IsSelected value, and ConfiguredweekDay is not
                    // changed.
                    List<WeekDay> selectedWeekDay = ACfgObjData.FObjEN50160.FObjReportWeekDay.Where(c => c.WeekDayCode == -1).ToList();
                    selectedWeekDay.ForEach(cc => { cc.IsSelected = 1; });
                
                }

                if (ACfgObjData.FObjEN50160.PQReportEnable == 0)
                {
                    // A disabled report always gets this fixed name, and any bytes from index 3
                    // onward are ignored.
                    ACfgObjData.FObjEN50160.ReportName = "EN50160Report";
                }
                else
                {
                    string reportname = "";
                    // Each byte from index 3 to the end becomes one char with the same numeric
                    // value. For example, an 11-byte array gives an 8-character name and a 3-byte
                    // array gives an empty name. Zero or padding bytes are kept as characters, not
                    // trimmed.
                    for (int ind = 3; ind < temp.Length; ind++)
                    {
                        reportname = reportname + Convert.ToChar(temp[ind]);
                    }
                    ACfgObjData.FObjEN50160.ReportName = reportname.ToString();
                }



            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("ConvertPowerQualityEN50160", "GetReportType - On Exe: " + ex.Message);
            }
        }

        //"2/ EN50160 Power Frequency Configuration"
        private void PowerFrequencyConfiguration(byte[] temp, Cfg_ConfigurationData ACfgObjData)
        {
            // Needs at least 24 bytes: six floats at offsets 0, 4, 8, 12, 16 and 20, read with
            // BitConverter in the machine's byte order. The flags are tested in the order LV, MV,
            // HV, custom, and the first selected one wins. A shorter array throws at the first
            // offset past its end, keeping the fields already written.
            try
            {
                if (ACfgObjData.FObjEN50160.FObjListReportType[0].FIsSelected == true)
                {
                    // The first triple goes to entry 0 and the second to entry 1. The indexes are
                    // fixed, so the chosen list must already hold at least two entries.
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[0].LimitFirst = BitConverter.ToSingle(temp, 0);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[0].LimitSecond = BitConverter.ToSingle(temp, 4);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[0].Acceptance = BitConverter.ToSingle(temp, 8);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[1].LimitFirst = BitConverter.ToSingle(temp, 12);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[1].LimitSecond = BitConverter.ToSingle(temp, 16);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[1].Acceptance = BitConverter.ToSingle(temp, 20);
                }
                else if (ACfgObjData.FObjEN50160.FObjListReportType[1].FIsSelected == true)
                {
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[0].LimitFirst = BitConverter.ToSingle(temp, 0);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[0].LimitSecond = BitConverter.ToSingle(temp, 4);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[0].Acceptance = BitConverter.ToSingle(temp, 8);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[1].LimitFirst = BitConverter.ToSingle(temp, 12);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[1].LimitSecond = BitConverter.ToSingle(temp, 16);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[1].Acceptance = BitConverter.ToSingle(temp, 20);
                }
                else if (ACfgObjData.FObjEN50160.FObjListReportType[2].FIsSelected == true)
                {
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[0].LimitFirst = BitConverter.ToSingle(temp, 0);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[0].LimitSecond = BitConverter.ToSingle(temp, 4);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[0].Acceptance = BitConverter.ToSingle(temp, 8);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[1].LimitFirst = BitConverter.ToSingle(temp, 12);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[1].LimitSecond = BitConverter.ToSingle(temp, 16);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[1].Acceptance = BitConverter.ToSingle(temp, 20);
                }

                else if (ACfgObjData.FObjEN50160.FObjListReportType[3].FIsSelected == true)
                {
                    // The custom supply list is recreated only here. Subsections 3, 4, 5, 6 and 8
                    // append to it without resetting it, so in custom mode they build on the list
                    // this subsection leaves behind.
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsCustom = null;
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsCustom = new List<SupplyCharateristics>();

                    SupplyCharateristics data1 = new SupplyCharateristics();
                    data1.MeasuringPeriod = 10;
                    // Both power frequency entries use a measuring period of 10. The second one
                    // takes it through this local.
                    int MeasuringPeriod2 = 10;
                    data1.LimitFirst = BitConverter.ToSingle(temp, 0);
                    data1.LimitSecond = BitConverter.ToSingle(temp, 4);
                    data1.Acceptance = BitConverter.ToSingle(temp, 8);
                    data1.AmplitudeType = "EN50160Custom";
                    data1.Feature = "PowerFrequency1";
                    // The two entries differ only in their byte offsets, feature name and
                    // monitoring period: Of Year here and Of Time for the second.
                    data1.MonitoringPeriod = "Of Year";
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsCustom.Add(data1);

                    data1 = new SupplyCharateristics();
                    data1.MeasuringPeriod = MeasuringPeriod2;
                    data1.LimitFirst = BitConverter.ToSingle(temp, 12);
                    data1.LimitSecond = BitConverter.ToSingle(temp, 16);
                    data1.Acceptance = BitConverter.ToSingle(temp, 20);
                    data1.AmplitudeType = "EN50160Custom";
                    data1.Feature = "PowerFrequency2";
                    data1.MonitoringPeriod = "Of Time";
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsCustom.Add(data1);
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("ConvertPowerQualityEN50160", "PowerFrequencyConfiguration - On Exe: " + ex.Message);
            }
        }
        //"3/ EN50160 Supply Voltage Configuration"
        private void SupplyVoltageConfiguration(byte[] temp, Cfg_ConfigurationData ACfgObjData)
        {
            // Uses the same 24-byte layout as subsection 2 but writes entries 2 and 3 of the fixed
            // lists.
            try
            {
                if (ACfgObjData.FObjEN50160.FObjListReportType[0].FIsSelected == true)
                {
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[2].LimitFirst = BitConverter.ToSingle(temp, 0);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[2].LimitSecond = BitConverter.ToSingle(temp, 4);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[2].Acceptance = BitConverter.ToSingle(temp, 8);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[3].LimitFirst = BitConverter.ToSingle(temp, 12);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[3].LimitSecond = BitConverter.ToSingle(temp, 16);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[3].Acceptance = BitConverter.ToSingle(temp, 20);

                }
                else if (ACfgObjData.FObjEN50160.FObjListReportType[1].FIsSelected == true)
                {

                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[2].LimitFirst = BitConverter.ToSingle(temp, 0);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[2].LimitSecond = BitConverter.ToSingle(temp, 4);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[2].Acceptance = BitConverter.ToSingle(temp, 8);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[3].LimitFirst = BitConverter.ToSingle(temp, 12);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[3].LimitSecond = BitConverter.ToSingle(temp, 16);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[3].Acceptance = BitConverter.ToSingle(temp, 20);

                }
                else if (ACfgObjData.FObjEN50160.FObjListReportType[2].FIsSelected == true)
                {

                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[2].LimitFirst = BitConverter.ToSingle(temp, 0);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[2].LimitSecond = BitConverter.ToSingle(temp, 4);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[2].Acceptance = BitConverter.ToSingle(temp, 8);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[3].LimitFirst = BitConverter.ToSingle(temp, 12);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[3].LimitSecond = BitConverter.ToSingle(temp, 16);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[3].Acceptance = BitConverter.ToSingle(temp, 20);
                }
                else if (ACfgObjData.FObjEN50160.FObjListReportType[3].FIsSelected == true)
                {

                    // In custom mode this appends two entries, both with measuring period 10 and
                    // Of Week. Nothing is cleared here, so repeated processing would add
                    // duplicates unless subsection 2 recreates the list first.
                    SupplyCharateristics dataSupplyVoltage1 = new SupplyCharateristics();
                    dataSupplyVoltage1.MeasuringPeriod = 10;
                    int MeasuringPeriodSupplyVoltage2 = 10;
                    dataSupplyVoltage1.LimitFirst = BitConverter.ToSingle(temp, 0);
                    dataSupplyVoltage1.LimitSecond = BitConverter.ToSingle(temp, 4);
                    dataSupplyVoltage1.Acceptance = BitConverter.ToSingle(temp, 8);
                    dataSupplyVoltage1.AmplitudeType = "EN50160Custom";
                    dataSupplyVoltage1.Feature = "SupplyVoltage1";
                    dataSupplyVoltage1.MonitoringPeriod = "Of Week";
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsCustom.Add(dataSupplyVoltage1);

                    dataSupplyVoltage1 = new SupplyCharateristics();
                    dataSupplyVoltage1.MeasuringPeriod = MeasuringPeriodSupplyVoltage2;
                    dataSupplyVoltage1.LimitFirst = BitConverter.ToSingle(temp, 12);
                    dataSupplyVoltage1.LimitSecond = BitConverter.ToSingle(temp, 16);
                    dataSupplyVoltage1.Acceptance = BitConverter.ToSingle(temp, 20);
                    dataSupplyVoltage1.AmplitudeType = "EN50160Custom";
                    dataSupplyVoltage1.Feature = "SupplyVoltage2";
                    dataSupplyVoltage1.MonitoringPeriod = "Of Week";
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsCustom.Add(dataSupplyVoltage1);
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("ConvertPowerQualityEN50160", "SupplyVoltageConfiguration - On Exe: " + ex.Message);
            }
        }
        //"4/ EN50160 Flicker Pst Configuration"
        private void FlickerConfiguration(byte[] temp, Cfg_ConfigurationData ACfgObjData)
        {
            // Needs only 8 bytes: LimitSecond at offset 0 and Acceptance at offset 4. LimitFirst
            // of entry 4 is left unchanged.
            try
            {
              
                if (ACfgObjData.FObjEN50160.FObjListReportType[0].FIsSelected == true)
                {

                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[4].LimitSecond = BitConverter.ToSingle(temp, 0);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[4].Acceptance = BitConverter.ToSingle(temp, 4);

                }
                else if (ACfgObjData.FObjEN50160.FObjListReportType[1].FIsSelected == true)
                {

                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[4].LimitSecond = BitConverter.ToSingle(temp, 0);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[4].Acceptance = BitConverter.ToSingle(temp, 4);

                }
                else if (ACfgObjData.FObjEN50160.FObjListReportType[2].FIsSelected == true)
                {

                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[4].LimitSecond = BitConverter.ToSingle(temp, 0);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[4].Acceptance = BitConverter.ToSingle(temp, 4);
                }
                else if (ACfgObjData.FObjEN50160.FObjListReportType[3].FIsSelected == true)
                {

                    SupplyCharateristics data4 = new SupplyCharateristics();
                    // The flicker entry uses a measuring period of 120, unlike the 10 used by the
                    // supply, unbalance and harmonics entries.
                    data4.MeasuringPeriod = 120;
                    data4.LimitSecond = BitConverter.ToSingle(temp, 0);
                    data4.Acceptance = BitConverter.ToSingle(temp, 4);
                    data4.AmplitudeType = "EN50160Custom";
                    data4.Feature = "Flicker";
                    data4.MonitoringPeriod = "Of Week";
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsCustom.Add(data4);
                }
            

            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("ConvertPowerQualityEN50160", "FlickerConfiguration - On Exe: " + ex.Message);
            }
        }
        //"5/ EN50160 Voltage Unbalance Configuration"
        private void VoltageUnbalanceConfiguration(byte[] temp, Cfg_ConfigurationData ACfgObjData)
        {
            // Same 8-byte layout as flicker, writing entry 5 of the selected list.
            try
            {
                if (ACfgObjData.FObjEN50160.FObjListReportType[0].FIsSelected == true)
                {
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[5].LimitSecond = BitConverter.ToSingle(temp, 0);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[5].Acceptance = BitConverter.ToSingle(temp, 4);

                }
                else if (ACfgObjData.FObjEN50160.FObjListReportType[1].FIsSelected == true)
                {

                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[5].LimitSecond = BitConverter.ToSingle(temp, 0);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[5].Acceptance = BitConverter.ToSingle(temp, 4);

                }
                else if (ACfgObjData.FObjEN50160.FObjListReportType[2].FIsSelected == true)
                {

                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[5].LimitSecond = BitConverter.ToSingle(temp, 0);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[5].Acceptance = BitConverter.ToSingle(temp, 4);
                }
                else if (ACfgObjData.FObjEN50160.FObjListReportType[3].FIsSelected == true)
                {

                    SupplyCharateristics data5 = new SupplyCharateristics();
                    // The custom unbalance entry gets no LimitFirst, so that field keeps the
                    // default of SupplyCharateristics.
                    data5.MeasuringPeriod = 10;
                    data5.LimitSecond = BitConverter.ToSingle(temp, 0);
                    data5.Acceptance = BitConverter.ToSingle(temp, 4);
                    data5.AmplitudeType = "EN50160Custom";
                    data5.Feature = "VoltageUnbalance";
                    data5.MonitoringPeriod = "Of Week";
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsCustom.Add(data5);
                }


            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("ConvertPowerQualityEN50160", "VoltageUnbalanceConfiguration - On Exe: " + ex.Message);
            }
        }
        //"6/ EN50160 Harmonics Voltage Configuration"
        private void HarmonicsVoltageConfiguration(byte[] temp, Cfg_ConfigurationData ACfgObjData)
        {
            // Reads LimitSecond at offset 0 and Acceptance at offset 4 into entry 6. Offset 8 is
            // read only when the list has more than 8 entries. An 8-byte array combined with such
            // a list throws at offset 8, after entry 6 has already been written.
            try
            {
                if (ACfgObjData.FObjEN50160.FObjListReportType[0].FIsSelected == true)
                {

                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[6].LimitSecond = BitConverter.ToSingle(temp, 0);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[6].Acceptance = BitConverter.ToSingle(temp, 4);
                    // Count > 8 guarantees that index 8 exists. The float at offset 8 goes both to
                    // entry 8's Acceptance and to the shared FCustmAceptncHarmonicLimit, so the
                    // last selected list to run sets that shared value.
                    if (ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV.Count > 8)
                    {
                        ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[8].Acceptance = BitConverter.ToSingle(temp, 8);
                        ACfgObjData.FObjEN50160.FCustmAceptncHarmonicLimit = BitConverter.ToSingle(temp, 8);
                    }

                   
                }
                else if (ACfgObjData.FObjEN50160.FObjListReportType[1].FIsSelected == true)
                {

                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[6].LimitSecond = BitConverter.ToSingle(temp, 0);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[6].Acceptance = BitConverter.ToSingle(temp, 4);
                    if (ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV.Count>8)
                    {
                        ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[8].Acceptance = BitConverter.ToSingle(temp, 8);
                        ACfgObjData.FObjEN50160.FCustmAceptncHarmonicLimit = BitConverter.ToSingle(temp, 8);
                    }

                   

                }
                else if (ACfgObjData.FObjEN50160.FObjListReportType[2].FIsSelected == true)
                {

                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[6].LimitSecond = BitConverter.ToSingle(temp, 0);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[6].Acceptance = BitConverter.ToSingle(temp, 4);
                    if (ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV.Count > 8)
                    {
                        ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[8].Acceptance = BitConverter.ToSingle(temp, 8);
                        ACfgObjData.FObjEN50160.FCustmAceptncHarmonicLimit = BitConverter.ToSingle(temp, 8);
                    }
                }
                else if (ACfgObjData.FObjEN50160.FObjListReportType[3].FIsSelected == true)
                {

                    // The THDVoltage entry is appended at once, while the percentage entry below
                    // waits for subsection 8.
                    SupplyCharateristics data5 = new SupplyCharateristics();
                    data5.MeasuringPeriod = 10;
                    data5.LimitSecond = BitConverter.ToSingle(temp, 0);
                    data5.Acceptance = BitConverter.ToSingle(temp, 4);
                    data5.AmplitudeType = "EN50160Custom";
                    data5.Feature = "THDVoltage";
                    data5.MonitoringPeriod = "Of Week";
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsCustom.Add(data5);

                    // In custom mode this gate checks the count of the HV list. The percentage
                    // entry reuses offset 0 for LimitSecond, the same value as THDVoltage, but
                    // takes Acceptance from offset 8. It is stored in the field rather than
                    // appended here.
                    if (ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV.Count > 8)
                    {
                        HarmonicsPercentage = new SupplyCharateristics();
                        HarmonicsPercentage.MeasuringPeriod = 10;
                        HarmonicsPercentage.LimitSecond = BitConverter.ToSingle(temp, 0);
                        HarmonicsPercentage.Acceptance = BitConverter.ToSingle(temp, 8);
                        HarmonicsPercentage.AmplitudeType = "EN50160Custom";
                        HarmonicsPercentage.Feature = "VoltageHarmonics";
                        HarmonicsPercentage.MonitoringPeriod = "Of Week";
                        ACfgObjData.FObjEN50160.FCustmAceptncHarmonicLimit = BitConverter.ToSingle(temp, 8);
                    }


                }
                





            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("ConvertPowerQualityEN50160", "HarmonicsVoltageConfiguration - On Exe: " + ex.Message);
            }
        }
        //"7/ EN50160 Harmonics Voltage Limit Configuration"
        private void HarmonicsVoltageLimitConfiguration(Collection<float> harmonicLimits, Cfg_ConfigurationData ACfgObjData)
        {
            // This Clear sits outside the try block and runs in every mode, so the custom harmonic
            // list is emptied even when LV, MV or HV is selected. If that list is null, the
            // exception escapes to ExtractSubSectionData and nothing below runs.
            ACfgObjData.FObjEN50160.FObjListHarmonicRecordCustom.Clear();
            try
            {
                // A single counter is shared by whichever loop runs.
                int i = 0;
                if (ACfgObjData.FObjEN50160.FObjListReportType[0].FIsSelected == true)
                {
                    int harmonicOrder = 2;
                    // The list is replaced before PQReportEnable is checked. When the report is
                    // disabled, the selected type therefore ends up with an empty harmonic list,
                    // and values from any earlier conversion are discarded.
                    ACfgObjData.FObjEN50160.FObjListHarmonicRecordLV = null;
                    ACfgObjData.FObjEN50160.FObjListHarmonicRecordLV = new List<HarmonicVoltage>();
                    if (ACfgObjData.FObjEN50160.PQReportEnable == 1)
                    {
                        // Orders start at 2, so harmonicLimits[0] is harmonic 2 and harmonicLimits[n] is harmonic n+2. For
                        // example, 24 floats give orders 2 to 25.
                        for (i = 0; i < harmonicLimits.Count; i++)
                        {
                            HarmonicVoltage dataHar = new HarmonicVoltage();
                            dataHar.Harmonic_Order = harmonicOrder;
                            dataHar.Harmonic_Value = (harmonicLimits[i]);

                            ACfgObjData.FObjEN50160.FObjListHarmonicRecordLV.Add(dataHar);
                            harmonicOrder = harmonicOrder + 1;
                        }
                    }
                   
                   

                }
                else if (ACfgObjData.FObjEN50160.FObjListReportType[1].FIsSelected == true)
                {
                    int harmonicOrder = 2;
                    ACfgObjData.FObjEN50160.FObjListHarmonicRecordMV = null;
                    ACfgObjData.FObjEN50160.FObjListHarmonicRecordMV = new List<HarmonicVoltage>();
                    // Same scheme as the LV branch: the values are copied only when the report is
                    // enabled, with orders counting up from 2.
                    if (ACfgObjData.FObjEN50160.PQReportEnable == 1)
                    {
                        for (i = 0; i < harmonicLimits.Count; i++)
                        {
                            HarmonicVoltage dataHar = new HarmonicVoltage();
                            dataHar.Harmonic_Order = harmonicOrder;
                            dataHar.Harmonic_Value = (harmonicLimits[i]);

                            ACfgObjData.FObjEN50160.FObjListHarmonicRecordMV.Add(dataHar);
                            harmonicOrder = harmonicOrder + 1;
                        }
                    }
                   
                }
                else if (ACfgObjData.FObjEN50160.FObjListReportType[2].FIsSelected == true)
                {
                    int harmonicOrder = 2;
                    ACfgObjData.FObjEN50160.FObjListHarmonicRecordHV = null;
                    ACfgObjData.FObjEN50160.FObjListHarmonicRecordHV = new List<HarmonicVoltage>();
                    // The HV list is rebuilt the same way, so its length always equals the number
                    // of floats received, or zero when the report is disabled.
                    if (ACfgObjData.FObjEN50160.PQReportEnable == 1)
                    {
                        for (i = 0; i < harmonicLimits.Count; i++)
                        {
                            HarmonicVoltage dataHar = new HarmonicVoltage();
                            dataHar.Harmonic_Order = harmonicOrder;
                            dataHar.Harmonic_Value = (harmonicLimits[i]);

                            ACfgObjData.FObjEN50160.FObjListHarmonicRecordHV.Add(dataHar);
                            harmonicOrder = harmonicOrder + 1;
                        }
                    }
                }
                else if (ACfgObjData.FObjEN50160.FObjListReportType[3].FIsSelected == true)
                {
                    int harmonicOrder = 2;
                    ACfgObjData.FObjEN50160.FObjListHarmonicRecordCustom = null;
                    // The custom list was already cleared at the top of this method and is
                    // replaced again here before filling.
                    ACfgObjData.FObjEN50160.FObjListHarmonicRecordCustom = new List<HarmonicVoltage>();
                    if (ACfgObjData.FObjEN50160.PQReportEnable == 1)
                    {
                        for (i = 0; i < harmonicLimits.Count; i++)
                        {
                            HarmonicVoltage dataHar = new HarmonicVoltage();
                            dataHar.Harmonic_Order = harmonicOrder;
                            dataHar.Harmonic_Value = (harmonicLimits[i]);

                            ACfgObjData.FObjEN50160.FObjListHarmonicRecordCustom.Add(dataHar);
                            harmonicOrder = harmonicOrder + 1;
                        }
                    }
                }
                else {

                    // With no report type selected, only the custom harmonic list is reset. The
                    // LV, MV and HV harmonic lists keep their earlier contents.
                    ACfgObjData.FObjEN50160.FObjListHarmonicRecordCustom = null;
                    ACfgObjData.FObjEN50160.FObjListHarmonicRecordCustom = new List<HarmonicVoltage>();
                
                
                }
                
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("ConvertPowerQualityEN50160", "HarmonicsVoltageLimitConfiguration - On Exe: " + ex.Message);
            }
           
        }
        //"8/ EN50160 Main Signaling Voltage Configuration 
        private void MainSignalingVoltageConfiguration(byte[] temp, Cfg_ConfigurationData ACfgObjData)
        {
            // Same 8-byte layout as flicker and unbalance, writing entry 7 of the selected list.
            try
            {
                if (ACfgObjData.FObjEN50160.FObjListReportType[0].FIsSelected == true)
                {

                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[7].LimitSecond = BitConverter.ToSingle(temp, 0);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsLV[7].Acceptance = BitConverter.ToSingle(temp, 4);

                }
                else if (ACfgObjData.FObjEN50160.FObjListReportType[1].FIsSelected == true)
                {

                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[7].LimitSecond = BitConverter.ToSingle(temp, 0);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsMV[7].Acceptance = BitConverter.ToSingle(temp, 4);

                }
                else if (ACfgObjData.FObjEN50160.FObjListReportType[2].FIsSelected == true)
                {

                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[7].LimitSecond = BitConverter.ToSingle(temp, 0);
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsHV[7].Acceptance = BitConverter.ToSingle(temp, 4);
                }
                else if (ACfgObjData.FObjEN50160.FObjListReportType[3].FIsSelected == true)
                {

                    SupplyCharateristics data5 = new SupplyCharateristics();
                    // The signaling entry uses a measuring period of 3 and a monitoring period of
                    // 1 Day, unlike the other custom entries.
                    data5.MeasuringPeriod = 3;
                    data5.LimitSecond = BitConverter.ToSingle(temp, 0);
                    data5.Acceptance = BitConverter.ToSingle(temp, 4);
                    data5.AmplitudeType = "EN50160Custom";
                    data5.Feature = "MainSignalingVoltage";
                    data5.MonitoringPeriod = "1 Day";
                    // The signaling entry is appended before the harmonics entry, so when
                    // HarmonicsPercentage exists it becomes the last element of the custom list.
                    ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsCustom.Add(data5);

                    // HarmonicsPercentage is only built by subsection 6 in custom mode when the HV
                    // list has more than 8 entries. The custom list therefore depends on
                    // subsection 6 being processed before subsection 8 in this same instance. If
                    // it was not built in this call, no entry is added.
                    if (HarmonicsPercentage != null)
                        ACfgObjData.FObjEN50160.FObjListSupplyCharateristicsCustom.Add(HarmonicsPercentage);
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("ConvertPowerQualityEN50160", "MainSignalingVoltageConfiguration - On Exe: " + ex.Message);
            }
        }
    }
}
