using System;
using System.Configuration;
using System.Data.SqlClient;
using SolvoRio.Library.DBComponents;

namespace SolvoRio.Library_Resources
{
    public static class Open_Connection
    {
        /// <summary>
        /// Opens DBAccess's connection with the connection string that the application's config
        /// file names DBName, and checks that each table of ConnectTable answers. Returns false,
        /// with the connection closed, when either fails.
        /// </summary>
        public static bool OpenSystem_DBConnection(string DBName, ref DBMethods DBAccess, string[] ConnectTable)
        {
            try
            {
                DBAccess.MSSQLConnection.Close();
                DBAccess.MSSQLConnection.ConnectionString = ConfigurationManager.ConnectionStrings[DBName].ConnectionString;
                DBAccess.MSSQLConnection.Open();
                foreach (string TableName in ConnectTable)
                {
                    using (SqlCommand cmd = new SqlCommand("SELECT TOP 0 * FROM " + TableName, DBAccess.MSSQLConnection))
                        cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception)
            {
                DBAccess.MSSQLConnection.Close();
                return false;
            }
        }
    }
}
