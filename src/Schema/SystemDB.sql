-- The system database: the K3 job tables.
CREATE TABLE K3JOB (
    BranchID char(5), Job_No char(10), Open_Date datetime, Trx_Type char(4), Shipment_Type char(1),
    Despatch_Date datetime, Export_Date datetime, Transport_Mode char(1), Local_Trader char(10),
    Oversea_Trader char(10), K3_DeclType char(1)
);
CREATE TABLE K3CARGO (
    BranchID char(10), Job_No char(10), INVOICE_NO char(20), INVOICE_DATE datetime,
    INVOICE_VALUE decimal(18,2), INVOICE_EXRATE decimal(10,4), INVOICE_CURR char(3), INVOICE_TERM char(3),
    PAY_COUNTRY char(2), CARGO_CLASS char(1), CARGO_DESC1 char(70), CARGO_DESC2 char(70),
    PACKAGE_QTY int, PACKAGE_No decimal(8,0), PACKAGE_TYPE char(2), GROSS_WEIGHT decimal(18,4), GW_UNIT char(3),
    MEASUREMENT decimal(18,3), MEASUREMENT_UNIT char(3), Volume decimal(18,3), Volume_Unit char(3),
    MARKING_DETAILS text, AMT_RECEIVE decimal(18,2), AMT_EXRATE decimal(10,4), AMT_CURRENCY char(3)
);
CREATE TABLE K3SHIPMENT (
    BranchID char(10), Job_No char(10), T_OPERATOR char(6), SCN_NO char(6), SCHDETA_DATE datetime,
    VESSEL_ID char(9), VOYAGE_NO char(20), UCN_NO char(35), SHIPPING_AGENT char(6), MENIFEST_NO char(15),
    Master_MFT char(15), House_MFT char(15), BOOK_REFNo1 char(15), BOOK_REFNo2 char(15),
    Discharge_PORT char(5), EXIT_PORT char(5), VIA_PORT char(5), MoveTo char(3), DIRECT_ENTRY bit,
    COLOAD_AWB char(15), With_Marking bit, Marking text, FINAL_DESTINATION char(2), FINAL_DEST char(2),
    AUTH_CODE char(6)
);
CREATE TABLE K3TRADER (
    BranchID char(5), JOB_NO char(10), TYPE char(1), NAME char(35), ADDRESS1 char(35), ADDRESS2 char(35),
    ADDRESS3 char(35), TELNO char(15), FAXNO char(15), ROC_NO char(14), AGENT_CODE char(10)
);
CREATE TABLE K3CONTAINER (
    BranchID char(5), JOB_NO char(10), CT_NO char(17), CT_TYPE char(2), CT_SIZE char(4), CT_STATUS char(1)
);
CREATE TABLE K3ITEMS (
    BranchID char(10), Job_No char(10), LINE_NO char(4), Int_LineNo int IDENTITY(1,1), PRODUCT_CODE char(40),
    ORIGIN char(2), HS_TYPE char(1), PDK_CODE char(11), AHTN_CODE char(13), Item_Desc1 char(35),
    Item_Desc2 char(35), STAT_QTY decimal(14,3), STAT_UNIT char(3), DECLARE_QTY decimal(14,3),
    DECLARE_UNIT char(3), Item_AMOUNT decimal(18,2), With_ItemCode bit, With_Vehicle bit,
    With_ExtraDesc bit, Item_ExtraDesc text
);
CREATE TABLE K3WORKNOTE (
    BranchID char(5), Job_No char(10), Port_Amount decimal(18,2), PORT_CURR char(3), PORT_EXRATE decimal(18,4),
    FREIGHT_AMOUNT decimal(18,2), FREIGHT_CURR char(3), FREIGHT_EXRATE decimal(18,4), FREIGHT_USE bit,
    FREIGHT_INCOTERM char(3), INSURANCE_AMOUNT decimal(18,2), INSURANCE_CURR char(3),
    INSURANCE_EXRATE decimal(18,4), INSURANCE_USE bit, INSURANCE_INCOTERM char(3),
    OTHERS_AMOUNT decimal(18,2), OTHERS_CURR char(3), OTHERS_EXRATE decimal(18,4)
);
CREATE TABLE K3SDOC (
    BranchID char(5), JOB_NO char(10), CODE char(3), STATION char(3), DATE_TYPE char(1), Date_Value datetime,
    REF_NO char(35), Int_Counter numeric(10,0) IDENTITY(1,1)
);
CREATE TABLE K3SECURITY (
    BranchID char(5), Job_No char(10), Security_Type char(2), Security_RefNo char(20), Security_RegDate datetime,
    Security_Amount decimal(18,2), Security_Station char(5), Appl_Name char(35), Appl_NRIC char(15),
    Appl_Level char(35)
);
CREATE TABLE K3ITEMCODE (
    BranchID char(5), Job_No char(10), Line_No char(4), IC1_HS char(10), IC1_Type char(2), IC2_HS char(10),
    IC2_Type char(2), IC3_HS char(10), IC3_Type char(2), IC4_HS char(10), IC4_Type char(2), IC5_HS char(10),
    IC5_Type char(2)
);
CREATE TABLE K3EXEMPTION (
    BranchID char(5), JOB_NO char(10), With_GE bit, GE_Type char(2), GE_RefNo char(20), With_STax bit,
    STax_Type char(2), STax_RefNo char(20), STax_Station char(3), STax_RegDate datetime, With_SP bit,
    SP_Type char(1), SP_RefNo char(20)
);
CREATE TABLE K3VEHICLE (
    BranchID char(5), Job_No char(10), Line_No char(4), Brand char(35), Model char(20), Engine_No char(20),
    Chasis_No char(20), CC int, Mft_Date datetime
);
