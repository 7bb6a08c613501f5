/*
 * Loads the job tables from SQL Server into a DataSet. LoadAll_CD3Tables has two modes: for a new
 * entry it loads six tables whole and fetches only the columns of the container, supporting
 * document and cargo item tables, so rows can be added to them; for an existing job it loads all
 * nine tables filtered to that job and the current branch, after QuoteSQL doubles any quotes in
 * both values. LoadSimpleEntry_CD3Tables loads four tables whole. Each table is stored in the
 * DataSet under its database table name.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using SolvoRio.Library;
using SolvoRio.Library.DBComponents;
using SolvoRio.Library_Resources;
namespace SolvoRio.VELNENIA.CD3_Class
{
    public class CD3_LoadTables
    {
        SolvoRio.Library.DBComponents.DBMethods DBAccess = new SolvoRio.Library.DBComponents.DBMethods();
       public  static bool LoadAll_CD3Tables(Appl_MainKey MainKey, ref DBConnect_Value DBParameter)
        {
            string JobHeader = SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table.JobHeader;
            string CargoInvoice = SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table.CargoInvoice;
            string Shipment = SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table.Shipment;
            string JobTrader =SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table.JobTrader ;
            string Container = SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table.Container;
            string Cargo_Items = SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table.Cargo_Items;
            string WorkNote   = SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table.WorkNote ;
            string SDocuments = SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table.SDocuments;
            string SecurityInfo = SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table.SecurityInfo;
            
            bool RetValue = false;
            string JobNo = MainKey.Job_No;
            string SQLText = "";
            string CtrTableTXT = "";
            string AddDocTableTXT = "";
            string CargoItemTableTXT = "";

            // Exact, case-sensitive match: any other EntryMode, including "new", takes the
            // filtered branch.
            if (MainKey.EntryMode == "NEW")
            {
               // No WHERE clause: every existing row of these six tables is loaded in new mode.
               SQLText = string.Format(" Select * from {0} ", JobHeader);
               DBParameter.DBConnect.GetTableRecords (JobHeader, SQLText,ref DBParameter.DBDataset);
               SQLText = string.Format(" Select * from {0} ", CargoInvoice);
               DBParameter.DBConnect.GetTableRecords (CargoInvoice, SQLText, ref DBParameter.DBDataset);
               SQLText = string.Format(" Select * from {0} ", Shipment);
               DBParameter.DBConnect.GetTableRecords(Shipment, SQLText, ref DBParameter.DBDataset);
               SQLText = string.Format(" Select * from {0} ", JobTrader);
               DBParameter.DBConnect.GetTableRecords (JobTrader, SQLText, ref DBParameter.DBDataset);
               SQLText = string.Format(" Select * from {0} ", WorkNote);
               DBParameter.DBConnect.GetTableRecords (WorkNote, SQLText, ref DBParameter.DBDataset);
               SQLText = string.Format(" Select * from {0} ", SecurityInfo);
               DBParameter.DBConnect.GetTableRecords (SecurityInfo, SQLText, ref DBParameter.DBDataset);
               // TOP 0 returns no rows but still yields the columns, giving empty DataTables with
               // the right schema to add rows to.
               CtrTableTXT = string.Format("Select top 0 * from {0} ", Container);
               AddDocTableTXT = string.Format("Select top 0 * from {0} ", SDocuments);
               CargoItemTableTXT = string.Format("Select top 0 * from {0} ", Cargo_Items);
            }
            else
            {
                 // Job_No must not be null here, since it is trimmed; the branch comes from
                 // GlobalParameter, not from MainKey.
                 string JobNoText = QuoteSQL(JobNo.Trim());
                 string BranchText = QuoteSQL(GlobalParameter.BranchID);
                 // Values are embedded as quoted literals, which is why QuoteSQL runs on both
                 // first.
                 SQLText = string.Format(" Select * from {0} where JOb_No = '{1}' and BranchID = '{2}'",JobHeader,JobNoText,BranchText );
                 DBParameter.DBConnect.GetTableRecords(JobHeader, SQLText,ref DBParameter.DBDataset);
                 SQLText = string.Format(" Select * from {0} where JOb_No = '{1}' and BranchID = '{2}'", CargoInvoice, JobNoText,BranchText  );
                 DBParameter.DBConnect.GetTableRecords(CargoInvoice, SQLText, ref DBParameter.DBDataset);
                 SQLText = string.Format(" Select * from {0} where JOb_No = '{1}' and BranchID = '{2}'", Shipment, JobNoText,BranchText  );
                 DBParameter.DBConnect.GetTableRecords(Shipment, SQLText, ref DBParameter.DBDataset);
                 SQLText = string.Format(" Select * from {0} where JOb_No = '{1}' and BranchID = '{2}'", JobTrader, JobNoText, BranchText);
                 DBParameter.DBConnect.GetTableRecords(JobTrader, SQLText, ref DBParameter.DBDataset);
                 SQLText = string.Format(" Select * from {0} where JOb_No = '{1}' and BranchID = '{2}'", WorkNote, JobNoText, BranchText);
                 DBParameter.DBConnect.GetTableRecords(WorkNote, SQLText, ref DBParameter.DBDataset);
                 SQLText = string.Format(" Select * from {0} where JOb_No = '{1}' and BranchID = '{2}'", SecurityInfo, JobNoText, BranchText);
                 DBParameter.DBConnect.GetTableRecords(SecurityInfo, SQLText, ref DBParameter.DBDataset);

                 CtrTableTXT = string.Format(" Select * from {0} where JOb_No = '{1}' and BranchID = '{2}'", Container, JobNoText, BranchText);
                 AddDocTableTXT = string.Format(" Select * from {0} where JOb_No = '{1}' and BranchID = '{2}'", SDocuments, JobNoText, BranchText);
                 CargoItemTableTXT = string.Format(" Select * from {0} where JOb_No = '{1}' and BranchID = '{2}'", Cargo_Items, JobNoText, BranchText);
            }
            // The three deferred queries run last in both modes, each with the text chosen above.
            DBParameter.DBConnect.GetTableRecords(Container, CtrTableTXT, ref DBParameter.DBDataset);
            DBParameter.DBConnect.GetTableRecords(SDocuments, AddDocTableTXT, ref DBParameter.DBDataset);
            DBParameter.DBConnect.GetTableRecords(Cargo_Items, CargoItemTableTXT, ref DBParameter.DBDataset);
           
            return RetValue;
        }
       /// <summary>
       /// Doubles each single quote so the value stays inside its SQL literal, for example a'b
       /// becomes a''b; Convert.ToString lets any object be passed.
       /// </summary>
       static string QuoteSQL(object Value)
        {
            return Convert.ToString(Value).Replace("'", "''");
        }
       /// <summary>
       /// Loads the header, invoice, shipment and trader tables without a filter, using the
       /// caller's DBAccess rather than a DBParameter connection.
       /// </summary>
       public static bool LoadSimpleEntry_CD3Tables(ref DataSet DBDataset, DBMethods DBAccess )
        {
            bool RetValue = false;
            string SQLText = "";
            SQLText = string.Format(" Select * from {0} ", SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table.JobHeader);
            DBAccess.GetTableRecords(SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table.JobHeader, SQLText, ref DBDataset);
            SQLText = string.Format(" Select * from {0} ", SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table.CargoInvoice);
            DBAccess.GetTableRecords(SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table.CargoInvoice, SQLText, ref DBDataset);
            SQLText = string.Format(" Select * from {0} ", SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table.Shipment );
            DBAccess.GetTableRecords(SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table.Shipment, SQLText, ref DBDataset);
            SQLText = string.Format(" Select * from {0} ", SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table.JobTrader);
            DBAccess.GetTableRecords(SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table.JobTrader , SQLText, ref DBDataset);
            return RetValue;
        }
    }
}
