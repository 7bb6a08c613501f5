/*
 * Round-trips one entity for each K3_DBClass nested class through the database from
 * StandInDatabase.Connect. Each test fills a new row with SaveTableRow, lets Update_DBTable write
 * it, reloads the table and reads the entity back with FetchRecord. SaveAndReload carries the
 * load, add, write and reload steps, Key builds the lookup, and AssertSameFields compares the two
 * entities field by field through reflection. String key columns come back padded to their column
 * width, so BranchID, and in some tables Job_No, are left out of that comparison and asserted as
 * padded strings. The last tests cover a lookup with no match and updates or deletes that must
 * reach only their own row.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using SolvoRio.Library.DBComponents;
using SolvoRio.VELNENIA.CD3_BaseClass;
using SolvoRio.VELNENIA.DBBaseClass;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// Each K3 class puts an entity into a new row, writes its table back, and finds the entity
    /// again in a fresh load.
    /// </summary>
    public class K3ClassTests
    {
        /// <summary>
        /// A fixed moment with non-zero seconds, so a date column that dropped the time would fail
        /// the comparison; the header test adds a day to it to tell its two date fields apart.
        /// </summary>
        static readonly DateTime Day = new DateTime(2026, 3, 4, 10, 20, 30);

        /// <summary>
        /// Loads the table's columns, saves one row into it, writes it back, and loads the table again.
        /// </summary>
        static DataSet SaveAndReload(K3_BaseClass DBClass, string TableName, Action<DataRow> SaveTableRow)
        {
            DBMethods DBConnect = StandInDatabase.Connect();
            DataSet DBDataset = new DataSet();
            // TOP 0 loads only the table's columns, so the new row is the only row in the set and
            // the only change Update_DBTable has to write.
            Assert.True(DBConnect.GetTableRecords(TableName, "SELECT TOP 0 * FROM " + TableName, ref DBDataset));
            // NewRow gives a detached row with the loaded schema; the callback fills it before Add
            // attaches it and marks it as added.
            DataRow Row = DBDataset.Tables[TableName].NewRow();
            SaveTableRow(Row);
            DBDataset.Tables[TableName].Rows.Add(Row);
            // The write uses the same DBMethods that loaded the schema; a false result fails the
            // test before any reload.
            Assert.True(DBClass.Update_DBTable(TableName, DBDataset, DBConnect));
            DataSet Reloaded = new DataSet();
            // Reloads every row into a new DataSet, so the entity is read from what the database
            // now holds, and callers pick their row out by Job_No.
            Assert.True(DBConnect.GetTableRecords(TableName, "SELECT * FROM " + TableName, ref Reloaded));
            return Reloaded;
        }

        static Appl_MainKey Key(string TableName, string Job_No)
        {
            // SeekKey is a filter in the form the tests also pass to DataTable.Select:
            // Key("K3JOB", "KH1") gives TableName K3JOB and SeekKey Job_No = 'KH1'.
            return new Appl_MainKey { TableName = TableName, SeekKey = "Job_No = '" + Job_No + "'" };
        }

        /// <summary>
        /// Every public field but the named ones holds the same value in both entities.
        /// </summary>
        static void AssertSameFields(object Expected, object Actual, params string[] Except)
        {
            // Values are compared with object.Equals on the boxed field values, so decimals match
            // by value (1.5m equals 1.50m) and DateTime must match to the tick; the message names
            // the field and both values.
            foreach (FieldInfo Field in Expected.GetType().GetFields())
                if (Array.IndexOf(Except, Field.Name) < 0)
                    Assert.True(Equals(Field.GetValue(Expected), Field.GetValue(Actual)), Field.Name + ": " + Field.GetValue(Expected) + " <> " + Field.GetValue(Actual));
        }

        [Fact]
        public void Header()
        {
            K3_DBClass.Header_DBClass DBClass = new K3_DBClass.Header_DBClass();
            CDSHeader_BaseClass.Entity_FieldName Info = new CDSHeader_BaseClass.Entity_FieldName { BranchID = "B9", Job_No = " KH1 ", Open_Date = Day, Trx_Type = "IMP", Shipment_Type = "S", Trpt_Mode = "1", LT_Code = "LT1", OT_Code = "OT1", Shipment_Date = Day.AddDays(1), CD_DeclType = "E" };
            // FetchRecord finds the row with the job number KH1, though the entity was saved with
            // surrounding spaces.
            CDSHeader_BaseClass.Entity_FieldName Back = DBClass.FetchRecord(Key("K3JOB", "KH1"), SaveAndReload(DBClass, "K3JOB", Row => DBClass.SaveTableRow(Row, Info)));
            // Job_No was saved as " KH1 " and comes back as "KH1       ", leading space gone and
            // padded to ten characters, while BranchID is padded to five; both are skipped here
            // and checked as exact strings.
            AssertSameFields(Info, Back, "BranchID", "Job_No");
            Assert.Equal("B9   ", Back.BranchID);
            Assert.Equal("KH1       ", Back.Job_No);
        }

        [Fact]
        public void Container()
        {
            K3_DBClass.Container_DBClass DBClass = new K3_DBClass.Container_DBClass();
            ContainerInfo_BaseClass.Entity_FieldName Info = new ContainerInfo_BaseClass.Entity_FieldName { BranchID = "B9", Job_No = "KC1", CT_No = "ABCU1234567", CT_Type = "GP", CT_Size = "40", CT_Status = "F" };
            ContainerInfo_BaseClass.Entity_FieldName Back = DBClass.FetchRecord(Key("K3CONTAINER", "KC1"), SaveAndReload(DBClass, "K3CONTAINER", Row => DBClass.SaveTableRow(Row, Info)));
            // The test expects Job_No to come back exactly as KC1 in this table, so only BranchID
            // needs the padded check.
            AssertSameFields(Info, Back, "BranchID");
            Assert.Equal("B9   ", Back.BranchID);
        }

        [Fact]
        public void ExemptionType()
        {
            K3_DBClass.ExemptionType_DBClass DBClass = new K3_DBClass.ExemptionType_DBClass();
            // Every With_ flag is set true, so each boolean column must store and return a
            // non-default value to pass the comparison.
            ExemptionType_BaseClass.Entity_FieldName Info = new ExemptionType_BaseClass.Entity_FieldName { BranchID = "B9", Job_No = "KE1", With_GExemp = true, GExemp_Type = "G1", GExemp_RefNo = "GREF", With_STExemp = true, STExemp_Type = "S1", STExemp_RefNo = "SREF", STExemp_Station = "KUL", STExemp_RegDate = Day, With_SPExemp = true, SPExemp_Type = "P", SPExemp_RefNo = "PREF" };
            ExemptionType_BaseClass.Entity_FieldName Back = DBClass.FetchRecord(Key("K3EXEMPTION", "KE1"), SaveAndReload(DBClass, "K3EXEMPTION", Row => DBClass.SaveTableRow(Row, Info)));
            AssertSameFields(Info, Back, "BranchID");
            Assert.Equal("B9   ", Back.BranchID);
        }

        [Fact]
        public void SDocument()
        {
            K3_DBClass.SDocument_DBClass DBClass = new K3_DBClass.SDocument_DBClass();
            SDocument_BaseClass.Entity_FieldName Info = new SDocument_BaseClass.Entity_FieldName { BranchID = "B9", Job_No = "KD1", SD_Code = "INV", Station = "KUL", Date_Type = "D", Date_Value = Day, Ref_No = "REF-1" };
            SDocument_BaseClass.Entity_FieldName Back = DBClass.FetchRecord(Key("K3SDOC", "KD1"), SaveAndReload(DBClass, "K3SDOC", Row => DBClass.SaveTableRow(Row, Info)));
            // The entity never sets Int_Counter, yet the reloaded record must carry a positive
            // one, so it is skipped in the comparison and checked on its own.
            AssertSameFields(Info, Back, "BranchID", "Int_Counter");
            Assert.Equal("B9   ", Back.BranchID);
            Assert.True(Back.Int_Counter > 0);
        }

        [Fact]
        public void JobTrader()
        {
            K3_DBClass.JobTrader_DBClass DBClass = new K3_DBClass.JobTrader_DBClass();
            JobTrader_BaseClass.Entity_FieldName Info = new JobTrader_BaseClass.Entity_FieldName { BranchID = "B9", Job_No = "KT1", Type = "L", Name = "Trader", Address1 = "A1", Address2 = "A2", Address3 = "A3", Tel_No = "T1", Fax_No = "F1", ROC_No = "R1", Agent_Code = "AG1" };
            JobTrader_BaseClass.Entity_FieldName Back = DBClass.FetchRecord(Key("K3TRADER", "KT1"), SaveAndReload(DBClass, "K3TRADER", Row => DBClass.SaveTableRow(Row, Info)));
            AssertSameFields(Info, Back, "BranchID");
            Assert.Equal("B9   ", Back.BranchID);
        }

        [Fact]
        public void CargoInvoice()
        {
            K3_DBClass.CargoInvoice_DBClass DBClass = new K3_DBClass.CargoInvoice_DBClass();
            CargoInvoice_BaseClass.Entity_FieldName Info = new CargoInvoice_BaseClass.Entity_FieldName { BranchID = "B9", Job_No = "KI1", Invoice_No = "INV-1", Invoice_Date = Day, Invoice_Value = 1234.5m, Exchange_Rate = 4.2m, Inv_Curr = "USD", IncoTerm = "FOB", Pay_Country = "MY", Cargo_Class = "G", Cargo_Desc1 = "Desc 1", Cargo_Desc2 = "Desc 2", Package_No = 12, Package_Type = "CT", Grs_Weight = 99.125m, Grs_Unit = "KGM", Volume = 1.5m, Volume_Unit = "MTQ", Receive_Amount = 100.25m, Receive_Currency = "MYR", Receive_ExRate = 1.25m };
            CargoInvoice_BaseClass.Entity_FieldName Back = DBClass.FetchRecord(Key("K3CARGO", "KI1"), SaveAndReload(DBClass, "K3CARGO", Row => DBClass.SaveTableRow(Row, Info)));
            // Decimals with up to three places (Grs_Weight 99.125) must come back equal; in this
            // table BranchID and Job_No are both padded to ten characters.
            AssertSameFields(Info, Back, "BranchID", "Job_No");
            Assert.Equal("B9        ", Back.BranchID);
            Assert.Equal("KI1       ", Back.Job_No);
        }

        [Fact]
        public void Shipment()
        {
            K3_DBClass.Shipment_DBClass DBClass = new K3_DBClass.Shipment_DBClass();
            Shipment_BaseClass.Entity_FieldName Info = new Shipment_BaseClass.Entity_FieldName { BranchID = "B9", Job_No = "KS1", Port_Operator = "OP1", SCN_No = "SCN1", SchdETA_Date = Day, VesselID = "V1", VoyageNo = "VOY1", UNC_No = "UCN1", ShippingAgent = "AG1", Customs_MftNo = "MFT1", Master_MFT = "MM1", House_MFT = "HM1", Discharge_Port = "MYPKG", Load_Port = "SGSIN", Via_Port = "HKG", Direct_Entry = true, AWBCoload_EntryStation = "AWB1", With_Mark = true, Marking = "Marks", Final_Dest = "MY" };
            DataSet Reloaded = SaveAndReload(DBClass, "K3SHIPMENT", Row => DBClass.SaveTableRow(Row, Info));
            Shipment_BaseClass.Entity_FieldName Back = DBClass.FetchRecord(Key("K3SHIPMENT", "KS1"), Reloaded);
            AssertSameFields(Info, Back, "BranchID", "Job_No");
            Assert.Equal("B9        ", Back.BranchID);
            Assert.Equal("KS1       ", Back.Job_No);
            // Deletes the reloaded KS1 row and writes the set back on a new connection; JobRows
            // must then find no row for the job.
            Reloaded.Tables["K3SHIPMENT"].Select("Job_No = 'KS1'").Single().Delete();
            Assert.True(DBClass.Update_DBTable("K3SHIPMENT", Reloaded, StandInDatabase.Connect()));
            Assert.Empty(StandInDatabase.JobRows("K3SHIPMENT", "KS1"));
        }

        [Fact]
        public void WorkNote()
        {
            K3_DBClass.WorkNote_DBClass DBClass = new K3_DBClass.WorkNote_DBClass();
            // Each amount, currency and rate differs from the others, so a value written to the
            // wrong column would fail the comparison.
            WorkNote_BaseClass.Entity_FieldName Info = new WorkNote_BaseClass.Entity_FieldName { BranchID = "B9", Job_No = "KW1", Port_Amount = 1.5m, Port_Currency = "MYR", Port_ExRate = 1.1m, Freight_Amount = 2.5m, Freight_Currency = "USD", Freight_ExRate = 4.2m, With_FreightPercent = true, Freight_Type = "CIF", Insurance_Amount = 3.5m, Insurance_Currency = "SGD", Insurance_ExRate = 3.1m, With_InsurancePercent = true, Insurance_Type = "FOB", Other_Amount = 4.5m, Other_Currency = "EUR", Other_ExRate = 5.1m };
            WorkNote_BaseClass.Entity_FieldName Back = DBClass.FetchRecord(Key("K3WORKNOTE", "KW1"), SaveAndReload(DBClass, "K3WORKNOTE", Row => DBClass.SaveTableRow(Row, Info)));
            AssertSameFields(Info, Back, "BranchID");
            Assert.Equal("B9   ", Back.BranchID);
        }

        [Fact]
        public void SecurityAppl()
        {
            K3_DBClass.SecurityAppl_DBClass DBClass = new K3_DBClass.SecurityAppl_DBClass();
            SecurityDetails_BaseClass.Entity_FieldName Info = new SecurityDetails_BaseClass.Entity_FieldName { BranchID = "B9", Job_No = "KY1", Security_Type = "BG", Security_RefNo = "SEC1", Security_RegDate = Day, Security_Amount = 500.75m, Secuirty_Station = "KUL", Appl_Name = "Name", Appl_NRIC = "NRIC1", Appl_Level = "Manager" };
            SecurityDetails_BaseClass.Entity_FieldName Back = DBClass.FetchRecord(Key("K3SECURITY", "KY1"), SaveAndReload(DBClass, "K3SECURITY", Row => DBClass.SaveTableRow(Row, Info)));
            AssertSameFields(Info, Back, "BranchID");
            Assert.Equal("B9   ", Back.BranchID);
        }

        [Fact]
        public void CargoItems()
        {
            K3_DBClass.CargoItems_DBClass DBClass = new K3_DBClass.CargoItems_DBClass();
            CargoItem_BaseClass.Entity_FieldName Info = new CargoItem_BaseClass.Entity_FieldName { BranchID = "B9", Job_No = "KL1", Line_No = "1", Product_Code = "P1", Origin = "MY", HS_Type = "H", PDK_HS = "PDK1", AHTN_HS = "AHTN1", Description1 = "D1", Description2 = "D2", Stat_Qty = 2.5m, Stat_Unit = "KGM", Decl_Qty = 3.5m, Decl_Unit = "UNT", Item_Amount = 99.99m, With_Vehicle = true, With_ItemCode = true, With_ExtraDesc = true, Item_ExtraDesc = "Extra" };
            DataSet DBDataset = SaveAndReload(DBClass, "K3ITEMS", Row => DBClass.SaveTableRow(Row, Info));
            // This class looks the item up by a CDS_ItemKey that carries only the seek filter.
            CargoItem_BaseClass.Entity_FieldName Back = DBClass.FetchRecord(new CDS_ItemKey { SeekKey = "Job_No = 'KL1'" }, DBDataset);
            // Int_LineNo is not set on the entity but must come back positive, so it is checked
            // apart from the other fields.
            AssertSameFields(Info, Back, "BranchID", "Job_No", "Int_LineNo");
            Assert.Equal("B9        ", Back.BranchID);
            Assert.Equal("KL1       ", Back.Job_No);
            Assert.True(Back.Int_LineNo > 0);
            DataRow Item = DBDataset.Tables["K3ITEMS"].Select("Job_No = 'KL1'").Single();
            // Setting the column on the row directly and mapping it with Update_FieldName shows
            // the column is read as a decimal, 40000 giving 40000m.
            Item["Int_LineNo"] = 40000;
            Assert.Equal(40000m, DBClass.Update_FieldName(Item).Int_LineNo);
        }

        [Fact]
        public void Vehicle()
        {
            K3_DBClass.Vehicle_DBClass DBClass = new K3_DBClass.Vehicle_DBClass();
            VehicleInfo_BaseClass.Entity_FieldName Info = new VehicleInfo_BaseClass.Entity_FieldName { BranchID = "B9", Job_No = "KV1", Line_No = "1", Brand = "Brand", Model = "Model", Engine_No = "E1", Chasis_No = "C1", CC = 1500, MFT_Date = Day };
            VehicleInfo_BaseClass.Entity_FieldName Back = DBClass.FetchRecord(Key("K3VEHICLE", "KV1"), SaveAndReload(DBClass, "K3VEHICLE", Row => DBClass.SaveTableRow(Row, Info)));
            AssertSameFields(Info, Back, "BranchID");
            Assert.Equal("B9   ", Back.BranchID);

            // Updating one vehicle line and deleting another leaves the job's other lines alone.
            Info.Line_No = "2";
            DataSet DBDataset = SaveAndReload(DBClass, "K3VEHICLE", Row => DBClass.SaveTableRow(Row, Info));
            Back.Brand = "New";
            // SaveTableRow on an existing row edits it in place; together with the deletion below,
            // one Update_DBTable call must apply both changes.
            DBClass.SaveTableRow(DBDataset.Tables["K3VEHICLE"].Select("Job_No = 'KV1' and Line_No = '1'").Single(), Back);
            DBDataset.Tables["K3VEHICLE"].Select("Job_No = 'KV1' and Line_No = '2'").Single().Delete();
            Assert.True(DBClass.Update_DBTable("K3VEHICLE", DBDataset, StandInDatabase.Connect()));
            DataRow Saved = Assert.Single(StandInDatabase.JobRows("K3VEHICLE", "KV1"));
            Assert.Equal(new[] { "1", "New" }, new[] { "Line_No", "Brand" }.Select(c => Saved[c].ToString().Trim()));
        }

        [Fact]
        public void ItemCode()
        {
            K3_DBClass.ItemCode_DBClass DBClass = new K3_DBClass.ItemCode_DBClass();
            ItemCode_BaseClass.Entity_FieldName Info = new ItemCode_BaseClass.Entity_FieldName { BranchID = "B9", Job_No = "KX1", Line_No = "1", IC1_HS = "H1", IC1_Type = "T1", IC2_HS = "H2", IC2_Type = "T2", IC3_HS = "H3", IC3_Type = "T3", IC4_HS = "H4", IC4_Type = "T4", IC5_HS = "H5", IC5_Type = "T5" };
            // The key carries an empty table name; the test expects the record to be found by its
            // seek filter alone.
            ItemCode_BaseClass.Entity_FieldName Back = DBClass.FetchRecord(Key("", "KX1"), SaveAndReload(DBClass, "K3ITEMCODE", Row => DBClass.SaveTableRow(Row, Info)));
            AssertSameFields(Info, Back, "BranchID");
            Assert.Equal("B9   ", Back.BranchID);
        }

        [Fact]
        public void FetchRecordWithNoMatchGivesTheEmptyEntity()
        {
            K3_DBClass.Header_DBClass DBClass = new K3_DBClass.Header_DBClass();
            DataSet DBDataset = new DataSet();
            Assert.True(StandInDatabase.Connect().GetTableRecords("K3JOB", "SELECT * FROM K3JOB", ref DBDataset));
            // A job number with no row must yield an entity equal, field by field, to the defaults
            // from Init_FieldName.
            AssertSameFields(DBClass.Init_FieldName(), DBClass.FetchRecord(Key("K3JOB", "NOSUCHJOB"), DBDataset));
        }

        [Fact]
        public void UpdateAndDeleteTouchOnlyTheirRow()
        {
            K3_DBClass.Header_DBClass DBClass = new K3_DBClass.Header_DBClass();
            // Two rows share job KU1 in different branches and two share branch B9, so a write
            // matched on one key column alone would reach the wrong row.
            StandInDatabase.AddJobRow("K3JOB", "B9", "KU1");
            StandInDatabase.AddJobRow("K3JOB", "B9", "KU2");
            StandInDatabase.AddJobRow("K3JOB", "B8", "KU1");
            DBMethods DBConnect = StandInDatabase.Connect();
            DataSet DBDataset = new DataSet();
            // Only branch B9 is loaded, so the B8 row is never in the set and must come through
            // untouched.
            Assert.True(DBConnect.GetTableRecords("K3JOB", "SELECT * FROM K3JOB WHERE BranchID = 'B9'", ref DBDataset));
            DataRow Row = DBDataset.Tables["K3JOB"].Select("Job_No = 'KU1'")[0];
            CDSHeader_BaseClass.Entity_FieldName Info = DBClass.Update_FieldName(Row);
            Info.Trx_Type = "EXP";
            // Changing Job_No alters part of the row's key; the asserts below expect the B9 KU1
            // row to become KU3 rather than a new row beside it.
            Info.Job_No = "KU3";
            DBClass.SaveTableRow(Row, Info);
            Assert.True(DBClass.Update_DBTable("K3JOB", DBDataset, DBConnect));
            // The other two rows keep the Trx_Type they were added with, which reads as empty once
            // trimmed.
            Assert.Equal(new[] { "EXP", "", "" }, new[] { "B9|KU3", "B9|KU2", "B8|KU1" }.Select(Job => HeaderRow(Job)["Trx_Type"].ToString().Trim()));
            Assert.Null(HeaderRow("B9|KU1"));

            // After the first write the row is deleted under its new job number KU3, and the test
            // expects only that row to go while the other two survive.
            Row.Delete();
            Assert.True(DBClass.Update_DBTable("K3JOB", DBDataset, DBConnect));
            Assert.Null(HeaderRow("B9|KU3"));
            Assert.NotNull(HeaderRow("B9|KU2"));
            Assert.NotNull(HeaderRow("B8|KU1"));
        }

        static DataRow HeaderRow(string BranchAndJob)
        {
            // BranchAndJob has the form branch|job: "B9|KU3" gives branch B9 and job KU3. The
            // job's rows are fetched and the one whose trimmed BranchID matches is returned, or
            // null when none does.
            string[] Key = BranchAndJob.Split('|');
            return StandInDatabase.JobRows("K3JOB", Key[1]).FirstOrDefault(Row => Row["BranchID"].ToString().Trim() == Key[0]);
        }
    }
}
