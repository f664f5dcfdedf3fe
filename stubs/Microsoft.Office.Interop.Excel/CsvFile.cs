// Part of the stand-in for Excel's COM interop (Excel cannot run here): reads and writes a worksheet as a CSV file
// (comma-separated, fields with a comma, quote or line break in quotes, UTF-8, from cell A1).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    internal static class CsvFile
    {
        internal static void Write(string fileName, Worksheet sheet)
        {
            Range used = sheet.UsedRange;
            StringBuilder text = new StringBuilder();
            for (int row = 1; row <= used.LastRow; row++)
            {
                for (int column = 1; column <= used.LastColumn; column++)
                {
                    if (column > 1)
                    {
                        text.Append(',');
                    }
                    string field = Convert.ToString(sheet.GetValue(row, column), CultureInfo.InvariantCulture) ?? string.Empty;
                    if (field.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
                    {
                        field = "\"" + field.Replace("\"", "\"\"") + "\"";
                    }
                    text.Append(field);
                }
                text.Append("\r\n");
            }
            File.WriteAllText(fileName, text.ToString(), new UTF8Encoding(false));
        }

        /// <summary>Puts the file's fields into the sheet as text, row 1 column 1 first.</summary>
        internal static void Read(string fileName, Worksheet sheet)
        {
            // Every field is stored as text. Excel, when it opens a CSV file, turns fields that
            // look like numbers or dates into values of those types.
            string text = File.ReadAllText(fileName, Encoding.UTF8);
            int row = 1, column = 1, i = 0;
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            while (i < text.Length)
            {
                char c = text[i++];
                if (quoted)
                {
                    if (c == '"' && i < text.Length && text[i] == '"')
                    {
                        field.Append('"');
                        i++;
                    }
                    else if (c == '"')
                    {
                        quoted = false;
                    }
                    else
                    {
                        field.Append(c);
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (c == ',')
                {
                    sheet.SetValue(row, column++, field.ToString());
                    field.Length = 0;
                }
                else if (c == '\r' || c == '\n')
                {
                    if (c == '\r' && i < text.Length && text[i] == '\n')
                    {
                        i++;
                    }
                    sheet.SetValue(row++, column, field.ToString());
                    field.Length = 0;
                    column = 1;
                }
                else
                {
                    field.Append(c);
                }
            }
            if (field.Length > 0 || column > 1)
            {
                sheet.SetValue(row, column, field.ToString());
            }
        }
    }
}
