/*
 * Declares the cargo invoice record and the abstract members that move it between a DataRow, a
 * DataSet searched by Appl_MainKey, and the record; the SQL members come from K3_BaseClass.
 * Init_FieldName returns a record with empty text, Invoice_Date at 1900-01-01 and every decimal at
 * 0.
 */
using System;
using System.Data;
using SolvoRio.Library.DBComponents;

namespace SolvoRio.VELNENIA.DBBaseClass
{
    public abstract class CargoInvoice_BaseClass : K3_BaseClass
    {
        /// <summary>
        /// The cargo invoice of a job.
        /// </summary>
        public class Entity_FieldName
        {
            public string BranchID = "";
            public string Job_No = "";
            public string Invoice_No = "";
            public DateTime Invoice_Date = Default_Value.DateValue;
            /// <summary>
            /// The example fills this from its fifth argument, parsed with the invariant culture.
            /// </summary>
            public decimal Invoice_Value;
            public decimal Exchange_Rate;
            public string Inv_Curr = "";
            public string IncoTerm = "";
            public string Pay_Country = "";
            public string Cargo_Class = "";
            public string Cargo_Desc1 = "";
            public string Cargo_Desc2 = "";
            public decimal Package_No;
            public string Package_Type = "";
            public decimal Grs_Weight;
            public string Grs_Unit = "";
            public decimal Volume;
            public string Volume_Unit = "";
            /// <summary>
            /// The Receive_ fields form one group of amount, currency and exchange rate, each 0 or
            /// empty until set.
            /// </summary>
            public decimal Receive_Amount;
            public string Receive_Currency = "";
            public decimal Receive_ExRate;
        }

        public Entity_FieldName Init_FieldName()
        {
            return new Entity_FieldName();
        }

        public abstract void SaveTableRow(DataRow dr, Entity_FieldName Fields_Info);
        public abstract Entity_FieldName Update_FieldName(DataRow dr);
        public abstract Entity_FieldName FetchRecord(Appl_MainKey ApplKey, DataSet DBDataset);
    }
}
