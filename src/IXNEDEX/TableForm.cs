namespace SolvoRio.IXNEDEX
{
    public class TableForm
    {
        /// <summary>
        /// Reference database tables.
        /// </summary>
        public static class TableName
        {
            public const string ISOPort = "ISOPort";
        }
    }
}
