using System;
using System.Data;
using System.Data.SqlClient;
using SolvoRio.Library.DBComponents;
using SolvoRio.Library_Resources;

namespace SolvoRio.VELNENIA.DBBaseClass
{
    /// <summary>
    /// The common parent of the K3 tables' base classes: each table builds its own SQL strings and
    /// command parameters, and this class writes the table back with them.
    /// </summary>
    public abstract class K3_BaseClass
    {
        public abstract void Set_MSSQLString(string DBTableName);
        public abstract void SetSQLParameter_DBAdapter(ref SqlCommand cmd, DBMethods DBConnect);

        /// <summary>
        /// Writes the changes of DBDataset's table DBTableName back to that table: insert, update
        /// or delete by each row's RowState. The commands are built from SQLCmd_String right after
        /// Set_MSSQLString sets it. Returns false when the write fails.
        /// </summary>
        public bool Update_DBTable(string DBTableName, DataSet DBDataset, DBMethods DBConnect)
        {
            try
            {
                Set_MSSQLString(DBTableName);
                SqlCommand InsertCmd = new SqlCommand(SQLCmd_String.Insert_SQLString);
                SqlCommand UpdatCmd = new SqlCommand(SQLCmd_String.Update_SQLString);
                SqlCommand DeletCmd = new SqlCommand(SQLCmd_String.Delete_SQLString);
                SetSQLParameter_DBAdapter(ref InsertCmd, DBConnect);
                SetSQLParameter_DBAdapter(ref UpdatCmd, DBConnect);
                SetSQLParameter_DBAdapter(ref DeletCmd, DBConnect);
                using (SqlDataAdapter MSSQLDBAdapter = new SqlDataAdapter())
                {
                    MSSQLDBAdapter.InsertCommand = InsertCmd;
                    MSSQLDBAdapter.UpdateCommand = UpdatCmd;
                    MSSQLDBAdapter.DeleteCommand = DeletCmd;
                    MSSQLDBAdapter.Update(DBDataset, DBTableName);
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
