/*
 * Declares the exemptions record of a job and the abstract members its table class implements.
 * Init_FieldName returns a record with every flag false, every text empty and STExemp_RegDate at
 * 1900-01-01.
 */
using System;
using System.Data;
using SolvoRio.Library.DBComponents;

namespace SolvoRio.VELNENIA.DBBaseClass
{
    public abstract class ExemptionType_BaseClass : K3_BaseClass
    {
        /// <summary>
        /// The exemptions of a job.
        /// </summary>
        public class Entity_FieldName
        {
            public string BranchID = "";
            public string Job_No = "";
            /// <summary>
            /// Three groups follow, each a With_ flag with a type and a reference number; only the
            /// ST group also carries a station and a registration date.
            /// </summary>
            public bool With_GExemp;
            public string GExemp_Type = "";
            public string GExemp_RefNo = "";
            public bool With_STExemp;
            public string STExemp_Type = "";
            public string STExemp_RefNo = "";
            public string STExemp_Station = "";
            public DateTime STExemp_RegDate = Default_Value.DateValue;
            public bool With_SPExemp;
            public string SPExemp_Type = "";
            public string SPExemp_RefNo = "";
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
