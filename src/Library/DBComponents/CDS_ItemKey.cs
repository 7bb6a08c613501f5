namespace SolvoRio.Library.DBComponents
{
    /// <summary>
    /// The DataTable.Select filter that a cargo item is fetched by.
    /// </summary>
    public class CDS_ItemKey
    {
        public string SeekKey = "";
    }
}
