/*
 * Records meter readings in XML files, appending one timestamped record per save under a single
 * root element. Every save method calls LoadXmlDocument first, which names the root after the file
 * name and creates the file with an empty root if it is missing. Each method then finds that root,
 * builds one record element from its driver objects, appends it as the root's last child and
 * writes the whole document back to the same path. Repeated saves to one path build up a growing
 * history of records, and each record carries the wall-clock time and the SaveMode it was saved
 * with. Nothing is cached between calls, so each save reads and rewrites the full file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using ESL.ModbusDriver.DO;
using ESL.ModbusDriver;
using System.Windows.Forms;
using ConfigViewSPM.Frames.Reading;

namespace ConfigViewSPM.Common
{
    /// <summary>
    /// Static helpers with no shared state. The only link between methods is the file on disk,
    /// which each call reloads, extends by one record and saves again.
    /// </summary>
    class XmlFileHelper
    {

        /// <summary>
        /// Written as the "saveMode" attribute of each record, as the enum name "SnapShot" or
        /// "Continuous". This class writes the value and does not otherwise act on it.
        /// </summary>
        internal enum SaveMode
        {
            SnapShot,
            Continuous
        }

        /// <summary>
        /// Returns the parsed document for fileName and, through rootElementName, the root name
        /// every save method uses to find where to append. If the file does not exist, it is first
        /// created holding only an XML declaration and an empty root element, so the load that
        /// follows always has a root.
        /// </summary>
        internal static XmlDocument LoadXmlDocument(string fileName, ref string rootElementName)
        {

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external resources that the file refers to, such as a DTD, are not
            // fetched while the document is loaded.
            xmlDoc.XmlResolver = null;
            char[] delimiterChars = { '.', '(', ' ' };

            string fileNameString = Path.GetFileName(fileName);
            // The root name is the file name without directories, cut at the first '.', '(' or
            // space. For example "C:\Logs\Energy(2).xml" gives "Energy", and "Instant Values.xml"
            // gives "Instant". A name containing none of these characters makes IndexOfAny return
            // -1, and Substring then throws ArgumentOutOfRangeException.
            rootElementName = fileNameString.Substring(0, fileNameString.IndexOfAny(delimiterChars));

            if (File.Exists(fileName) == false)
            {
                // XmlWriter.Close closes any open elements, so the new file ends up as a
                // declaration followed by an empty root element named by the file name.
                XmlWriter xmlWriter = XmlWriter.Create(fileName);
                xmlWriter.WriteStartDocument();
                xmlWriter.WriteStartElement(rootElementName);
                xmlWriter.Close();
            }

            // Load reads whatever the file holds, so an existing file whose root has a different
            // name still loads. The name mismatch only shows up later, when SelectSingleNode finds
            // nothing.
            xmlDoc.Load(fileName);

            return xmlDoc;
        }

        /// <summary>
        /// Appends an "InstantValues" record with sections Voltages, Currents, PhaseAngles,
        /// PowerAndPF, THD, Frequency, MeterRealTime and MeterTemperature, in that order. It is the
        /// only save method that catches its own exceptions. The others let file, parse and
        /// null-reference errors reach the caller.
        /// </summary>
        internal static void SaveInstantValues(SaveMode saveMode, MBS_o_InstantaneousParam values, string fileName)
        {
            // Any exception in this block, from loading and building through to saving, ends in
            // the message box below and leaves the file as it was before Save.
            try
            {
                string rootElementName = String.Empty;
                XmlDocument xmlDoc = XmlFileHelper.LoadXmlDocument(fileName, ref rootElementName);

                // XPath with a bare name selects the document element only when its name equals
                // rootElementName. If it does not match, header is null and the AppendChild call
                // near the end throws.
                XmlNode header = xmlDoc.SelectSingleNode(rootElementName);

                XmlNode instantValues = xmlDoc.CreateNode(XmlNodeType.Element, "InstantValues", null);

                XmlAttribute tAttribute = xmlDoc.CreateAttribute("timeStamp");
                // DateTime.ToString() with no format uses the current culture, so the text format
                // of this timestamp depends on the machine's regional settings.
                tAttribute.Value = DateTime.Now.ToString();
                instantValues.Attributes.Append(tAttribute);

                tAttribute = xmlDoc.CreateAttribute("saveMode");
                tAttribute.Value = saveMode.ToString();
                instantValues.Attributes.Append(tAttribute);

                // Voltage
                XmlNode xn = xmlDoc.CreateNode(XmlNodeType.Element, "Voltages", null);

                // Each list entry becomes one "Value" child: the reading as inner text, plus
                // "name" and "unit" attributes. An empty list leaves an empty Voltages element.
                // The four loops that follow repeat this pattern for their own lists.
                foreach (MBS_o_VoltageInstParam voltage in values.VoltageList)
                {
                    XmlNode xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Value", null);
                    // Numeric ToString() is also culture-dependent, so 230.5 may be written as
                    // "230,5" on machines that use a comma as the decimal separator.
                    xnValue.InnerText = voltage.VoltageValue.ToString();

                    tAttribute = xmlDoc.CreateAttribute("name");
                    tAttribute.Value = voltage.ParamDescription;
                    xnValue.Attributes.Append(tAttribute);

                    tAttribute = xmlDoc.CreateAttribute("unit");
                    tAttribute.Value = voltage.VoltageUnit;
                    xnValue.Attributes.Append(tAttribute);

                    xn.AppendChild(xnValue);
                }
                instantValues.AppendChild(xn);

                // Current
                xn = xmlDoc.CreateNode(XmlNodeType.Element, "Currents", null);

                foreach (MBS_o_CurrentInstParam current in values.CurrentList)
                {
                    XmlNode xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Value", null);
                    xnValue.InnerText = current.CurrentValue.ToString();

                    tAttribute = xmlDoc.CreateAttribute("name");
                    tAttribute.Value = current.ParamDescription;
                    xnValue.Attributes.Append(tAttribute);

                    tAttribute = xmlDoc.CreateAttribute("unit");
                    tAttribute.Value = current.CurrentUnit;
                    xnValue.Attributes.Append(tAttribute);

                    xn.AppendChild(xnValue);
                }
                instantValues.AppendChild(xn);

                // PhaseAngle
                xn = xmlDoc.CreateNode(XmlNodeType.Element, "PhaseAngles", null);

                foreach (MBS_o_PhaseAngleInstParam phaseAngle in values.PhaseAngleList)
                {
                    XmlNode xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Value", null);
                    xnValue.InnerText = phaseAngle.PhaseAngleValue.ToString();

                    tAttribute = xmlDoc.CreateAttribute("name");
                    tAttribute.Value = phaseAngle.ParamDescription;
                    xnValue.Attributes.Append(tAttribute);

                    tAttribute = xmlDoc.CreateAttribute("unit");
                    tAttribute.Value = phaseAngle.PhaseAngleUnit;
                    xnValue.Attributes.Append(tAttribute);

                    xn.AppendChild(xnValue);
                }
                instantValues.AppendChild(xn);

                // PowerAndPF 
                xn = xmlDoc.CreateNode(XmlNodeType.Element, "PowerAndPF", null);

                // The list and item types are spelled PowerFacter, while the value and unit
                // properties use PowerFactor; the code uses each spelling as declared.
                foreach (MBS_o_PowerFacterInstParam powerFactor in values.PowerFacterList)
                {
                    XmlNode xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Value", null);
                    xnValue.InnerText = powerFactor.PowerFactorValue.ToString();

                    tAttribute = xmlDoc.CreateAttribute("name");
                    tAttribute.Value = powerFactor.ParamDescription;
                    xnValue.Attributes.Append(tAttribute);

                    tAttribute = xmlDoc.CreateAttribute("unit");
                    tAttribute.Value = powerFactor.PowerFactorUnit;
                    xnValue.Attributes.Append(tAttribute);

                    xn.AppendChild(xnValue);
                }
                instantValues.AppendChild(xn);

                // THD
                xn = xmlDoc.CreateNode(XmlNodeType.Element, "THD", null);

                foreach (MBS_o_THDInstParam THD in values.THDList)
                {
                    XmlNode xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Value", null);
                    xnValue.InnerText = THD.THDValue.ToString();

                    tAttribute = xmlDoc.CreateAttribute("name");
                    tAttribute.Value = THD.ParamDescription;
                    xnValue.Attributes.Append(tAttribute);

                    tAttribute = xmlDoc.CreateAttribute("unit");
                    tAttribute.Value = THD.THDUnit;
                    xnValue.Attributes.Append(tAttribute);

                    xn.AppendChild(xnValue);
                }
                instantValues.AppendChild(xn);

                // Frequency
                xn = xmlDoc.CreateNode(XmlNodeType.Element, "Frequency", null);
                // Frequency is a single object rather than a list, so this section always holds
                // exactly one Value element.
                XmlNode frequencyNode = xmlDoc.CreateNode(XmlNodeType.Element, "Value", null);
                frequencyNode.InnerText = values.Frequency.FrequencyValue.ToString();

                tAttribute = xmlDoc.CreateAttribute("name");
                tAttribute.Value = values.Frequency.FrequencyName.ToString();
                frequencyNode.Attributes.Append(tAttribute);

                tAttribute = xmlDoc.CreateAttribute("unit");
                tAttribute.Value = values.Frequency.FrequencyUnit;
                frequencyNode.Attributes.Append(tAttribute);

                xn.AppendChild(frequencyNode);
                instantValues.AppendChild(xn);

                // Meter Real time
                xn = xmlDoc.CreateNode(XmlNodeType.Element, "MeterRealTime", null);
                XmlNode meterRealTimeNode = xmlDoc.CreateNode(XmlNodeType.Element, "Value", null);
                meterRealTimeNode.InnerText = values.MeterRealTime.MeterTimeValue.ToString();

                tAttribute = xmlDoc.CreateAttribute("name");
                // The name here is a fixed string and no unit attribute is written, unlike the
                // other sections.
                tAttribute.Value = "Meter Date Time";
                meterRealTimeNode.Attributes.Append(tAttribute);

                xn.AppendChild(meterRealTimeNode);
                instantValues.AppendChild(xn);

                // Meter Temperature
                xn = xmlDoc.CreateNode(XmlNodeType.Element, "MeterTemperature", null);
                XmlNode meterTempNode = xmlDoc.CreateNode(XmlNodeType.Element, "Value", null);
                // Temperature follows the Frequency layout: one Value with name and unit taken
                // from the temperature object.
                meterTempNode.InnerText = values.MeterTemperature.TempValue.ToString();

                tAttribute = xmlDoc.CreateAttribute("name");
                tAttribute.Value = values.MeterTemperature.ParamDescription.ToString();
                meterTempNode.Attributes.Append(tAttribute);

                tAttribute = xmlDoc.CreateAttribute("unit");
                tAttribute.Value = values.MeterTemperature.TempUnit;
                meterTempNode.Attributes.Append(tAttribute);

                xn.AppendChild(meterTempNode);
                instantValues.AppendChild(xn);

                // The finished record becomes the root's last child, so records in the file stay
                // in the order they were saved.
                header.AppendChild(instantValues);

                // Save rewrites the whole file from the in-memory document, including every
                // earlier record loaded at the start.
                xmlDoc.Save(fileName);
            }
            catch
            {
                // The caught exception is discarded, and the user sees only this fixed text.
                MessageBox.Show("Exception");
            }
        }

        /// <summary>
        /// Appends a "Values" record of max/min readings in the sections Voltages, Currents,
        /// Powers, PowerFactor and Frequency. Each entry also carries its own "timeStamp" from the
        /// meter, separate from the record's save time. No exception handling here, so a missing
        /// root or an I/O error propagates to the caller.
        /// </summary>
        internal static void SaveMaxMinValues(SaveMode saveMode, MBS_o_MaxMinInstanceParam maxMinValues, string fileName)
        {
            string rootElementName = String.Empty;
            XmlDocument xmlDoc = XmlFileHelper.LoadXmlDocument(fileName, ref rootElementName);

            XmlNode header = xmlDoc.SelectSingleNode(rootElementName);

            // The variable is named instantValues, but the element it creates is "Values".
            XmlNode instantValues = xmlDoc.CreateNode(XmlNodeType.Element, "Values", null);

            XmlAttribute tAttribute = xmlDoc.CreateAttribute("timeStamp");
            tAttribute.Value = DateTime.Now.ToString();
            instantValues.Attributes.Append(tAttribute);

            tAttribute = xmlDoc.CreateAttribute("saveMode");
            tAttribute.Value = saveMode.ToString();
            instantValues.Attributes.Append(tAttribute);

            // Voltage
            XmlNode xn = xmlDoc.CreateNode(XmlNodeType.Element, "Voltages", null);

            foreach (MBS_o_MaxMinVoltParam voltage in maxMinValues.VoltageList)
            {
                XmlNode xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Value", null);
                xnValue.InnerText = voltage.VoltageValue.ToString();

                tAttribute = xmlDoc.CreateAttribute("name");
                tAttribute.Value = voltage.ParamDescription;
                xnValue.Attributes.Append(tAttribute);

                tAttribute = xmlDoc.CreateAttribute("unit");
                tAttribute.Value = voltage.VoltageUnit;
                xnValue.Attributes.Append(tAttribute);

                // This per-value timestamp is the time the meter attached to the reading. The
                // record-level timeStamp is the time of saving.
                tAttribute = xmlDoc.CreateAttribute("timeStamp");
                tAttribute.Value = voltage.VoltDateTime.ToString();
                xnValue.Attributes.Append(tAttribute);

                xn.AppendChild(xnValue);
            }
            instantValues.AppendChild(xn);

            // Current
            xn = xmlDoc.CreateNode(XmlNodeType.Element, "Currents", null);

            foreach (MBS_o_MaxMinCurrentParam current in maxMinValues.CurrentList)
            {
                XmlNode xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Value", null);
                xnValue.InnerText = current.CurrentValue.ToString();

                tAttribute = xmlDoc.CreateAttribute("name");
                tAttribute.Value = current.ParamDescription;
                xnValue.Attributes.Append(tAttribute);

                tAttribute = xmlDoc.CreateAttribute("unit");
                tAttribute.Value = current.CurrentUnit;
                xnValue.Attributes.Append(tAttribute);

                tAttribute = xmlDoc.CreateAttribute("timeStamp");
                tAttribute.Value = current.CurrentDateTime.ToString();
                xnValue.Attributes.Append(tAttribute);

                xn.AppendChild(xnValue);
            }
            instantValues.AppendChild(xn);

            // Power  
            xn = xmlDoc.CreateNode(XmlNodeType.Element, "Powers", null);

            foreach (MBS_o_MaxMinPowerParam powParam in maxMinValues.PowerList)
            {
                // In this section and in PowerFactor the child elements are named "value" in
                // lowercase, while the other sections use "Value". XML names are case-sensitive,
                // so a reader must match both forms.
                XmlNode xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "value", null);
                xnValue.InnerText = powParam.PowerValue.ToString();

                tAttribute = xmlDoc.CreateAttribute("name");
                tAttribute.Value = powParam.ParamDescription;
                xnValue.Attributes.Append(tAttribute);

                tAttribute = xmlDoc.CreateAttribute("unit");
                tAttribute.Value = powParam.PowerUnit;
                xnValue.Attributes.Append(tAttribute);

                tAttribute = xmlDoc.CreateAttribute("timeStamp");
                tAttribute.Value = powParam.PowerDateTime.ToString();
                xnValue.Attributes.Append(tAttribute);

                xn.AppendChild(xnValue);
            }
          

            instantValues.AppendChild(xn);

            // PowerAndPF 
            xn = xmlDoc.CreateNode(XmlNodeType.Element, "PowerFactor", null);

            foreach (MBS_o_MaxMinPowerFacterParam powerFactor in maxMinValues.PowerFactorList)
            {
                XmlNode xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "value", null);
                // The properties here are spelled PowerFacterValue and PowerFacterUnit, but the
                // timestamp is read from PowerDateTime.
                xnValue.InnerText = powerFactor.PowerFacterValue.ToString();

                tAttribute = xmlDoc.CreateAttribute("name");
                tAttribute.Value = powerFactor.ParamDescription;
                xnValue.Attributes.Append(tAttribute);

                tAttribute = xmlDoc.CreateAttribute("unit");
                tAttribute.Value = powerFactor.PowerFacterUnit;
                xnValue.Attributes.Append(tAttribute);

                tAttribute = xmlDoc.CreateAttribute("timeStamp");
                tAttribute.Value = powerFactor.PowerDateTime.ToString();
                xnValue.Attributes.Append(tAttribute);

                xn.AppendChild(xnValue);
            }
            instantValues.AppendChild(xn);

            // Frequency
            xn = xmlDoc.CreateNode(XmlNodeType.Element, "Frequency", null);

            // Unlike the instant record, frequency here is a list, so this section can hold any
            // number of Value elements, including none.
            foreach (MBS_o_MaxMinFrequencyParam frequency in maxMinValues.FrequencyList)
            {
                XmlNode xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Value", null);
                xnValue.InnerText = frequency.FrequencyValue.ToString();

                tAttribute = xmlDoc.CreateAttribute("name");
                tAttribute.Value = frequency.ParamDescription;
                xnValue.Attributes.Append(tAttribute);

                tAttribute = xmlDoc.CreateAttribute("unit");
                tAttribute.Value = frequency.FrequencyUnit;
                xnValue.Attributes.Append(tAttribute);

                tAttribute = xmlDoc.CreateAttribute("timeStamp");
                tAttribute.Value = frequency.FrequencyDateTime.ToString();
                xnValue.Attributes.Append(tAttribute);

                xn.AppendChild(xnValue);
            }
            instantValues.AppendChild(xn);

            // As in the other save methods, the record goes last under the root and the full
            // document is written back.
            header.AppendChild(instantValues);

            xmlDoc.Save(fileName);
        }


        #region Energy File Save Start

        /// <summary>
        /// Returns true only for Cumulative and History1. Every other mode, including History1_cpq1
        /// and History1_cpq2, returns false, so their energy values are saved without a per-value
        /// timeStamp.
        /// </summary>
        private static Boolean ShallShowTime(MBS_o_GlobalDeclaration.EnergyMode energyMode)
        {
            Boolean isTime = true;
            switch (energyMode)
            {
                case MBS_o_GlobalDeclaration.EnergyMode.Cumulative:
                case MBS_o_GlobalDeclaration.EnergyMode.History1:
                    isTime = true;
                    break;
                default:
                    isTime = false;
                    break;
            }

            return isTime;
        }

        /// <summary>
        /// Appends a "Values" record with one "ParameterValues" element labelled with the energy
        /// mode. For MDI_sub_interval and the three History1 modes, the first list entry is saved
        /// as a date header rather than as a value. historicalRegisterNumber appears in the label
        /// only for the History1 modes.
        /// </summary>
        internal static void SaveEnergyValues(SaveMode saveMode, List<MBS_o_EnergyType> energyValues, MBS_o_GlobalDeclaration.EnergyMode energyMode, int historicalRegisterNumber, string fileName)
        {
            string rootElementName = String.Empty;
            XmlDocument xmlDoc = XmlFileHelper.LoadXmlDocument(fileName, ref rootElementName);

            XmlNode header = xmlDoc.SelectSingleNode(rootElementName);

            XmlNode energyPacket = xmlDoc.CreateNode(XmlNodeType.Element, "Values", null);

            XmlAttribute tAttribute = xmlDoc.CreateAttribute("timeStamp");
            tAttribute.Value = DateTime.Now.ToString();
            energyPacket.Attributes.Append(tAttribute);

            tAttribute = xmlDoc.CreateAttribute("saveMode");
            tAttribute.Value = saveMode.ToString();
            energyPacket.Attributes.Append(tAttribute);

            XmlNode paramValues = xmlDoc.CreateNode(XmlNodeType.Element, "ParameterValues", null);

            tAttribute = xmlDoc.CreateAttribute("ParameterMode");
            // EnergyModeHelper.ToString supplies the base text of the label. The history suffix is
            // appended to it below.
            StringBuilder parameterMode = new StringBuilder(EnergyModeHelper.ToString(energyMode));
            // For the three History1 modes the label becomes the mode text, " - ", then
            // historicalRegisterNumber formatted into the HistoryNumberLblText resource string.
            if ((energyMode == MBS_o_GlobalDeclaration.EnergyMode.History1)
                || (energyMode == MBS_o_GlobalDeclaration.EnergyMode.History1_cpq1)
                || (energyMode == MBS_o_GlobalDeclaration.EnergyMode.History1_cpq2))
            {
                parameterMode.Append(" - ");
                parameterMode.Append(String.Format(Properties.Resources.HistoryNumberLblText, historicalRegisterNumber));
            }
            tAttribute.Value = parameterMode.ToString();
            paramValues.Attributes.Append(tAttribute);

            // isFirstValue is cleared only in the two header branches. For any other mode it stays
            // true without effect, and every entry goes to the value branch.
            Boolean isFirstValue = true;
            foreach (MBS_o_EnergyType energy in energyValues)
            {
                XmlNode xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "Value", null);

                // In MDI_sub_interval mode the first entry contributes only its EnergyDateTime, as
                // a "Recording Time" item with no unit. Its EnergyValue is not written.
                if ((isFirstValue == true) && (energyMode == MBS_o_GlobalDeclaration.EnergyMode.MDI_sub_interval))
                {
                    isFirstValue = false;

                    xmlNode.InnerText = energy.EnergyDateTime.ToString();

                    tAttribute = xmlDoc.CreateAttribute("name");
                    tAttribute.Value = "Recording Time";
                    xmlNode.Attributes.Append(tAttribute);
                }
                else if ((isFirstValue == true) && ((energyMode == MBS_o_GlobalDeclaration.EnergyMode.History1)
                    || (energyMode == MBS_o_GlobalDeclaration.EnergyMode.History1_cpq1)
                    || (energyMode == MBS_o_GlobalDeclaration.EnergyMode.History1_cpq2)))
                {
                    // In the History1 modes the first entry contributes only its HistoryDateTime,
                    // as the history generation time. The entries after it are written as ordinary
                    // values.
                    isFirstValue = false;

                    xmlNode.InnerText = energy.HistoryDateTime.ToString();

                    tAttribute = xmlDoc.CreateAttribute("name");
                    tAttribute.Value = "History Generation Date and Time";
                    xmlNode.Attributes.Append(tAttribute);
                }
                else
                {
                    // Ordinary entry: the value as text, the parameter type as "name" and the
                    // unit. A timeStamp attribute is added only when ShallShowTime allows it.
                    xmlNode.InnerText = energy.EnergyValue.ToString();

                    tAttribute = xmlDoc.CreateAttribute("name");
                    tAttribute.Value = energy.EnergyParameterType;
                    xmlNode.Attributes.Append(tAttribute);

                    tAttribute = xmlDoc.CreateAttribute("unit");
                    tAttribute.Value = energy.EnergyUnit;
                    xmlNode.Attributes.Append(tAttribute);
                    // Example: with History1, entries after the first get a timeStamp from
                    // EnergyDateTime. With History1_cpq1, the same entries get none.
                    if (ShallShowTime(energyMode))
                    {
                        tAttribute = xmlDoc.CreateAttribute("timeStamp");
                        tAttribute.Value = energy.EnergyDateTime.ToString();
                        xmlNode.Attributes.Append(tAttribute);
                    }
                }
                // Every entry, header or value, is a "Value" element, so a reader tells the header
                // apart only by its name attribute or its position.
                paramValues.AppendChild(xmlNode);
            }
            // An empty energyValues list still produces a ParameterValues element carrying only
            // its ParameterMode attribute.
            energyPacket.AppendChild(paramValues);
            header.AppendChild(energyPacket);

            xmlDoc.Save(fileName);
        }

        #endregion Eneryg File Save End

        /// <summary>
        /// Appends a "LoadSurvey" record nested three levels deep: one "Date" per logging day, one
        /// "ParamValues" per logged parameter on that day, and one "SipValues" per sample time.
        /// Every piece of data is held in attributes, and none of these elements has inner text.
        /// </summary>
        internal static void SaveDataLoggReadingValues(SaveMode saveMode, List<MBS_o_DataLoggingCompleteInfo> dataLoggings, string fileName)
        {
            string rootElementName = String.Empty;
            XmlDocument xmlDoc = XmlFileHelper.LoadXmlDocument(fileName, ref rootElementName);

            XmlNode header = xmlDoc.SelectSingleNode(rootElementName);

            // All logged days from one call go under this single LoadSurvey element, so one save
            // is one record however many days it covers.
            XmlNode datetNodeInfo = xmlDoc.CreateNode(XmlNodeType.Element, "LoadSurvey", null);

            XmlAttribute tAttribute = xmlDoc.CreateAttribute("timeStamp");
            tAttribute.Value = DateTime.Now.ToString();
            datetNodeInfo.Attributes.Append(tAttribute);

            tAttribute = xmlDoc.CreateAttribute("saveMode");
            tAttribute.Value = saveMode.ToString();
            datetNodeInfo.Attributes.Append(tAttribute);

            foreach (MBS_o_DataLoggingCompleteInfo datetNode in dataLoggings)
            {

                // The element name "Date" is reused as the attribute name that carries the day's
                // text.
                XmlNode dateTimeInfo = xmlDoc.CreateNode(XmlNodeType.Element, "Date", null);

                tAttribute = xmlDoc.CreateAttribute("Date");
                tAttribute.Value = datetNode.Date.ToString();
                dateTimeInfo.Attributes.Append(tAttribute);

                // Each parameter records its type and unit once. The samples nested under it share
                // that unit.
                foreach (MBS_o_DataLoggingParamInfo paramValue in datetNode.ParamValues)
                {
                    XmlNode paramValueInfo = xmlDoc.CreateNode(XmlNodeType.Element, "ParamValues", null);

                    tAttribute = xmlDoc.CreateAttribute("Type");
                    tAttribute.Value = paramValue.ParamType.ToString();
                    paramValueInfo.Attributes.Append(tAttribute);

                    tAttribute = xmlDoc.CreateAttribute("Unit");
                    tAttribute.Value = paramValue.Unit;
                    paramValueInfo.Attributes.Append(tAttribute);



                    // Each sample keeps its time text exactly as the driver object supplies it,
                    // along with its value formatted through ToString.
                    foreach (MBS_o_DataLoggingSIPValues sipValue in paramValue.SipValues)
                    {
                        XmlNode sipValueInfo = xmlDoc.CreateNode(XmlNodeType.Element, "SipValues", null);

                        tAttribute = xmlDoc.CreateAttribute("Time");
                        tAttribute.Value = sipValue.SipTime;
                        sipValueInfo.Attributes.Append(tAttribute);

                        tAttribute = xmlDoc.CreateAttribute("ParamValue");
                        tAttribute.Value = sipValue.ParamValue.ToString();
                        sipValueInfo.Attributes.Append(tAttribute);

                        paramValueInfo.AppendChild(sipValueInfo);
                    }
                    dateTimeInfo.AppendChild(paramValueInfo);

                }
                datetNodeInfo.AppendChild(dateTimeInfo);

            }
            // Empty lists at any level leave empty elements in place, so a call with no days still
            // appends a LoadSurvey record that has only its two attributes.
            header.AppendChild(datetNodeInfo);

            xmlDoc.Save(fileName);

        }

        /// <summary>
        /// Appends a "Values" record with one "OnOffHourValues" element. In History mode it lists
        /// the history generation time followed by the history entries. In any other mode it lists
        /// only the recent entries. Each entry carries its type as text and its hours and minutes
        /// as attributes.
        /// </summary>
        internal static void SaveOnOffInfoValues(SaveMode saveMode, MBS_o_OnOffInfo onOffValues, MBS_o_GlobalDeclaration.OnOffMode onOffMode, int historicalRegisterNumber, string fileName)
        {
            string rootElementName = String.Empty;
            XmlDocument xmlDoc = XmlFileHelper.LoadXmlDocument(fileName, ref rootElementName);

            XmlNode header = xmlDoc.SelectSingleNode(rootElementName);

            XmlNode instantValues = xmlDoc.CreateNode(XmlNodeType.Element, "Values", null);

            XmlAttribute tAttribute = xmlDoc.CreateAttribute("timeStamp");
            tAttribute.Value = DateTime.Now.ToString();
            instantValues.Attributes.Append(tAttribute);

            tAttribute = xmlDoc.CreateAttribute("saveMode");
            tAttribute.Value = saveMode.ToString();
            instantValues.Attributes.Append(tAttribute);

            XmlNode paramValues = xmlDoc.CreateNode(XmlNodeType.Element, "OnOffHourValues", null);

            tAttribute = xmlDoc.CreateAttribute("ParameterMode");
            // Both branches start the label with "On Off hours - ". History mode adds the
            // formatted register number, and any other mode adds the enum name.
            StringBuilder parameterMode = new StringBuilder();
            if (onOffMode == MBS_o_GlobalDeclaration.OnOffMode.History)
            {
                parameterMode.Append("On Off hours - ");
                parameterMode.Append(String.Format(Properties.Resources.HistoryNumberLblText, historicalRegisterNumber));
            }
            else
            {
                parameterMode.Append("On Off hours - ");
                parameterMode.Append(onOffMode.ToString());
            }

            tAttribute.Value = parameterMode.ToString();
            paramValues.Attributes.Append(tAttribute);


            XmlNode xmlNode;

            // The mode decides which of the two lists on onOffValues is written. The other list is
            // ignored.
            if (onOffMode == MBS_o_GlobalDeclaration.OnOffMode.History)
            {
                xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "Value", null);

                // Only History mode gets this leading Value, which holds the history generation
                // time and has no Hours or Minutes attributes.
                xmlNode.InnerText = onOffValues.HistoryDateTime.ToString();

                tAttribute = xmlDoc.CreateAttribute("name");
                tAttribute.Value = "History Generation Date and Time";
                xmlNode.Attributes.Append(tAttribute);

                paramValues.AppendChild(xmlNode);

                // Attaching paramValues here, before its entries are added, is harmless, because
                // the DOM holds a live reference to the node.
                instantValues.AppendChild(paramValues);

                // Each history entry becomes a Value with OnoffType as text and separate Hours and
                // Minutes attributes, for example text from OnoffType with Hours="12" and
                // Minutes="30".
                foreach (MBS_o_OnOffHistoryParams onOffHistory in onOffValues.OnOffHistoryParamList)
                {
                    xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "Value", null);
                    xmlNode.InnerText = onOffHistory.OnoffType.ToString();

                    tAttribute = xmlDoc.CreateAttribute("Hours");
                    tAttribute.Value = onOffHistory.Hours.ToString();
                    xmlNode.Attributes.Append(tAttribute);

                    tAttribute = xmlDoc.CreateAttribute("Minutes");
                    tAttribute.Value = onOffHistory.Minutes.ToString();
                    xmlNode.Attributes.Append(tAttribute);

                    paramValues.AppendChild(xmlNode);
                }
            }
            else
            {
                // Recent entries use the same Value layout as the history entries but have no
                // leading date item.
                foreach (MBS_o_OnOffRecentParams onOffRecent in onOffValues.OnOffRecentParamList)
                {
                    xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "Value", null);
                    xmlNode.InnerText = onOffRecent.OnoffType.ToString();

                    tAttribute = xmlDoc.CreateAttribute("Hours");
                    tAttribute.Value = onOffRecent.Hours.ToString();
                    xmlNode.Attributes.Append(tAttribute);

                    tAttribute = xmlDoc.CreateAttribute("Minutes");
                    tAttribute.Value = onOffRecent.Minutes.ToString();
                    xmlNode.Attributes.Append(tAttribute);

                    paramValues.AppendChild(xmlNode);
                }
            }

            // AppendChild first removes a node that already has a parent, so in History mode this
            // call moves paramValues to the end rather than adding a second copy. instantValues
            // holds it once either way.
            instantValues.AppendChild(paramValues);
            header.AppendChild(instantValues);

            xmlDoc.Save(fileName);
        }

        /// <summary>
        /// Appends a "SystemConditions" record with two lists of event names: "Current" events
        /// without times, and "LastOccurred" events that carry an EventTime.
        /// </summary>
        internal static void SaveSystemConditionValues(SaveMode saveMode, MBS_o_SystemConditions systemConditions, string fileName)
        {
            string rootElementName = String.Empty;
            XmlDocument xmlDoc = XmlFileHelper.LoadXmlDocument(fileName, ref rootElementName);

            XmlNode header = xmlDoc.SelectSingleNode(rootElementName);

            XmlNode sysCond = xmlDoc.CreateNode(XmlNodeType.Element, "SystemConditions", null);

            XmlAttribute tAttribute = xmlDoc.CreateAttribute("timeStamp");
            tAttribute.Value = DateTime.Now.ToString();
            sysCond.Attributes.Append(tAttribute);

            tAttribute = xmlDoc.CreateAttribute("saveMode");
            tAttribute.Value = saveMode.ToString();
            sysCond.Attributes.Append(tAttribute);

            XmlNode curEvents = xmlDoc.CreateNode(XmlNodeType.Element, "Current", null);

            // Each current event is written by its enum name only. An empty collection leaves an
            // empty Current element.
            foreach (MBS_o_GlobalDeclaration.Events curEvent in systemConditions.CurrentEvents)
            {
                XmlNode xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "Event", null);
                xmlNode.InnerText = curEvent.ToString();
                curEvents.AppendChild(xmlNode);
            }
            sysCond.AppendChild(curEvents);

            XmlNode lastOccurEvents = xmlDoc.CreateNode(XmlNodeType.Element, "LastOccurred", null);

            // Every last-occurred event gets the same EventTime, because the time comes from the
            // single LastEventsDateTime on the conditions object rather than from each event.
            foreach (MBS_o_GlobalDeclaration.Events lastEvent in systemConditions.LastOccurredEvents)
            {
                XmlNode xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "Event", null);
                xmlNode.InnerText = lastEvent.ToString();

                tAttribute = xmlDoc.CreateAttribute("EventTime");
                tAttribute.Value = systemConditions.LastEventsDateTime.ToString();
                xmlNode.Attributes.Append(tAttribute);

                lastOccurEvents.AppendChild(xmlNode);
            }
            sysCond.AppendChild(lastOccurEvents);
            header.AppendChild(sysCond);

            xmlDoc.Save(fileName);
        }

        /// <summary>
        /// Appends an "MDcEvents" record listing each event as a RelayNumber element. The element
        /// carries the relay's on/off state, the load at the time and when the event occurred.
        /// </summary>
        internal static void SaveMDCEventsValues(SaveMode saveMode, List<MBS_o_MDCEvents> mDCEvents, string fileName)
        {
            string rootElementName = String.Empty;
            XmlDocument xmlDoc = XmlFileHelper.LoadXmlDocument(fileName, ref rootElementName);

            XmlNode header = xmlDoc.SelectSingleNode(rootElementName);

            XmlNode mDCEvent = xmlDoc.CreateNode(XmlNodeType.Element, "MDcEvents", null);

            XmlAttribute tAttribute = xmlDoc.CreateAttribute("timeStamp");
            tAttribute.Value = DateTime.Now.ToString();
            mDCEvent.Attributes.Append(tAttribute);

            tAttribute = xmlDoc.CreateAttribute("saveMode");
            tAttribute.Value = saveMode.ToString();
            mDCEvent.Attributes.Append(tAttribute);

            XmlNode MdcEvents = xmlDoc.CreateNode(XmlNodeType.Element, "LastOccurrredEvents", null);

            // Events are written in list order, and duplicates are kept as separate elements.
            foreach (MBS_o_MDCEvents mDCEve in mDCEvents)
            {
                XmlNode xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "RelayNumber", null);
                // RelayNum is shifted by one for display. For example, a RelayNum of 0 is saved as
                // "1" and 2 as "3".
                xmlNode.InnerText = (mDCEve.RelayNum + 1).ToString();
                tAttribute = xmlDoc.CreateAttribute("RelayStatus");

                // The boolean state becomes the words "On" for true and "Off" for false.
                if (mDCEve.RelayOnOff == true)
                {
                    tAttribute.Value = "On";
                }
                else
                {
                    tAttribute.Value = "Off";
                }

                xmlNode.Attributes.Append(tAttribute);

                tAttribute = xmlDoc.CreateAttribute("PresentLoad");
                tAttribute.Value = mDCEve.PresentLoad.ToString();
                xmlNode.Attributes.Append(tAttribute);

                tAttribute = xmlDoc.CreateAttribute("EventOccurrenceTime");
                tAttribute.Value = mDCEve.EventTime.ToString();
                xmlNode.Attributes.Append(tAttribute);
                MdcEvents.AppendChild(xmlNode);
            }
            mDCEvent.AppendChild(MdcEvents);
            header.AppendChild(mDCEvent);

            xmlDoc.Save(fileName);
        }

        /// <summary>
        /// Appends a "Values" record with one "MDCParameters" element holding six demand figures,
        /// three relay statuses and an alarm status, each as its own child element. relayState is
        /// read at indexes 1 to 3 only, so it needs at least four entries or indexing throws.
        /// </summary>
        internal static void SaveMDCParameterInfo(SaveMode saveMode, MBS_o_MDCParameter objMDCParameter, string fileName, String[] relayState)
        {
            string rootElementName = String.Empty;
            // alarmState is always overwritten below. The empty initial value is never written to
            // the file.
            string alarmState = String.Empty;
            XmlDocument xmlDoc = XmlFileHelper.LoadXmlDocument(fileName, ref rootElementName);

            XmlNode header = xmlDoc.SelectSingleNode(rootElementName);

            XmlNode instantValues = xmlDoc.CreateNode(XmlNodeType.Element, "Values", null);

            XmlAttribute tAttribute = xmlDoc.CreateAttribute("timeStamp");
            tAttribute.Value = DateTime.Now.ToString();
            instantValues.Attributes.Append(tAttribute);

            tAttribute = xmlDoc.CreateAttribute("saveMode");
            tAttribute.Value = saveMode.ToString();
            instantValues.Attributes.Append(tAttribute);

            // MDCParameters
            XmlNode xn = xmlDoc.CreateNode(XmlNodeType.Element, "MDCParameters", null);

            // Each of the five demand and load figures is written as text, and text equal to "NaN"
            // is replaced by "--".
            XmlNode xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Rising_Demand", null);
            xnValue.InnerText = objMDCParameter.RisingDemand.ToString();
            // The check compares the formatted text, so it depends on the culture's NaN symbol
            // being "NaN".
            if (String.Equals(xnValue.InnerText, "NaN"))
            {
                xnValue.InnerText = "--";
            }
            xn.AppendChild(xnValue);

            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Predictive_Demand", null);
            xnValue.InnerText = objMDCParameter.PredectiveDemand.ToString();
            if (String.Equals(xnValue.InnerText, "NaN"))
            {
                xnValue.InnerText = "--";
            }
            xn.AppendChild(xnValue);

            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Present_Load", null);
            xnValue.InnerText = objMDCParameter.InstantLoad.ToString();
            if (String.Equals(xnValue.InnerText, "NaN"))
            {
                xnValue.InnerText = "--";
            }
            xn.AppendChild(xnValue);

            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Suggested_Load", null);
            xnValue.InnerText = objMDCParameter.SuggestedLoad.ToString();
            if (String.Equals(xnValue.InnerText, "NaN"))
            {
                xnValue.InnerText = "--";
            }
            xn.AppendChild(xnValue);

            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Time_Left", null);
            xnValue.InnerText = objMDCParameter.TimeLeft.ToString();
            // Time_Left uses the same "--" substitution, but it triggers when the text is "65535"
            // instead of "NaN".
            if (String.Equals(xnValue.InnerText, "65535"))
            {
                xnValue.InnerText = "--";
            }
            xn.AppendChild(xnValue);

            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Spare_Load_Capacity", null);
            xnValue.InnerText = objMDCParameter.SpareCapacity.ToString();
            if (String.Equals(xnValue.InnerText, "NaN"))
            {
                xnValue.InnerText = "--";
            }
            xn.AppendChild(xnValue);

            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Relay1_Status", null);
            // Index 0 of relayState is not read. Relays 1 to 3 map directly to indexes 1 to 3, and
            // their strings are written exactly as given.
            xnValue.InnerText = relayState[1];
            xn.AppendChild(xnValue);
            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Relay2_Status", null);
            xnValue.InnerText = relayState[2];                   
             xn.AppendChild(xnValue);

            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Relay3_Status", null);
            xnValue.InnerText = relayState[3];
            xn.AppendChild(xnValue);

            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Alarm_Status", null);
            // The alarm text comes from the first flag of RelayAndAlarmState: true writes "Off"
            // and false writes "On".
            if (objMDCParameter.RelayAndAlarmState[0] == true)
            {
                alarmState = "Off";
            }
            else
            {
                alarmState = "On";
            }
            xnValue.InnerText = alarmState;
            xn.AppendChild(xnValue);
            instantValues.AppendChild(xn);

            header.AppendChild(instantValues);


            xmlDoc.Save(fileName);
        }

        /// <summary>
        /// Appends a "Values" record with one "MeterInformation" element. Its ten children are, in
        /// fixed order: product code, serial number, software name, Modbus ID, protocol version and
        /// revision, external module, two firmware names and LED pulse rate.
        /// </summary>
        internal static void SaveMetrInfoValues(SaveMode saveMode, MBS_o_MeterGeneralInformation meterInformation, string fileName)
        {
            string rootElementName = String.Empty;
            XmlDocument xmlDoc = XmlFileHelper.LoadXmlDocument(fileName, ref rootElementName);

            XmlNode header = xmlDoc.SelectSingleNode(rootElementName);

            XmlNode instantValues = xmlDoc.CreateNode(XmlNodeType.Element, "Values", null);

            XmlAttribute tAttribute = xmlDoc.CreateAttribute("timeStamp");
            tAttribute.Value = DateTime.Now.ToString();
            instantValues.Attributes.Append(tAttribute);

            tAttribute = xmlDoc.CreateAttribute("saveMode");
            tAttribute.Value = saveMode.ToString();
            instantValues.Attributes.Append(tAttribute);

            // MeterInformation
            XmlNode xn = xmlDoc.CreateNode(XmlNodeType.Element, "MeterInformation", null);

            // String fields are assigned directly. Only the numeric fields below go through
            // ToString.
            XmlNode xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Product_Code", null);
            xnValue.InnerText = meterInformation.ProductCode;
            xn.AppendChild(xnValue);

            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Serial_No", null);
            xnValue.InnerText = meterInformation.SerialNumber;
            xn.AppendChild(xnValue);

            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Meter_Software_Name", null);
            xnValue.InnerText = meterInformation.MeterSoftwareName;
            xn.AppendChild(xnValue);

            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Modbus_ID", null);
            // Modbus ID, version, revision and pulse rate are written with ToString, so their text
            // follows that type's default formatting.
            xnValue.InnerText = meterInformation.ModbusID.ToString();
            xn.AppendChild(xnValue);

            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Modbus_Protocol_Version", null);
            xnValue.InnerText = meterInformation.ModbusVersion.ToString();
            xn.AppendChild(xnValue);

            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Modbus_Protocol_Revision", null);
            xnValue.InnerText = meterInformation.ModbusRevision.ToString();
            xn.AppendChild(xnValue);

            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "External_Module", null);
            xnValue.InnerText = meterInformation.ExternalModule;
            xn.AppendChild(xnValue);

            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Firmware_Module_1", null);
            xnValue.InnerText = meterInformation.FirmwareNameModule1;
            xn.AppendChild(xnValue);

            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Firmware_Module_2", null);
            xnValue.InnerText = meterInformation.FirmwareNameModule2;
            xn.AppendChild(xnValue);

            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Metro_LED_Pulse_Rate", null);
            xnValue.InnerText = meterInformation.LedPulseRate.ToString();
            xn.AppendChild(xnValue);

            instantValues.AppendChild(xn);

            header.AppendChild(instantValues);


            xmlDoc.Save(fileName);
        }

        /// <summary>
        /// Appends a "Values" record with one "EthernetCardInformation" element holding the MAC
        /// address, IP address, subnet mask and default gateway. Each is taken from its object's
        /// ToString.
        /// </summary>
        internal static void SaveEthernetCardInfo(SaveMode saveMode, MBS_o_EthernetCardInfo objEthernetCardInfo, string fileName)
        {
            string rootElementName = String.Empty;
            XmlDocument xmlDoc = XmlFileHelper.LoadXmlDocument(fileName, ref rootElementName);

            XmlNode header = xmlDoc.SelectSingleNode(rootElementName);

            XmlNode instantValues = xmlDoc.CreateNode(XmlNodeType.Element, "Values", null);

            XmlAttribute tAttribute = xmlDoc.CreateAttribute("timeStamp");
            tAttribute.Value = DateTime.Now.ToString();
            instantValues.Attributes.Append(tAttribute);

            tAttribute = xmlDoc.CreateAttribute("saveMode");
            tAttribute.Value = saveMode.ToString();
            instantValues.Attributes.Append(tAttribute);

            // EthernetCardInformation
            XmlNode xn = xmlDoc.CreateNode(XmlNodeType.Element, "EthernetCardInformation", null);

            XmlNode xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Mac_Address", null);
            // The text of each address is whatever ToString on that property returns. This method
            // applies no formatting of its own.
            xnValue.InnerText = objEthernetCardInfo.MacAddress.ToString();
            xn.AppendChild(xnValue);

            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "IP_Address", null);
            xnValue.InnerText = objEthernetCardInfo.IPAddress.ToString();
            xn.AppendChild(xnValue);

            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Subnet_Mask", null);
            xnValue.InnerText = objEthernetCardInfo.SubnetMask.ToString();
            xn.AppendChild(xnValue);

            xnValue = xmlDoc.CreateNode(XmlNodeType.Element, "Default_Gateway", null);
            xnValue.InnerText = objEthernetCardInfo.DefaultGateway.ToString();
            xn.AppendChild(xnValue);

            instantValues.AppendChild(xn);
            // Like every save here, the record is added last under the root, and the file is
            // rewritten in full by the Save call that follows.
            header.AppendChild(instantValues);

            xmlDoc.Save(fileName);
        }
    }
}
