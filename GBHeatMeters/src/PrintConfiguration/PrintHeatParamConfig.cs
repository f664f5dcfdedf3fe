/*
 * Prints three heat parameter settings as a label/value table into a MigraDoc section: the M-Bus
 * reading interval, the maximum flow capacity and the pulse weightage. PrintData can only be
 * reached through IPrintConfiguration. It takes the shared GlobalData stored under the product
 * key, or a new one if that key is missing, and stores it in mGlobalData. It then calls
 * PrintHeatParamConfigInfo, which turns each raw number into display text. A value outside the
 * handled cases still gets its labelled row, but the value cell stays empty. Failures are logged,
 * not thrown.
 */
using System;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel;
using NorriLiaMeters.Common.SharedFunctions;
using GBHeatMeters.Classes;
using Spark.Extensions;

namespace GBHeatMeters.PrintConfiguration
{
    public class PrintHeatParamConfig : IPrintConfiguration
    {
        /// <summary>
        /// PrintData assigns this before the print method reads it.
        /// </summary>
        private GlobalData mGlobalData;

        /// <summary>
        /// Builds a bordered table with a 9 cm label column and a 3 cm value column. If creation
        /// fails, it logs the error and may return null. The caller's first AddRow then throws, and
        /// that exception is logged.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;
                Column column = table.AddColumn(Unit.FromCentimeter(9));
                column.Format.Alignment = ParagraphAlignment.Justify;
                table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch(Exception ex)
            {
                Logger.Log("PrintHeatParamConfigData", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }

        public void PrintHeatParamConfigInfo(Section section)
        {
            try
            {
                Table table = CreateTableFieldHeader(section);

                Row rowData = table.AddRow();
                Cell cellData = rowData.Cells[0];
                cellData.AddParagraph("M-Bus Reading Interval");
                cellData = rowData.Cells[1];
                // The mapping treats the stored interval as minutes: 30 prints "30 Min", while 60
                // and 1440 print "1 Hour" and "24 Hour". A value such as 90 matches no case, so
                // the value cell stays blank.
                int readInterval = mGlobalData.HeatParamConfig.ReadInterval;

                switch (readInterval)
                {
                    case 1:
                        cellData.AddParagraph("1 Min");
                        break;
                    case 2:
                        cellData.AddParagraph("2 Min");
                        break;
                    case 5:
                        cellData.AddParagraph("5 Min");
                        break;
                    case 10:
                        cellData.AddParagraph("10 Min");
                        break;
                    case 15:
                        cellData.AddParagraph("15 Min");
                        break;
                    case 30:
                        cellData.AddParagraph("30 Min");
                        break;
                    case 60:
                        cellData.AddParagraph("1 Hour");
                        break;
                    case 120:
                        cellData.AddParagraph("2 Hour");
                        break;
                    case 180:
                        cellData.AddParagraph("3 Hour");
                        break;
                    case 240:
                        cellData.AddParagraph("4 Hour");
                        break;
                    case 360:
                        cellData.AddParagraph("6 Hour");
                        break;
                    case 720:
                        cellData.AddParagraph("12 Hour");
                        break;
                    case 1440:
                        cellData.AddParagraph("24  Hour");
                        break;
                }

                rowData = table.AddRow();
                cellData = rowData.Cells[0];
                cellData.AddParagraph("M-Bus Maximum flow Capacity (in m3/h)");
                cellData = rowData.Cells[1];
                uint flowCapacity = mGlobalData.HeatParamConfig.FlowCapacity;
                // Only the two extremes are recognised: 0 prints "Less than 30" and
                // UInt32.MaxValue (4294967295) prints "Greater than 30". Any value in between
                // leaves the cell empty.
                if(flowCapacity == 0)
                {
                    cellData.AddParagraph("Less than 30");
                }
                else if (flowCapacity == UInt32.MaxValue)
                {
                    cellData.AddParagraph("Greater than 30");
                }


                rowData = table.AddRow();
                cellData = rowData.Cells[0];
                cellData.AddParagraph("Pulse Weightage (in KWh)");
                cellData = rowData.Cells[1];
                // Each printed figure is the stored value divided by 1000. For example, 100 prints
                // "0.1" and 10000 prints "10". Values other than these five powers of ten print
                // nothing.
                int pulseWeightage = mGlobalData.HeatParamConfig.PulseWeightage;
                switch (pulseWeightage)
                {
                    case 100:
                        cellData.AddParagraph("0.1");
                        break;
                    case 1000:
                        cellData.AddParagraph("1");
                        break;
                    case 10000:
                        cellData.AddParagraph("10");
                        break;
                    case 100000:
                        cellData.AddParagraph("100");
                        break;
                    case 1000000:
                        cellData.AddParagraph("1000");
                        break;
                }

            }
            catch(Exception ex)
            {
                Logger.Log("PrintHeatParamConfigData", " PrintHeatParamConfigInfo " + ex.Message);
            }
        }

        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                // Reading the shared dictionary on every call means a second print picks up
                // whatever GlobalData is stored at that moment.
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }
                // If this throws, rows already added stay in the section, and the exception is
                // logged by the method itself rather than by the catch below.
                PrintHeatParamConfigInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintHeatParamConfigInfo", "PrintData " + ex.Message);
            }
        }
    }
}
