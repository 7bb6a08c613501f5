namespace SolvoRio.Library.DBComponents
{
    /// <summary>
    /// The kind of database server the program writes to: "MSSQL" or "MYSQL".
    /// </summary>
    public static class DBPara
    {
        public static string DBType = "MSSQL";
    }
}
