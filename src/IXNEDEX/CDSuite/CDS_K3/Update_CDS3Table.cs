/*
 * Writes rows added, changed or deleted in the in-memory DataSet back to SQL Server for three job
 * tables: the job header, cargo invoice details and shipment details. Each public Update method
 * first rebuilds the INSERT, UPDATE and DELETE commands on the one shared SqlDataAdapter for its
 * table, then passes the adapter the DataTable of the same name from DBDataset. Because the
 * adapter is shared, its commands belong to whichever table was prepared last, so preparing and
 * writing happen together in one call. Only the MSSQL type writes anything; errors are shown in a
 * message box and reported as false.
 */
using System;
using System.Windows.Forms;
using SolvoRio.Library;
using SolvoRio.Library.DBComponents;
using System.Data;
using System.Data.SqlClient;

namespace SolvoRio.IXNEDEX.CDSuite.CDS_K3
{
    /// <summary>
    /// Callers fill DBDataset, for example through OpenffTables_CD3, before calling an Update
    /// method, since every update reads its rows only from that field.
    /// </summary>
    public class Update_CDS3Table
    {
        /// <summary>
        /// One adapter serves all three tables; each Set method overwrites its three commands, so a
        /// table's commands last only until another table is prepared.
        /// </summary>
        SqlDataAdapter CD3DB_Adapter = new SqlDataAdapter();
        /// <summary>
        /// Update(DBDataset, name) finds the table by name, so this must hold a DataTable named
        /// exactly like the database table passed to the Update methods.
        /// </summary>
        public DataSet DBDataset = new DataSet();
        /// <summary>
        /// Supplies the SQL Server connection given to every command; DbDataAdapter.Update opens it
        /// for the write if it is closed and closes it again afterwards.
        /// </summary>
        public DBMethods DBAccess = new DBMethods();
        public string EntryMode = "";
        string DBTableName = "";    
        /// <summary>
        /// Loads the header, invoice, shipment and trader tables, unfiltered, into the dataset
        /// passed in. The parameter shadows the DBDataset field, so the field is filled only when
        /// the caller passes that field here.
        /// </summary>
        public void OpenffTables_CD3(ref DataSet DBDataset,DBMethods DBAccess )
            {
                SolvoRio.VELNENIA.CD3_Class.CD3_LoadTables.LoadSimpleEntry_CD3Tables(ref DBDataset, DBAccess);
            }
        /// <summary>
        /// Result is false only when preparing the commands or the write throws. A
        /// DBConcurrencyException, raised by the adapter when an UPDATE or DELETE matches no row,
        /// also lands in the catch; rows the adapter sent before the failure are not rolled back by
        /// this method.
        /// </summary>
        public bool UpdateDBType_JobHeader(string DBTableName)
        {
            bool RetValue = false ;
            try
            {
                // Must come before the adapter runs, since it points the shared adapter's commands
                // at this table.
                SetJobHeader_AdapterCommand(DBTableName);
                switch (DBPara.DBType)
                {
                    case "MSSQL":
                        // Runs INSERT for Added rows, UPDATE for Modified rows and DELETE for
                        // Deleted rows of the DataTable named DBTableName; Unchanged rows are
                        // skipped.
                        CD3DB_Adapter.Update(DBDataset, DBTableName);
                        break;
                    case "MYSQL":
                        break;
                    default:
                        break;
                }
                // Reached after the switch for every DBType, including MYSQL where nothing is
                // written, so true means no exception was thrown rather than that rows were saved.
                RetValue = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Source + "\n" + ex.Message, "Update Job Header Adapter");
            }

            return RetValue;
        }
        /// <summary>
        /// Builds the three header commands; for MYSQL or any other type it leaves the adapter's
        /// earlier commands in place.
        /// </summary>
        void SetJobHeader_AdapterCommand(string DBTableName)
        {
           switch (DBPara.DBType )
            {
                case "MSSQL":
                {
                     SqlCommand InsertCmd = new SqlCommand();
                      // The table name is concatenated into the SQL text, while every value
                      // travels as a parameter bound to a row column.
                      InsertCmd.CommandText = "INSERT INTO " + DBTableName +  
                                              " (BranchID, Job_No, Open_Date, Trx_Type, Shipment_Type, Export_Date, Transport_Mode, " +
                                              " Local_Trader, Oversea_Trader) VALUES " +
                                              " (@BranchID, @Job_No, @Open_Date, @Trx_Type,  @Shipment_Type, @Export_Date, @Transport_Mode, "+
                                              " @Local_Trader, @Oversea_Trader)";
                      // The same builder fills each command, including its connection, which is
                      // the object DBAccess holds at the moment of the call.
                      SetJobHeader_MSSQLDBAdapter(ref InsertCmd);
                      CD3DB_Adapter.InsertCommand = InsertCmd;

                      SqlCommand UpdatCmd = new SqlCommand();
                      // Only Job_No and Open_Date are written on update; changes to the other
                      // header columns of a Modified row are not sent by this statement. The row
                      // is found by its original key, so renumbering works: a row loaded as Job_No
                      // J001 and edited to J002 runs SET Job_No='J002' WHERE Job_No='J001'.
                      UpdatCmd.CommandText = "UPDATE " + DBTableName +" SET Job_No=@Job_No, Open_Date=@Open_Date  " +
                                             "WHERE ( Job_No = @OriginalJob_No and BranchID = @OriginalBranchID) ";
                      SetJobHeader_MSSQLDBAdapter (ref UpdatCmd );
                      CD3DB_Adapter.UpdateCommand = UpdatCmd; 

                      SqlCommand DeletCmd = new SqlCommand();
                      // Like the update, and the invoice and shipment deletes, this delete matches
                      // the branch as well as the job number.
                      DeletCmd.CommandText = "DELETE FROM " + DBTableName + " " +
                                             "WHERE (Job_No = @OriginalJob_No and BranchID = @OriginalBranchID) ";
                      SetJobHeader_MSSQLDBAdapter(ref DeletCmd);
                      CD3DB_Adapter.DeleteCommand = DeletCmd;
                    }
                     break;
                  case "MYSQL" :
                    break;
        }
        }
        /// <summary>
        /// Gives a command its connection and the full header parameter set. The last argument of
        /// each parameter is the DataTable column it reads, from the row's current version unless
        /// set otherwise. The same set goes on insert, update and delete, so a statement may carry
        /// parameters it doesn't reference; clearing first keeps names from being added twice if a
        /// command is passed in again.
        /// </summary>
        void SetJobHeader_MSSQLDBAdapter(ref SqlCommand cmd)
        {
            cmd.Parameters.Clear();
            cmd.Connection = DBAccess.MSSQLConnection;
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Add(new SqlParameter("@BranchID",  SqlDbType.Char, 10, "BranchID"));
            cmd.Parameters.Add(new SqlParameter("@Job_No", SqlDbType.Char, 10, "Job_No"));
            cmd.Parameters.Add(new SqlParameter("@Open_Date", SqlDbType.DateTime, 8, "Open_Date"));
            cmd.Parameters.Add(new SqlParameter("@Trx_Type", SqlDbType.Char,4, "Trx_Type"));
            cmd.Parameters.Add(new SqlParameter("@Shipment_Type", SqlDbType.Char,1, "Shipment_Type"));
            cmd.Parameters.Add(new SqlParameter("@Export_Date", SqlDbType.DateTime,8, "Export_Date"));
            cmd.Parameters.Add(new SqlParameter("@Transport_Mode", SqlDbType.Char, 1, "Transport_Mode"));
            cmd.Parameters.Add(new SqlParameter("@Local_Trader", SqlDbType.Char, 10, "Local_Trader"));
            cmd.Parameters.Add(new SqlParameter("@Oversea_Trader", SqlDbType.Char, 10, "Oversea_Trader"));
            // Both Original parameters read the same columns as @Job_No and @BranchID, as they
            // were when the row was loaded (the original row version).
            cmd.Parameters.Add(new SqlParameter("@OriginalJob_No", SqlDbType.Char, 10, "Job_No")).SourceVersion = DataRowVersion.Original;
            cmd.Parameters.Add(new SqlParameter("@OriginalBranchID", SqlDbType.Char, 10, "BranchID")).SourceVersion = DataRowVersion.Original;
           
        }
        /// <summary>
        /// Same flow and result rules as UpdateDBType_JobHeader, applied to the cargo invoice
        /// table.
        /// </summary>
        public bool UpdateBPType_CargoInvoiceDetails(string DBTableName)
        {
            bool RetValue = false ;
            try
            {
                SetAdapterCommand_CargoInvoiceDetails (DBTableName);
                switch (DBPara.DBType)
                {
                    case "MSSQL":
                        CD3DB_Adapter.Update(DBDataset, DBTableName);
                        break;
                    case "MYSQL":
                        break;
                    default:
                        break;
                }
                RetValue = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Source + "\n" + ex.Message, "Update Invoice Details DB");
            }
          
            return RetValue;
        }
        /// <summary>
        /// The update and delete match rows by original branch and job only, so each statement acts
        /// on every stored row with that pair.
        /// </summary>
        void SetAdapterCommand_CargoInvoiceDetails(string DBTableName)
        { 
           switch (DBPara.DBType )
            {
                case "MSSQL":
                    {
                        SqlCommand InsertCmd = new SqlCommand();
                        InsertCmd.CommandText = "INSERT INTO " + DBTableName +
                                                " (BranchID, Job_No, INVOICE_NO, INVOICE_DATE, " +
                                                " INVOICE_VALUE, INVOICE_EXRATE, INVOICE_CURR, INVOICE_TERM, " +
                                                " PAY_COUNTRY , CARGO_CLASS, CARGO_DESC1, " +
                                                " CARGO_DESC2, PACKAGE_QTY, PACKAGE_TYPE, GROSS_WEIGHT, " +
                                                " GW_UNIT, MEASUREMENT, MEASUREMENT_UNIT, MARKING_DETAILS, " +
                                                " AMT_RECEIVE, AMT_EXRATE, AMT_CURRENCY) VALUES ( " +
                                                " @BranchID, @Job_No, @INVOICE_NO, @INVOICE_DATE, " +
                                                " @INVOICE_VALUE, @INVOICE_EXRATE, @INVOICE_CURR, @INVOICE_TERM, " +
                                                " @PAY_COUNTRY, @CARGO_CLASS, @CARGO_DESC1, " +
                                                " @CARGO_DESC2, @PACKAGE_QTY, @PACKAGE_TYPE, @GROSS_WEIGHT, " +
                                                " @GW_UNIT, @MEASUREMENT, @MEASUREMENT_UNIT, @MARKING_DETAILS, " +
                                                " @AMT_RECEIVE, @AMT_EXRATE, @AMT_CURRENCY)";
                                                
                        SetCmdParameter_CargoInvoiceDetails(ref InsertCmd);
                        CD3DB_Adapter.InsertCommand = InsertCmd;

                        SqlCommand UpdatCmd = new SqlCommand();
                        // Unlike the header update, this one rewrites every listed column, key
                        // columns included, from the row's current values.
                        UpdatCmd.CommandText = "UPDATE " + DBTableName + " SET BranchID =@BranchID, Job_No =@Job_No, INVOICE_NO=@INVOICE_NO, " +
                                               " INVOICE_DATE =@INVOICE_DATE, INVOICE_VALUE =@INVOICE_VALUE,INVOICE_EXRATE =@INVOICE_EXRATE, "+
                                               " INVOICE_CURR =@INVOICE_CURR, INVOICE_TERM =@INVOICE_TERM, PAY_COUNTRY =@PAY_COUNTRY, " +
                                               " CARGO_CLASS =@CARGO_CLASS, CARGO_DESC1 =@CARGO_DESC1, "+
                                               " CARGO_DESC2 =@CARGO_DESC2, PACKAGE_QTY =@PACKAGE_QTY,PACKAGE_TYPE =@PACKAGE_TYPE, " +
                                               " GROSS_WEIGHT =@GROSS_WEIGHT, GW_UNIT =@GW_UNIT, MEASUREMENT=@MEASUREMENT, " +
                                               " MEASUREMENT_UNIT= @MEASUREMENT_UNIT, MARKING_DETAILS =@MARKING_DETAILS, " +
                                               " AMT_RECEIVE = @AMT_RECEIVE, AMT_EXRATE = @AMT_EXRATE, AMT_CURRENCY = @AMT_CURRENCY " +
                                               " WHERE (BranchID = @OriginalBranchID and Job_No = @OriginalJob_No) ";

                        SetCmdParameter_CargoInvoiceDetails(ref UpdatCmd);
                        CD3DB_Adapter.UpdateCommand = UpdatCmd;

                        SqlCommand DeletCmd = new SqlCommand();
                        DeletCmd.CommandText = "DELETE FROM " + DBTableName + " " +
                                               "WHERE (BranchID = @OriginalBranchID and Job_No = @OriginalJob_No)";
                        SetCmdParameter_CargoInvoiceDetails(ref DeletCmd);

                        CD3DB_Adapter.DeleteCommand = DeletCmd;

                    }
                    break;
                case "MYSQL":
                    break;
            }
        }
        /// <summary>
        /// Builds the invoice parameter set shared by all three commands. The two Original
        /// parameters read BranchID and Job_No as loaded; their place in the list has no effect,
        /// since SQL Server binds text-command parameters by name.
        /// </summary>
        void SetCmdParameter_CargoInvoiceDetails(ref SqlCommand cmd )
        {
            cmd.Parameters.Clear();
            cmd.Connection = DBAccess.MSSQLConnection;
            cmd.CommandType = CommandType.Text;
                  cmd.Parameters.Add(new SqlParameter("@BranchID", SqlDbType.Char, 10, "BranchID"));
                  cmd.Parameters.Add(new SqlParameter("@Job_No", SqlDbType.Char, 10, "Job_No"));
                  cmd.Parameters.Add(new SqlParameter("@INVOICE_NO", SqlDbType.Char, 20, "INVOICE_NO"));
                  cmd.Parameters.Add(new SqlParameter("@INVOICE_DATE", SqlDbType.DateTime, 8, "INVOICE_DATE"));
                  cmd.Parameters.Add(new SqlParameter("@INVOICE_VALUE", SqlDbType.Decimal, 14, "INVOICE_VALUE"));
                  cmd.Parameters.Add(new SqlParameter("@INVOICE_EXRATE", SqlDbType.Decimal, 10, "INVOICE_EXRATE"));
                  cmd.Parameters.Add(new SqlParameter("@INVOICE_CURR", SqlDbType.Char, 3, "INVOICE_CURR"));
                  cmd.Parameters.Add(new SqlParameter("@INVOICE_TERM", SqlDbType.Char, 3, "INVOICE_TERM"));
                  cmd.Parameters.Add(new SqlParameter("@PAY_COUNTRY", SqlDbType.Char, 2, "PAY_COUNTRY"));
                  cmd.Parameters.Add(new SqlParameter("@CARGO_CLASS", SqlDbType.Char, 1, "CARGO_CLASS"));
                  cmd.Parameters.Add(new SqlParameter("@CARGO_DESC1", SqlDbType.Char, 70, "CARGO_DESC1"));
                  cmd.Parameters.Add(new SqlParameter("@CARGO_DESC2", SqlDbType.Char, 70, "CARGO_DESC2"));
                  cmd.Parameters.Add(new SqlParameter("@PACKAGE_QTY", SqlDbType.Int, 8, "PACKAGE_QTY"));
                  cmd.Parameters.Add(new SqlParameter("@PACKAGE_TYPE", SqlDbType.Char, 2, "PACKAGE_TYPE"));
                  cmd.Parameters.Add(new SqlParameter("@GROSS_WEIGHT", SqlDbType.Decimal , 18, "GROSS_WEIGHT"));
                  cmd.Parameters.Add(new SqlParameter("@GW_UNIT", SqlDbType.Char, 3, "GW_UNIT"));
                  cmd.Parameters.Add(new SqlParameter("@MEASUREMENT", SqlDbType.Decimal, 18, "MEASUREMENT"));
                  cmd.Parameters.Add(new SqlParameter("@MEASUREMENT_UNIT", SqlDbType.Char, 3, "MEASUREMENT_UNIT"));
                  cmd.Parameters.Add(new SqlParameter("@MARKING_DETAILS", SqlDbType.Text, 350, "MARKING_DETAILS"));
                  cmd.Parameters.Add(new SqlParameter("@OriginalBranchID", SqlDbType.Char, 10, "BranchID")).SourceVersion = DataRowVersion.Original;
                  cmd.Parameters.Add(new SqlParameter("@OriginalJob_No", SqlDbType.Char, 10, "Job_No")).SourceVersion = DataRowVersion.Original;
                  cmd.Parameters.Add(new SqlParameter("@AMT_RECEIVE", SqlDbType.Decimal , 10, "AMT_RECEIVE"));
                  cmd.Parameters.Add(new SqlParameter("@AMT_EXRATE", SqlDbType.Decimal , 10, "AMT_EXRATE"));
                  cmd.Parameters.Add(new SqlParameter("@AMT_CURRENCY", SqlDbType.Char, 3, "AMT_CURRENCY"));
        }
        /// <summary>
        /// Same flow and result rules as the other two Update methods, applied to the shipment
        /// table.
        /// </summary>
        public bool UpdateBPType_ShipmentDetails(string DBTableName)
        {
            bool RetValue = false ;
            try
            {
                SetAdapterCommand_ShipmentDetails(DBTableName);
                switch (DBPara.DBType)
                {
                    case "MSSQL":
                        CD3DB_Adapter.Update(DBDataset, DBTableName);
                        break;
                    case "MYSQL":
                        break;
                    default:
                        break;
                }
                RetValue = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Source + "\n" + ex.Message, "Update Shipment Details DB");
            }
           
            return RetValue;
        }
        /// <summary>
        /// As with the invoice commands, the update and delete find rows by original branch and job
        /// only, and the update rewrites every listed column.
        /// </summary>
        void SetAdapterCommand_ShipmentDetails(string DBTableName)
        {
         switch (DBPara.DBType )
            {
                case "MSSQL":
                    {
                        SqlCommand InsertCmd = new SqlCommand();
                        // A column added to this INSERT or the UPDATE also needs a matching
                        // parameter in SetCmdParameter_ShipmentDetails, or SQL Server rejects the
                        // undeclared variable.
                        InsertCmd.CommandText = "INSERT INTO " + DBTableName +
                                                " (BranchID, Job_No, T_OPERATOR, SCN_NO, " +
                                                " SCHDETA_DATE, " +
                                                " VESSEL_ID, VOYAGE_NO, UCN_NO, SHIPPING_AGENT, " +
                                                " MENIFEST_NO , BOOK_REFNo1, BOOK_REFNo2, Discharge_PORT, " +
                                                " EXIT_PORT, VIA_PORT, DIRECT_ENTRY, COLOAD_AWB, " +
                                                " Marking,FINAL_DESTINATION, AUTH_CODE " +  
                                                " ) VALUES ( " +
                                                " @BranchID, @Job_No, @T_OPERATOR, @SCN_NO," +
                                                " @SCHDETA_DATE, " +
                                                " @VESSEL_ID, @VOYAGE_NO, @UCN_NO, @SHIPPING_AGENT, " +
                                                " @MENIFEST_NO, @BOOK_REFNo1, @BOOK_REFNo2, @Discharge_PORT, " +
                                                " @EXIT_PORT, @VIA_PORT, @DIRECT_ENTRY, @COLOAD_AWB, " +
                                                " @Marking,@FINAL_DESTINATION,@AUTH_CODE)";
                        SetCmdParameter_ShipmentDetails(ref InsertCmd);
                        CD3DB_Adapter.InsertCommand = InsertCmd;
                        SqlCommand UpdatCmd = new SqlCommand();
                        UpdatCmd.CommandText = "UPDATE " + DBTableName + " SET BranchID =@BranchID, Job_No =@Job_No, T_OPERATOR=@T_OPERATOR, " +
                                               " SCN_NO =@SCN_NO, SCHDETA_DATE =@SCHDETA_DATE,VESSEL_ID =@VESSEL_ID, " +
                                               " VOYAGE_NO =@VOYAGE_NO, UCN_NO =@UCN_NO, SHIPPING_AGENT =@SHIPPING_AGENT, " +
                                               " MENIFEST_NO=@MENIFEST_NO, BOOK_REFNo1 =@BOOK_REFNo1, " +
                                               " BOOK_REFNo2 =@BOOK_REFNo2, Discharge_PORT =@Discharge_PORT,EXIT_PORT =@EXIT_PORT, " +
                                               " VIA_PORT =@VIA_PORT, DIRECT_ENTRY =@DIRECT_ENTRY, COLOAD_AWB=@COLOAD_AWB, " +
                                               " Marking = @Marking, FINAL_DESTINATION=@FINAL_DESTINATION, " +  
                                               " AUTH_CODE = @AUTH_CODE " +
                                               " WHERE (BranchID = @OriginalBranchID and Job_No = @OriginalJob_No) ";

                        SetCmdParameter_ShipmentDetails(ref UpdatCmd);
                        CD3DB_Adapter.UpdateCommand = UpdatCmd;
                        SqlCommand DeletCmd = new SqlCommand();
                        DeletCmd.CommandText = "DELETE FROM " + DBTableName + " " +
                                               "WHERE (BranchID = @OriginalBranchID and Job_No = @OriginalJob_No)";
                        SetCmdParameter_ShipmentDetails(ref DeletCmd);
                        CD3DB_Adapter.DeleteCommand = DeletCmd;

                    }
                    break;
                    case "MYSQL" :
                    break;
            }
        }
        /// <summary>
        /// Shipment parameter set for all three commands, with the same Original-version key
        /// parameters as the other two tables.
        /// </summary>
        void SetCmdParameter_ShipmentDetails(ref SqlCommand cmd )
        {
            cmd.Parameters.Clear();
            cmd.Connection = DBAccess.MSSQLConnection;
            cmd.CommandType = CommandType.Text;
                  cmd.Parameters.Add(new SqlParameter("@BranchID", SqlDbType.Char, 10, "BranchID"));
                  cmd.Parameters.Add(new SqlParameter("@Job_No", SqlDbType.Char, 10, "Job_No"));
                  cmd.Parameters.Add(new SqlParameter("@T_OPERATOR", SqlDbType.Char,6, "T_OPERATOR"));
                  cmd.Parameters.Add(new SqlParameter("@SCN_NO", SqlDbType.Char, 6, "SCN_NO"));
                  cmd.Parameters.Add(new SqlParameter("@SCHDETA_DATE",SqlDbType.DateTime , 8, "SCHDETA_DATE"));
                  cmd.Parameters .Add(new SqlParameter ("@VESSEL_ID",SqlDbType.Char ,9,"VESSEL_ID"));
                  cmd.Parameters.Add(new SqlParameter("@VOYAGE_NO", SqlDbType.Char, 20, "VOYAGE_NO"));
                  cmd.Parameters.Add(new SqlParameter("@UCN_NO", SqlDbType.Char, 35, "UCN_NO"));
                  cmd.Parameters.Add(new SqlParameter("@SHIPPING_AGENT", SqlDbType.Char, 6, "SHIPPING_AGENT"));
                  cmd.Parameters.Add(new SqlParameter("@MENIFEST_NO", SqlDbType.Char, 15, "MENIFEST_NO"));
                  cmd.Parameters.Add(new SqlParameter("@BOOK_REFNo1", SqlDbType.Char, 15, "BOOK_REFNo1"));
                  cmd.Parameters.Add(new SqlParameter("@BOOK_REFNo2", SqlDbType.Char, 15, "BOOK_REFNo2"));
                  cmd.Parameters.Add(new SqlParameter("@Discharge_PORT", SqlDbType.Char, 5, "Discharge_PORT"));
                  cmd.Parameters.Add(new SqlParameter("@EXIT_PORT", SqlDbType.Char, 5, "EXIT_PORT"));
                  cmd.Parameters.Add(new SqlParameter("@VIA_PORT", SqlDbType.Char,5, "VIA_PORT"));
                  cmd.Parameters.Add(new SqlParameter("@DIRECT_ENTRY", SqlDbType.Bit, 1, "DIRECT_ENTRY"));
                  cmd.Parameters.Add(new SqlParameter("@COLOAD_AWB", SqlDbType.Char, 15, "COLOAD_AWB"));
                  cmd.Parameters.Add(new SqlParameter("@Marking", SqlDbType.Text, 350, "Marking"));
                  cmd.Parameters.Add(new SqlParameter("@OriginalBranchID", SqlDbType.Char, 10, "BranchID")).SourceVersion = DataRowVersion.Original;
                  cmd.Parameters.Add(new SqlParameter("@OriginalJob_No", SqlDbType.Char, 10, "Job_No")).SourceVersion = DataRowVersion.Original;
                  cmd.Parameters.Add(new SqlParameter("@FINAL_DESTINATION", SqlDbType.Char, 2, "FINAL_DESTINATION"));
                  cmd.Parameters.Add(new SqlParameter("@AUTH_CODE", SqlDbType.Char, 6, "AUTH_CODE"));
        }
    }
   
}
