/*
 * Declares the shipment record of a job and the members its table class must supply: save into a
 * DataRow, read from a DataRow, and fetch from a DataSet by an Appl_MainKey. Init_FieldName
 * returns a record with empty text, false flags and SchdETA_Date at 1900-01-01.
 */
using System;
using System.Data;
using SolvoRio.Library.DBComponents;

namespace SolvoRio.VELNENIA.DBBaseClass
{
    public abstract class Shipment_BaseClass : K3_BaseClass
    {
        /// <summary>
        /// The shipment of a job.
        /// </summary>
        public class Entity_FieldName
        {
            public string BranchID = "";
            public string Job_No = "";
            public string Port_Operator = "";
            public string SCN_No = "";
            public DateTime SchdETA_Date = Default_Value.DateValue;
            public string VesselID = "";
            public string VoyageNo = "";
            public string UNC_No = "";
            public string ShippingAgent = "";
            public string Customs_MftNo = "";
            public string Master_MFT = "";
            public string House_MFT = "";
            /// <summary>
            /// The discharge, load and via ports and the final destination are all held as text,
            /// empty until set.
            /// </summary>
            public string Discharge_Port = "";
            public string Load_Port = "";
            public string Via_Port = "";
            public bool Direct_Entry;
            public string AWBCoload_EntryStation = "";
            /// <summary>
            /// With_Mark is a flag beside the Marking text; the flag starts false and the text
            /// empty.
            /// </summary>
            public bool With_Mark;
            public string Marking = "";
            public string Final_Dest = "";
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
