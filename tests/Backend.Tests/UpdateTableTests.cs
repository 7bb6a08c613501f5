/*
 * Drives Update_CDS3Table against the database: each test opens the tables into the updater's own
 * DataSet, edits rows there, calls one update method for one table and reads the table back
 * through StandInDatabase.JobRows. The job-header test covers insert, update and delete chosen by
 * row state. The cargo and shipment tests check that field values are written and that a changed
 * Job_No moves the saved row instead of adding one. The cargo and job-header tests also check that
 * a row of another branch with the same job number is left alone.
 */
using System;
using System.Data;
using System.Linq;
using SolvoRio.IXNEDEX.CDSuite.CDS_K3;
using Xunit;

namespace Backend.Tests
{
    public class UpdateTableTests
    {
        /// <summary>
        /// Gives the updater its own connection and loads the tables into its DataSet, which is
        /// passed by ref so OpenffTables_CD3 can fill or replace it.
        /// </summary>
        static Update_CDS3Table OpenTables()
        {
            Update_CDS3Table Updater = new Update_CDS3Table { DBAccess = StandInDatabase.Connect() };
            Updater.OpenffTables_CD3(ref Updater.DBDataset, Updater.DBAccess);
            return Updater;
        }

        /// <summary>
        /// The new row is in the Added state; callers set any other columns before the update.
        /// </summary>
        static DataRow AddRow(DataTable Table, string BranchID, string Job_No)
        {
            DataRow Row = Table.NewRow();
            Row["BranchID"] = BranchID;
            Row["Job_No"] = Job_No;
            Table.Rows.Add(Row);
            return Row;
        }

        [Fact]
        public void JobHeaderIsInsertedUpdatedAndDeletedByRowState()
        {
            Update_CDS3Table Updater = OpenTables();
            DataRow Row = AddRow(Updater.DBDataset.Tables["K3JOB"], "B7", "UH1");
            Row["Open_Date"] = new DateTime(2026, 5, 6);
            Row["Export_Date"] = new DateTime(2026, 5, 7);
            Row["Local_Trader"] = "LT7";
            // The first call inserts the Added row; later calls on the same row must update it
            // rather than insert it again.
            Assert.True(Updater.UpdateDBType_JobHeader("K3JOB"));
            DataRow Saved = Assert.Single(StandInDatabase.JobRows("K3JOB", "UH1"));
            Assert.Equal(new DateTime(2026, 5, 7), Saved["Export_Date"]);
            Assert.Equal("LT7", Saved["Local_Trader"].ToString().Trim());

            // The same job numbers in another branch are not touched, and a changed job number is saved.
            StandInDatabase.AddJobRow("K3JOB", "B6", "UH1");
            // These B6 rows go straight into the database, not into the updater's DataSet.
            StandInDatabase.AddJobRow("K3JOB", "B6", "UH2");
            // The update must find the saved B7 row by its old job number and write UH2 into it.
            Row["Job_No"] = "UH2";
            Row["Open_Date"] = new DateTime(2026, 7, 8);
            Assert.True(Updater.UpdateDBType_JobHeader("K3JOB"));
            // Of the two UH2 rows, B6 seeded and B7 renamed, only the B7 one carries the new open
            // date.
            Assert.Equal(new DateTime(2026, 7, 8), StandInDatabase.JobRows("K3JOB", "UH2").Single(r => r["BranchID"].ToString().Trim() == "B7")["Open_Date"]);
            // The one UH1 left is the seeded B6 row with no open date, so the B7 row was moved,
            // not copied.
            Assert.Equal(DBNull.Value, Assert.Single(StandInDatabase.JobRows("K3JOB", "UH1"))["Open_Date"]);

            // The Deleted state makes the update remove only the B7 row; both B6 rows remain.
            Row.Delete();
            Assert.True(Updater.UpdateDBType_JobHeader("K3JOB"));
            Assert.Equal("B6", Assert.Single(StandInDatabase.JobRows("K3JOB", "UH2"))["BranchID"].ToString().Trim());
            Assert.Single(StandInDatabase.JobRows("K3JOB", "UH1"));
        }

        [Fact]
        public void CargoInvoiceIsWrittenForItsBranchOnly()
        {
            Update_CDS3Table Updater = OpenTables();
            DataRow Row = AddRow(Updater.DBDataset.Tables["K3CARGO"], "B7", "UI1");
            Row["INVOICE_NO"] = "INV-7";
            Row["INVOICE_VALUE"] = 700.5m;
            Row["MARKING_DETAILS"] = "Marks";
            // A B6 row with the same job number is saved in the same call.
            AddRow(Updater.DBDataset.Tables["K3CARGO"], "B6", "UI1")["INVOICE_VALUE"] = 600m;
            Assert.True(Updater.UpdateBPType_CargoInvoiceDetails("K3CARGO"));

            Row["INVOICE_VALUE"] = 710m;
            Assert.True(Updater.UpdateBPType_CargoInvoiceDetails("K3CARGO"));
            // Ordering by branch puts B6 first, so Saved[1] is the B7 row.
            DataRow[] Saved = StandInDatabase.JobRows("K3CARGO", "UI1").OrderBy(r => r["BranchID"]).ToArray();
            // The B7 value went from 700.5 to 710, while the B6 row keeps 600.
            Assert.Equal(new object[] { 600m, 710m }, Saved.Select(r => r["INVOICE_VALUE"]));
            Assert.Equal("INV-7", Saved[1]["INVOICE_NO"].ToString().Trim());
            Assert.Equal("Marks", Saved[1]["MARKING_DETAILS"]);

            Row["Job_No"] = "UI2";
            Assert.True(Updater.UpdateBPType_CargoInvoiceDetails("K3CARGO"));
            Assert.Equal(710m, Assert.Single(StandInDatabase.JobRows("K3CARGO", "UI2"))["INVOICE_VALUE"]);
            // Renaming the B7 row to UI2 leaves the B6 UI1 row where it was.
            Assert.Equal(600m, Assert.Single(StandInDatabase.JobRows("K3CARGO", "UI1"))["INVOICE_VALUE"]);
        }

        [Fact]
        public void ShipmentIsWritten()
        {
            Update_CDS3Table Updater = OpenTables();
            DataRow Row = AddRow(Updater.DBDataset.Tables["K3SHIPMENT"], "B7", "US1");
            Row["VESSEL_ID"] = "VES7";
            Row["SCHDETA_DATE"] = new DateTime(2026, 8, 9);
            Row["DIRECT_ENTRY"] = true;
            Row["Marking"] = "Marks";
            Row["FINAL_DESTINATION"] = "MY";
            Assert.True(Updater.UpdateBPType_ShipmentDetails("K3SHIPMENT"));
            DataRow Saved = Assert.Single(StandInDatabase.JobRows("K3SHIPMENT", "US1"));
            // String columns are trimmed before comparison; the date and the flag are compared as
            // stored.
            Assert.Equal(new object[] { "VES7", new DateTime(2026, 8, 9), true, "Marks", "MY" },
                new[] { "VESSEL_ID", "SCHDETA_DATE", "DIRECT_ENTRY", "Marking", "FINAL_DESTINATION" }.Select(c => Saved[c] is string s ? s.Trim() : Saved[c]));

            Row["Job_No"] = "US2";
            Assert.True(Updater.UpdateBPType_ShipmentDetails("K3SHIPMENT"));
            Assert.Equal("VES7", Assert.Single(StandInDatabase.JobRows("K3SHIPMENT", "US2"))["VESSEL_ID"].ToString().Trim());
            // After the rename no US1 row remains.
            Assert.Empty(StandInDatabase.JobRows("K3SHIPMENT", "US1"));
        }
    }
}
