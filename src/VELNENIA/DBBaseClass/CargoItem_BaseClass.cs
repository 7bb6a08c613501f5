/*
 * Declares the cargo item record and the members its table class must supply. Unlike the job-level
 * records, FetchRecord here takes a CDS_ItemKey, whose only content is a Select filter, so that
 * filter alone picks the item. A new record from Init_FieldName has empty text, zero numbers and
 * false flags.
 */
using System;
using System.Data;
using SolvoRio.Library.DBComponents;

namespace SolvoRio.VELNENIA.DBBaseClass
{
    public abstract class CargoItem_BaseClass : K3_BaseClass
    {
        /// <summary>
        /// A cargo item of a job.
        /// </summary>
        public class Entity_FieldName
        {
            public string BranchID = "";
            public string Job_No = "";
            /// <summary>
            /// The line number is held twice, as text here and as the decimal Int_LineNo, which are
            /// empty and 0 until set.
            /// </summary>
            public string Line_No = "";
            public decimal Int_LineNo;
            public string Product_Code = "";
            public string Origin = "";
            public string HS_Type = "";
            public string PDK_HS = "";
            public string AHTN_HS = "";
            public string Description1 = "";
            public string Description2 = "";
            public decimal Stat_Qty;
            public string Stat_Unit = "";
            public decimal Decl_Qty;
            public string Decl_Unit = "";
            public decimal Item_Amount;
            public bool With_Vehicle;
            public bool With_ItemCode;
            public bool With_ExtraDesc;
            public string Item_ExtraDesc = "";
        }

        public Entity_FieldName Init_FieldName()
        {
            return new Entity_FieldName();
        }

        public abstract void SaveTableRow(DataRow dr, Entity_FieldName Fields_Info);
        public abstract Entity_FieldName Update_FieldName(DataRow dr);
        public abstract Entity_FieldName FetchRecord(CDS_ItemKey ApplKey, DataSet DBDataset);
    }
}
