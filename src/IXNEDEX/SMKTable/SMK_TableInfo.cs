/*
 * Holds the names of two SMK reference tables as string constants, grouped by form: SMKTableID
 * under TableForm and SMKTrxType under StandardForm.
 */
namespace SolvoRio.IXNEDEX.SMKTable
{
    /// <summary>
    /// Reference database tables of the SMK forms.
    /// </summary>
    public class SMK_TableInfo
    {
        public class TableForm
        {
            public static class TableName
            {
                public const string SMKTableID = "SMKTableID";
            }
        }

        public class StandardForm
        {
            public static class TableName
            {
                public const string SMKTrxType = "SMKTrxType";
            }
        }
    }
}
