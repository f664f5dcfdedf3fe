// Stand-in for System.Data.OleDb.OleDbDataAdapter (fills DataSets from the Access engine): runs its
// SELECT through the OleDbCommand stand-in and loads the rows into a DataTable, columns named and typed from the result.
// Like the original it opens a closed connection for the fill and closes it again; an open connection stays open.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter
    {
        readonly OleDbCommand selectCommand;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            selectCommand = new OleDbCommand { CommandText = selectCommandText, Connection = selectConnection };
        }

        /// <summary>Fills the DataSet's table "Table", adding it when the DataSet has none.</summary>
        public int Fill(DataSet dataSet)
        {
            DataTable table = dataSet.Tables["Table"] ?? dataSet.Tables.Add("Table");
            return Fill(table);
        }

        public int Fill(DataTable dataTable)
        {
            OleDbConnection connection = selectCommand.Connection;
            bool opened = false;
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
                opened = true;
            }
            try
            {
                using (OleDbDataReader reader = selectCommand.ExecuteReader())
                {
                    return Load(reader.Sqlite, dataTable);
                }
            }
            finally
            {
                if (opened)
                {
                    connection.Close();
                }
            }
        }

        static int Load(SqliteDataReader reader, DataTable dataTable)
        {
            string[] names = AccessSql.ColumnNames(reader);
            var rows = new List<object[]>();
            try
            {
                while (reader.Read())
                {
                    var values = new object[names.Length];
                    for (int i = 0; i < names.Length; i++)
                    {
                        values[i] = AccessSql.Value(reader, i);
                    }
                    rows.Add(values);
                }
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex.Message, ex);
            }

            var columns = new DataColumn[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                // A column with no declared type (an expression) takes the type of its first value, as Access
                // types an expression column by what it yields.
                Type type = string.IsNullOrEmpty(reader.GetDataTypeName(i)) ? ExpressionType(rows, i) : reader.GetFieldType(i);
                columns[i] = dataTable.Columns[names[i]] ?? dataTable.Columns.Add(names[i], type);
            }

            foreach (object[] values in rows)
            {
                DataRow row = dataTable.NewRow();
                for (int i = 0; i < columns.Length; i++)
                {
                    row[columns[i]] = values[i];
                }
                dataTable.Rows.Add(row);
            }
            int count = rows.Count;
            dataTable.AcceptChanges();
            return count;
        }

        static Type ExpressionType(List<object[]> rows, int column)
        {
            foreach (object[] values in rows)
            {
                if (values[column] != null && !(values[column] is DBNull))
                {
                    return values[column].GetType();
                }
            }
            return typeof(object);
        }
    }
}
