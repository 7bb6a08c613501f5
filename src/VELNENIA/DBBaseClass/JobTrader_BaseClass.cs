/*
 * Declares the job trader record and the abstract members that move it between a DataRow, a
 * DataSet searched by Appl_MainKey, and the record. Every field is text, and Init_FieldName
 * returns a record with all of them empty.
 */
using System;
using System.Data;
using SolvoRio.Library.DBComponents;

namespace SolvoRio.VELNENIA.DBBaseClass
{
    public abstract class JobTrader_BaseClass : K3_BaseClass
    {
        /// <summary>
        /// A trader of a job.
        /// </summary>
        public class Entity_FieldName
        {
            public string BranchID = "";
            public string Job_No = "";
            public string Type = "";
            public string Name = "";
            /// <summary>
            /// The address is held in three fixed text fields, so it has to fit into at most three
            /// lines.
            /// </summary>
            public string Address1 = "";
            public string Address2 = "";
            public string Address3 = "";
            public string Tel_No = "";
            public string Fax_No = "";
            public string ROC_No = "";
            public string Agent_Code = "";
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
