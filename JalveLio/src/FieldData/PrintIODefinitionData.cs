/*
 * Renders a meter's I/O configuration into a MigraDoc section as a shaded heading, a small table
 * naming the selected I/O variant, and a main table of pin records. PrintData is the entry point.
 * It loads the caption dictionary once and passes that same dictionary to each helper, which looks
 * up its heading and column captions by key. CreateTableForIO sets the column layout and
 * PrintIOtable fills it. Both branch on DLMSMeterType so that rows carry cells 5 and 6 only when
 * the table has those two extra columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using VelriNex.ConfigurationData;
using JalveLio.Interface;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;

using Spark.Extensions;
using System.Reflection;
using PririNo;
namespace JalveLio.FieldData
{
    public class PrintIODefinitionData : IPrintConfiguration
    {
        #region Private 
        /// <summary>
        /// Adds a blank paragraph, the heading paragraph and another blank paragraph, which spaces
        /// the heading from what comes before and after it. The heading text is the section name
        /// from FObjSectionInfo in bold, and its style name is taken from the "IOHeading" caption
        /// entry.
        /// </summary>
        private void PrintHeader(Cfg_ConfigurationData AObjCfgData, MigraDocCore.DocumentObjectModel.Section section, Dictionary<string, string> commondicAttribute)
        {
            try
            {
                section.AddParagraph();
                Paragraph paragraph = section.AddParagraph("", commondicAttribute["IOHeading"].ToString());
                paragraph.Format.Shading.Color = Colors.LightGray;
                paragraph.Format.Alignment = ParagraphAlignment.Left;
                paragraph.AddFormattedText(AObjCfgData.FObjIOTypeDefinition.FObjSectionInfo.FStructSectionName, TextFormat.Bold);
                section.AddParagraph();
            }

            catch (Exception ex)
            {
                // Errors here, such as a missing "IOHeading" key or a null section info, are
                // logged and swallowed, so PrintData still goes on to print both tables.
                Logger.Log("PrintIODefinitionData", "PrintHeader :" + ex.Message);
            }
        }

        /// <summary>
        /// Builds the main table with five fixed columns totalling 0.9 + 1.4 + 2.5 + 3.4 + 6 = 14.2
        /// cm. For DLMSMeterType 1 to 4 it adds a 2 cm pulse-length column and a 1.2 cm inverted
        /// column, giving 17.4 cm. Only the header row is added here, and PrintIOtable appends the
        /// data rows.
        /// </summary>
        private Table CreateTableForIO(Cfg_ConfigurationData AObjCfgData, MigraDocCore.DocumentObjectModel.Section section, Dictionary<string, string> commondicAttribute)
        {
            Table table = section.AddTable();

            table.Borders.Width = 0.75;
            // Before you can add a row, you must define the columns

            Column column = table.AddColumn(Unit.FromCentimeter(0.9));
            column.Format.Alignment = ParagraphAlignment.Justify;

            table.AddColumn(Unit.FromCentimeter(1.4));
            column.Format.Alignment = ParagraphAlignment.Justify;

            table.AddColumn(Unit.FromCentimeter(2.5));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(3.4));
            column.Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(6));
            column.Format.Alignment = ParagraphAlignment.Justify;


            // Any other meter type keeps the five-column layout. Every place that writes cells 5
            // and 6 must use these same four cases, because those cell indexes do not exist on a
            // five-column row.
            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    table.AddColumn(Unit.FromCentimeter(2));
                    column.Format.Alignment = ParagraphAlignment.Justify;
                    table.AddColumn(Unit.FromCentimeter(1.2));
                    column.Format.Alignment = ParagraphAlignment.Justify;
                    break;
            }


            // The header row is shaded light yellow and its captions come from the resource
            // dictionary. A missing key throws KeyNotFoundException, which is not caught here and
            // ends the printout in PrintData.
            Row row = table.AddRow();
            row.Shading.Color = Colors.LightYellow;

            row.Cells[0].AddParagraph(commondicAttribute["SerielNo"].ToString());
            row.Cells[1].AddParagraph( commondicAttribute["lblOtptPinNo.Text"].ToString());
            row.Cells[2].AddParagraph(commondicAttribute["label3.Text"].ToString());
            row.Cells[3].AddParagraph(commondicAttribute["ColFuncName.Text"].ToString());
            row.Cells[4].AddParagraph(commondicAttribute["ColSbFn.Text"].ToString());

            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    row.Cells[5].AddParagraph( commondicAttribute["PulseLengthCaption"].ToString());
                    row.Cells[6].AddParagraph( commondicAttribute["Inverted"].ToString());
                    break;
            }

            return table;
        }
        /// <summary>
        /// Appends data rows in four groups, in a fixed order: output pins, input pins,
        /// configurable pins, then alarm-LED entries. Iserial is shared by all groups, so the
        /// serial column runs continuously through the table, and it rises only when a row is
        /// actually added.
        /// </summary>
        private void PrintIOtable(Cfg_ConfigurationData AObjCfgData, MigraDocCore.DocumentObjectModel.Section section, Dictionary<string, string> commondicAttribute)
        {
            int Iserial = 0;
            // With high-resolution support, the two utility calls run before any row is read, so
            // anything they update on AObjCfgData is already set when the record fields are
            // printed.
            if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FIsHighResolutionSupported)
            {
                ConfigurationUtility.GetScalingDiagnosedValue(AObjCfgData);
                ConfigurationUtility.CalculatePulseWeightOptions(AObjCfgData);
            }
            Row row;
            Cell cell;
            Table table = CreateTableForIO(AObjCfgData, section, commondicAttribute);
            for (int i = 0; i < AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord.Count; i++)
            {
                row = table.AddRow();
                cell = row.Cells[0];
                Iserial++;
                cell.AddParagraph(Iserial.ToString());
                cell = row.Cells[1];
                cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FPinNo.ToString());
                cell = row.Cells[2];
                cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FPinType);
                cell = row.Cells[3];
                cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FFunctionName);
                cell = row.Cells[4];
                cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FSubFunctionName);

                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        cell = row.Cells[5];
                        cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FPulseLength);
                        cell = row.Cells[6];
                        
                            
                        // For outputs, the inverted flag is printed only when the pin has a
                        // function assigned; an empty name or the "---" placeholder gets "---"
                        // instead. Configurable and alarm-LED rows further down print FIsInverted
                        // without this check.
                        if (AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FFunctionName != "" && AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FFunctionName != "---")
                        {
                            cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FIsInverted);
                              
                        }
                        else
                        {
                            cell.AddParagraph("---");
                        }
                        break;
                }
            }


            for (int i = 0; i < AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord.Count; i++)
            {
                row = table.AddRow();
                cell = row.Cells[0];
                Iserial++;
                // Iserial already counts the output rows, so input numbers continue after them.
                // With 3 outputs, the first input row shows 4.
                cell.AddParagraph(Iserial.ToString());
                cell = row.Cells[1];
                cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[i].FPinNo.ToString());
                cell = row.Cells[2];
                cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[i].FPinType);
                cell = row.Cells[3];
                cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[i].FFunctionName);
                cell = row.Cells[4];
                cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[i].FSubFunctionName);

                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        cell = row.Cells[5];
                        cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[i].FPulseLength);
                        cell = row.Cells[6];
                        
                        // Same rule as for outputs: an input with no function, or with "---",
                        // shows "---" in the inverted column.
                        if (AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[i].FFunctionName != "" && AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[i].FFunctionName != "---")
                        {
                            cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[i].FIsInverted);
                             
                        }
                        else
                        {
                            cell.AddParagraph("---");
                        }
                        break;
                }

            }

            for (int i = 0; i < AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord.Count; i++)
            {
                // Because && binds tighter than ||, a configurable record is skipped only when all
                // three hold: the meter is a transformer meter, the selected variant code is 9,
                // and the index is 0 or 1. For example, with that meter, that variant and four
                // configurable records, only indices 2 and 3 are printed, and they get consecutive
                // serial numbers with no gap.
                if ((AObjCfgData.FObjHeaderData.FMeterVariantCode != ConfigurationData.MeterVariantCode.eTRANSFORMER_METER) || (AObjCfgData.FObjIOTypeDefinition.FSelectedIOVariantCode != 9 || i != 0 && i != 1))
                {
                    Iserial++;
                    row = table.AddRow();
                    cell = row.Cells[0];
                    // Same pattern as the input loop: Iserial already includes outputs and
                    // inputs. With 3 outputs and 2 inputs, the first configurable row shows 6.
                    cell.AddParagraph(Iserial.ToString());
                    cell = row.Cells[1];
                    cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FPinNo.ToString());
                    cell = row.Cells[2];
                    cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FPinType);
                    cell = row.Cells[3];
                    cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FFunctionName);
                    cell = row.Cells[4];
                    cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FSubFunctionName);
                    switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                            cell = row.Cells[5];
                            cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FPulseLength);
                            cell = row.Cells[6];
                            cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FIsInverted);
                            break;
                    }          

                }

            }

            // Alarm-LED entries are printed only when sub-products are not supported and the list
            // is non-null. Otherwise the table ends after the configurable rows.
            if (!AObjCfgData.FObjHeaderData.FSubProductSupported)
            {
                if (AObjCfgData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord != null)
                {
                    for (int i = 0; i < AObjCfgData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord.Count; i++)
                    {
                        AObjCfgData.FObjIOTypeDefinition.FListIOMaster.FindIndex(c => c.FIOFunctionCode == 10);
                        // The sub-function name decides how many rows this record produces. If its
                        // upper-cased form contains the "IOAlarm" caption, the "IOAlarm1" caption
                        // text is removed, and the rest is split on commas, one row per piece. For
                        // example, a remainder of "A,B,C" yields three rows with the same pin,
                        // type and function. A name with no comma, even an empty one, still yields
                        // one row. A null name throws and ends the printout through PrintData's
                        // catch.
                        string funcName = AObjCfgData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord[i].FSubFunctionName;

                        if (funcName.ToUpper().Contains(commondicAttribute["IOAlarm"].ToString()))
                        {
                            funcName = funcName.Replace( commondicAttribute["IOAlarm1"].ToString(), "");
                        }
                        string[] strArray = funcName.Split(',');
                        for (int j = 0; j < strArray.Length; j++)
                        {
                            row = table.AddRow();
                            cell = row.Cells[0];
                            Iserial++;
                            // Alarm-LED rows print the running Iserial, like the loops above.
                            cell.AddParagraph(Iserial.ToString());
                            cell = row.Cells[1];
                            cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord[i].FPinNo.ToString());
                            cell = row.Cells[2];
                            cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord[i].FPinType);
                            cell = row.Cells[3];
                            cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord[i].FFunctionName);
                            cell = row.Cells[4];
                            // The split pieces only set the row count; the sub-function column
                            // always shows "---". Reassigning funcName here does not change the
                            // loop, because strArray was already computed from the earlier value.
                            funcName = "---";
                            cell.AddParagraph(funcName);
                            // Cells 5 and 6 are written only for DLMSMeterType 1 to 4, matching
                            // the extra columns that CreateTableForIO adds.
                            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                            {
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                    cell = row.Cells[5];
                                    cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord[i].FPulseLength);
                                    cell = row.Cells[6];
                                    cell.AddParagraph(AObjCfgData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord[i].FIsInverted);
                                    break;
                            }
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Builds a separate two-column table, 2 cm and 6 cm wide, with a caption row and one data
        /// row holding the selected I/O variant code and its name. It has no try block, so a
        /// missing caption key propagates to PrintData and the pin table is not printed.
        /// </summary>
        private void PrintIOVarintTable(Cfg_ConfigurationData AObjCfgData, MigraDocCore.DocumentObjectModel.Section section, Dictionary<string, string> commondicAttribute)
        {
            Table table = section.AddTable();
            table.Borders.Width = 0.75;

            Column column = table.AddColumn(Unit.FromCentimeter(2));
            column.Format.Alignment = ParagraphAlignment.Justify;

            table.AddColumn(Unit.FromCentimeter(6));
            column.Format.Alignment = ParagraphAlignment.Justify;

            Row row = table.AddRow();
            row.Cells[0].AddParagraph( commondicAttribute["ColPinType.Text"].ToString());
            row.Cells[1].AddParagraph( commondicAttribute["lblIODescription.Text"].ToString());
            Row row1 = table.AddRow();
            row1.Cells[0].AddParagraph(AObjCfgData.FObjIOTypeDefinition.FSelectedIOVariantCode.ToString());
            Cell cell = row1.Cells[1];
            // The name comes from the first FIOVariantType entry whose code equals the selected
            // code. If several entries share that code, the later ones are ignored, and if none
            // matches, cName is null.
            string cName = AObjCfgData.FObjIOTypeDefinition.FIOVariantType.Where(r => r.FIOVariantCode == AObjCfgData.FObjIOTypeDefinition.FSelectedIOVariantCode).Select(r => r.FIOVariantName).AsEnumerable().FirstOrDefault();

            cell.AddParagraph(cName);


        }

        #endregion
        #region IPrintConfiguration Members

        /// <summary>
        /// This is an explicit interface implementation, so it can be called only through an
        /// IPrintConfiguration reference. The order of calls sets the order on the page: heading,
        /// variant table, an empty paragraph that keeps the two tables from running together, then
        /// the pin table.
        /// </summary>
        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, MigraDocCore.DocumentObjectModel.Section section)
        {
            try
            {
                PrintUtility print = new PrintUtility();
                // The dictionary is built once per call from the embedded resource set in the
                // JalveLio assembly and passed to every helper, so all captions come from the same
                // lookup.
                Dictionary<string, string> CommondicAttribute = print.GetResourceDictionary("JalveLio.Resources.PrintConfigResource", Assembly.Load("JalveLio"));

                PrintHeader(AObjCfgData, section,CommondicAttribute);
                PrintIOVarintTable(AObjCfgData, section, CommondicAttribute);
                section.AddParagraph();
                PrintIOtable(AObjCfgData, section, CommondicAttribute);
            }
            catch (Exception ex)
            {
                // Only the message is logged. The section keeps any paragraphs and tables added
                // before the failure, so the output can be partial, for example a pin table with
                // its header row but only some data rows.
                Logger.Log("PrintIODefinitionData", "PrintData :" + ex.Message);

            }

        }

        #endregion
    }
}
