/*
 * Writes the first parameter profile's settings into a PDF section as a two-column table of label
 * and value rows: profile type, interval period, parameter count, and one row per parameter code.
 * PrintData, the IPrintConfiguration entry point, loads mGlobalData from the shared GlobalDataDic
 * under ProductInfoKey, or uses a new GlobalData if the key is missing. It then calls
 * PrintParameterProfileInfo, which builds the table through CreateTableFieldHeader. Exceptions are
 * logged in each method and not rethrown, so a failure part-way leaves the rows already added in
 * the section.
 */
#region NameSpaces
using System;
#endregion

namespace GBLiberty112.PrintConfiguration
{
    public class PrintParameterProfileConfig : NorriLiaMeters.Common.SharedFunctions.IPrintConfiguration
    {
        #region Members

        /// <summary>
        /// Null until PrintData assigns it; PrintParameterProfileInfo relies on that call happening
        /// first.
        /// </summary>
        private Classes.GlobalData mGlobalData;

        #endregion Members

        #region Private Method

        /// <summary>
        /// Two equal 6 cm columns, label then value. On failure the error is logged and null is
        /// returned, which makes the caller's first AddRow throw into its own catch.
        /// </summary>
        private MigraDocCore.DocumentObjectModel.Tables.Table CreateTableFieldHeader(MigraDocCore.DocumentObjectModel.Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                MigraDocCore.DocumentObjectModel.Tables.Column column = table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(6));
                column.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;

                table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(6));
                column.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log(nameof(PrintParameterProfileConfig), " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }

        #endregion Private Method

        #region Public Method

        public void PrintParameterProfileInfo(MigraDocCore.DocumentObjectModel.Section section)
        {
            try
            {

                MigraDocCore.DocumentObjectModel.Tables.Table table = CreateTableFieldHeader(section);
                MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();

                row.Cells[0].AddParagraph("Profile Type");
                // Only the entry at index 0 of ProfileTypes is printed; if that list is empty this
                // throws, and the table keeps just its first row with the label.
                string lProfileType = mGlobalData.PPConfig.ProfileTypes[0].ProfileType.ToString();
                row.Cells[1].AddParagraph(lProfileType);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Interval Period");
                // The stored interval code is converted by the shared library to its display value
                // before being turned into text.
                string lIntervalPeriod = NorriLiaMeters.Common.SharedFunctions.CommonLibrary.GetProfileIntervalPeriodValues(mGlobalData.PPConfig.ProfileTypes[0].IntervalPeriod).ToString();
                row.Cells[1].AddParagraph(lIntervalPeriod);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Parameter Count");
                string lParameterCount = (mGlobalData.PPConfig.ProfileTypes[0].ParameterCount).ToString();
                row.Cells[1].AddParagraph(lParameterCount);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Parameter Codes");
                // The first code shares the row that holds the "Parameter Codes" label, and each
                // later code gets a new row. The label cell's bottom border is cleared on every
                // row but the last, so the label column reads as one block. With three codes, rows
                // one and two lose that border and row three keeps it. With no codes, the label
                // row's value cell stays empty.
                for (int i = 0; i < mGlobalData.PPConfig.ProfileTypes[0].ParameterCodes.Length; i++)
                {
                    if (i != 0)
                    {
                        row = table.AddRow();
                    }

                    if (i != mGlobalData.PPConfig.ProfileTypes[0].ParameterCodes.Length - 1)
                    {
                        row.Cells[0].Borders.Bottom.Clear();
                    }
                    string lParameterCodes = NorriLiaMeters.Common.SharedFunctions.CommonLibrary.GetParameterCodeString(mGlobalData.PPConfig.ProfileTypes[0].ParameterCodes[i]);
                    row.Cells[1].AddParagraph(lParameterCodes);
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log(nameof(PrintParameterProfileConfig), " PrintParameterProfileInfo " + ex.Message);
            }
        }

        #region IPrintConfiguration

        void NorriLiaMeters.Common.SharedFunctions.IPrintConfiguration.PrintData(MigraDocCore.DocumentObjectModel.Section PdfSection)
        {
            try
            {
                if (Classes.GlobalDataInfo.GlobalDataDic.ContainsKey(GBLiberty112.Classes.GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = Classes.GlobalDataInfo.GlobalDataDic[GBLiberty112.Classes.GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new Classes.GlobalData();
                }
                PrintParameterProfileInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log(nameof(PrintParameterProfileConfig), "PrintData " + ex.Message);
            }
        }

        #endregion IPrintConfiguration

        #endregion Public Method
    }
}
