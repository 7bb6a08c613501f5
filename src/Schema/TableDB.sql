-- The reference database: the lookup tables.
CREATE TABLE ISOPort (Port_Code char(5), Port_Name varchar(35));
CREATE TABLE SMKTableID (Table_ID char(10), Description varchar(35));
CREATE TABLE SMKTrxType (Trx_Type char(4), Description varchar(35));
CREATE TABLE ShippingAgent (Agent_Code char(6), Agent_Name varchar(35));
