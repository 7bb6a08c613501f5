/*
 * Adds or updates one job from six command-line values, then prints the job as the database holds
 * it. Main connects both databases and loads the job's tables through OpenJob; when no header row
 * comes back, it loads again in NEW mode. The header, the invoice and the container each go
 * through three steps: fetch the record, set fields from the arguments, and copy it into the row
 * that JobRow finds or adds. Update_DBTable then writes the three tables in that order, and a last
 * OpenJob reads them back.
 */
using System;
using System.Data;
using System.Globalization;
using SolvoRio.Library.DBComponents;
using SolvoRio.VELNENIA.CD3_BaseClass;
using SolvoRio.VELNENIA.CD3_Class;
using SolvoRio.VELNENIA.DBBaseClass;
using CD3Table = SolvoRio.VELNENIA.ApplInfo.CDS_TableInfo.CD3Table;

namespace CD3Example
{
    /// <summary>
    /// Opens a job as the desktop program does, puts a local trader, an invoice and a container
    /// into it, writes them back, and prints what the job holds when it is opened again.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            // Exit codes are 2 for a wrong argument count, 1 when a connection or a write fails,
            // and 0 on success.
            if (args.Length != 6)
            {
                Console.Error.WriteLine("usage: CD3Example BRANCH JOB_NO LOCAL_TRADER INVOICE_NO INVOICE_VALUE CONTAINER_NO");
                return 2;
            }
            DBMethods SystemDB = new DBMethods();
            DBMethods TableDB = new DBMethods();
            if (!CD3_OpenConnection.CD3Table_Connect(ref SystemDB) || !CD3_OpenConnection.RefTable_Connect(ref TableDB))
                return 1;
            GlobalParameter.BranchID = args[0];
            string Job_No = args[1];
            // Single quotes are doubled so each value stays one literal of the DataTable.Select
            // filter: job AB'1 in branch K1 gives Job_No = 'AB''1' and BranchID = 'K1'.
            string SeekKey = "Job_No = '" + Job_No.Replace("'", "''") + "' and BranchID = '" + args[0].Replace("'", "''") + "'";
            // The CT_NO term makes JobRow match only this container's row, so the job's other
            // containers are left as they are.
            string ContainerKey = SeekKey + " and CT_NO = '" + args[5].Replace("'", "''") + "'";

            DataSet DBDataset = OpenJob(SystemDB, Job_No, "EDIT");
            // A job counts as new when the EDIT load finds no header row. The NEW load then
            // replaces the DataSet, and NewJob later decides Open_Date and whether the output says
            // Added or Updated.
            bool NewJob = DBDataset.Tables[CD3Table.JobHeader].Rows.Count == 0;
            if (NewJob)
                DBDataset = OpenJob(SystemDB, Job_No, "NEW");

            K3_DBClass.Header_DBClass Header = new K3_DBClass.Header_DBClass();
            CDSHeader_BaseClass.Entity_FieldName HeaderInfo = Header.FetchRecord(Key(CD3Table.JobHeader, SeekKey), DBDataset);
            HeaderInfo.BranchID = args[0];
            HeaderInfo.Job_No = Job_No;
            HeaderInfo.LT_Code = args[2];
            if (NewJob)
                HeaderInfo.Open_Date = DateTime.Today;
            // A row that JobRow adds has RowState Added, so Update_DBTable's adapter inserts it. A
            // found row is sent as an update only if its values changed.
            Header.SaveTableRow(JobRow(DBDataset.Tables[CD3Table.JobHeader], SeekKey), HeaderInfo);

            K3_DBClass.CargoInvoice_DBClass Invoice = new K3_DBClass.CargoInvoice_DBClass();
            CargoInvoice_BaseClass.Entity_FieldName InvoiceInfo = Invoice.FetchRecord(Key(CD3Table.CargoInvoice, SeekKey), DBDataset);
            InvoiceInfo.BranchID = args[0];
            InvoiceInfo.Job_No = Job_No;
            InvoiceInfo.Invoice_No = args[3];
            // The invariant culture makes 1234.50 give 1234.50 on any machine, while 1234,50 gives
            // 123450 because the comma is read as a thousands separator. Text that is not a number
            // throws and ends the program.
            InvoiceInfo.Invoice_Value = decimal.Parse(args[4], CultureInfo.InvariantCulture);
            Invoice.SaveTableRow(JobRow(DBDataset.Tables[CD3Table.CargoInvoice], SeekKey), InvoiceInfo);

            K3_DBClass.Container_DBClass Container = new K3_DBClass.Container_DBClass();
            ContainerInfo_BaseClass.Entity_FieldName ContainerInfo = Container.FetchRecord(Key(CD3Table.Container, ContainerKey), DBDataset);
            ContainerInfo.BranchID = args[0];
            ContainerInfo.Job_No = Job_No;
            ContainerInfo.CT_No = args[5];
            Container.SaveTableRow(JobRow(DBDataset.Tables[CD3Table.Container], ContainerKey), ContainerInfo);

            // The || stops at the first failed write, so later tables are skipped. A table already
            // written stays written, as no transaction wraps the three calls.
            if (!Header.Update_DBTable(CD3Table.JobHeader, DBDataset, SystemDB)
                || !Invoice.Update_DBTable(CD3Table.CargoInvoice, DBDataset, SystemDB)
                || !Container.Update_DBTable(CD3Table.Container, DBDataset, SystemDB))
            {
                Console.Error.WriteLine("Fail to write job " + Job_No);
                return 1;
            }

            DBDataset = OpenJob(SystemDB, Job_No, "EDIT");
            HeaderInfo = Header.FetchRecord(Key(CD3Table.JobHeader, SeekKey), DBDataset);
            InvoiceInfo = Invoice.FetchRecord(Key(CD3Table.CargoInvoice, SeekKey), DBDataset);
            ContainerInfo = Container.FetchRecord(Key(CD3Table.Container, ContainerKey), DBDataset);
            Console.WriteLine((NewJob ? "Added" : "Updated") + " job " + HeaderInfo.Job_No.Trim() + " of branch " + HeaderInfo.BranchID.Trim());
            Console.WriteLine(CD3Table.JobHeader + ": local trader " + HeaderInfo.LT_Code + ", opened " + HeaderInfo.Open_Date.ToString("yyyy-MM-dd"));
            Console.WriteLine(CD3Table.CargoInvoice + ": invoice " + InvoiceInfo.Invoice_No + ", value " + InvoiceInfo.Invoice_Value.ToString(CultureInfo.InvariantCulture));
            Console.WriteLine(CD3Table.Container + ": container " + ContainerInfo.CT_No);
            return 0;
        }

        /// <summary>
        /// Each call starts from the new, empty DataSet of a fresh DBConnect_Value and returns
        /// whatever DataSet DBParameter holds after the load.
        /// </summary>
        static DataSet OpenJob(DBMethods SystemDB, string Job_No, string EntryMode)
        {
            DBConnect_Value DBParameter = new DBConnect_Value { DBConnect = SystemDB };
            CD3_LoadTables.LoadAll_CD3Tables(new Appl_MainKey { Job_No = Job_No, EntryMode = EntryMode }, ref DBParameter);
            return DBParameter.DBDataset;
        }

        static Appl_MainKey Key(string TableName, string SeekKey)
        {
            return new Appl_MainKey { TableName = TableName, SeekKey = SeekKey };
        }

        /// <summary>
        /// The job's row of the table, or a new row added to it.
        /// </summary>
        static DataRow JobRow(DataTable Table, string SeekKey)
        {
            // When several rows match, the first is used; when none does, an empty row is added
            // for SaveTableRow to fill.
            DataRow[] Found = Table.Select(SeekKey);
            if (Found.Length > 0)
                return Found[0];
            DataRow Row = Table.NewRow();
            Table.Rows.Add(Row);
            return Row;
        }
    }
}
