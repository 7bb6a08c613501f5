/*
 * Declares the vehicle record of a cargo item and the abstract members its table class implements.
 * Init_FieldName returns a record with empty text, MFT_Date at 1900-01-01 and CC at 0.
 */
using System;
using System.Data;
using SolvoRio.Library.DBComponents;

namespace SolvoRio.VELNENIA.DBBaseClass
{
    public abstract class VehicleInfo_BaseClass : K3_BaseClass
    {
        /// <summary>
        /// A vehicle of a cargo item.
        /// </summary>
        public class Entity_FieldName
        {
            public string BranchID = "";
            public string Job_No = "";
            public string Line_No = "";
            public string Brand = "";
            public string Model = "";
            public string Engine_No = "";
            public string Chasis_No = "";
            /// <summary>
            /// CC is an int, unlike the decimal numbers of the other records.
            /// </summary>
            public int CC;
            public DateTime MFT_Date = Default_Value.DateValue;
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
