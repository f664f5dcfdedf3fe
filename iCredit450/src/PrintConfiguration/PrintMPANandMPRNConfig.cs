/*
 * Adds to a PDF section a one-row table that shows the service point validity check setting as
 * text. PrintData loads the shared product record from GlobalDataInfo.GlobalDataDic into
 * mGlobalData, or a new GlobalData when ProductInfoKey is absent. PrintMpanAndMpranInfo then
 * builds the table from that field, so it relies on PrintData running first.
 */
using System;
using NorriLiaMeters.Common.SharedFunctions;
using iCredit450.Classes;
using Spark.Extensions;
using VelriNex;

namespace iCredit450.PrintConfiguration
{
    public class PrintMPANandMPRNConfig : IPrintConfiguration
    {
        /// <summary>
        /// Set only by PrintData and read by PrintMpanAndMpranInfo. It has no value until PrintData
        /// has run.
        /// </summary>
        GlobalData mGlobalData;

        #region IPrintConfiguration Interface Implementation

        private MigraDocCore.DocumentObjectModel.Tables.Table CreateTableFieldHeader(MigraDocCore.DocumentObjectModel.Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                // A 9 cm label column and a 3 cm value column keep the table at the same 12 cm
                // width as the other configuration tables.
                MigraDocCore.DocumentObjectModel.Tables.Column column = table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(9));
                column.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;

                table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(3));
                column.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;
            }
            catch (Exception exception)
            {
                Logger.Log("PrintMpanAndMpranData", " CreateTableFieldHeader " + exception.Message);
            }
            return table;
        }
        public void PrintMpanAndMpranInfo(MigraDocCore.DocumentObjectModel.Section section)
        {
            try
            {
                MigraDocCore.DocumentObjectModel.Tables.Table table = this.CreateTableFieldHeader(section);

                MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();

                row.Cells[0].AddParagraph("Service Point Validity Check");

                // CommonLibrary turns the stored MPANandMPRNvaliditycheck value into display text.
                // If MpanMprnConfig is null, this line throws, the catch below logs it, and the
                // row keeps only its label.
                string vResult = CommonLibrary.GetServicePointValidationString(mGlobalData.MpanMprnConfig.MPANandMPRNvaliditycheck);
                row.Cells[1].AddParagraph(vResult);
            }
            catch (Exception exception)
            {
                Logger.Log("PrintMpanAndMpranData", " PrintMpanAndMpranInfo " + exception.Message);
            }
        }

        void IPrintConfiguration.PrintData(MigraDocCore.DocumentObjectModel.Section PdfSection)
        {
            try
            {
                // ContainsKey guards the indexer, which would otherwise throw when no product
                // record has been stored under ProductInfoKey.
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }

                PrintMpanAndMpranInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintMpanAndMpranInfo", "PrintData " + ex.Message);
            }
        }

        #endregion        
    }
}
