using System.Data;
using System.Data.SqlClient;
using SolvoRio.Library.DBComponents;
using SolvoRio.Library_Resources;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Backend.Tests
{
    /// <summary>
    /// The system database of the SQL Server stand-in, as the tests reach it.
    /// </summary>
    static class StandInDatabase
    {
        public static DBMethods Connect()
        {
            DBMethods DBAccess = new DBMethods();
            Assert.True(Open_Connection.OpenSystem_DBConnection("SystemDB", ref DBAccess, new string[0]));
            return DBAccess;
        }

        /// <summary>
        /// Adds a row holding only its branch and job number.
        /// </summary>
        public static void AddJobRow(string TableName, string BranchID, string Job_No)
        {
            using (SqlConnection Connection = Connect().MSSQLConnection)
            using (SqlCommand cmd = new SqlCommand("INSERT INTO " + TableName + " (BranchID, Job_No) VALUES (@BranchID, @Job_No)", Connection))
            {
                cmd.Parameters.AddWithValue("@BranchID", BranchID);
                cmd.Parameters.AddWithValue("@Job_No", Job_No);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The rows of one job of a table, read from the database.
        /// </summary>
        public static DataRow[] JobRows(string TableName, string Job_No)
        {
            DataSet DBDataset = new DataSet();
            DBMethods DBAccess = Connect();
            using (DBAccess.MSSQLConnection)
                Assert.True(DBAccess.GetTableRecords(TableName, "SELECT * FROM " + TableName, ref DBDataset));
            return DBDataset.Tables[TableName].Select("Job_No = '" + Job_No.Replace("'", "''") + "'");
        }
    }
}
