/*
 * Declares the item-code record of a cargo item and the abstract members its table class
 * implements. Its FetchRecord takes an Appl_MainKey, as the job-level records do. Init_FieldName
 * returns a record whose fields are all empty strings.
 */
using System;
using System.Data;
using SolvoRio.Library.DBComponents;

namespace SolvoRio.VELNENIA.DBBaseClass
{
    public abstract class ItemCode_BaseClass : K3_BaseClass
    {
        /// <summary>
        /// The item codes of a cargo item.
        /// </summary>
        public class Entity_FieldName
        {
            public string BranchID = "";
            public string Job_No = "";
            public string Line_No = "";
            /// <summary>
            /// There are five fixed slots, IC1 to IC5, each an HS code with its type, so one record
            /// holds at most five.
            /// </summary>
            public string IC1_HS = "";
            public string IC1_Type = "";
            public string IC2_HS = "";
            public string IC2_Type = "";
            public string IC3_HS = "";
            public string IC3_Type = "";
            public string IC4_HS = "";
            public string IC4_Type = "";
            public string IC5_HS = "";
            public string IC5_Type = "";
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
