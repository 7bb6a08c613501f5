/*
 * Declares the charges record of a job and the abstract members its table class implements.
 * Init_FieldName returns a record with every amount and rate at 0, every flag false and every text
 * empty.
 */
using System;
using System.Data;
using SolvoRio.Library.DBComponents;

namespace SolvoRio.VELNENIA.DBBaseClass
{
    public abstract class WorkNote_BaseClass : K3_BaseClass
    {
        /// <summary>
        /// The charges of a job.
        /// </summary>
        public class Entity_FieldName
        {
            public string BranchID = "";
            public string Job_No = "";
            /// <summary>
            /// Four charges follow (port, freight, insurance and other), each with an amount, a
            /// currency and an exchange rate.
            /// </summary>
            public decimal Port_Amount;
            public string Port_Currency = "";
            public decimal Port_ExRate;
            public decimal Freight_Amount;
            public string Freight_Currency = "";
            public decimal Freight_ExRate;
            /// <summary>
            /// Only freight and insurance add a With_…Percent flag and a type.
            /// </summary>
            public bool With_FreightPercent;
            public string Freight_Type = "";
            public decimal Insurance_Amount;
            public string Insurance_Currency = "";
            public decimal Insurance_ExRate;
            public bool With_InsurancePercent;
            public string Insurance_Type = "";
            public decimal Other_Amount;
            public string Other_Currency = "";
            public decimal Other_ExRate;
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
