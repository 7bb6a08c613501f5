using System.Data.SqlClient;
using SolvoRio.Library.DBComponents;

namespace SolvoRio.VELNENIA.DBBaseClass
{
    /// <summary>
    /// The common parent of the K3 tables' base classes: each table builds its own SQL strings and
    /// command parameters.
    /// </summary>
    public abstract class K3_BaseClass
    {
        public abstract void Set_MSSQLString(string DBTableName);
        public abstract void SetSQLParameter_DBAdapter(ref SqlCommand cmd, DBMethods DBConnect);
    }
}
