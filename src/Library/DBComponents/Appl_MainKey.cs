namespace SolvoRio.Library.DBComponents
{
    /// <summary>
    /// The job being worked on: its number, the entry mode ("NEW" or another mode), and the table
    /// and DataTable.Select filter that a record is fetched by.
    /// </summary>
    public class Appl_MainKey
    {
        public string Job_No = "";
        public string EntryMode = "";
        public string TableName = "";
        public string SeekKey = "";
    }
}
