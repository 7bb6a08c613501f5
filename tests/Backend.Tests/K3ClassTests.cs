using System;
using System.Data;
using SolvoRio.VELNENIA.CD3_BaseClass;
using Xunit;

namespace Backend.Tests
{
    public class K3ClassTests
    {
        [Fact]
        public void HeaderEntityGoesIntoARowAndComesBack()
        {
            DataTable Table = new DataTable("K3JOB");
            foreach (string Name in new[] { "BranchID", "Job_No", "Trx_Type", "Shipment_Type", "Transport_Mode", "Local_Trader", "Oversea_Trader", "K3_DeclType" })
                Table.Columns.Add(Name, typeof(string));
            Table.Columns.Add("Open_Date", typeof(DateTime));
            Table.Columns.Add("Despatch_Date", typeof(DateTime));
            K3_DBClass.Header_DBClass Header = new K3_DBClass.Header_DBClass();
            K3_DBClass.Header_DBClass.Entity_FieldName Info = Header.Init_FieldName();
            Info.Job_No = " J001 ";
            Info.Open_Date = new DateTime(2026, 3, 4);
            DataRow Row = Table.NewRow();
            Header.SaveTableRow(Row, Info);
            K3_DBClass.Header_DBClass.Entity_FieldName Back = Header.Update_FieldName(Row);
            Assert.Equal("J001", Back.Job_No);
            Assert.Equal(new DateTime(2026, 3, 4), Back.Open_Date);
            Assert.Equal(new DateTime(1900, 1, 1), Back.Shipment_Date);
        }
    }
}
