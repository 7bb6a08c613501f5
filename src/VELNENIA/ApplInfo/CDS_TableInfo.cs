/*
 * Names the ten K3 job tables as string constants. The example program uses each value both as the
 * DataSet table name it selects rows from and as the database table that Update_DBTable writes.
 */
namespace SolvoRio.VELNENIA.ApplInfo
{
    public class CDS_TableInfo
    {
        /// <summary>
        /// The system database's K3 job tables.
        /// </summary>
        public static class CD3Table
        {
            public const string JobHeader = "K3JOB";
            public const string CargoInvoice = "K3CARGO";
            public const string Shipment = "K3SHIPMENT";
            public const string JobTrader = "K3TRADER";
            public const string Container = "K3CONTAINER";
            public const string Cargo_Items = "K3ITEMS";
            public const string WorkNote = "K3WORKNOTE";
            public const string SDocuments = "K3SDOC";
            public const string SecurityInfo = "K3SECURITY";
            public const string Item_Code = "K3ITEMCODE";
        }
    }
}
