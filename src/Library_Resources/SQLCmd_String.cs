namespace SolvoRio.Library_Resources
{
    /// <summary>
    /// The insert, update and delete statements of the table being written. Each DB class sets
    /// them in Set_MSSQLString, and the commands are built from them right after.
    /// </summary>
    public static class SQLCmd_String
    {
        public static string Insert_SQLString = "";
        public static string Update_SQLString = "";
        public static string Delete_SQLString = "";
    }
}
