using System.Data;

namespace SolvoRio.Library.DBComponents
{
    /// <summary>
    /// A connected database and the DataSet that its tables are loaded into.
    /// </summary>
    public class DBConnect_Value
    {
        public DBMethods DBConnect = new DBMethods();
        public DataSet DBDataset = new DataSet();
    }
}
