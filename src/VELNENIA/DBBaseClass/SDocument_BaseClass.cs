/*
 * Declares the supporting document record and the abstract members its table class implements.
 * Init_FieldName returns a record with empty text, Date_Value at 1900-01-01 and Int_Counter at 0.
 */
using System;
using System.Data;
using SolvoRio.Library.DBComponents;

namespace SolvoRio.VELNENIA.DBBaseClass
{
    public abstract class SDocument_BaseClass : K3_BaseClass
    {
        /// <summary>
        /// A supporting document of a job.
        /// </summary>
        public class Entity_FieldName
        {
            public string BranchID = "";
            public string Job_No = "";
            public string SD_Code = "";
            public string Station = "";
            /// <summary>
            /// Each record holds a single date, Date_Value, beside the text Date_Type.
            /// </summary>
            public string Date_Type = "";
            public DateTime Date_Value = Default_Value.DateValue;
            public string Ref_No = "";
            public decimal Int_Counter;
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
