/*
 * Moves job records between entity objects, the rows of an in-memory DataSet and SQL Server
 * tables, with one nested class per table: header, containers, exemptions, supporting documents,
 * traders, cargo invoice, shipment, work note, security, cargo items, vehicles and item codes.
 * Each class overrides the same five members. FetchRecord filters a DataSet table and turns the
 * first match into an entity through Update_FieldName, and SaveTableRow copies an entity back into
 * a DataRow. Set_MSSQLString writes insert, update and delete text into static members of
 * SQLCmd_String, replacing whatever an earlier call from any class left there.
 * SetSQLParameter_DBAdapter resets a command and binds parameters to row columns, with the key
 * parameters reading the row's original values. The text and the parameters only fit each other
 * when both come from the same nested class.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SolvoRio.Library.DBComponents;
using SolvoRio.VELNENIA.DBBaseClass;
using SolvoRio.Library_Resources;
using SolvoRio.VELNENIA.ApplInfo;

namespace SolvoRio.VELNENIA.CD3_BaseClass
{
	/// <summary>
	/// K3 DB Class 
	/// </summary>
	/// 
	public class K3_DBClass
	{
		/// <summary>
		/// These instance fields are not used by the nested classes. The first nine of them
		/// declare their own DataSet and DBMethods.
		/// </summary>
		DataSet DBDataset = new DataSet ();
		DBMethods DBConnect = new DBMethods ();
		SqlDataAdapter	MSSQLDBAdapter    = new SqlDataAdapter ();

		/// <summary>
		/// K3 Header Info
		/// </summary>
		public class Header_DBClass: CDSHeader_BaseClass
		{
			DataSet DBDataset = new DataSet ();
			DBMethods DBConnect = new DBMethods ();

			/// <summary>
			/// Save into SQL Table Row 
			/// </summary>
			public override void SaveTableRow (DataRow dr, Entity_FieldName MyHeader_Info)
			{
				// Copies the entity into the row that a data adapter will later send with these
				// parameters. Every string property is trimmed before it is stored, so each one
				// must be non-null or Trim throws; a value such as " J001 " is stored as "J001".
				dr ["BranchID"] = MyHeader_Info.BranchID.Trim ();
				dr ["Job_No"] = MyHeader_Info.Job_No.Trim ();
				// Dates go in as they are, with no conversion. Shipment_Date is stored in the
				// Despatch_Date column, and Trpt_Mode, LT_Code and OT_Code likewise land under
				// other column names.
				dr ["Open_Date"] = MyHeader_Info.Open_Date;
				dr ["Trx_Type"] = MyHeader_Info.Trx_Type.Trim ();
				dr ["Shipment_Type"] = MyHeader_Info.Shipment_Type.Trim ();
				dr ["Transport_Mode"] = MyHeader_Info.Trpt_Mode.Trim ();
				dr ["Local_Trader"] = MyHeader_Info.LT_Code.Trim ();
				dr ["Oversea_Trader"] = MyHeader_Info.OT_Code.Trim ();
				dr ["Despatch_Date"] = MyHeader_Info.Shipment_Date;
				// CD_DeclType is the one text value here that is not trimmed before it is stored.
				dr ["K3_DeclType"] = MyHeader_Info.CD_DeclType;
			}

			/// <summary>
			/// Set MS-SQL Command String according to Suffix Code 
			/// </summary>
			public override void Set_MSSQLString (string DBTableName)
			{
				// The table name is joined into the text as given, so the caller chooses which
				// table the statements target. The three strings are static members, so calling
				// this on another nested class afterwards replaces them, and only the last
				// caller's text remains.
				Library_Resources.SQLCmd_String.Insert_SQLString = "INSERT INTO " + DBTableName
					 + " (BranchID, Job_No, Open_Date, Trx_Type, Shipment_Type, Despatch_Date, Transport_Mode, "
					 + " Local_Trader, Oversea_Trader, K3_DeclType) VALUES " 
					 + " (@BranchID, @Job_No, @Open_Date, @Trx_Type, "
					 + " @Shipment_Type, @Despatch_Date, @Transport_Mode, "
					 + " @Local_Trader, @Oversea_Trader, @K3_DeclType)";

				// Every column, the key columns included, is set from the row's current values,
				// while the WHERE uses the Original parameters. If Job_No is edited from J1 to J2,
				// @JOB_NO supplies J2 and @OriginalJOB_NO supplies J1, so the old row is found and
				// renamed.
				Library_Resources.SQLCmd_String.Update_SQLString = "UPDATE " + DBTableName 
					 + " SET BranchID=@BranchID, JOB_NO=@JOB_NO, Open_Date=@Open_Date, Trx_Type=@Trx_Type,  "
					 + " Shipment_Type=@Shipment_Type, Despatch_Date=@Despatch_Date, Transport_Mode=@Transport_Mode, "
					 + " Local_Trader=@Local_Trader, Oversea_Trader=@Oversea_Trader, "
					 + " K3_DeclType=@K3_DeclType " 
					 + " WHERE (JOB_NO = @OriginalJOB_NO and BranchID =@OriginalBranchID ) ";

				// The delete matches on branch and job alone, so it removes every row of this
				// table that has that branch and job.
				Library_Resources.SQLCmd_String.Delete_SQLString = "DELETE FROM " + DBTableName
					 + " WHERE (JOB_NO = @OriginalJOB_NO and BranchID =@OriginalBranchID )";
			}

			/// <summary>
			/// Set SQL Parameter for Data Adapter
			/// </summary>
			public override void SetSQLParameter_DBAdapter (ref SqlCommand cmd, DBMethods DBConnect)
			{
				// Clearing first keeps parameters from an earlier call, possibly made by another
				// nested class on the same command, from staying on it. The DBConnect parameter
				// hides the field of the same name, so the connection comes from the caller.
				cmd.Parameters.Clear ();
				cmd.Connection = DBConnect.MSSQLConnection;
				cmd.CommandType = CommandType.Text;

				// Set Parameter for Insert_SQLString
				cmd.Parameters.Add (new SqlParameter ("@BranchID", SqlDbType.Char, 10, "BranchID"));
				cmd.Parameters.Add (new SqlParameter ("@Job_No", SqlDbType.Char, 10, "Job_No"));
				cmd.Parameters.Add (new SqlParameter ("@Open_Date", SqlDbType.DateTime, 8, "Open_Date"));
				cmd.Parameters.Add (new SqlParameter ("@Trx_Type", SqlDbType.Char, 4, "Trx_Type"));
				cmd.Parameters.Add (new SqlParameter ("@Shipment_Type", SqlDbType.Char, 1, "Shipment_Type"));
				cmd.Parameters.Add (new SqlParameter ("@Despatch_Date", SqlDbType.DateTime, 8, "Despatch_Date"));
				cmd.Parameters.Add (new SqlParameter ("@Transport_Mode", SqlDbType.Char, 1, "Transport_Mode"));
				cmd.Parameters.Add (new SqlParameter ("@Local_Trader", SqlDbType.Char, 10, "Local_Trader"));
				cmd.Parameters.Add (new SqlParameter ("@Oversea_Trader", SqlDbType.Char, 10, "Oversea_Trader"));
				cmd.Parameters.Add (new SqlParameter ("@K3_DeclType", SqlDbType.Char, 1, "K3_DeclType"));

				// Set Parameter for Delete_SQLString
				cmd.Parameters.Add (new SqlParameter ("@OriginalJob_No", SqlDbType.Char, 10, "Job_No")).SourceVersion = DataRowVersion.Original;
				cmd.Parameters.Add (new SqlParameter ("@OriginalBranchID", SqlDbType.Char, 5, "BranchID")).SourceVersion = DataRowVersion.Original;
			}

			/// <summary>
			/// Fetch Entity Info from DataSet
			/// </summary>
			public override Entity_FieldName FetchRecord (Appl_MainKey ApplKey, DataSet DBDataset)
			{
				// Starts from the Init_FieldName defaults and replaces them only when a row
				// matches. The DataSet argument hides the field of the same name, so the lookup
				// runs on the caller's DataSet, and ApplKey.TableName must name a table in it; a
				// missing name gives null and Select then throws.
				string SeekKey = "";
				DataRow RowSelected = null;
				string MyTable_Name = ApplKey.TableName;

				Entity_FieldName MyHeader_Info = Init_FieldName ();

				SeekKey = ApplKey.SeekKey;

				// Seek Record Based on SeekKey
				DataRow[] foundRows;
				// SeekKey is used as a DataTable.Select filter expression, so any valid filter
				// works, for example one comparing Job_No with a quoted value.
				foundRows = DBDataset.Tables [MyTable_Name].Select (SeekKey);
				// When several rows match, only the first one returned is used and the rest are
				// ignored. With no match, the caller gets the defaults.
				if (foundRows.Length > 0) {
					RowSelected = foundRows [0];

					// K3JOB table
					MyHeader_Info = Update_FieldName (RowSelected);
				}

				return MyHeader_Info;
			}

			/// <summary>
			/// Retrieve Entity Info from a Data Row
			/// </summary>
			public override Entity_FieldName Update_FieldName (DataRow dr)
			{
				// A null row returns Init_FieldName, and the object created above is then
				// discarded. Otherwise every field is read from the row.
				Entity_FieldName MyHeader_Info = new Entity_FieldName ();
				if (dr == null) {
					MyHeader_Info = Init_FieldName ();

					return MyHeader_Info;
				}
				else {
					// BranchID and Job_No are not trimmed here, so a value padded with trailing
					// spaces, such as "J001      ", keeps them until SaveTableRow trims it on the
					// way back.
					MyHeader_Info.BranchID = dr ["BranchID"].ToString ();
					MyHeader_Info.Job_No = dr ["Job_No"].ToString ();
					// The dates go through Tools_DBColumn with Default_Value.DateValue as the
					// second argument. Plain text columns use ToString, which turns DBNull into an
					// empty string instead of throwing.
					MyHeader_Info.Open_Date = Tools_DBColumn<DateTime>.FormatValue (dr ["Open_Date"], Default_Value.DateValue);
					MyHeader_Info.Trx_Type = dr ["Trx_Type"].ToString ().Trim ();
					MyHeader_Info.Shipment_Type = dr ["Shipment_Type"].ToString ().Trim ();
					MyHeader_Info.Trpt_Mode = dr ["Transport_Mode"].ToString ().Trim ();
					MyHeader_Info.LT_Code = dr ["Local_Trader"].ToString ().Trim ();
					MyHeader_Info.OT_Code = dr ["Oversea_Trader"].ToString ().Trim ();
					MyHeader_Info.Shipment_Date = Tools_DBColumn<DateTime>.FormatValue (dr ["Despatch_Date"], Default_Value.DateValue);
					MyHeader_Info.CD_DeclType = dr ["K3_DeclType"].ToString ().Trim ();

					return MyHeader_Info;
				}
			}
		}

		/// <summary>
		/// K3 Container Info
		/// </summary>
		public class Container_DBClass: ContainerInfo_BaseClass
		{
			DataSet DBDataset = new DataSet ();
			DBMethods DBConnect = new DBMethods ();

			/// <summary>
			/// Save into SQL Table Row 
			/// </summary>
			public override void SaveTableRow (DataRow dr, Entity_FieldName MyContainer_Info)
			{
				// The uppercase names here and the mixed-case names in Update_FieldName reach the
				// same columns, because DataRow column lookup ignores case unless two columns
				// differ only by case.
				dr ["BranchID"] = MyContainer_Info.BranchID.Trim ();
				dr ["JOB_NO"] = MyContainer_Info.Job_No.Trim ();
				dr ["CT_NO"] = MyContainer_Info.CT_No.Trim ();
				dr ["CT_TYPE"] = MyContainer_Info.CT_Type.Trim (); 
				dr ["CT_SIZE"] = MyContainer_Info.CT_Size.Trim ();
				dr ["CT_STATUS"] = MyContainer_Info.CT_Status.Trim ();
			}

			/// <summary>
			/// Set MS-SQL Command String according to Suffix Code 
			/// </summary>
			public override void Set_MSSQLString (string DBTableName)
			{
				// A container row is inserted with its job keys and its own number, CT_NO, so one
				// job can own many rows in this table.
				Library_Resources.SQLCmd_String.Insert_SQLString = "INSERT INTO " + DBTableName
					 + " (BranchID, JOB_NO, CT_NO, CT_TYPE, "
					 + " CT_SIZE, CT_STATUS ) "
					 + " VALUES "
					 + " ( @BranchID, @JOB_NO, @CT_NO, @CT_TYPE, "
					 + " @CT_SIZE, @CT_STATUS )";

				// Adding CT_No to the WHERE clause limits an update or delete to one container of
				// the job. Changing CT_NO in a row still finds the stored container, because the
				// match uses the original value.
				Library_Resources.SQLCmd_String.Update_SQLString = "UPDATE " + DBTableName
					 + " SET BranchID=@BranchID, JOB_NO=@JOB_NO, CT_NO=@CT_NO, "
					 + " CT_TYPE=@CT_TYPE, CT_SIZE=@CT_SIZE, CT_STATUS=@CT_STATUS "
					 + " WHERE (JOB_NO = @OriginalJOB_NO and BranchID =@OriginalBranchID "
					 + " and CT_No = @OriginalCT_No) ";

				Library_Resources.SQLCmd_String.Delete_SQLString = "DELETE FROM " + DBTableName
					 + " WHERE (JOB_NO = @OriginalJOB_NO and BranchID =@OriginalBranchID "
					 + " and CT_No = @OriginalCT_No) ";
			}

			/// <summary>
			/// Set SQL Parameter for Data Adapter
			/// </summary>
			public override void SetSQLParameter_DBAdapter (ref SqlCommand cmd, DBMethods DBConnect)
			{
				// BranchID is bound with a size of 5 here, and CT_NO with 17, the widest value in
				// this class.
				cmd.Parameters.Clear ();
				cmd.Connection = DBConnect.MSSQLConnection;
				cmd.CommandType = CommandType.Text;

				// Set Parameter for Insert_SQLString
				{
					cmd.Parameters.Add (new SqlParameter ("@BranchID", SqlDbType.Char, 5, "BranchID"));
					cmd.Parameters.Add (new SqlParameter ("@JOB_NO", SqlDbType.Char, 10, "JOB_NO"));
					cmd.Parameters.Add (new SqlParameter ("@CT_NO", SqlDbType.Char, 17, "CT_NO"));
					cmd.Parameters.Add (new SqlParameter ("@CT_TYPE", SqlDbType.Char, 2, "CT_TYPE"));
					cmd.Parameters.Add (new SqlParameter ("@CT_SIZE", SqlDbType.Char, 4, "CT_SIZE"));
					cmd.Parameters.Add (new SqlParameter ("@CT_STATUS", SqlDbType.Char, 1, "CT_STATUS"));
				}

				// Set Parameter for Delete_SQLString
				{
					// The three Original parameters supply the branch, job and container number as
					// loaded, for the WHERE clauses of both update and delete.
					cmd.Parameters.Add (new SqlParameter ("@OriginalCT_NO", SqlDbType.Char, 17, "CT_NO")).SourceVersion = DataRowVersion.Original;
					cmd.Parameters.Add (new SqlParameter ("@OriginalJOB_NO", SqlDbType.Char, 10, "JOB_NO")).SourceVersion = DataRowVersion.Original;
					cmd.Parameters.Add (new SqlParameter ("@OriginalBranchID", SqlDbType.Char, 5, "BranchID")).SourceVersion = DataRowVersion.Original;
				}
			}

			/// <summary>
			/// Fetch Entity Info from DataSet
			/// </summary>
			public override Entity_FieldName FetchRecord (Appl_MainKey ApplKey, DataSet DBDataset)
			{
				// Since a job can have several containers, a SeekKey that matches only branch and
				// job returns whichever matching container Select lists first.
				string SeekKey = "";
				DataRow RowSelected = null;
				string MyTable_Name = ApplKey.TableName;

				Entity_FieldName MyInfo = Init_FieldName ();

				SeekKey = ApplKey.SeekKey;

				// Seek Record Based on SeekKey
				DataRow[] foundRows;
				foundRows = DBDataset.Tables [MyTable_Name].Select (SeekKey);
				if (foundRows.Length > 0) {
					RowSelected = foundRows [0];

					MyInfo = Update_FieldName (RowSelected);
				}

				return MyInfo;
			}

			/// <summary>
			/// Retrieve Entity Info from a Data Row
			/// </summary>
			public override Entity_FieldName Update_FieldName (DataRow dr)
			{
				Entity_FieldName MyContainer_Info = new Entity_FieldName ();
				if (dr == null) {
					MyContainer_Info = Init_FieldName ();

					return MyContainer_Info;
				}
				else {
					// BranchID is read through Tools_DBColumn with "" as its second argument,
					// while the other columns use ToString and Trim, so DBNull becomes an empty
					// string.
					MyContainer_Info.BranchID = Tools_DBColumn<string>.GetValue (dr ["BranchID"], "");
					MyContainer_Info.Job_No = dr ["Job_No"].ToString ().Trim ();
					MyContainer_Info.CT_No = dr ["CT_No"].ToString ().Trim ();
					MyContainer_Info.CT_Size = dr ["CT_Size"].ToString ().Trim ();
					MyContainer_Info.CT_Status = dr ["CT_Status"].ToString ().Trim ();
					MyContainer_Info.CT_Type = dr ["CT_Type"].ToString ().Trim ();

					return MyContainer_Info;
				}
			}
		}

		/// <summary>
		/// K3 Exemption Type
		/// </summary>
		public class ExemptionType_DBClass: ExemptionType_BaseClass
		{
			DataSet DBDataset = new DataSet ();
			DBMethods DBConnect = new DBMethods ();

			/// <summary>
			/// Save into SQL Table Row 
			/// </summary>
			public override void SaveTableRow (DataRow dr, Entity_FieldName MyDeclType_Info)
			{
				// The values form three groups, each made of a flag, a type and a reference
				// number: GE, sales tax (STax) and SP. The sales tax group also has a station and
				// a registration date.
				dr ["BranchID"] = MyDeclType_Info.BranchID.Trim ();
				dr ["JOB_NO"] = MyDeclType_Info.Job_No.Trim ();
				// The With_ flags are stored as they are, so they must be bool values that the
				// DataRow columns accept.
				dr ["With_GE"] = MyDeclType_Info.With_GExemp;
				dr ["GE_Type"] = MyDeclType_Info.GExemp_Type.Trim ();
				dr ["GE_RefNo"] = MyDeclType_Info.GExemp_RefNo.Trim ();
				dr ["With_STax"] = MyDeclType_Info.With_STExemp;
				dr ["STax_Type"] = MyDeclType_Info.STExemp_Type.Trim ();
				dr ["STax_RefNo"] = MyDeclType_Info.STExemp_RefNo.Trim ();
				dr ["STax_Station"] = MyDeclType_Info.STExemp_Station.Trim ();
				dr ["STax_RegDate"] = MyDeclType_Info.STExemp_RegDate;
				dr ["With_SP"] = MyDeclType_Info.With_SPExemp;
				// SP_Type is the one text value in this method that is not trimmed.
				dr ["SP_Type"] = MyDeclType_Info.SPExemp_Type;
				dr ["SP_RefNo"] = MyDeclType_Info.SPExemp_RefNo.Trim ();
			}

			/// <summary>
			/// Retrieve Entity Info from a Data Row
			/// </summary>
			public override Entity_FieldName Update_FieldName (DataRow dr)
			{
				Entity_FieldName MyDeclType_Info = new Entity_FieldName ();
				if (dr == null) {
					MyDeclType_Info = Init_FieldName ();

					return MyDeclType_Info;
				}
				else {
					MyDeclType_Info.BranchID = Tools_DBColumn<string>.GetValue (dr ["BranchID"], "");
					MyDeclType_Info.Job_No = dr ["Job_No"].ToString ().Trim ();
					// The three flags are read through Tools_DBColumn<bool> with false as the
					// second argument, and the text values through ToString and Trim.
					MyDeclType_Info.With_GExemp = Tools_DBColumn<bool>.GetValue (dr ["With_GE"], false);
					MyDeclType_Info.GExemp_Type = dr ["GE_Type"].ToString ().Trim ();
					MyDeclType_Info.GExemp_RefNo = dr ["GE_RefNo"].ToString ().Trim ();
					MyDeclType_Info.With_STExemp = Tools_DBColumn<bool>.GetValue (dr ["With_STax"], false);
					MyDeclType_Info.STExemp_Type = dr ["STax_Type"].ToString ().Trim ();
					MyDeclType_Info.STExemp_RefNo = dr ["STax_RefNo"].ToString ().Trim ();
					MyDeclType_Info.STExemp_Station = dr ["STax_Station"].ToString ().Trim ();
					// This date uses GlobalParameter.DefaultDate as its second argument, whereas
					// the header and shipment classes use Default_Value.DateValue for their dates.
					MyDeclType_Info.STExemp_RegDate = Tools_DBColumn<DateTime>.GetValue (dr ["STax_RegDate"], GlobalParameter.DefaultDate);
					// The column is "With_SP", as SaveTableRow and the SQL name it.
					MyDeclType_Info.With_SPExemp = Tools_DBColumn<bool>.GetValue (dr ["With_SP"], false);
					MyDeclType_Info.SPExemp_Type = dr ["SP_Type"].ToString ().Trim ();
					MyDeclType_Info.SPExemp_RefNo = dr ["SP_RefNo"].ToString ().Trim ();

					return MyDeclType_Info;
				}
			}

			/// <summary>
			/// Set MS-SQL Command String according to Suffix Code 
			/// </summary>
			public override void Set_MSSQLString (string DBTableName)
			{
				// The insert names thirteen columns, and each one has a parameter of the same name
				// bound in SetSQLParameter_DBAdapter.
				Library_Resources.SQLCmd_String.Insert_SQLString = "INSERT INTO " + DBTableName
					+ " (BranchID, JOB_NO, With_GE, GE_Type, "
					+ " GE_RefNo, With_STax, STax_Type, STax_RefNo, "
					+ " STax_Station, STax_RegDate, With_SP, SP_Type, SP_RefNo ) "
					+ " VALUES "
					+ " ( @BranchID, @JOB_NO, @With_GE, @GE_Type, "
					+ " @GE_RefNo, @With_STax, @STax_Type, @STax_RefNo, "
					+ " @STax_Station, @STax_RegDate, @With_SP, @SP_Type, @SP_RefNo )";

				// The WHERE matches only branch and job, so the table is treated as holding one
				// exemption row per job, and an update rewrites all thirteen columns of it.
				Library_Resources.SQLCmd_String.Update_SQLString = "UPDATE " + DBTableName
					+ " SET BranchID=@BranchID, JOB_NO=@JOB_NO, With_GE=@With_GE, "
					+ " GE_Type=@GE_Type, GE_RefNo=@GE_RefNo, With_STax=@With_STax, STax_Type = @STax_Type, "
					+ " STax_RefNo=@STax_RefNo, STax_Station=@STax_Station, STax_RegDate = @STax_RegDate, "
					+ " SP_RefNo=@SP_RefNo, With_SP=@With_SP, SP_Type=@SP_Type "
					+ " WHERE (JOB_NO = @OriginalJOB_NO and BranchID =@OriginalBranchID ) ";

				Library_Resources.SQLCmd_String.Delete_SQLString = "DELETE FROM " + DBTableName
					+ " WHERE (JOB_NO = @OriginalJOB_NO and BranchID =@OriginalBranchID )";
			}

			/// <summary>
			/// Set SQL Parameter for Data Adapter
			/// </summary>
			public override void SetSQLParameter_DBAdapter (ref SqlCommand cmd, DBMethods DBConnect)
			{
				// Same reset as in the other classes: old parameters are dropped and the caller's
				// connection is attached before binding.
				cmd.Parameters.Clear ();
				cmd.Connection = DBConnect.MSSQLConnection;
				cmd.CommandType = CommandType.Text;

				// Set Parameter for Insert_SQLString
				cmd.Parameters.Add (new SqlParameter ("@BranchID", SqlDbType.Char, 5, "BranchID"));
				cmd.Parameters.Add (new SqlParameter ("@JOB_NO", SqlDbType.Char, 10, "JOB_NO"));
				// The flags are bound as Bit and fed from the row's With_GE, With_STax and With_SP
				// columns.
				cmd.Parameters.Add (new SqlParameter ("@With_GE", SqlDbType.Bit, 1, "With_GE"));
				cmd.Parameters.Add (new SqlParameter ("@GE_Type", SqlDbType.Char, 2, "GE_Type"));
				cmd.Parameters.Add (new SqlParameter ("@GE_RefNo", SqlDbType.Char, 20, "GE_RefNo"));
				cmd.Parameters.Add (new SqlParameter ("@With_STax", SqlDbType.Bit, 1, "With_STax"));
				cmd.Parameters.Add (new SqlParameter ("@STax_Type", SqlDbType.Char, 2, "STax_Type"));
				cmd.Parameters.Add (new SqlParameter ("@STax_RefNo", SqlDbType.Char, 20, "STax_RefNo"));
				cmd.Parameters.Add (new SqlParameter ("@STax_Station", SqlDbType.Char, 3, "STax_Station"));
				cmd.Parameters.Add (new SqlParameter ("@STax_RegDate", SqlDbType.DateTime, 8, "STax_RegDate"));
				cmd.Parameters.Add (new SqlParameter ("@With_SP", SqlDbType.Bit, 1, "With_SP"));
				cmd.Parameters.Add (new SqlParameter ("@SP_Type", SqlDbType.Char, 1, "SP_Type"));
				cmd.Parameters.Add (new SqlParameter ("@SP_RefNo", SqlDbType.Char, 20, "SP_RefNo"));

				// Set Parameter for Delete_SQLString
				cmd.Parameters.Add (new SqlParameter ("@OriginalJOB_NO", SqlDbType.Char, 10, "JOB_NO")).SourceVersion = DataRowVersion.Original;
				cmd.Parameters.Add (new SqlParameter ("@OriginalBranchID", SqlDbType.Char, 5, "BranchID")).SourceVersion = DataRowVersion.Original;
			}

			/// <summary>
			/// Fetch Entity Info from DataSet
			/// </summary>
			public override Entity_FieldName FetchRecord (Appl_MainKey ApplKey, DataSet DBDataset)
			{
				string SeekKey = "";
				DataRow RowSelected = null;
				string MyTable_Name = ApplKey.TableName;

				Entity_FieldName MyExemptionType_Info = Init_FieldName ();

				SeekKey = ApplKey.SeekKey;

				// Seek Record Based on SeekKey
				DataRow[] foundRows;
				// The lookup uses the table named by ApplKey and returns the first match, or the
				// defaults when nothing matches.
				foundRows = DBDataset.Tables [MyTable_Name].Select (SeekKey);
				if (foundRows.Length > 0) {
					RowSelected = foundRows [0];

					MyExemptionType_Info = Update_FieldName (RowSelected);
				}

				return MyExemptionType_Info;
			}
		}

		/// <summary>
		/// K3 SDocument_DBClass
		/// </summary>
		public class SDocument_DBClass: SDocument_BaseClass
		{
			DataSet DBDataset = new DataSet ();
			DBMethods DBConnect = new DBMethods ();

			/// <summary>
			/// Save into SQL Table Row 
			/// </summary>
			public override void SaveTableRow (DataRow dr, Entity_FieldName MySD_Info)
			{
				// The values are trimmed, apart from Date_Value, which is a date. Int_Counter is
				// never written here, so a row edited through this method keeps the Int_Counter it
				// was loaded with.
				dr ["BranchID"] = MySD_Info.BranchID.Trim ();
				dr ["JOB_NO"] = MySD_Info.Job_No.Trim ();
				dr ["CODE"] = MySD_Info.SD_Code.Trim ();
				dr ["STATION"] = MySD_Info.Station.Trim ();
				dr ["DATE_TYPE"] = MySD_Info.Date_Type.Trim ();
				dr ["Date_Value"] = MySD_Info.Date_Value;
				dr ["REF_NO"] = MySD_Info.Ref_No.Trim ();
			}

			/// <summary>
			/// Retrieve Entity Info from a Data Row
			/// </summary>
			public override Entity_FieldName Update_FieldName (DataRow dr)
			{
				Entity_FieldName MySD_Info = new Entity_FieldName ();
				if (dr == null) {
					MySD_Info = Init_FieldName ();

					return MySD_Info;
				}
				else {
					MySD_Info.BranchID = Tools_DBColumn<string>.GetValue (dr ["BranchID"], "");
					MySD_Info.Job_No = dr ["Job_No"].ToString ().Trim ();
					MySD_Info.SD_Code = dr ["CODE"].ToString ().Trim ();
					MySD_Info.Station = dr ["STATION"].ToString ().Trim ();
					MySD_Info.Date_Type = dr ["DATE_TYPE"].ToString ().Trim ();
					// Date_Value uses GlobalParameter.DefaultDate as its second argument, like the
					// exemption date.
					MySD_Info.Date_Value = Tools_DBColumn<DateTime>.GetValue (dr ["Date_Value"], GlobalParameter.DefaultDate);

					MySD_Info.Ref_No = dr ["REF_NO"].ToString ().Trim ();
					// Int_Counter is read as a decimal with 0 as its second argument. It keeps
					// apart documents that share branch, job and CODE, because the update and
					// delete match on it.
					MySD_Info.Int_Counter = Tools_DBColumn<decimal> .FormatValue (dr ["Int_Counter"], 0);

					return MySD_Info;
				}
			}

			/// <summary>
			/// Set MS-SQL Command String according to Suffix Code 
			/// </summary>
			public override void Set_MSSQLString (string DBTableName)
			{
				// The insert leaves Int_Counter out of its column list, so this command never
				// supplies that value.
				Library_Resources.SQLCmd_String.Insert_SQLString = "INSERT INTO " + DBTableName
					+ " (BranchID, JOB_NO, CODE, STATION, "
					+ " DATE_TYPE, Date_Value, REF_NO ) "
					+ " VALUES "
					+ " ( @BranchID, @JOB_NO, @CODE, @STATION, "
					+ " @DATE_TYPE, @Date_Value, @REF_NO )";

				// Besides the original branch, job and CODE, the WHERE compares Int_Counter. A job
				// holding two documents with the same CODE therefore has only one of them updated
				// or deleted.
				Library_Resources.SQLCmd_String.Update_SQLString = "UPDATE " + DBTableName
					+ " SET BranchID=@BranchID, JOB_NO=@JOB_NO, CODE=@CODE, REF_NO=@REF_NO, "
					+ " STATION=@STATION, DATE_TYPE=@DATE_TYPE, Date_Value=@Date_Value "
					+ " WHERE (JOB_NO = @OriginalJOB_NO and BranchID =@OriginalBranchID "
					+ " and CODE = @OriginalCODE and Int_Counter = @Int_Counter) ";

				Library_Resources.SQLCmd_String.Delete_SQLString = "DELETE FROM " + DBTableName
					+ " WHERE (JOB_NO = @OriginalJOB_NO and BranchID =@OriginalBranchID "
					+ " and CODE = @OriginalCODE and Int_Counter = @Int_Counter) ";
			}

			/// <summary>
			/// Set SQL Parameter for Data Adapter
			/// </summary>
			public override void SetSQLParameter_DBAdapter (ref SqlCommand cmd, DBMethods DBConnect)
			{
				cmd.Parameters.Clear ();
				cmd.Connection = DBConnect.MSSQLConnection;
				cmd.CommandType = CommandType.Text;

				// Set Parameter for Insert_SQLString
				cmd.Parameters.Add (new SqlParameter ("@BranchID", SqlDbType.Char, 5, "BranchID"));
				cmd.Parameters.Add (new SqlParameter ("@JOB_NO", SqlDbType.Char, 10, "JOB_NO"));
				cmd.Parameters.Add (new SqlParameter ("@CODE", SqlDbType.Char, 3, "CODE"));
				cmd.Parameters.Add (new SqlParameter ("@STATION", SqlDbType.Char, 3, "STATION"));
				cmd.Parameters.Add (new SqlParameter ("@DATE_TYPE", SqlDbType.Char, 1, "DATE_TYPE"));
				cmd.Parameters.Add (new SqlParameter ("@Date_Value", SqlDbType.DateTime, 8, "Date_Value"));
				cmd.Parameters.Add (new SqlParameter ("@REF_NO", SqlDbType.Char, 35, "REF_NO"));
				// @Int_Counter keeps the default Current version. SaveTableRow never changes
				// Int_Counter, so for rows edited only through this class the current and the
				// loaded values are the same.
				cmd.Parameters.Add (new SqlParameter ("@Int_Counter", SqlDbType.Decimal, 10, "Int_Counter"));

				// Set Parameter for Delete_SQLString
				cmd.Parameters.Add (new SqlParameter ("@OriginalCODE", SqlDbType.Char, 3, "CODE")).SourceVersion = DataRowVersion.Original;
				cmd.Parameters.Add (new SqlParameter ("@OriginalJOB_NO", SqlDbType.Char, 10, "JOB_NO")).SourceVersion = DataRowVersion.Original;
				cmd.Parameters.Add (new SqlParameter ("@OriginalBranchID", SqlDbType.Char, 5, "BranchID")).SourceVersion = DataRowVersion.Original;
			}

			/// <summary>
			/// Fetch Entity Info from DataSet
			/// </summary>
			public override Entity_FieldName FetchRecord (Appl_MainKey ApplKey, DataSet DBDataset)
			{
				// The first row matching SeekKey becomes the result. When a job has several
				// documents, the filter has to single one out.
				string SeekKey = "";
				DataRow RowSelected = null;
				string MyTable_Name = ApplKey.TableName;

				Entity_FieldName MySDEntity = Init_FieldName ();

				SeekKey = ApplKey.SeekKey;

				// Seek Record Based on SeekKey
				DataRow[] foundRows;
				foundRows = DBDataset.Tables [MyTable_Name].Select (SeekKey);
				if (foundRows.Length > 0) {
					RowSelected = foundRows [0];
					MySDEntity = Update_FieldName (RowSelected);
				}

				return MySDEntity;
			}
		}

		/// <summary>
		/// K3 JobTrader_DBClass
		/// </summary>
		public class JobTrader_DBClass: JobTrader_BaseClass
		{
			DataSet DBDataset = new DataSet ();
			DBMethods DBConnect = new DBMethods ();

			/// <summary>
			/// Save into SQL Table Row 
			/// </summary>
			public override void SaveTableRow (DataRow dr, Entity_FieldName MyTrader_Info)
			{
				// Every value is trimmed, so every string property of the entity must be non-null.
				// Type is bound as a single character and is part of the trader row's key.
				dr ["BranchID"] = MyTrader_Info.BranchID.Trim ();
				dr ["JOB_NO"] = MyTrader_Info.Job_No.Trim ();
				dr ["TYPE"] = MyTrader_Info.Type.Trim ();
				dr ["NAME"] = MyTrader_Info.Name.Trim ();
				dr ["ADDRESS1"] = MyTrader_Info.Address1.Trim ();
				dr ["ADDRESS2"] = MyTrader_Info.Address2.Trim ();
				dr ["ADDRESS3"] = MyTrader_Info.Address3.Trim ();
				dr ["TELNO"] = MyTrader_Info.Tel_No.Trim ();
				dr ["FAXNO"] = MyTrader_Info.Fax_No.Trim ();
				dr ["ROC_NO"] = MyTrader_Info.ROC_No.Trim ();
				dr ["AGENT_CODE"] = MyTrader_Info.Agent_Code.Trim ();
			}

			/// <summary>
			/// Retrieve Entity Info from a Data Row
			/// </summary>
			public override Entity_FieldName Update_FieldName (DataRow dr)
			{
				Entity_FieldName MyTrader_Info = new Entity_FieldName ();

				if (dr == null) {
					MyTrader_Info = Init_FieldName ();

					return MyTrader_Info;
				}
				else {
					// BranchID goes through Tools_DBColumn with "" as its second argument, and the
					// name, address and contact fields through ToString and Trim.
					MyTrader_Info.BranchID = Tools_DBColumn<string>.GetValue (dr ["BranchID"], "");
					MyTrader_Info.Job_No = dr ["Job_No"].ToString ().Trim ();
					MyTrader_Info.Type = dr ["TYPE"].ToString ().Trim ();
					MyTrader_Info.Name = dr ["NAME"].ToString ().Trim ();
					MyTrader_Info.Address1 = dr ["ADDRESS1"].ToString ().Trim ();
					MyTrader_Info.Address2 = dr ["ADDRESS2"].ToString ().Trim ();
					MyTrader_Info.Address3 = dr ["ADDRESS3"].ToString ().Trim ();
					MyTrader_Info.Tel_No = dr ["TELNO"].ToString ().Trim ();
					MyTrader_Info.Fax_No = dr ["FAXNO"].ToString ().Trim ();
					MyTrader_Info.ROC_No = dr ["ROC_NO"].ToString ().Trim ();
					MyTrader_Info.Agent_Code = dr ["AGENT_CODE"].ToString ().Trim ();

					return MyTrader_Info;
				}
			}

			/// <summary>
			/// Set MS-SQL Command String according to Suffix Code 
			/// </summary>
			public override void Set_MSSQLString (string DBTableName)
			{
				// The insert lists eleven columns, each matched by a parameter of the same name
				// below.
				Library_Resources.SQLCmd_String.Insert_SQLString = "INSERT INTO " + DBTableName
					+ " (BranchID, JOB_NO, TYPE, NAME, "
					+ " ADDRESS1, ADDRESS2, ADDRESS3, TELNO, "
					+ " FAXNO, ROC_NO, AGENT_CODE)"
					+ " VALUES "
					+ " ( @BranchID, @JOB_NO, @TYPE, @NAME, "
					+ " @ADDRESS1, @ADDRESS2, @ADDRESS3, @TELNO, "
					+ " @FAXNO, @ROC_NO, @AGENT_CODE )";

				// Type is part of the key, so a job holds at most one trader row per Type that
				// these statements can address. @OrgType reads Type as loaded, so a row whose
				// Type is changed is still matched.
				Library_Resources.SQLCmd_String.Update_SQLString = "UPDATE " + DBTableName
					+ " SET BranchID=@BranchID, JOB_NO=@JOB_NO, TYPE=@TYPE, "
					+ " NAME=@NAME, ADDRESS1=@ADDRESS1, ADDRESS2=@ADDRESS2, "
					+ " ADDRESS3=@ADDRESS3, TELNO=@TELNO, FAXNO=@FAXNO, "
					+ " ROC_NO=@ROC_NO, AGENT_CODE=@AGENT_CODE "
					+ " WHERE (JOB_NO = @OriginalJOB_NO and BranchID =@OriginalBranchID and Type =@OrgType) ";

				Library_Resources.SQLCmd_String.Delete_SQLString = "DELETE FROM " + DBTableName
					+ " WHERE (JOB_NO = @OriginalJOB_NO and BranchID =@OriginalBranchID and Type =@OrgType)";
			}

			/// <summary>
			/// Set SQL Parameter for Data Adapter
			/// </summary>
			public override void SetSQLParameter_DBAdapter (ref SqlCommand cmd, DBMethods DBConnect)
			{
				// The command is reset and given the caller's connection before the trader
				// parameters are bound.
				cmd.Parameters.Clear ();
				cmd.Connection = DBConnect.MSSQLConnection;
				cmd.CommandType = CommandType.Text;

				// Set Parameter for Insert_SQLString
				cmd.Parameters.Add (new SqlParameter ("@BranchID", SqlDbType.Char, 5, "BranchID"));
				cmd.Parameters.Add (new SqlParameter ("@JOB_NO", SqlDbType.Char, 10, "JOB_NO"));
				cmd.Parameters.Add (new SqlParameter ("@TYPE", SqlDbType.Char, 1, "TYPE"));
				// NAME and the three address lines are bound with a size of 35, and the phone and
				// fax numbers with 15.
				cmd.Parameters.Add (new SqlParameter ("@NAME", SqlDbType.Char, 35, "NAME"));
				cmd.Parameters.Add (new SqlParameter ("@ADDRESS1", SqlDbType.Char, 35, "ADDRESS1"));
				cmd.Parameters.Add (new SqlParameter ("@ADDRESS2", SqlDbType.Char, 35, "ADDRESS2"));
				cmd.Parameters.Add (new SqlParameter ("@ADDRESS3", SqlDbType.Char, 35, "ADDRESS3"));
				cmd.Parameters.Add (new SqlParameter ("@TELNO", SqlDbType.Char, 15, "TELNO"));
				cmd.Parameters.Add (new SqlParameter ("@FAXNO", SqlDbType.Char, 15, "FAXNO"));
				cmd.Parameters.Add (new SqlParameter ("@ROC_NO", SqlDbType.Char, 14, "ROC_NO"));
				cmd.Parameters.Add (new SqlParameter ("@AGENT_CODE", SqlDbType.Char, 10, "AGENT_CODE"));

				// Set Parameter for SQLString
				cmd.Parameters.Add (new SqlParameter ("@OrgType", SqlDbType.Char, 1, "Type")).SourceVersion = DataRowVersion.Original;
				cmd.Parameters.Add (new SqlParameter ("@OriginalJOB_NO", SqlDbType.Char, 10, "JOB_NO")).SourceVersion = DataRowVersion.Original;
				cmd.Parameters.Add (new SqlParameter ("@OriginalBranchID", SqlDbType.Char, 5, "BranchID")).SourceVersion = DataRowVersion.Original;
			}

			/// <summary>
			/// Fetch Entity Info from DataSet
			/// </summary>
			public override Entity_FieldName FetchRecord (Appl_MainKey ApplKey, DataSet DBDataset)
			{
				// The first row matching SeekKey is returned. A filter that omits Type picks
				// whichever trader row Select lists first.
				string SeekKey = "";
				DataRow RowSelected = null;
				string MyTable_Name = ApplKey.TableName;

				Entity_FieldName MyTraderEntity = Init_FieldName ();

				SeekKey = ApplKey.SeekKey;

				// Seek Record Based on SeekKey
				DataRow[] foundRows;
				foundRows = DBDataset.Tables [MyTable_Name].Select (SeekKey);
				if (foundRows.Length > 0) {
					RowSelected = foundRows [0];
					MyTraderEntity = Update_FieldName (RowSelected);
				}

				return MyTraderEntity;
			}

		}

		/// <summary>
		/// K3 Cargo Invoice
		/// </summary>
		public class CargoInvoice_DBClass: CargoInvoice_BaseClass
		{
			DataSet DBDataset = new DataSet ();
			DBMethods DBConnect = new DBMethods ();

			/// <summary>
			/// Retrieve Entity Info from a Data Row
			/// </summary>
			public override Entity_FieldName Update_FieldName (DataRow dr)
			{
				// A null row gives the Init_FieldName defaults. Otherwise the cargo, package,
				// invoice and received-amount fields are read from one row.
				Entity_FieldName MyCargoInv_Info = new Entity_FieldName ();

				if (dr == null) {
					MyCargoInv_Info = Init_FieldName ();

					return MyCargoInv_Info;
				}
				else {
					// BranchID and Job_No are kept untrimmed, as in the header class.
					MyCargoInv_Info.BranchID = dr ["BranchID"].ToString ();
					MyCargoInv_Info.Job_No = dr ["Job_No"].ToString ();
					MyCargoInv_Info.Cargo_Class = dr ["CARGO_CLASS"].ToString ().Trim ();
					MyCargoInv_Info.Cargo_Desc1 = dr ["CARGO_DESC1"].ToString ().Trim (); // CARGO_DESC1
					MyCargoInv_Info.Cargo_Desc2 = dr ["CARGO_DESC2"].ToString ().Trim (); // CARGO_DESC2
					// The decimal second arguments keep their scale in C#: 0.0000m prints as
					// 0.0000 and 0.00m as 0.00. So whenever one is returned, it keeps that number
					// of places.
					MyCargoInv_Info.Package_No = Tools_DBColumn<decimal>.FormatValue (dr ["PACKAGE_No"], new decimal (0));
					MyCargoInv_Info.Package_Type = dr ["PACKAGE_TYPE"].ToString ().Trim (); //PACKAGE_TYPE

					MyCargoInv_Info.Grs_Weight = Tools_DBColumn<decimal>.FormatValue (dr ["GROSS_WEIGHT"], 0.0000m);
					MyCargoInv_Info.Grs_Unit = dr ["GW_UNIT"].ToString ().Trim (); //GW_UNIT
					MyCargoInv_Info.Volume = Tools_DBColumn<decimal>.FormatValue (dr ["Volume"], 0.000m);
					MyCargoInv_Info.Volume_Unit = dr ["Volume_Unit"].ToString ().Trim (); //Volume_Unit

					MyCargoInv_Info.Invoice_No = dr ["INVOICE_NO"].ToString ().Trim ();
					MyCargoInv_Info.Inv_Curr = dr ["INVOICE_CURR"].ToString ().Trim (); //INVOICE_CURR
					MyCargoInv_Info.Invoice_Date = Tools_DBColumn<DateTime>.GetValue (dr["INVOICE_DATE"], GlobalParameter.DefaultDate);
					MyCargoInv_Info.Exchange_Rate = Tools_DBColumn<decimal>.FormatValue (dr ["INVOICE_EXRATE"], 0.000m);
					// Convert.ToDecimal throws on DBNull, so INVOICE_VALUE must hold a value,
					// unlike the amounts around it that go through Tools_DBColumn.
					MyCargoInv_Info.Invoice_Value = System.Convert.ToDecimal (dr ["INVOICE_VALUE"]);
					MyCargoInv_Info.IncoTerm = dr ["INVOICE_TERM"].ToString ().Trim (); //INVOICE_TERM

					MyCargoInv_Info.Receive_Amount = Tools_DBColumn<decimal>.FormatValue (dr ["AMT_RECEIVE"], 0.00m);
					MyCargoInv_Info.Receive_Currency = dr ["AMT_CURRENCY"].ToString ().Trim (); //AMT_CURRENCY
					MyCargoInv_Info.Receive_ExRate = Tools_DBColumn<decimal>.FormatValue (dr ["AMT_EXRATE"], 0.0000m);
					MyCargoInv_Info.Pay_Country = dr ["Pay_Country"].ToString ().Trim ();

					return MyCargoInv_Info;
				}
			}

			/// <summary>
			/// Save into SQL Table Row 
			/// </summary>
			public override void SaveTableRow (DataRow dr, Entity_FieldName MyCargoInv_Info)
			{
				// Branch, job and most text values are trimmed. Dates and decimals are stored as
				// they are, and IncoTerm is stored through ToString.
				dr ["BranchID"] = MyCargoInv_Info.BranchID.Trim ();
				dr ["Job_No"] = MyCargoInv_Info.Job_No.Trim ();
				dr ["INVOICE_NO"] = MyCargoInv_Info.Invoice_No.Trim ();
				dr ["INVOICE_DATE"] = MyCargoInv_Info.Invoice_Date;
				dr ["INVOICE_VALUE"] = MyCargoInv_Info.Invoice_Value;
				dr ["INVOICE_EXRATE"] = MyCargoInv_Info.Exchange_Rate;
				dr ["INVOICE_CURR"] = MyCargoInv_Info.Inv_Curr.Trim ();
				dr ["INVOICE_TERM"] = MyCargoInv_Info.IncoTerm.ToString ();
				// PAY_COUNTRY here and Pay_Country in Update_FieldName reach the same column
				// through the case-insensitive DataRow lookup.
				dr ["PAY_COUNTRY"] = MyCargoInv_Info.Pay_Country.Trim ();

				dr ["CARGO_CLASS"] = MyCargoInv_Info.Cargo_Class.Trim ();
				dr ["CARGO_DESC1"] = MyCargoInv_Info.Cargo_Desc1.Trim ();
				dr ["CARGO_DESC2"] = MyCargoInv_Info.Cargo_Desc2.Trim ();
				dr ["PACKAGE_No"] = MyCargoInv_Info.Package_No;
				dr ["PACKAGE_TYPE"] = MyCargoInv_Info.Package_Type.Trim ();
				dr ["GROSS_WEIGHT"] = MyCargoInv_Info.Grs_Weight;
				dr ["GW_UNIT"] = MyCargoInv_Info.Grs_Unit.Trim ();
				dr ["Volume"] = MyCargoInv_Info.Volume;
				// Volume_Unit, AMT_CURRENCY and the amounts are stored without trimming.
				dr ["Volume_Unit"] = MyCargoInv_Info.Volume_Unit;

				dr ["AMT_RECEIVE"] = MyCargoInv_Info.Receive_Amount;
				dr ["AMT_CURRENCY"] = MyCargoInv_Info.Receive_Currency;
				dr ["AMT_EXRATE"] = MyCargoInv_Info.Receive_ExRate;
			}

			/// <summary>
			/// Set MS-SQL Command String according to Suffix Code 
			/// </summary>
			public override void Set_MSSQLString (string DBTableName)
			{
				// The insert writes the cargo description, weight, volume and received amount
				// together with the invoice fields, all into one row.
				Library_Resources.SQLCmd_String.Insert_SQLString = "INSERT INTO " + DBTableName
					+ " (BranchID, JOB_NO, INVOICE_NO, INVOICE_DATE, INVOICE_VALUE, "
					+ " INVOICE_EXRATE, INVOICE_CURR, INVOICE_TERM, CARGO_CLASS, "
					+ " CARGO_DESC1, CARGO_DESC2, PACKAGE_No, PACKAGE_TYPE, "
					+ " GROSS_WEIGHT, GW_UNIT, Volume, Volume_Unit, Pay_Country, "
					+ " AMT_RECEIVE, AMT_CURRENCY, AMT_EXRATE ) " 
					+ " VALUES "
					+ " ( @BranchID, @JOB_NO, @INVOICE_NO, @INVOICE_DATE, @INVOICE_VALUE, "
					+ " @INVOICE_EXRATE, @INVOICE_CURR, @INVOICE_TERM, @CARGO_CLASS, "
					+ " @CARGO_DESC1, @CARGO_DESC2, @PACKAGE_No, @PACKAGE_TYPE, "
					+ " @GROSS_WEIGHT, @GW_UNIT, @Volume, @Volume_Unit, @Pay_Country, "
					+ " @AMT_RECEIVE, @AMT_CURRENCY, @AMT_EXRATE ) ";

				// The WHERE matches only branch and job, so this table is treated as holding one
				// invoice row per job.
				Library_Resources.SQLCmd_String.Update_SQLString = "UPDATE " + DBTableName
					+ " SET BranchID=@BranchID, JOB_NO=@JOB_NO, INVOICE_NO=@INVOICE_NO, "
					+ " INVOICE_DATE=@INVOICE_DATE, INVOICE_VALUE=@INVOICE_VALUE, INVOICE_EXRATE=@INVOICE_EXRATE, "
					+ " INVOICE_CURR=@INVOICE_CURR, INVOICE_TERM=@INVOICE_TERM, CARGO_CLASS=@CARGO_CLASS,  "
					+ " CARGO_DESC1=@CARGO_DESC1, CARGO_DESC2=@CARGO_DESC2, Pay_Country=@Pay_Country," 
					+ " PACKAGE_No=@PACKAGE_No, PACKAGE_TYPE=@PACKAGE_TYPE, GROSS_WEIGHT=@GROSS_WEIGHT, " 
					+ " GW_UNIT=@GW_UNIT, Volume = @Volume, Volume_Unit = @Volume_Unit, "
					+ " AMT_RECEIVE = @AMT_RECEIVE, AMT_CURRENCY = @AMT_CURRENCY, AMT_EXRATE = @AMT_EXRATE "
					+ " WHERE (JOB_NO = @OriginalJOB_NO and BranchID =@OriginalBranchID ) ";

				Library_Resources.SQLCmd_String.Delete_SQLString = "DELETE FROM " + DBTableName 
					+ " WHERE (JOB_NO = @OriginalJOB_NO and BranchID =@OriginalBranchID )";
			}

			/// <summary>
			/// Set SQL Parameter for Data Adapter
			/// </summary>
			public override void SetSQLParameter_DBAdapter (ref SqlCommand cmd, DBMethods DBConnect)
			{
				// The command is reset and given the caller's connection before the invoice
				// parameters are bound.
				cmd.Parameters.Clear ();
				cmd.Connection = DBConnect.MSSQLConnection;
				cmd.CommandType = CommandType.Text;

				// Set Parameter for Insert_SQLString
				cmd.Parameters.Add (new SqlParameter ("@BranchID", SqlDbType.Char, 10, "BranchID"));
				cmd.Parameters.Add (new SqlParameter ("@Job_No", SqlDbType.Char, 10, "Job_No"));
				cmd.Parameters.Add (new SqlParameter ("@INVOICE_NO", SqlDbType.Char, 20, "INVOICE_NO"));
				cmd.Parameters.Add (new SqlParameter ("@INVOICE_DATE", SqlDbType.DateTime, 8, "INVOICE_DATE"));
				// The amounts and rates are bound as Decimal and fed from the row's matching
				// columns when the adapter runs.
				cmd.Parameters.Add (new SqlParameter ("@INVOICE_VALUE", SqlDbType.Decimal, 18, "INVOICE_VALUE"));
				cmd.Parameters.Add (new SqlParameter ("@INVOICE_EXRATE", SqlDbType.Decimal, 10, "INVOICE_EXRATE"));
				cmd.Parameters.Add (new SqlParameter ("@INVOICE_CURR", SqlDbType.Char, 3, "INVOICE_CURR"));
				cmd.Parameters.Add (new SqlParameter ("@INVOICE_TERM", SqlDbType.Char, 3, "INVOICE_TERM"));

				cmd.Parameters.Add (new SqlParameter ("@CARGO_CLASS", SqlDbType.Char, 1, "CARGO_CLASS"));
				// The two description parameters are bound with a size of 70, the widest text
				// parameters in this class.
				cmd.Parameters.Add (new SqlParameter ("@CARGO_DESC1", SqlDbType.Char, 70, "CARGO_DESC1"));
				cmd.Parameters.Add (new SqlParameter ("@CARGO_DESC2", SqlDbType.Char, 70, "CARGO_DESC2"));
				cmd.Parameters.Add (new SqlParameter ("@PACKAGE_No", SqlDbType.Decimal, 8, "PACKAGE_No"));
				cmd.Parameters.Add (new SqlParameter ("@PACKAGE_TYPE", SqlDbType.Char, 2, "PACKAGE_TYPE"));
				cmd.Parameters.Add (new SqlParameter ("@GROSS_WEIGHT", SqlDbType.Decimal, 18, "GROSS_WEIGHT"));
				cmd.Parameters.Add (new SqlParameter ("@GW_UNIT", SqlDbType.Char, 3, "GW_UNIT"));
				cmd.Parameters.Add (new SqlParameter ("@Volume", SqlDbType.Decimal, 18, "Volume"));
				cmd.Parameters.Add (new SqlParameter ("@Volume_UNIT", SqlDbType.Char, 3, "Volume_UNIT"));
				cmd.Parameters.Add (new SqlParameter ("@Pay_Country", SqlDbType.Char, 2, "Pay_Country"));

				cmd.Parameters.Add (new SqlParameter ("@AMT_RECEIVE", SqlDbType.Decimal, 18, "AMT_RECEIVE"));
				cmd.Parameters.Add (new SqlParameter ("@AMT_CURRENCY", SqlDbType.Char, 3, "AMT_CURRENCY"));
				cmd.Parameters.Add (new SqlParameter ("@AMT_EXRATE", SqlDbType.Decimal, 10, "AMT_EXRATE"));

				// Set Parameter for Delete_SQLString
				cmd.Parameters.Add (new SqlParameter ("@OriginalBranchID", SqlDbType.Char, 10, "BranchID")).SourceVersion = DataRowVersion.Original;
				cmd.Parameters.Add (new SqlParameter ("@OriginalJob_No", SqlDbType.Char, 10, "Job_No")).SourceVersion = DataRowVersion.Original;
			}

			/// <summary>
			/// Fetch Entity Info from DataSet
			/// </summary>
			public override Entity_FieldName FetchRecord (Appl_MainKey ApplKey, DataSet DBDataset)
			{
				string SeekKey = "";
				DataRow RowSelected = null;
				string MyTable_Name = ApplKey.TableName;

				Entity_FieldName MyCargoInv_Info = Init_FieldName ();

				SeekKey = ApplKey.SeekKey;

				// Seek Record Based on SeekKey
				DataRow[] foundRows;
				// The first matching row is turned into the entity through Update_FieldName, and
				// an empty result leaves the Init_FieldName defaults.
				foundRows = DBDataset.Tables [MyTable_Name].Select (SeekKey);
				if (foundRows.Length > 0) {
					RowSelected = foundRows [0];

					// K3CARGO table
					MyCargoInv_Info = Update_FieldName (RowSelected);
				}

				return MyCargoInv_Info;
			}
		}

		/// <summary>
		/// K3 Shipment_DBClass
		/// </summary>
		public class Shipment_DBClass: Shipment_BaseClass
		{
			DataSet DBDataset = new DataSet ();
			DBMethods DBConnect = new DBMethods ();

			/// <summary>
			/// Retrieve Entity Info from a Data Row
			/// </summary>
			public override Entity_FieldName Update_FieldName (DataRow dr)
			{
				// A null row gives the Init_FieldName defaults. Otherwise the vessel, manifest,
				// port and marking fields of the job's shipment row are read.
				Entity_FieldName MyShipment_Info = new Entity_FieldName ();
				if (dr == null) {
					MyShipment_Info = Init_FieldName ();

					return MyShipment_Info;
				}
				else {
					// Shipment Header
					MyShipment_Info.BranchID = dr ["BranchID"].ToString ();
					MyShipment_Info.Job_No = dr ["Job_No"].ToString ();

					MyShipment_Info.Port_Operator = dr ["T_OPERATOR"].ToString ().Trim ();
					MyShipment_Info.SchdETA_Date = Tools_DBColumn<DateTime>.FormatValue (dr ["SCHDETA_DATE"], Default_Value.DateValue);

					MyShipment_Info.SCN_No = dr ["SCN_NO"].ToString ().Trim ();
					MyShipment_Info.VesselID = dr ["VESSEL_ID"].ToString ().Trim ();
					MyShipment_Info.VoyageNo = dr ["VOYAGE_NO"].ToString ().Trim ();
					// The entity's UNC_No property is filled from the UCN_NO column, and
					// Customs_MftNo from MENIFEST_NO.
					MyShipment_Info.UNC_No = dr ["UCN_NO"].ToString ().Trim ();
					MyShipment_Info.ShippingAgent = dr ["SHIPPING_AGENT"].ToString ().Trim ();

					MyShipment_Info.Customs_MftNo = dr ["MENIFEST_NO"].ToString ().Trim ();
					MyShipment_Info.Master_MFT = dr ["Master_MFT"].ToString ().Trim ();
					MyShipment_Info.House_MFT = dr ["House_MFT"].ToString ().Trim ();

					MyShipment_Info.Discharge_Port = dr ["Discharge_PORT"].ToString ().Trim ();
					// Load_Port is read from EXIT_PORT and Via_Port from MoveTo. SaveTableRow
					// writes them back to the same columns.
					MyShipment_Info.Load_Port= dr ["EXIT_PORT"].ToString ().Trim ();
					MyShipment_Info.Via_Port= dr ["MoveTo"].ToString ().Trim ();
					// The two flags are read through Tools_DBColumn<bool>.FormatValue with false
					// as the second argument.
					MyShipment_Info.Direct_Entry = Tools_DBColumn<bool>.FormatValue (dr ["DIRECT_ENTRY"], false);
					MyShipment_Info.AWBCoload_EntryStation = dr ["COLOAD_AWB"].ToString ().Trim ();

					MyShipment_Info.With_Mark = Tools_DBColumn<bool>.FormatValue (dr["With_Marking"], false);
					MyShipment_Info.Marking = dr ["Marking"].ToString ().Trim ();
					MyShipment_Info.Final_Dest= dr ["FINAL_DEST"].ToString ().Trim ();

					return MyShipment_Info;
				}
			}

			/// <summary>
			/// Save into SQL Table Row 
			/// </summary>
			public override void SaveTableRow (DataRow dr, Entity_FieldName MyShipment_Info)
			{
				// BRANCHID here reaches the same column as BranchID elsewhere, because DataRow
				// lookup ignores case when only one column has that name.
				dr ["BRANCHID"] = MyShipment_Info.BranchID.Trim ();
				dr ["JOB_NO"] = MyShipment_Info.Job_No.Trim ();

				dr ["T_OPERATOR"] = MyShipment_Info.Port_Operator.Trim ();
				dr ["SCN_NO"] = MyShipment_Info.SCN_No.Trim ();
				dr ["SCHDETA_DATE"] = MyShipment_Info.SchdETA_Date;
				dr ["VESSEL_ID"] = MyShipment_Info.VesselID.Trim ();
				dr ["VOYAGE_NO"] = MyShipment_Info.VoyageNo.Trim ();
				dr ["UCN_NO"] = MyShipment_Info.UNC_No.Trim ();
				dr ["SHIPPING_AGENT"] = MyShipment_Info.ShippingAgent.Trim ();

				dr ["MENIFEST_NO"] = MyShipment_Info.Customs_MftNo.Trim ();
				dr ["Master_MFT"] = MyShipment_Info.Master_MFT.Trim ();
				dr ["House_MFT"] = MyShipment_Info.House_MFT.Trim ();

				dr ["Discharge_PORT"] = MyShipment_Info.Discharge_Port.Trim ();
				dr ["EXIT_PORT"] = MyShipment_Info.Load_Port.Trim ();
				dr ["MoveTo"] = MyShipment_Info.Via_Port.Trim ();
				// DIRECT_ENTRY receives the text form of Direct_Entry, for example True, whereas
				// With_Marking below receives the bool value itself.
				dr ["DIRECT_ENTRY"] = MyShipment_Info.Direct_Entry.ToString ().Trim ();
				dr ["COLOAD_AWB"] = MyShipment_Info.AWBCoload_EntryStation.Trim ();

				dr ["With_Marking"] = MyShipment_Info.With_Mark;
				// Marking is stored through ToString without trimming, unlike the other text
				// fields.
				dr ["Marking"] = MyShipment_Info.Marking.ToString ();
				dr ["Final_Dest"] = MyShipment_Info.Final_Dest.Trim ();
			}

			/// <summary>
			/// Set MS-SQL Command String according to Suffix Code 
			/// </summary>
			public override void Set_MSSQLString (string DBTableName)
			{
				// The insert covers the whole shipment row, from the port operator and vessel
				// through the ports to the marking and final destination.
				Library_Resources.SQLCmd_String.Insert_SQLString = "INSERT INTO " + DBTableName
					+ " (BranchID, Job_No, T_OPERATOR, SCN_NO, "
					+ " SCHDETA_DATE,  VESSEL_ID, VOYAGE_NO, UCN_NO, SHIPPING_AGENT,"
					+ " MENIFEST_NO , Master_MFT, House_MFT, Discharge_PORT, "
					+ " EXIT_PORT, MoveTo, DIRECT_ENTRY, COLOAD_AWB, "
					+ " With_Marking, Marking, FINAL_DEST  ) VALUES ( "
					+ " @BranchID, @Job_No, @T_OPERATOR, @SCN_NO, @SCHDETA_DATE, "
					+ " @VESSEL_ID, @VOYAGE_NO, @UCN_NO, @SHIPPING_AGENT, "
					+ " @MENIFEST_NO, @Master_MFT, @House_MFT, @Discharge_PORT, "
					+ " @EXIT_PORT, @MoveTo, @DIRECT_ENTRY, @COLOAD_AWB, "
					+ " @With_Marking, @Marking,@FINAL_DEST )";

				// The WHERE matches only branch and job, so there is one shipment row per job, and
				// all of its columns, the keys included, are rewritten from current values.
				Library_Resources.SQLCmd_String.Update_SQLString = "UPDATE " + DBTableName
					+ " SET BranchID =@BranchID, Job_No =@Job_No, T_OPERATOR=@T_OPERATOR, "
					+ " SCN_NO =@SCN_NO, SCHDETA_DATE =@SCHDETA_DATE,VESSEL_ID =@VESSEL_ID, "
					+ " VOYAGE_NO =@VOYAGE_NO, UCN_NO =@UCN_NO, SHIPPING_AGENT =@SHIPPING_AGENT, "
					+ " MENIFEST_NO=@MENIFEST_NO, Master_MFT =@Master_MFT, "
					+ " House_MFT =@House_MFT, Discharge_PORT =@Discharge_PORT," 
					+ "EXIT_PORT =@EXIT_PORT, "
					+ " MoveTo =@MoveTo, DIRECT_ENTRY = @DIRECT_ENTRY, COLOAD_AWB=@COLOAD_AWB, "
					+ " With_Marking = @With_Marking, Marking = @Marking, FINAL_DEST = @FINAL_DEST "
					+ " WHERE (BranchID = @OriginalBranchID and Job_No = @OriginalJob_No) ";

				Library_Resources.SQLCmd_String.Delete_SQLString = "DELETE FROM " + DBTableName
					+ " WHERE (JOB_NO = @OriginalJOB_NO and BranchID =@OriginalBranchID )";
			}

			/// <summary>
			/// Set SQL Parameter for Data Adapter
			/// </summary>
			public override void SetSQLParameter_DBAdapter (ref SqlCommand cmd, DBMethods DBConnect)
			{
				// The command is reset and given the caller's connection before the shipment
				// parameters are bound.
				cmd.Parameters.Clear ();
				cmd.Connection = DBConnect.MSSQLConnection;
				cmd.CommandType = CommandType.Text;

				// Set Parameter for Insert_SQLString
				cmd.Parameters.Add (new SqlParameter ("@BranchID", SqlDbType.Char, 10, "BranchID"));
				cmd.Parameters.Add (new SqlParameter ("@Job_No", SqlDbType.Char, 10, "Job_No"));
				cmd.Parameters.Add (new SqlParameter ("@T_OPERATOR", SqlDbType.Char, 6, "T_OPERATOR"));
				cmd.Parameters.Add (new SqlParameter ("@SCN_NO", SqlDbType.Char, 6, "SCN_NO"));
				cmd.Parameters.Add (new SqlParameter ("@SCHDETA_DATE", SqlDbType.DateTime, 8, "SCHDETA_DATE"));
				cmd.Parameters.Add (new SqlParameter ("@VESSEL_ID", SqlDbType.Char, 9, "VESSEL_ID"));
				cmd.Parameters.Add (new SqlParameter ("@VOYAGE_NO", SqlDbType.Char, 20, "VOYAGE_NO"));
				cmd.Parameters.Add (new SqlParameter ("@UCN_NO", SqlDbType.Char, 35, "UCN_NO"));
				cmd.Parameters.Add (new SqlParameter ("@SHIPPING_AGENT", SqlDbType.Char, 6, "SHIPPING_AGENT"));

				cmd.Parameters.Add (new SqlParameter ("@MENIFEST_NO", SqlDbType.Char, 15, "MENIFEST_NO"));
				cmd.Parameters.Add (new SqlParameter ("@Master_MFT", SqlDbType.Char, 15, "Master_MFT"));
				cmd.Parameters.Add (new SqlParameter ("@House_MFT", SqlDbType.Char, 15, "House_MFT"));

				cmd.Parameters.Add (new SqlParameter ("@Discharge_PORT", SqlDbType.Char, 5, "Discharge_PORT"));
				cmd.Parameters.Add (new SqlParameter ("@EXIT_PORT", SqlDbType.Char, 5, "EXIT_PORT"));
				cmd.Parameters.Add (new SqlParameter ("@MoveTo", SqlDbType.Char, 3, "MoveTo"));
				cmd.Parameters.Add (new SqlParameter ("@DIRECT_ENTRY", SqlDbType.Bit, 1, "DIRECT_ENTRY"));
				cmd.Parameters.Add (new SqlParameter ("@COLOAD_AWB", SqlDbType.Char, 15, "COLOAD_AWB"));

				cmd.Parameters.Add (new SqlParameter ("@With_Marking", SqlDbType.Bit, 1, "With_Marking"));
				// Marking is bound as Text with a size of 350, not as Char like the other text
				// columns.
				cmd.Parameters.Add (new SqlParameter ("@Marking", SqlDbType.Text, 350, "Marking"));

				// Set Parameter for Delete_SQLString
				cmd.Parameters.Add (new SqlParameter ("@OriginalBranchID", SqlDbType.Char, 10, "BranchID")).SourceVersion = DataRowVersion.Original;
				cmd.Parameters.Add (new SqlParameter ("@OriginalJob_No", SqlDbType.Char, 10, "Job_No")).SourceVersion = DataRowVersion.Original;

				// This parameter comes after the Original ones. SqlClient matches parameters of a
				// text command by name, so the order of Add calls does not matter.
				cmd.Parameters.Add (new SqlParameter ("@FINAL_DEST", SqlDbType.Char, 2, "FINAL_DEST"));
			}

			/// <summary>
			/// Fetch Entity Info from DataSet
			/// </summary>
			public override Entity_FieldName FetchRecord (Appl_MainKey ApplKey, DataSet DBDataset)
			{
				// The table comes from ApplKey.TableName, and the first row matching SeekKey is
				// returned.
				string SeekKey = "";
				DataRow RowSelected = null;
				string MyTable_Name = ApplKey.TableName;

				Entity_FieldName MyShipment_Info = Init_FieldName ();

				SeekKey = ApplKey.SeekKey;

				// Seek Record Based on SeekKey
				DataRow[] foundRows;
				foundRows = DBDataset.Tables [MyTable_Name].Select (SeekKey);
				if (foundRows.Length > 0) {
					RowSelected = foundRows [0];

					MyShipment_Info = Update_FieldName (RowSelected);
				}

				return MyShipment_Info;
			}
		}

		/// <summary>
		/// K3 WorkNote_DBClass
		/// </summary>
		public class WorkNote_DBClass: WorkNote_BaseClass
		{
			DataSet DBDataset = new DataSet ();
			DBMethods DBConnect = new DBMethods ();

			/// <summary>
			/// Retrieve Entity Info from a Data Row
			/// </summary>
			public override Entity_FieldName Update_FieldName (DataRow dr)
			{
				// A null row gives the Init_FieldName defaults. Otherwise three charge groups are
				// read: port, freight and insurance, and others.
				Entity_FieldName MyWorkNote_Info = new Entity_FieldName ();

				if (dr == null) {
					MyWorkNote_Info = Init_FieldName ();

					return MyWorkNote_Info;
				}
				else {
					MyWorkNote_Info.BranchID = Tools_DBColumn<string>.GetValue (dr ["BranchID"], "");
					MyWorkNote_Info.Job_No = dr ["Job_No"].ToString ().Trim ();

					// Each group holds an amount, a currency and an exchange rate, and the amounts
					// and rates are read through Tools_DBColumn with zero second arguments of a
					// fixed scale.
					MyWorkNote_Info.Port_Amount = Tools_DBColumn<decimal>.FormatValue (dr ["Port_Amount"], 0.00m);
					MyWorkNote_Info.Port_Currency = dr ["PORT_CURR"].ToString ().Trim ();
					MyWorkNote_Info.Port_ExRate = Tools_DBColumn<decimal>.FormatValue (dr ["PORT_EXRATE"], 0.0000m);

					MyWorkNote_Info.Freight_Amount = Tools_DBColumn<decimal>.FormatValue (dr ["FREIGHT_AMOUNT"], 0.00m);
					MyWorkNote_Info.Freight_Currency = dr ["FREIGHT_CURR"].ToString ().Trim ();
					MyWorkNote_Info.Freight_ExRate = Tools_DBColumn<decimal>.FormatValue (dr ["FREIGHT_EXRATE"], 0.0000m);
					// FREIGHT_USE fills With_FreightPercent and FREIGHT_INCOTERM fills
					// Freight_Type, and the insurance group maps the same way.
					MyWorkNote_Info.With_FreightPercent = Tools_DBColumn<bool>.FormatValue (dr ["FREIGHT_USE"], false);
					MyWorkNote_Info.Freight_Type = dr ["FREIGHT_INCOTERM"].ToString ().Trim ();

					MyWorkNote_Info.Insurance_Amount = Tools_DBColumn<decimal>.FormatValue (dr ["INSURANCE_AMOUNT"], 0.00m);
					MyWorkNote_Info.Insurance_Currency = dr ["INSURANCE_CURR"].ToString ().Trim ();
					MyWorkNote_Info.Insurance_ExRate = Tools_DBColumn<decimal>.FormatValue (dr ["INSURANCE_EXRATE"], 0.0000m);
					MyWorkNote_Info.With_InsurancePercent = Tools_DBColumn<bool>.FormatValue (dr ["INSURANCE_USE"], false);
					MyWorkNote_Info.Insurance_Type = dr ["INSURANCE_INCOTERM"].ToString ().Trim ();

					MyWorkNote_Info.Other_Amount = Tools_DBColumn<decimal>.FormatValue (dr ["OTHERS_AMOUNT"], 0.00m);
					MyWorkNote_Info.Other_Currency = dr ["OTHERS_CURR"].ToString ().Trim ();
					MyWorkNote_Info.Other_ExRate = Tools_DBColumn<decimal>.FormatValue (dr ["OTHERS_EXRATE"], 0.0000m);

					return MyWorkNote_Info;
				}
			}

			/// <summary>
			/// Save into SQL Table Row 
			/// </summary>
			public override void SaveTableRow (DataRow dr, Entity_FieldName MyWorkNote_Info)
			{
				// Only BranchID and Job_No are trimmed, so only those two must be non-null for the
				// Trim calls. The charge fields are copied exactly as the entity holds them.
				dr ["BranchID"] = MyWorkNote_Info.BranchID.Trim ();
				dr ["Job_No"] = MyWorkNote_Info.Job_No.Trim ();
				dr ["Port_Amount"] = MyWorkNote_Info.Port_Amount;
				dr ["PORT_CURR"] = MyWorkNote_Info.Port_Currency;
				dr ["PORT_EXRATE"] = MyWorkNote_Info.Port_ExRate;
				dr ["FREIGHT_AMOUNT"] = MyWorkNote_Info.Freight_Amount;
				dr ["FREIGHT_CURR"] = MyWorkNote_Info.Freight_Currency;
				dr ["FREIGHT_EXRATE"] = MyWorkNote_Info.Freight_ExRate;
				dr ["FREIGHT_USE"] = MyWorkNote_Info.With_FreightPercent;
				dr ["FREIGHT_INCOTERM"] = MyWorkNote_Info.Freight_Type;
				dr ["INSURANCE_AMOUNT"] = MyWorkNote_Info.Insurance_Amount;
				dr ["INSURANCE_CURR"] = MyWorkNote_Info.Insurance_Currency;
				dr ["INSURANCE_EXRATE"] = MyWorkNote_Info.Insurance_ExRate;
				dr ["INSURANCE_USE"] = MyWorkNote_Info.With_InsurancePercent;
				dr ["INSURANCE_INCOTERM"] = MyWorkNote_Info.Insurance_Type;
				dr ["OTHERS_AMOUNT"] = MyWorkNote_Info.Other_Amount;
				dr ["OTHERS_CURR"] = MyWorkNote_Info.Other_Currency;
				dr ["OTHERS_EXRATE"] = MyWorkNote_Info.Other_ExRate;
			}

			/// <summary>
			/// Set MS-SQL Command String according to Suffix Code 
			/// </summary>
			public override void Set_MSSQLString (string DBTableName)
			{
				// The insert writes the three charge groups of one job in a single row.
				Library_Resources.SQLCmd_String.Insert_SQLString = "INSERT INTO " + DBTableName
					+ "(BranchID, Job_No, Port_Amount, PORT_CURR, "
					+ " PORT_EXRATE, " 
					+ " FREIGHT_AMOUNT, FREIGHT_CURR, FREIGHT_EXRATE, FREIGHT_USE, FREIGHT_INCOTERM, "
					+ " INSURANCE_AMOUNT, INSURANCE_CURR, INSURANCE_EXRATE, INSURANCE_USE, INSURANCE_INCOTERM, "
					+ " OTHERS_AMOUNT, OTHERS_CURR , OTHERS_EXRATE ) VALUES ( "
					+ " @BranchID, @Job_No, @Port_Amount, @PORT_CURR, "
					+ " @PORT_EXRATE, " 
					+ " @FREIGHT_AMOUNT, @FREIGHT_CURR, @FREIGHT_EXRATE, @FREIGHT_USE, @FREIGHT_INCOTERM, "
					+ " @INSURANCE_AMOUNT, @INSURANCE_CURR, @INSURANCE_EXRATE, @INSURANCE_USE, @INSURANCE_INCOTERM, "
					+ " @OTHERS_AMOUNT, @OTHERS_CURR , @OTHERS_EXRATE )";

				// The WHERE compares branch and job against their original values, so a work note
				// row is addressed by its job alone.
				Library_Resources.SQLCmd_String.Update_SQLString = "UPDATE " + DBTableName
					+ " SET BranchID = @BranchID, Job_No =@Job_No, "
					+ " Port_Amount= @Port_Amount, PORT_CURR =@PORT_CURR, PORT_EXRATE= @PORT_EXRATE, "
					+ " FREIGHT_AMOUNT= @FREIGHT_AMOUNT, FREIGHT_CURR =@FREIGHT_CURR, FREIGHT_EXRATE=@FREIGHT_EXRATE, "
					+ " FREIGHT_USE= @FREIGHT_USE, FREIGHT_INCOTERM =@FREIGHT_INCOTERM, "
					+ " INSURANCE_AMOUNT= @INSURANCE_AMOUNT, INSURANCE_CURR =@INSURANCE_CURR, INSURANCE_EXRATE=@INSURANCE_EXRATE, "
					+ " INSURANCE_USE= @INSURANCE_USE, INSURANCE_INCOTERM =@INSURANCE_INCOTERM , "
					+ " OTHERS_AMOUNT= @OTHERS_AMOUNT, OTHERS_CURR =@OTHERS_CURR, OTHERS_EXRATE= @OTHERS_EXRATE "
					+ " WHERE (BranchID = @OriginalBranchID and Job_No = @OriginalJob_No) ";

				Library_Resources.SQLCmd_String.Delete_SQLString = "DELETE FROM " + DBTableName
					+ " WHERE (BranchID = @OriginalBranchID and Job_No = @OriginalJob_No)";
			}

			/// <summary>
			/// Set SQL Parameter for Data Adapter
			/// </summary>
			public override void SetSQLParameter_DBAdapter (ref SqlCommand cmd, DBMethods DBConnect)
			{
				// The command is reset and given the caller's connection before the charge
				// parameters are bound.
				cmd.Parameters.Clear ();
				cmd.Connection = DBConnect.MSSQLConnection;
				cmd.CommandType = CommandType.Text;

				// Set Parameter for Insert_SQLString
				cmd.Parameters.Add (new SqlParameter ("@BranchID", SqlDbType.Char, 5, "BranchID"));
				cmd.Parameters.Add (new SqlParameter ("@Job_No", SqlDbType.Char, 10, "Job_No"));
				cmd.Parameters.Add (new SqlParameter ("@Port_Amount", SqlDbType.Decimal, 18, "Port_Amount"));
				cmd.Parameters.Add (new SqlParameter ("@PORT_CURR", SqlDbType.Char, 3, "PORT_CURR"));
				cmd.Parameters.Add (new SqlParameter ("@PORT_EXRATE", SqlDbType.Decimal, 18, "PORT_EXRATE"));
				cmd.Parameters.Add (new SqlParameter ("@FREIGHT_AMOUNT", SqlDbType.Decimal, 18, "FREIGHT_AMOUNT"));
				cmd.Parameters.Add (new SqlParameter ("@FREIGHT_CURR", SqlDbType.Char, 3, "FREIGHT_CURR"));
				cmd.Parameters.Add (new SqlParameter ("@FREIGHT_EXRATE", SqlDbType.Decimal, 18, "FREIGHT_EXRATE"));
				// FREIGHT_USE and INSURANCE_USE are bound as Bit, and the amounts and rates as
				// Decimal.
				cmd.Parameters.Add (new SqlParameter ("@FREIGHT_USE", SqlDbType.Bit, 1, "FREIGHT_USE"));
				cmd.Parameters.Add (new SqlParameter ("@FREIGHT_INCOTERM", SqlDbType.Char, 3, "FREIGHT_INCOTERM"));

				cmd.Parameters.Add (new SqlParameter ("@INSURANCE_AMOUNT", SqlDbType.Decimal, 18, "INSURANCE_AMOUNT"));
				cmd.Parameters.Add (new SqlParameter ("@INSURANCE_CURR", SqlDbType.Char, 3, "INSURANCE_CURR"));
				cmd.Parameters.Add (new SqlParameter ("@INSURANCE_EXRATE", SqlDbType.Decimal, 18, "INSURANCE_EXRATE"));
				cmd.Parameters.Add (new SqlParameter ("@INSURANCE_USE", SqlDbType.Bit, 1, "INSURANCE_USE"));
				cmd.Parameters.Add (new SqlParameter ("@INSURANCE_INCOTERM", SqlDbType.Char, 3, "INSURANCE_INCOTERM"));

				cmd.Parameters.Add (new SqlParameter ("@OTHERS_AMOUNT", SqlDbType.Decimal, 18, "OTHERS_AMOUNT"));
				cmd.Parameters.Add (new SqlParameter ("@OTHERS_CURR", SqlDbType.Char, 3, "OTHERS_CURR"));
				cmd.Parameters.Add (new SqlParameter ("@OTHERS_EXRATE", SqlDbType.Decimal, 18, "OTHERS_EXRATE"));

				// Set Parameter for Delete_SQLString
				cmd.Parameters.Add (new SqlParameter ("@OriginalBranchID", SqlDbType.Char, 5, "BranchID")).SourceVersion = DataRowVersion.Original;
				cmd.Parameters.Add (new SqlParameter ("@OriginalJob_No", SqlDbType.Char, 10, "Job_No")).SourceVersion = DataRowVersion.Original;
			}

			/// <summary>
			/// Fetch Entity Info from DataSet
			/// </summary>
			public override Entity_FieldName FetchRecord (Appl_MainKey ApplKey, DataSet DBDataset)
			{
				// The first row matching SeekKey is returned, or the defaults when no row matches.
				string SeekKey = "";
				DataRow RowSelected = null;
				string MyTable_Name = ApplKey.TableName;

				Entity_FieldName MyWorkNote_Info = Init_FieldName ();

				SeekKey = ApplKey.SeekKey;

				// Seek Record Based on SeekKey
				DataRow[] foundRows;
				foundRows = DBDataset.Tables [MyTable_Name].Select (SeekKey);
				if (foundRows.Length > 0) {
					RowSelected = foundRows [0];

					MyWorkNote_Info = Update_FieldName (RowSelected);
				}

				return MyWorkNote_Info;
			}
		}

		/// <summary>
		/// K3 Security Appl_DBClass
		/// </summary>
		public class SecurityAppl_DBClass: SecurityDetails_BaseClass
		{
			DataSet DBDataset = new DataSet ();
			DBMethods DBConnect = new DBMethods ();

			/// <summary>
			/// Retrieve Entity Info from a Data Row
			/// </summary>
			public override Entity_FieldName Update_FieldName (DataRow dr)
			{
				// A null row gives the Init_FieldName defaults. Otherwise the security type,
				// reference, date, amount and station, and the Appl_ fields, are read from the
				// row.
				Entity_FieldName MySecurity_Info = new Entity_FieldName ();

				if (dr == null) {
					MySecurity_Info = Init_FieldName ();

					return MySecurity_Info;
				}
				else {
					MySecurity_Info.BranchID = Tools_DBColumn<string>.GetValue (dr ["BranchID"], "");
					MySecurity_Info.Job_No = dr ["Job_No"].ToString ().Trim ();
					MySecurity_Info.Security_Type = dr ["Security_Type"].ToString ().Trim ();
					MySecurity_Info.Security_RefNo = dr ["Security_RefNo"].ToString ().Trim ();
					// The registration date and the amount go through Tools_DBColumn, with
					// Default_Value.DateValue and 0.00m as the second arguments.
					MySecurity_Info.Security_RegDate = Tools_DBColumn<DateTime>.FormatValue (dr ["Security_RegDate"], Default_Value.DateValue);
					MySecurity_Info.Security_Amount = Tools_DBColumn<decimal>.FormatValue (dr ["Security_Amount"], 0.00m);
					// The entity property is spelled Secuirty_Station and it maps to the
					// Security_Station column.
					MySecurity_Info.Secuirty_Station = dr ["Security_Station"].ToString ().Trim ();
					MySecurity_Info.Appl_Name = dr ["Appl_Name"].ToString ().Trim ();
					MySecurity_Info.Appl_NRIC = dr ["Appl_NRIC"].ToString ().Trim ();
					MySecurity_Info.Appl_Level = dr ["Appl_Level"].ToString ().Trim ();

					return MySecurity_Info;
				}
			}

			/// <summary>
			/// Save into SQL Table Row 
			/// </summary>
			public override void SaveTableRow (DataRow dr, Entity_FieldName MySecurity_Info)
			{
				// Only BranchID and Job_No are trimmed here, and the remaining values are copied
				// unchanged.
				dr ["BranchID"] = MySecurity_Info.BranchID.Trim ();
				dr ["Job_No"] = MySecurity_Info.Job_No.Trim ();
				dr ["Security_Type"] = MySecurity_Info.Security_Type;
				dr ["Security_RefNo"] = MySecurity_Info.Security_RefNo;
				dr ["Security_RegDate"] = MySecurity_Info.Security_RegDate;
				dr ["Security_Amount"] = MySecurity_Info.Security_Amount;
				dr ["Security_Station"] = MySecurity_Info.Secuirty_Station;
				dr ["Appl_Name"] = MySecurity_Info.Appl_Name;
				dr ["Appl_NRIC"] = MySecurity_Info.Appl_NRIC;
				dr ["Appl_Level"] = MySecurity_Info.Appl_Level;
			}

			/// <summary>
			/// Set MS-SQL Command String according to Suffix Code 
			/// </summary>
			public override void Set_MSSQLString (string DBTableName)
			{
				// The insert lists ten columns, each fed by a parameter of the same name.
				Library_Resources.SQLCmd_String.Insert_SQLString = "INSERT INTO " + DBTableName
					+ "(BranchID, Job_No, Security_Type, Security_RefNo, "
					+ " Security_RegDate, Security_Amount, Security_Station, "
					+ " Appl_Name, Appl_NRIC, Appl_Level  ) VALUES ( " 
					+ " @BranchID, @Job_No, @Security_Type, @Security_RefNo, "
					+ " @Security_RegDate, @Security_Amount, @Security_Station, "
					+ " @Appl_Name, @Appl_NRIC, @Appl_Level ) ";

				// The WHERE compares branch and job against their original values, so there is one
				// security row per job.
				Library_Resources.SQLCmd_String.Update_SQLString = "UPDATE " + DBTableName
					+ " SET BranchID = @BranchID, Job_No =@Job_No, "
					+ " Security_Type= @Security_Type, Security_RefNo =@Security_RefNo, "
					+ " Security_RegDate= @Security_RegDate, Security_Amount =@Security_Amount, "
					+ " Security_Station= @Security_Station, Appl_Name =@Appl_Name, " 
					+ " Appl_NRIC= @Appl_NRIC, Appl_Level =@Appl_Level " 
					+ " WHERE (BranchID = @OriginalBranchID and Job_No = @OriginalJob_No) ";

				Library_Resources.SQLCmd_String.Delete_SQLString = "DELETE FROM " + DBTableName 
					+ " WHERE (BranchID = @OriginalBranchID and Job_No = @OriginalJob_No)";
			}

			/// <summary>
			/// Set SQL Parameter for Data Adapter
			/// </summary>
			public override void SetSQLParameter_DBAdapter (ref SqlCommand cmd, DBMethods DBConnect)
			{
				// The command is reset and given the caller's connection before the security
				// parameters are bound.
				cmd.Parameters.Clear ();
				cmd.Connection = DBConnect.MSSQLConnection;
				cmd.CommandType = CommandType.Text;

				// Set Parameter for Insert_SQLString
				cmd.Parameters.Add (new SqlParameter ("@BranchID", SqlDbType.Char, 5, "BranchID"));
				cmd.Parameters.Add (new SqlParameter ("@Job_No", SqlDbType.Char, 10, "Job_No"));
				cmd.Parameters.Add (new SqlParameter ("@Security_Type", SqlDbType.Char, 2, "Security_Type"));
				cmd.Parameters.Add (new SqlParameter ("@Security_RefNo", SqlDbType.Char, 20, "Security_RefNo"));
				cmd.Parameters.Add (new SqlParameter ("@Security_RegDate", SqlDbType.DateTime, 8, "Security_RegDate"));
				cmd.Parameters.Add (new SqlParameter ("@Security_Amount", SqlDbType.Decimal, 18, "Security_Amount"));
				cmd.Parameters.Add (new SqlParameter ("@Security_Station", SqlDbType.Char, 5, "Security_Station"));
				cmd.Parameters.Add (new SqlParameter ("@Appl_Name", SqlDbType.Char, 35, "Appl_Name"));
				cmd.Parameters.Add (new SqlParameter ("@Appl_NRIC", SqlDbType.Char, 15, "Appl_NRIC"));
				cmd.Parameters.Add (new SqlParameter ("@Appl_Level", SqlDbType.Char, 35, "Appl_Level"));

				// Set Parameter for Delete_SQLString
				cmd.Parameters.Add (new SqlParameter ("@OriginalBranchID", SqlDbType.Char, 5, "BranchID")).SourceVersion = DataRowVersion.Original;
				cmd.Parameters.Add (new SqlParameter ("@OriginalJob_No", SqlDbType.Char, 10, "Job_No")).SourceVersion = DataRowVersion.Original;
			}

			/// <summary>
			/// Fetch Entity Info from DataSet
			/// </summary>
			public override Entity_FieldName FetchRecord (Appl_MainKey ApplKey, DataSet DBDataset)
			{
				// The table comes from ApplKey.TableName, and only the first match is used.
				string SeekKey = "";
				DataRow RowSelected = null;
				string MyTable_Name = ApplKey.TableName;

				Entity_FieldName MySecurity_Info = Init_FieldName ();

				SeekKey = ApplKey.SeekKey;

				// Seek Record Based on SeekKey
				DataRow[] foundRows;
				foundRows = DBDataset.Tables [MyTable_Name].Select (SeekKey);
				if (foundRows.Length > 0) {
					RowSelected = foundRows [0];

					MySecurity_Info = Update_FieldName (RowSelected);
				}

				return MySecurity_Info;
			}
		}

		/// <summary>
		/// K3 CargoItems_DBClass
		/// </summary>
		public class CargoItems_DBClass: CargoItem_BaseClass
		{
			/// <summary>
			/// Save into SQL Table Row 
			/// </summary>
			public override void SaveTableRow (DataRow dr, Entity_FieldName MyItem_Info)
			{
				// LINE_NO is written as text, but Int_LineNo is never set here and the insert
				// leaves it out of its column list.
				dr ["BranchID"] = MyItem_Info.BranchID.Trim ();
				dr ["Job_No"] = MyItem_Info.Job_No.Trim ();
				dr ["LINE_NO"] = MyItem_Info.Line_No.Trim ();
				dr ["PRODUCT_CODE"] = MyItem_Info.Product_Code.Trim ();

				dr ["ORIGIN"] = MyItem_Info.Origin.Trim ();
				dr ["HS_TYPE"] = MyItem_Info.HS_Type.Trim ();
				dr ["PDK_CODE"] = MyItem_Info.PDK_HS.Trim ();
				dr ["AHTN_CODE"] = MyItem_Info.AHTN_HS.Trim ();

				dr ["Item_Desc1"] = MyItem_Info.Description1.Trim ();
				dr ["Item_Desc2"] = MyItem_Info.Description2.Trim ();

				// The quantities and the amount are stored as decimals without conversion.
				// Update_FieldName reads them back through Convert.ToDecimal.
				dr ["STAT_QTY"] = MyItem_Info.Stat_Qty;
				dr ["STAT_UNIT"] = MyItem_Info.Stat_Unit.Trim ();
				dr ["DECLARE_QTY"] = MyItem_Info.Decl_Qty;
				dr ["DECLARE_UNIT"] = MyItem_Info.Decl_Unit.Trim ();
				dr ["Item_AMOUNT"] = MyItem_Info.Item_Amount;

				dr ["With_Vehicle"] = MyItem_Info.With_Vehicle;
				dr ["With_ItemCode"] = MyItem_Info.With_ItemCode;
				dr ["With_ExtraDesc"] = MyItem_Info.With_ExtraDesc;
				// Item_ExtraDesc is stored untrimmed, while the other text values are trimmed.
				dr ["Item_ExtraDesc"] = MyItem_Info.Item_ExtraDesc;
			}

			/// <summary>
			/// Retrieve Entity Info from a Data Row
			/// </summary>
			public override Entity_FieldName Update_FieldName (DataRow dr)
			{
				Entity_FieldName MyItem_Info = new Entity_FieldName ();

				if (dr == null) {
					MyItem_Info = Init_FieldName ();

					return MyItem_Info;
				}
				else {
					// BRANCHID and Job_No are read without trimming.
					MyItem_Info.BranchID = dr ["BRANCHID"].ToString ();
					MyItem_Info.Job_No = dr ["Job_No"].ToString ();
					MyItem_Info.Line_No = dr ["LINE_NO"].ToString ().Trim ();

					// Convert.ToDecimal throws on DBNull, so Int_LineNo must be present. This
					// number, not the text LINE_NO, is what update and delete match on.
					MyItem_Info.Int_LineNo = System.Convert.ToDecimal (dr ["Int_LineNo"]);

					MyItem_Info.Product_Code = dr ["PRODUCT_CODE"].ToString ().Trim ();

					MyItem_Info.Description1 = dr ["Item_Desc1"].ToString ().Trim ();
					MyItem_Info.Description2 = dr ["Item_Desc2"].ToString ().Trim ();

					MyItem_Info.Origin = dr ["ORIGIN"].ToString ().Trim ();
					MyItem_Info.HS_Type = dr ["HS_TYPE"].ToString ().Trim ();

					// Declaration Code
					MyItem_Info.PDK_HS = dr ["PDK_CODE"].ToString ().Trim ();
					MyItem_Info.AHTN_HS = dr ["AHTN_CODE"].ToString ().Trim ();

					// STAT_QTY, DECLARE_QTY and Item_AMOUNT also go through Convert.ToDecimal, so
					// a DBNull in any of them throws. The three flags below go through
					// Tools_DBColumn instead.
					MyItem_Info.Stat_Qty = System.Convert.ToDecimal (dr ["STAT_QTY"]);
					MyItem_Info.Stat_Unit = dr ["STAT_UNIT"].ToString ().Trim ();
					MyItem_Info.Decl_Qty = System.Convert.ToDecimal (dr ["DECLARE_QTY"]);
					MyItem_Info.Decl_Unit = dr ["DECLARE_UNIT"].ToString ().Trim ();
					MyItem_Info.Item_Amount = System.Convert.ToDecimal (dr ["Item_AMOUNT"]);

					MyItem_Info.With_ExtraDesc = Tools_DBColumn<bool>.FormatValue (dr["With_ExtraDesc"], false);
					MyItem_Info.Item_ExtraDesc = dr ["Item_ExtraDesc"].ToString ().Trim ();

					MyItem_Info.With_Vehicle = Tools_DBColumn<bool>.FormatValue (dr["With_Vehicle"], false);
					MyItem_Info.With_ItemCode = Tools_DBColumn<bool>.FormatValue (dr["With_ItemCode"], false);

					return MyItem_Info;
				}
			}

			/// <summary>
			/// Set MS-SQL Command String according to Suffix Code 
			/// </summary>
			public override void Set_MSSQLString (string DBTableName)
			{
				// The insert writes nineteen columns, and with_ItemCode is written in lower case
				// in both the column list and the parameter name.
				Library_Resources.SQLCmd_String.Insert_SQLString = "INSERT INTO " + DBTableName
					+ " (BranchID, Job_No, LINE_NO, PRODUCT_CODE, "
					+ " ORIGIN, HS_TYPE, PDK_CODE, AHTN_CODE, Item_ExtraDesc, " 
					+ " Item_Desc1 , Item_Desc2, STAT_QTY, STAT_UNIT, DECLARE_QTY, DECLARE_UNIT, Item_AMOUNT, with_ItemCode, With_Vehicle, "
					+ " With_ExtraDesc  ) VALUES ( " 
					+ " @BranchID, @Job_No, @LINE_NO, @PRODUCT_CODE, "
					+ " @ORIGIN, @HS_TYPE, @PDK_CODE, @AHTN_CODE, @Item_ExtraDesc, " 
					+ " @Item_Desc1, @Item_Desc2, @STAT_QTY, @STAT_UNIT, "
					+ " @DECLARE_QTY, @DECLARE_UNIT, @Item_AMOUNT, @with_ItemCode, @With_Vehicle, @With_ExtraDesc )";

				// Because the WHERE matches on Int_LineNo, the update can also rewrite the text
				// LINE_NO. Renumbering an item from 0001 to 0002 changes the same stored row.
				Library_Resources.SQLCmd_String.Update_SQLString = "UPDATE " + DBTableName
					+ " SET BranchID =@BranchID, Job_No =@Job_No, LINE_NO=@LINE_NO, "
					+ " PRODUCT_CODE =@PRODUCT_CODE, ORIGIN =@ORIGIN," + "HS_TYPE =@HS_TYPE, "
					+ " PDK_CODE =@PDK_CODE, AHTN_CODE =@AHTN_CODE, Item_Desc1 =@Item_Desc1, "
					+ " Item_Desc2 =@Item_Desc2, STAT_QTY =@STAT_QTY," + "STAT_UNIT =@STAT_UNIT, "
					+ " DECLARE_QTY =@DECLARE_QTY," + "DECLARE_UNIT =@DECLARE_UNIT," + "Item_AMOUNT =@Item_AMOUNT, "
					+ " with_ItemCode =@with_ItemCode," + "With_Vehicle =@With_Vehicle, "
					+ " With_ExtraDesc =@With_ExtraDesc," + "Item_ExtraDesc =@Item_ExtraDesc "
					+ " WHERE (BranchID = @OriginalBranchID and Job_No = @OriginalJob_No and Int_LineNo = @OriginalInt_LineNo ) "; 

				Library_Resources.SQLCmd_String.Delete_SQLString = "DELETE FROM " + DBTableName
					+ " WHERE (BranchID = @OriginalBranchID and Job_No = @OriginalJob_No and Int_LineNo = @OriginalInt_LineNo ) ";
			}

			/// <summary>
			/// Set SQL Parameter for Data Adapter
			/// </summary>
			public override void SetSQLParameter_DBAdapter (ref SqlCommand cmd, DBMethods DBConnect)
			{
				// The command is reset and given the caller's connection before the item
				// parameters are bound.
				cmd.Parameters.Clear ();
				cmd.Connection = DBConnect.MSSQLConnection;
				cmd.CommandType = CommandType.Text;

				// Set Parameter for Insert_SQLString
				cmd.Parameters.Add (new SqlParameter ("@BranchID", SqlDbType.Char, 10, "BranchID"));
				cmd.Parameters.Add (new SqlParameter ("@Job_No", SqlDbType.Char, 10, "Job_No"));
				cmd.Parameters.Add (new SqlParameter ("@LINE_NO", SqlDbType.Char, 4, "LINE_NO"));
				cmd.Parameters.Add (new SqlParameter ("@PRODUCT_CODE", SqlDbType.Char, 40, "PRODUCT_CODE"));
				cmd.Parameters.Add (new SqlParameter ("@ORIGIN", SqlDbType.Char, 2, "ORIGIN"));
				cmd.Parameters.Add (new SqlParameter ("@HS_TYPE", SqlDbType.Char, 1, "HS_TYPE"));
				cmd.Parameters.Add (new SqlParameter ("@PDK_CODE", SqlDbType.Char, 11, "PDK_CODE"));
				cmd.Parameters.Add (new SqlParameter ("@AHTN_CODE", SqlDbType.Char, 13, "AHTN_CODE"));
				cmd.Parameters.Add (new SqlParameter ("@Item_Desc1", SqlDbType.Char, 35, "Item_Desc1"));
				cmd.Parameters.Add (new SqlParameter ("@Item_Desc2", SqlDbType.Char, 35, "Item_Desc2"));
				cmd.Parameters.Add (new SqlParameter ("@STAT_QTY", SqlDbType.Decimal, 14, "STAT_QTY"));
				cmd.Parameters.Add (new SqlParameter ("@STAT_UNIT", SqlDbType.Char, 3, "STAT_UNIT"));
				cmd.Parameters.Add (new SqlParameter ("@DECLARE_QTY", SqlDbType.Decimal, 14, "DECLARE_QTY"));
				cmd.Parameters.Add (new SqlParameter ("@DECLARE_UNIT", SqlDbType.Char, 3, "DECLARE_UNIT"));
				cmd.Parameters.Add (new SqlParameter ("@Item_AMOUNT", SqlDbType.Decimal, 18, "Item_AMOUNT"));
				cmd.Parameters.Add (new SqlParameter ("@with_ItemCode", SqlDbType.Bit, 1, "with_ItemCode"));
				cmd.Parameters.Add (new SqlParameter ("@With_Vehicle", SqlDbType.Bit, 1, "With_Vehicle"));
				cmd.Parameters.Add (new SqlParameter ("@With_ExtraDesc", SqlDbType.Bit, 1, "With_ExtraDesc"));
				// Item_ExtraDesc is bound as Text with a size of 350.
				cmd.Parameters.Add (new SqlParameter ("@Item_ExtraDesc", SqlDbType.Text, 350, "Item_ExtraDesc"));

				// Set Parameter for Delete_SQLString
				cmd.Parameters.Add (new SqlParameter ("@OriginalInt_LineNo", SqlDbType.Int, 10, "Int_LineNo")).SourceVersion = DataRowVersion.Original;
				cmd.Parameters.Add (new SqlParameter ("@OriginalBranchID", SqlDbType.Char, 10, "BranchID")).SourceVersion = DataRowVersion.Original;
				cmd.Parameters.Add (new SqlParameter ("@OriginalJob_No", SqlDbType.Char, 10, "Job_No")).SourceVersion = DataRowVersion.Original;
			}

			/// <summary>
			/// Fetch Entity Info from DataSet
			/// </summary>
			public override Entity_FieldName FetchRecord (CDS_ItemKey ApplKey, DataSet DBDataset)
			{
				// This overload takes a CDS_ItemKey, and the table is always CD3Table.Cargo_Items
				// rather than a name taken from the key.
				string SeekKey = "";
				DataRow RowSelected = null;

				string MyTable_Name = CDS_TableInfo.CD3Table.Cargo_Items;

				Entity_FieldName MyItem_Info = Init_FieldName ();

				SeekKey = ApplKey.SeekKey;

				// Seek Record Based on SeekKey
				DataRow[] foundRows;
				// Only SeekKey narrows the search, so it has to pick out a single line when a job
				// has several items.
				foundRows = DBDataset.Tables [MyTable_Name].Select (SeekKey);
				if (foundRows.Length > 0) {
					RowSelected = foundRows [0];
					MyItem_Info = Update_FieldName (RowSelected);
				}

				return MyItem_Info;
			}
		}

		/// <summary>
		/// K3 Vehicle_DBClass
		/// </summary>
		public class Vehicle_DBClass: VehicleInfo_BaseClass
		{
			/// <summary>
			/// Retrieve Entity Info from a Data Row
			/// </summary>
			public override Entity_FieldName Update_FieldName (DataRow dr)
			{
				// A null row gives the Init_FieldName defaults. Otherwise one vehicle line of the
				// job is read.
				Entity_FieldName MyFields_Info = new Entity_FieldName ();

				if (dr == null) {
					MyFields_Info = Init_FieldName ();

					return MyFields_Info;
				}
				else {
					MyFields_Info.BranchID = Tools_DBColumn<string>.GetValue (dr["BranchID"], "");
					MyFields_Info.Job_No = dr ["Job_No"].ToString ().Trim ();
					MyFields_Info.Line_No = dr ["Line_No"].ToString ().Trim ();
					MyFields_Info.Brand = dr ["Brand"].ToString ().Trim ();
					MyFields_Info.Model = dr ["Model"].ToString ().Trim ();
					MyFields_Info.Engine_No = dr ["Engine_No"].ToString ().Trim ();
					MyFields_Info.Chasis_No = dr ["Chasis_No"].ToString ().Trim ();
					// CC is read as an int with 0 as its second argument, and Mft_Date with
					// Default_Value.DateValue.
					MyFields_Info.CC = Tools_DBColumn<int>.FormatValue (dr["CC"],  0);
					MyFields_Info.MFT_Date = Tools_DBColumn<DateTime>.FormatValue (dr ["Mft_Date"], Default_Value.DateValue);

					return MyFields_Info;
				}
			}

			/// <summary>
			/// Save into SQL Table Row 
			/// </summary>
			public override void SaveTableRow (DataRow dr, Entity_FieldName MyFields_Info)
			{
				// Only BranchID and Job_No are trimmed, and the brand, model and numbers are
				// copied unchanged.
				dr ["BranchID"] = MyFields_Info.BranchID.Trim ();
				dr ["Job_No"] = MyFields_Info.Job_No.Trim ();
				dr ["Line_No"] = MyFields_Info.Line_No;
				dr ["Brand"] = MyFields_Info.Brand;
				dr ["Model"] = MyFields_Info.Model;
				dr ["Engine_No"] = MyFields_Info.Engine_No;
				dr ["Chasis_No"] = MyFields_Info.Chasis_No;
				dr ["CC"] = MyFields_Info.CC;
				dr ["Mft_Date"] = MyFields_Info.MFT_Date;
			}

			/// <summary>
			/// Set MS-SQL Command String according to Suffix Code 
			/// </summary>
			public override void Set_MSSQLString (string DBTableName)
			{
				// The insert writes the vehicle line with its Line_No text.
				Library_Resources.SQLCmd_String.Insert_SQLString = "INSERT INTO " + DBTableName
					+ "(BranchID, Job_No, Line_No, Brand, "
					+ " Model, Engine_No, Chasis_No, " 
					+ " CC, Mft_Date  ) VALUES ( "
					+ " @BranchID, @Job_No, @Line_No, @Brand, "
					+ " @Model, @Engine_No, @Chasis_No, " 
					+ " @CC, @Mft_Date ) ";

				// The WHERE matches branch, job and line number, so one update or delete affects
				// only that vehicle row of the job.
				Library_Resources.SQLCmd_String.Update_SQLString = "UPDATE " + DBTableName
					+ " SET BranchID = @BranchID, Job_No =@Job_No, "
					+ " Line_No= @Line_No, Brand =@Brand, "
					+ " Model = @Model, Engine_No =@Engine_No, "
					+ " Chasis_No= @Chasis_No, CC =@CC, "
					+ " Mft_Date = @Mft_Date "
					+ " WHERE (BranchID = @OriginalBranchID and Job_No = @OriginalJob_No and Line_No = @OriginalLine_No) ";

				Library_Resources.SQLCmd_String.Delete_SQLString = "DELETE FROM " + DBTableName
					+ " WHERE (BranchID = @OriginalBranchID and Job_No = @OriginalJob_No and Line_No = @OriginalLine_No)";
			}

			/// <summary>
			/// Set SQL Parameter for Data Adapter
			/// </summary>
			public override void SetSQLParameter_DBAdapter (ref SqlCommand cmd, DBMethods DBConnect)
			{
				// The command is reset and given the caller's connection before the vehicle
				// parameters are bound.
				cmd.Parameters.Clear ();
				cmd.Connection = DBConnect.MSSQLConnection;
				cmd.CommandType = CommandType.Text;

				// Set Parameter for Insert_SQLString
				cmd.Parameters.Add (new SqlParameter ("@BranchID", SqlDbType.Char, 5, "BranchID"));
				cmd.Parameters.Add (new SqlParameter ("@Job_No", SqlDbType.Char, 10, "Job_No"));
				cmd.Parameters.Add (new SqlParameter ("@Line_No", SqlDbType.Char, 4, "Line_No"));
				cmd.Parameters.Add (new SqlParameter ("@Brand", SqlDbType.Char, 35, "Brand"));
				cmd.Parameters.Add (new SqlParameter ("@Model", SqlDbType.Char, 20, "Model"));
				cmd.Parameters.Add (new SqlParameter ("@Engine_No", SqlDbType.Char, 20, "Engine_No"));
				cmd.Parameters.Add (new SqlParameter ("@Chasis_No", SqlDbType.Char, 20, "Chasis_No"));
				cmd.Parameters.Add (new SqlParameter ("@CC", SqlDbType.Int, 4, "CC"));
				cmd.Parameters.Add (new SqlParameter ("@Mft_Date", SqlDbType.DateTime, 8, "Mft_Date"));

				// Set Parameter for Delete_SQLString
				cmd.Parameters.Add (new SqlParameter ("@OriginalBranchID", SqlDbType.Char, 5, "BranchID")).SourceVersion = DataRowVersion.Original;
				cmd.Parameters.Add (new SqlParameter ("@OriginalJob_No", SqlDbType.Char, 10, "Job_No")).SourceVersion = DataRowVersion.Original;
				cmd.Parameters.Add (new SqlParameter ("@OriginalLine_No", SqlDbType.Char, 4, "Line_No")).SourceVersion = DataRowVersion.Original;
			}

			/// <summary>
			/// Fetch Entity Info from DataSet
			/// </summary>
			public override Entity_FieldName FetchRecord (Appl_MainKey ApplKey, DataSet DBDataset)
			{
				// The table comes from ApplKey.TableName, and the first matching vehicle row is
				// returned.
				string SeekKey = "";
				DataRow RowSelected = null;
				string MyTable_Name = ApplKey.TableName;

				Entity_FieldName MyFields_Info = Init_FieldName ();

				SeekKey = ApplKey.SeekKey;

				// Seek Record Based on SeekKey
				DataRow[] foundRows;
				foundRows = DBDataset.Tables [MyTable_Name].Select (SeekKey);
				if (foundRows.Length > 0) {
					RowSelected = foundRows [0];
					MyFields_Info = Update_FieldName (RowSelected);
				}

				return MyFields_Info;
			}
		}

		/// <summary>
		/// K3 ItemCode_DBClass
		/// </summary>
		public class ItemCode_DBClass: ItemCode_BaseClass
		{
			/// <summary>
			/// Retrieve Entity Info from a Data Row
			/// </summary>
			public override Entity_FieldName Update_FieldName (DataRow dr)
			{
				// A null row gives the Init_FieldName defaults. Otherwise five pairs of code and
				// type, IC1 to IC5, are read for one line.
				Entity_FieldName MyFields_Info = new Entity_FieldName ();

				if (dr == null) {
					MyFields_Info = Init_FieldName ();

					return MyFields_Info;
				}
				else {
					MyFields_Info.BranchID = Tools_DBColumn<string>.GetValue (dr["BranchID"], "");
					MyFields_Info.Job_No = dr ["Job_No"].ToString ().Trim ();
					MyFields_Info.Line_No = dr ["Line_No"].ToString ().Trim ();
					MyFields_Info.IC1_HS = dr ["IC1_HS"].ToString ().Trim ();
					MyFields_Info.IC1_Type = dr ["IC1_Type"].ToString ().Trim ();
					MyFields_Info.IC2_HS = dr ["IC2_HS"].ToString ().Trim ();
					MyFields_Info.IC2_Type = dr ["IC2_Type"].ToString ().Trim ();
					MyFields_Info.IC3_HS = dr ["IC3_HS"].ToString ().Trim ();
					MyFields_Info.IC3_Type = dr ["IC3_Type"].ToString ().Trim ();
					MyFields_Info.IC4_HS = dr ["IC4_HS"].ToString ().Trim ();
					MyFields_Info.IC4_Type = dr ["IC4_Type"].ToString ().Trim ();
					MyFields_Info.IC5_HS = dr ["IC5_HS"].ToString ().Trim ();
					MyFields_Info.IC5_Type = dr ["IC5_Type"].ToString ().Trim ();

					return MyFields_Info;
				}
			}

			/// <summary>
			/// Save into SQL Table Row 
			/// </summary>
			public override void SaveTableRow (DataRow dr, Entity_FieldName MyFields_Info)
			{
				// Line_No is stored untrimmed, while the five code and type pairs are trimmed, so
				// they must be non-null.
				dr ["BranchID"] = MyFields_Info.BranchID.Trim ();
				dr ["Job_No"] = MyFields_Info.Job_No.Trim ();
				dr ["Line_No"] = MyFields_Info.Line_No;
				dr ["IC1_HS"] = MyFields_Info.IC1_HS.Trim ();
				dr ["IC1_Type"] = MyFields_Info.IC1_Type.Trim ();
				dr ["IC2_HS"] = MyFields_Info.IC2_HS.Trim ();
				dr ["IC2_Type"] = MyFields_Info.IC2_Type.Trim ();
				dr ["IC3_HS"] = MyFields_Info.IC3_HS.Trim ();
				dr ["IC3_Type"] = MyFields_Info.IC3_Type.Trim ();
				dr ["IC4_HS"] = MyFields_Info.IC4_HS.Trim ();
				dr ["IC4_Type"] = MyFields_Info.IC4_Type.Trim ();
				dr ["IC5_HS"] = MyFields_Info.IC5_HS.Trim ();
				dr ["IC5_Type"] = MyFields_Info.IC5_Type.Trim ();
			}

			/// <summary>
			/// Set MS-SQL Command String according to Suffix Code 
			/// </summary>
			public override void Set_MSSQLString (string DBTableName)
			{
				// The insert writes the line key and the five pairs in one row.
				Library_Resources.SQLCmd_String.Insert_SQLString = "INSERT INTO " + DBTableName
					+ "(BranchID, Job_No, Line_No, IC1_HS, IC1_Type, "
					+ " IC2_HS, IC2_Type, IC3_HS, IC3_Type ," 
					+ " IC4_HS, IC4_Type, IC5_HS, IC5_Type  ) VALUES ( "
					+ " @BranchID, @Job_No, @Line_No, @IC1_HS, @IC1_Type, "
					+ " @IC2_HS, @IC2_Type, @IC3_HS, @IC3_Type, " 
					+ " @IC4_HS, @IC4_Type, @IC5_HS, @IC5_Type ) ";

				// Item codes match on the text Line_No. A row whose Line_No is edited in the
				// DataRow is matched on its loaded value, because @OrgLine_No reads that version.
				Library_Resources.SQLCmd_String.Update_SQLString = "UPDATE " + DBTableName
					+ " SET BranchID = @BranchID, Job_No =@Job_No, "
					+ " Line_No= @Line_No, IC1_HS =@IC1_HS, IC1_Type =@IC1_Type, "
					+ " IC2_HS = @IC2_HS, IC2_Type =@IC2_Type, IC3_HS =@IC3_HS, "
					+ " IC3_Type= @IC3_Type, IC4_HS =@IC4_HS, IC4_Type =@IC4_Type, "
					+ " IC5_HS = @IC5_HS, IC5_Type = @IC5_Type "
					+ " WHERE (BranchID = @OrgBranchID and Job_No = @OrgJob_No and Line_No = @OrgLine_No) ";

				Library_Resources.SQLCmd_String.Delete_SQLString = "DELETE FROM " + DBTableName
					+ " WHERE (BranchID = @OrgBranchID and Job_No = @OrgJob_No and Line_No = @OrgLine_No)";
			}

			/// <summary>
			/// Set SQL Parameter for Data Adapter
			/// </summary>
			public override void SetSQLParameter_DBAdapter (ref SqlCommand cmd, DBMethods DBConnect)
			{
				// The command is reset and given the caller's connection before the item-code
				// parameters are bound.
				cmd.Parameters.Clear ();
				cmd.Connection = DBConnect.MSSQLConnection;
				cmd.CommandType = CommandType.Text;

				// Set Parameter for Insert_SQLString
				cmd.Parameters.Add (new SqlParameter ("@BranchID", SqlDbType.Char, 5, "BranchID"));
				cmd.Parameters.Add (new SqlParameter ("@Job_No", SqlDbType.Char, 10, "Job_No"));
				cmd.Parameters.Add (new SqlParameter ("@Line_No", SqlDbType.Char, 4, "Line_No"));

				cmd.Parameters.Add (new SqlParameter ("@IC1_HS", SqlDbType.Char, 10, "IC1_HS"));
				cmd.Parameters.Add (new SqlParameter ("@IC1_Type", SqlDbType.Char, 2, "IC1_Type"));
				cmd.Parameters.Add (new SqlParameter ("@IC2_HS", SqlDbType.Char, 10, "IC2_HS"));
				cmd.Parameters.Add (new SqlParameter ("@IC2_Type", SqlDbType.Char, 2, "IC2_Type"));
				cmd.Parameters.Add (new SqlParameter ("@IC3_HS", SqlDbType.Char, 10, "IC3_HS"));
				cmd.Parameters.Add (new SqlParameter ("@IC3_Type", SqlDbType.Char, 2, "IC3_Type"));
				cmd.Parameters.Add (new SqlParameter ("@IC4_HS", SqlDbType.Char, 10, "IC4_HS"));
				cmd.Parameters.Add (new SqlParameter ("@IC4_Type", SqlDbType.Char, 2, "IC4_Type"));
				cmd.Parameters.Add (new SqlParameter ("@IC5_HS", SqlDbType.Char, 10, "IC5_HS"));
				cmd.Parameters.Add (new SqlParameter ("@IC5_Type", SqlDbType.Char, 2, "IC5_Type"));

				// Set Parameter for Delete_SQLString
				cmd.Parameters.Add (new SqlParameter ("@OrgLine_No", SqlDbType.Char, 4, "Line_No")).SourceVersion = DataRowVersion.Original;
				cmd.Parameters.Add (new SqlParameter ("@OrgBranchID", SqlDbType.Char, 5, "BranchID")).SourceVersion = DataRowVersion.Original;
				cmd.Parameters.Add (new SqlParameter ("@OrgJob_No", SqlDbType.Char, 10, "Job_No")).SourceVersion = DataRowVersion.Original;
			}

			/// <summary>
			/// Fetch Entity Info from DataSet
			/// </summary>
			public override Entity_FieldName FetchRecord (Appl_MainKey ApplKey, DataSet DBDataset)
			{
				string SeekKey = "";
				DataRow RowSelected = null;

				// The table name is fixed to CD3Table.Item_Code, so ApplKey.TableName is not used
				// by this lookup.
				string MyTable_Name = CDS_TableInfo.CD3Table.Item_Code;

				Entity_FieldName MyFields_Info = Init_FieldName ();

				SeekKey = ApplKey.SeekKey;

				// Seek Record Based on SeekKey
				DataRow[] foundRows;
				foundRows = DBDataset.Tables [MyTable_Name].Select (SeekKey);
				if (foundRows.Length > 0) {
					RowSelected = foundRows [0];
					MyFields_Info = Update_FieldName (RowSelected);
				}

				return MyFields_Info;
			}
		}
	}
}
