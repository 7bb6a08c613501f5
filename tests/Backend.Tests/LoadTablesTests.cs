/*
 * Checks that CD3_LoadTables fills a DataSet from the database in three modes: a NEW entry, an
 * EDIT of one job in the current branch, and the simple entry. Each test seeds rows with
 * StandInDatabase.AddJobRow, runs one load and then inspects the named tables of the resulting
 * DataSet. Each test uses its own job numbers.
 */
using System.Data;
using System.Linq;
using SolvoRio.Library.DBComponents;
using SolvoRio.VELNENIA.CD3_Class;
using Xunit;

namespace Backend.Tests
{
    public class LoadTablesTests
    {
        /// <summary>
        /// Tables that a NEW load is expected to fill with rows.
        /// </summary>
        static readonly string[] RowTables = { "K3JOB", "K3CARGO", "K3SHIPMENT", "K3TRADER", "K3WORKNOTE", "K3SECURITY" };
        /// <summary>
        /// Tables that a NEW load is expected to return with their columns but no rows.
        /// </summary>
        static readonly string[] SchemaTables = { "K3CONTAINER", "K3SDOC", "K3ITEMS" };

        /// <summary>
        /// Seeds one row carrying only BranchID and Job_No into each of the nine tables.
        /// </summary>
        static void AddJob(string BranchID, string Job_No)
        {
            foreach (string TableName in RowTables) StandInDatabase.AddJobRow(TableName, BranchID, Job_No);
            foreach (string TableName in SchemaTables) StandInDatabase.AddJobRow(TableName, BranchID, Job_No);
        }

        [Fact]
        public void NewJobLoadsSixTablesAndTheColumnsOfThree()
        {
            AddJob("B1", "NEW1");
            DBConnect_Value DBParameter = new DBConnect_Value { DBConnect = StandInDatabase.Connect() };
            // The key asks for NEW2 while only NEW1 was seeded, yet the row tables must still hold
            // NEW1 rows, so a NEW load of those tables is not limited to the key's job.
            CD3_LoadTables.LoadAll_CD3Tables(new Appl_MainKey { Job_No = "NEW2", EntryMode = "NEW" }, ref DBParameter);

            foreach (string TableName in RowTables)
                Assert.NotEmpty(DBParameter.DBDataset.Tables[TableName].Select("Job_No = 'NEW1'"));
            foreach (string TableName in SchemaTables)
            {
                Assert.Empty(DBParameter.DBDataset.Tables[TableName].Rows);
                Assert.True(DBParameter.DBDataset.Tables[TableName].Columns.Contains("Job_No"));
            }
        }

        [Fact]
        public void ExistingJobLoadsOnlyThatJobOfTheBranch()
        {
            AddJob("B1", "O'K1");
            AddJob("B2", "O'K1");
            AddJob("B1", "OK2");
            // The EDIT load is expected to filter on this branch, so the B2 copy of the job must
            // not come back.
            GlobalParameter.BranchID = "B1";
            DBConnect_Value DBParameter = new DBConnect_Value { DBConnect = StandInDatabase.Connect() };
            // The key's job number is padded with spaces and holds a quote; for every table the
            // load must yield exactly one row, the B1 row of O'K1, leaving out both the B2 copy
            // and OK2.
            CD3_LoadTables.LoadAll_CD3Tables(new Appl_MainKey { Job_No = " O'K1 ", EntryMode = "EDIT" }, ref DBParameter);

            foreach (string TableName in RowTables.Concat(SchemaTables))
            {
                DataRow Row = Assert.Single(DBParameter.DBDataset.Tables[TableName].Rows.Cast<DataRow>());
                // Stored values are compared after trimming.
                Assert.Equal("O'K1", Row["Job_No"].ToString().Trim());
                Assert.Equal("B1", Row["BranchID"].ToString().Trim());
            }
        }

        [Fact]
        public void SimpleEntryLoadsTheFourCoreTables()
        {
            StandInDatabase.AddJobRow("K3JOB", "B1", "SIMPLE1");
            DataSet DBDataset = new DataSet();
            CD3_LoadTables.LoadSimpleEntry_CD3Tables(ref DBDataset, StandInDatabase.Connect());

            // Only these four tables, in this order, may be in the DataSet.
            Assert.Equal(new[] { "K3JOB", "K3CARGO", "K3SHIPMENT", "K3TRADER" }, DBDataset.Tables.Cast<DataTable>().Select(t => t.TableName));
            Assert.NotEmpty(DBDataset.Tables["K3JOB"].Select("Job_No = 'SIMPLE1'"));
        }
    }
}
