/*
 * Gives code the ShippingAgent reference table's name as one string constant.
 */
namespace SolvoRio.IXNEDEX
{
    public class StandardForm
    {
        /// <summary>
        /// Reference database tables.
        /// </summary>
        public static class TableName
        {
            public const string ShippingAgent = "ShippingAgent";
        }
    }
}
