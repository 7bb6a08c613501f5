using System;
using System.Data;
using System.Data.SqlClient;

namespace SolvoRio.Library.DBComponents
{
    /// <summary>
    /// Holds the SQL Server connection of one database and reads its tables into a DataSet.
    /// </summary>
    public class DBMethods
    {
        public SqlConnection MSSQLConnection = new SqlConnection();

        /// <summary>
        /// Fills the DataTable named TableName with the rows that SQLText selects, replacing the rows
        /// it held. Returns false when the query fails.
        /// </summary>
        public bool GetTableRecords(string TableName, string SQLText, ref DataSet DBDataset)
        {
            try
            {
                using (SqlDataAdapter Adapter = new SqlDataAdapter(SQLText, MSSQLConnection))
                {
                    if (DBDataset.Tables.Contains(TableName))
                        DBDataset.Tables[TableName].Clear();
                    Adapter.Fill(DBDataset, TableName);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
