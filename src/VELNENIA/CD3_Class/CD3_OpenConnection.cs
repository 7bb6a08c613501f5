/*
 * Opens the database connections the job screens need: CD3Table_Connect opens the system database
 * for the header, invoice and trader tables, and RefTable_Connect opens the table database for the
 * port, table ID, transaction type and shipping agent reference tables. Both pass the caller's
 * DBMethods by reference to the shared opener, show a message box when it reports failure, and
 * return its result.
 */
using System.Windows.Forms;

namespace SolvoRio.VELNENIA.CD3_Class
{
   public  class CD3_OpenConnection
    {
       /// <summary>
       /// Use Library_Resources.Open_Connection.OpenSystem_DBConnection 
       /// Component
       /// </summary>
       /// 
       SolvoRio.Library.DBComponents.DBMethods CDS_DBAccess = new SolvoRio.Library.DBComponents.DBMethods();
       public static  bool CD3Table_Connect(ref SolvoRio.Library.DBComponents.DBMethods DBAccess )
       {
           bool RetValue = false;
           // These names are the tables the opener is asked to set up on this connection.
           string[] ConnectTable = {SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table.JobHeader,
                                    SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table.CargoInvoice,
                                    SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table.JobTrader};
           RetValue = Library_Resources.Open_Connection.OpenSystem_DBConnection("SystemDB",ref DBAccess,ConnectTable);
           if (!RetValue )
           {
               MessageBox.Show("Fail to connect to database", "Open Connection");
               RetValue = false;
               return RetValue;
           }
           return RetValue;
       }
       public static bool RefTable_Connect(ref SolvoRio.Library.DBComponents.DBMethods DBAccess)
       {
           bool RetValue = false;
           string[] ConnectTable = {SolvoRio.IXNEDEX.TableForm.TableName.ISOPort,
                                    SolvoRio.IXNEDEX.SMKTable.SMK_TableInfo.TableForm.TableName.SMKTableID,
                                    SolvoRio.IXNEDEX.SMKTable.SMK_TableInfo.StandardForm.TableName.SMKTrxType,
                                    SolvoRio.IXNEDEX.StandardForm.TableName.ShippingAgent};
           RetValue = Library_Resources.Open_Connection.OpenSystem_DBConnection("TableDB", ref DBAccess, ConnectTable);
           if (!RetValue)
           {
               MessageBox.Show("Fail to connect to database", "Open Connection");
               RetValue = false;
               return RetValue;
           }
           return RetValue;
       }
    }
}
