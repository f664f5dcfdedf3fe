/*
 * Writes a one-row, two-column table to a PDF section showing the service point validity check
 * setting. The IPrintConfiguration entry point PrintData first loads mGlobalData from the shared
 * GlobalDataDic under ProductInfoKey, or uses a new GlobalData if that key is absent. It then
 * calls PrintMpanAndMpranInfo, which builds the table through CreateTableFieldHeader and fills its
 * single row. Each method catches and logs its own exceptions instead of passing them up.
 */
#region NameSpaces

using System;

#endregion NameSpaces

namespace GBLiberty112.PrintConfiguration
{
    public class PrintMPANandMPRNConfig : NorriLiaMeters.Common.SharedFunctions.IPrintConfiguration
    {
        #region Members

        /// <summary>
        /// Set only by PrintData and null until then, so PrintMpanAndMpranInfo called on its own
        /// throws inside its try block and only logs the error.
        /// </summary>
        private Classes.GlobalData mGlobalData;

        #endregion Members

        #region Private Method

        /// <summary>
        /// Adds a bordered table to the section with a 9 cm label column and a 3 cm value column.
        /// If adding fails, the error is logged and null is returned, so the caller's AddRow throws
        /// and is logged by the caller's own catch.
        /// </summary>
        private MigraDocCore.DocumentObjectModel.Tables.Table CreateTableFieldHeader(MigraDocCore.DocumentObjectModel.Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                MigraDocCore.DocumentObjectModel.Tables.Column column = table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(9));
                column.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;

                table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(3));
                column.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintMpanAndMpranData", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }

        #endregion Private Method

        #region Public Method

        public void PrintMpanAndMpranInfo(MigraDocCore.DocumentObjectModel.Section section)
        {
            try
            {
                MigraDocCore.DocumentObjectModel.Tables.Table table = CreateTableFieldHeader(section);
                MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();

                row.Cells[0].AddParagraph("Service Point Validity Check");

                // The stored validity check value is turned into display text by the shared
                // library and placed in the right-hand cell.
                string lMpanAndMpranValiditycheck = NorriLiaMeters.Common.SharedFunctions.CommonLibrary.GetServicePointValidationString(mGlobalData.MpanMprnConfig.MPANandMPRNvaliditycheck);
                row.Cells[1].AddParagraph(lMpanAndMpranValiditycheck);
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintMpanAndMpranData", " PrintMpanAndMpranInfo " + ex.Message);
            }
        }

        #region IPrintConfiguration

        void NorriLiaMeters.Common.SharedFunctions.IPrintConfiguration.PrintData(MigraDocCore.DocumentObjectModel.Section PdfSection)
        {
            try
            {
                if (Classes.GlobalDataInfo.GlobalDataDic.ContainsKey(GBLiberty112.Classes.GlobalDataInfo.ProductInfoKey))
                {
                    // Reuses the product's settings object already held in the dictionary, so the
                    // printed value is whatever is currently stored for ProductInfoKey.
                    mGlobalData = Classes.GlobalDataInfo.GlobalDataDic[GBLiberty112.Classes.GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new Classes.GlobalData();
                }

                PrintMpanAndMpranInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log(nameof(PrintMpanAndMpranInfo), "PrintData " + ex.Message);
            }
        }

        #endregion IPrintConfiguration

        #endregion Public Method
    }
}
