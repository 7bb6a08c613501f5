/*
 * Declares the job header record and the members each header table class must supply: write a
 * record into a DataRow, read one from a DataRow, and fetch one from a DataSet by an Appl_MainKey.
 * Init_FieldName returns a new record with empty strings and both dates at 1900-01-01.
 */
using System;
using System.Data;
using SolvoRio.Library.DBComponents;

namespace SolvoRio.VELNENIA.DBBaseClass
{
    public abstract class CDSHeader_BaseClass : K3_BaseClass
    {
        /// <summary>
        /// A job header.
        /// </summary>
        public class Entity_FieldName
        {
            public string BranchID = "";
            public string Job_No = "";
            /// <summary>
            /// Stays at 1900-01-01 unless set; the example sets it to today only when it creates
            /// the job.
            /// </summary>
            public DateTime Open_Date = Default_Value.DateValue;
            public string Trx_Type = "";
            public string Shipment_Type = "";
            public string Trpt_Mode = "";
            public string LT_Code = "";
            public string OT_Code = "";
            public DateTime Shipment_Date = Default_Value.DateValue;
            public string CD_DeclType = "";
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
