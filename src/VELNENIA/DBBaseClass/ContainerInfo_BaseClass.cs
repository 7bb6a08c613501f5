/*
 * Declares the container record, whose six text fields all start empty, and the abstract members
 * that move it between a DataRow, a DataSet and the record. The example fetches a container with a
 * filter that adds CT_NO to the job and branch.
 */
using System;
using System.Data;
using SolvoRio.Library.DBComponents;

namespace SolvoRio.VELNENIA.DBBaseClass
{
    public abstract class ContainerInfo_BaseClass : K3_BaseClass
    {
        /// <summary>
        /// A container of a job.
        /// </summary>
        public class Entity_FieldName
        {
            public string BranchID = "";
            public string Job_No = "";
            public string CT_No = "";
            public string CT_Type = "";
            public string CT_Size = "";
            public string CT_Status = "";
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
