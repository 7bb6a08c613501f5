/*
 * Declares the security record of a job and the abstract members that move it between a DataRow, a
 * DataSet searched by Appl_MainKey, and the record. Init_FieldName returns one with empty text,
 * Security_Amount at 0 and Security_RegDate at 1900-01-01.
 */
using System;
using System.Data;
using SolvoRio.Library.DBComponents;

namespace SolvoRio.VELNENIA.DBBaseClass
{
    public abstract class SecurityDetails_BaseClass : K3_BaseClass
    {
        /// <summary>
        /// The security of a job.
        /// </summary>
        public class Entity_FieldName
        {
            public string BranchID = "";
            public string Job_No = "";
            public string Security_Type = "";
            public string Security_RefNo = "";
            public DateTime Security_RegDate = Default_Value.DateValue;
            /// <summary>
            /// Held as a decimal, so the amount carries no binary floating-point rounding.
            /// </summary>
            public decimal Security_Amount;
            public string Secuirty_Station = "";
            public string Appl_Name = "";
            public string Appl_NRIC = "";
            public string Appl_Level = "";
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
