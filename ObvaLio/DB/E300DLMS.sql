-- Configuration database E300DLMS: the schema of every table and column that 044's
-- DataFilter names, with the column names 039 reads from its DataSets, and the rows of one meter.
-- The Access engine stand-in (stubs/System.Data.OleDb) builds the SQLite file E300DLMS.accdb from this script.
-- The content is invented, in the plainest form the jobs need:
--   one meter: family 1, meter type 1, version type 1 (VersionMstRefNo 1), clem 1 (ClemMstRefNo 1),
--   product 'PROMETER 100', DLMSType 1; classes 0-3 (ClassTypeSupported 15 = bits 0-3: class 0 is the one 034
--   reads from a loaded PROQ 100 file, whose header byte 5 holds 040's billing date invoke code, not a class);
--   the plug-in's other products on the same meter data, each with its own clem (ClemMstRefNo 2-5, clem ID 1) and
--   version (VersionMstRefNo 2-5, version type 1): the version a saved file's header carries tells the products apart;
--   meter variants 0 (normal), 1 (IO) and 2 (NSE); texts in language 1 (English).
-- Filters: *TypeSupported are bit masks tested as (column \ divisor) mod 2 = 1: class by 2^ClassID,
-- meter type and clem by their ID; VersionTypeSupported and MeterVariantSupported are lists ',n,m,'.
-- Numbers other parts compare with: logical sections = 042 LogicalSectionOrder (holiday dates under 6,
-- IO definition 9, general comms 4; factory configuration 23, whose struct section 126 holds the section object 040
-- reads when it saves DLMS type 4), struct sections = 042 SectionNames, option and limit numbers = the
-- numbers 038 and 037 (Cfg_LimitOptionID, Cfg_LimitTypes) test, OBIS DataID = 042 OBISCodeDataID,
-- OperationMode = 018 OBISCode_CommunicationType (1 read, 2 write), SessionID = 018 Session.
-- Metrological LED SubOptionKey: 1 LED1 (OLED enabled), 2 LED2 (TLED), 3 flashing rate, 4 meter constant (its code
-- is the constant type: 0 primary, 1 secondary; the name of a secondary constant's flashing rate is its value, 041).

-- ======== Master lists (036 InitializeOptionsSupported)
CREATE TABLE Tb_FamilyMaster (FamilyMstRefNo INT, FamilyName TEXT, ProcessorIdentifer INT, FamilyIdentifier INT);
INSERT INTO Tb_FamilyMaster (FamilyMstRefNo, FamilyName, ProcessorIdentifer, FamilyIdentifier) VALUES
  (1, 'DLMS polyphase', 1, 1);

-- Classes = 046 CategoryTypes (PowerIP 1, Power 2, Energy 3).
CREATE TABLE Tb_ClassMaster (ClassMstRefNo INT, ClassID INT, ClassName TEXT);
INSERT INTO Tb_ClassMaster (ClassMstRefNo, ClassID, ClassName) VALUES
  (1, 1, 'Power IP'),
  (2, 2, 'Power'),
  (3, 3, 'Energy');

CREATE TABLE Tb_ClassDetail (ClassDetailRefNo INT, ClassMstRefNo INT, ClemMstRefNo INT);
INSERT INTO Tb_ClassDetail (ClassDetailRefNo, ClassMstRefNo, ClemMstRefNo) VALUES
  (1, 1, 1),
  (2, 2, 1),
  (3, 3, 1),
  (4, 1, 2),
  (5, 2, 2),
  (6, 3, 2),
  (7, 1, 3),
  (8, 2, 3),
  (9, 3, 3),
  (10, 1, 4),
  (11, 2, 4),
  (12, 3, 4),
  (13, 1, 5),
  (14, 2, 5),
  (15, 3, 5);

CREATE TABLE Tb_MeterTypeMaster (MeterTypeMstRefNo INT, MeterTypeID INT, MeterTypeName TEXT);
INSERT INTO Tb_MeterTypeMaster (MeterTypeMstRefNo, MeterTypeID, MeterTypeName) VALUES
  (1, 1, 'Standard');

CREATE TABLE Tb_VersionTypeMaster (VersionMstRefNo INT, VersionID INT, VersionName TEXT);
INSERT INTO Tb_VersionTypeMaster (VersionMstRefNo, VersionID, VersionName) VALUES
  (1, 1, 'Version 1'),
  (2, 2, 'Version 2'),
  (3, 3, 'Version 3'),
  (4, 4, 'Version 4'),
  (5, 5, 'Version 5');

-- GetClemListSupported joins products and clems; DLMSType is 037's DLMSMeterType: the types 034's E_MeterInformation
-- gives (PROMETER 100 1, APEX 200 2, PROQ 100 4); APEX 100 and APEX 150 have none there and take 2 and 1.
CREATE TABLE Tb_ProductTypeMaster (ProductMstID INT, ProductName TEXT COLLATE NOCASE, ClemMstRefNo INT, DLMSType INT);
INSERT INTO Tb_ProductTypeMaster (ProductMstID, ProductName, ClemMstRefNo, DLMSType) VALUES
  (1, 'PROMETER 100', 1, 1),
  (2, 'APEX 100', 2, 2),
  (3, 'APEX 150', 3, 1),
  (4, 'APEX 200', 4, 2),
  (5, 'PROQ 100', 5, 4);

-- CLEMVariantNo 0 and SubProductSupported 0: what a saved file's header gives back when it is loaded (034's
-- GeneralSettingForm takes variant 0; 040 writes no sub product bits for these clems).
CREATE TABLE Tb_ClemMaster (ClemMstRefNo INT, ClemID INT, ClemName TEXT, VersionMstRefNo INT, CLEMVariantNo INT, FamilyMstRefNo INT, VersionTypeID INT, SubProductSupported INT, MeterVariantSupported TEXT);
INSERT INTO Tb_ClemMaster (ClemMstRefNo, ClemID, ClemName, VersionMstRefNo, CLEMVariantNo, FamilyMstRefNo, VersionTypeID, SubProductSupported, MeterVariantSupported) VALUES
  (1, 1, 'CLEM 1', 1, 0, 1, 1, 0, ',0,1,2,'),
  (2, 1, 'CLEM 2', 2, 0, 1, 1, 0, ',0,1,2,'),
  (3, 1, 'CLEM 3', 3, 0, 1, 1, 0, ',0,1,2,'),
  (4, 1, 'CLEM 4', 4, 0, 1, 1, 0, ',0,1,2,'),
  (5, 1, 'CLEM 5', 5, 0, 1, 1, 0, ',0,1,2,');

-- Meter variants = 037 MeterVariantCode.
CREATE TABLE Tb_VariantMaster (MVariantVal INT, MVariantDesc TEXT);
INSERT INTO Tb_VariantMaster (MVariantVal, MVariantDesc) VALUES
  (0, 'Normal'),
  (1, 'IO'),
  (2, 'NSE');

CREATE TABLE Tb_ClemSubProductMaster (SubProductMstRefNo INT, SubProductID INT, SubProductName TEXT);
INSERT INTO Tb_ClemSubProductMaster (SubProductMstRefNo, SubProductID, SubProductName) VALUES
  (1, 1, 'Sub product 1'),
  (2, 2, 'Feeder');

CREATE TABLE Tb_ClemSubProductDetail (SubProductDetRefNo INT, SubProductMstRefNo INT, ClemMstRefNo INT);
INSERT INTO Tb_ClemSubProductDetail (SubProductDetRefNo, SubProductMstRefNo, ClemMstRefNo) VALUES
  (1, 1, 1),
  (2, 2, 1);

CREATE TABLE Tb_SummationTypeMaster (SumTypeID INT, SumTypeName TEXT, SwitchSumType INT);
INSERT INTO Tb_SummationTypeMaster (SumTypeID, SumTypeName, SwitchSumType) VALUES
  (0, 'No summation', 0),
  (1, 'Summation 1', 0),
  (2, 'Summation 2', 1);

-- Language IDs as 044 MultiLanguageData maps cultures; texts below exist in language 1 only.
CREATE TABLE Tb_SupportedLanguages (LanguageID INT, LanguageName TEXT, LanguageCulture TEXT);
INSERT INTO Tb_SupportedLanguages (LanguageID, LanguageName, LanguageCulture) VALUES
  (1, 'English', 'en-GB'),
  (2, 'Swedish', 'sv-SE'),
  (3, 'German', 'de-DE'),
  (4, 'French', 'fr-FR'),
  (5, 'Spanish', 'es-ES');

-- ======== OBIS codes: DataID rows (SectionID 0) and configuration section rows (DataID 0)
-- DataID 24 (configuration packing with header) is the script table a saved XML names (036 WriteTariffToXMLFile):
-- 018 packs the tariff as its one script's parameter, whose 27 bytes before the length 046 skips when loading.
CREATE TABLE Tb_OBISCodeMaster (OBISCodeID INT, OBISCode TEXT, ClassID INT, AttributeID INT, DATAID INT, SectionID INT, OperationMode INT, Description TEXT);
INSERT INTO Tb_OBISCodeMaster (OBISCodeID, OBISCode, ClassID, AttributeID, DATAID, SectionID, OperationMode, Description) VALUES
  (1, '0.0.96.1.0.255', 1, 2, 1, 0, 1, 'Serial number'),
  (2, '0.0.40.0.0.255', 15, 2, 2, 0, 1, 'Association LN'),
  (3, '0.128.96.1.0.255', 1, 2, 3, 0, 1, 'Clem name'),
  (4, '0.128.96.2.0.255', 1, 2, 4, 0, 1, 'Configuration all passive'),
  (5, '0.128.96.3.0.255', 1, 2, 5, 0, 1, 'Configuration all active'),
  (6, '0.0.42.0.0.255', 1, 2, 6, 0, 1, 'Logical device name'),
  (7, '0.128.96.4.0.255', 1, 2, 7, 0, 1, 'Free licence bit'),
  (8, '0.0.0.1.0.255', 1, 2, 8, 0, 1, 'Billing history count'),
  (9, '0.128.96.5.0.255', 1, 2, 9, 0, 1, 'DLMS protocol version'),
  (10, '1.0.98.1.0.255', 7, 2, 10, 0, 1, 'Billing profile'),
  (11, '1.0.98.1.1.255', 7, 2, 11, 0, 1, 'Billing profile global'),
  (12, '1.0.99.1.0.255', 7, 4, 12, 0, 1, 'Logger 1 SIP interval'),
  (13, '1.0.99.2.0.255', 7, 4, 13, 0, 1, 'Logger 2 SIP interval'),
  (14, '0.128.97.1.0.255', 1, 2, 14, 0, 1, 'FTP IEC 61850 timeout'),
  (15, '0.128.97.1.0.255', 1, 2, 14, 0, 2, 'FTP IEC 61850 timeout'),
  (16, '0.128.97.2.0.255', 1, 2, 15, 0, 1, 'FTP firmware upgrade timeout'),
  (17, '0.128.97.2.0.255', 1, 2, 15, 0, 2, 'FTP firmware upgrade timeout'),
  (18, '0.128.97.3.0.255', 1, 2, 16, 0, 1, 'FTP diagnostics log timeout'),
  (19, '0.128.97.3.0.255', 1, 2, 16, 0, 2, 'FTP diagnostics log timeout'),
  (20, '0.128.97.4.0.255', 1, 2, 17, 0, 1, 'FTP SSH timeout'),
  (21, '0.128.97.4.0.255', 1, 2, 17, 0, 2, 'FTP SSH timeout'),
  (22, '0.128.97.5.0.255', 1, 2, 18, 0, 1, 'FTP IEC 61850 password'),
  (23, '0.128.97.5.0.255', 1, 2, 18, 0, 2, 'FTP IEC 61850 password'),
  (24, '0.128.97.6.0.255', 1, 2, 19, 0, 1, 'FTP firmware upgrade password'),
  (25, '0.128.97.6.0.255', 1, 2, 19, 0, 2, 'FTP firmware upgrade password'),
  (26, '0.128.97.7.0.255', 1, 2, 20, 0, 1, 'FTP diagnostics log password'),
  (27, '0.128.97.7.0.255', 1, 2, 20, 0, 2, 'FTP diagnostics log password'),
  (28, '0.128.97.8.0.255', 1, 2, 21, 0, 1, 'FTP SSH password'),
  (29, '0.128.97.8.0.255', 1, 2, 21, 0, 2, 'FTP SSH password'),
  (30, '0.128.96.6.0.255', 1, 2, 22, 0, 1, 'Meter type'),
  (31, '0.128.96.7.0.255', 1, 2, 23, 0, 1, 'Handshake'),
  (32, '0.0.10.1.132.255', 9, 2, 24, 0, 1, 'Configuration packing with header'),
  (33, '0.128.96.9.0.255', 1, 2, 25, 0, 1, 'Billing order'),
  (34, '0.128.96.10.0.255', 1, 2, 26, 0, 1, 'Billing order (hex)'),
  (35, '0.128.98.1.0.255', 1, 2, 0, 1, 1, 'Read configuration section 1'),
  (36, '0.128.98.1.0.255', 1, 2, 0, 1, 2, 'Write configuration section 1'),
  (37, '0.128.98.2.0.255', 1, 2, 0, 2, 1, 'Read configuration section 2'),
  (38, '0.128.98.2.0.255', 1, 2, 0, 2, 2, 'Write configuration section 2'),
  (39, '0.128.98.3.0.255', 1, 2, 0, 3, 1, 'Read configuration section 3'),
  (40, '0.128.98.3.0.255', 1, 2, 0, 3, 2, 'Write configuration section 3'),
  (41, '0.128.98.4.0.255', 1, 2, 0, 4, 1, 'Read configuration section 4'),
  (42, '0.128.98.4.0.255', 1, 2, 0, 4, 2, 'Write configuration section 4'),
  (43, '0.128.98.5.0.255', 1, 2, 0, 5, 1, 'Read configuration section 5'),
  (44, '0.128.98.5.0.255', 1, 2, 0, 5, 2, 'Write configuration section 5'),
  (45, '0.128.98.6.0.255', 1, 2, 0, 6, 1, 'Read configuration section 6'),
  (46, '0.128.98.6.0.255', 1, 2, 0, 6, 2, 'Write configuration section 6'),
  (47, '0.128.98.7.0.255', 1, 2, 0, 7, 1, 'Read configuration section 7'),
  (48, '0.128.98.7.0.255', 1, 2, 0, 7, 2, 'Write configuration section 7'),
  (49, '0.128.98.8.0.255', 1, 2, 0, 8, 1, 'Read configuration section 8'),
  (50, '0.128.98.8.0.255', 1, 2, 0, 8, 2, 'Write configuration section 8'),
  (51, '0.128.98.9.0.255', 1, 2, 0, 9, 1, 'Read configuration section 9'),
  (52, '0.128.98.9.0.255', 1, 2, 0, 9, 2, 'Write configuration section 9'),
  (53, '0.128.98.10.0.255', 1, 2, 0, 10, 1, 'Read configuration section 10'),
  (54, '0.128.98.10.0.255', 1, 2, 0, 10, 2, 'Write configuration section 10'),
  (55, '0.128.98.11.0.255', 1, 2, 0, 11, 1, 'Read configuration section 11'),
  (56, '0.128.98.11.0.255', 1, 2, 0, 11, 2, 'Write configuration section 11'),
  (57, '0.128.98.13.0.255', 1, 2, 0, 13, 1, 'Read configuration section 13'),
  (58, '0.128.98.13.0.255', 1, 2, 0, 13, 2, 'Write configuration section 13'),
  (59, '0.128.98.14.0.255', 1, 2, 0, 14, 1, 'Read configuration section 14'),
  (60, '0.128.98.14.0.255', 1, 2, 0, 14, 2, 'Write configuration section 14'),
  (61, '0.128.98.17.0.255', 1, 2, 0, 17, 1, 'Read configuration section 17'),
  (62, '0.128.98.17.0.255', 1, 2, 0, 17, 2, 'Write configuration section 17'),
  (63, '0.128.98.18.0.255', 1, 2, 0, 18, 1, 'Read configuration section 18'),
  (64, '0.128.98.18.0.255', 1, 2, 0, 18, 2, 'Write configuration section 18'),
  (65, '0.128.98.30.0.255', 1, 2, 0, 30, 1, 'Read configuration section 30'),
  (66, '0.128.98.30.0.255', 1, 2, 0, 30, 2, 'Write configuration section 30'),
  (67, '0.128.98.33.0.255', 1, 2, 0, 33, 1, 'Read configuration section 33'),
  (68, '0.128.98.33.0.255', 1, 2, 0, 33, 2, 'Write configuration section 33'),
  (69, '0.128.98.36.0.255', 1, 2, 0, 36, 1, 'Read configuration section 36'),
  (70, '0.128.98.36.0.255', 1, 2, 0, 36, 2, 'Write configuration section 36'),
  (71, '0.128.98.34.0.255', 1, 2, 0, 34, 1, 'Read configuration section 34'),
  (72, '0.128.98.40.0.255', 1, 2, 0, 40, 1, 'Read configuration section 40'),
  (73, '0.128.98.40.0.255', 1, 2, 0, 40, 2, 'Write configuration section 40'),
  (74, '0.128.98.126.0.255', 1, 2, 0, 126, 1, 'Read configuration section 126'),
  (75, '0.128.98.126.0.255', 1, 2, 0, 126, 2, 'Write configuration section 126');

-- Reading OBIS codes; SessionID = 018 Session, ProductDLMSType a list of DLMS types.
CREATE TABLE Tb_ObisCodeReading (OBISCodeID INT, OBISCode TEXT, ScalarOBISCode TEXT, ClassID INT, AttributeID INT, SessionID INT, ProductDLMSType TEXT);
INSERT INTO Tb_ObisCodeReading (OBISCodeID, OBISCode, ScalarOBISCode, ClassID, AttributeID, SessionID, ProductDLMSType) VALUES
  (1, '1.0.32.7.0.255', '1.0.32.7.0.255', 3, 2, 1, ',1,'),
  (2, '1.0.31.7.0.255', '1.0.31.7.0.255', 3, 2, 1, ',1,'),
  (3, '0.0.1.0.0.255', '', 8, 2, 1, ',1,'),
  (4, '0.0.98.1.0.255', '1.0.94.91.4.255', 7, 2, 2, ',1,'),
  (5, '1.0.99.1.0.255', '1.0.94.91.5.255', 7, 2, 3, ',1,'),
  (6, '1.0.99.1.0.255', '', 7, 3, 5, ',1,'),
  (7, '1.0.94.91.6.255', '', 7, 2, 6, ',1,'),
  (8, '0.0.99.98.0.255', '', 7, 2, 2, ',1,');

CREATE TABLE Tb_ObisCodeReadingLanguageWiseDetail (OBISCodeID INT, LanguageID INT, ProfileDescription TEXT);
INSERT INTO Tb_ObisCodeReadingLanguageWiseDetail (OBISCodeID, LanguageID, ProfileDescription) VALUES
  (1, 1, 'Voltage L1'),
  (2, 1, 'Current L1'),
  (3, 1, 'Meter date and time'),
  (4, 1, 'Billing profile'),
  (5, 1, 'Load survey profile'),
  (6, 1, 'Load survey capture objects'),
  (7, 1, 'Billing scaler profile'),
  (8, 1, 'Standard event log');

CREATE TABLE Tb_OBISToParamaterMapping (MeterDataOBISCodeID INT, MeterDataOBISCode TEXT, MeterDataParameterName TEXT);
INSERT INTO Tb_OBISToParamaterMapping (MeterDataOBISCodeID, MeterDataOBISCode, MeterDataParameterName) VALUES
  (1, '1.0.32.7.0.255', 'Voltage L1'),
  (2, '1.0.31.7.0.255', 'Current L1'),
  (3, '1.0.1.8.0.255', 'Active energy import');

CREATE TABLE Tb_LanguageWiseReadingParameterMapping (OBISCodeID INT, LanguageID INT, ParameterDescription TEXT, MeterDataParameterNameCategory TEXT);
INSERT INTO Tb_LanguageWiseReadingParameterMapping (OBISCodeID, LanguageID, ParameterDescription, MeterDataParameterNameCategory) VALUES
  (1, 1, 'Voltage L1', 'Instantaneous'),
  (2, 1, 'Current L1', 'Instantaneous'),
  (3, 1, 'Active energy import', 'Energy');

CREATE TABLE Tb_InstantaneousListParameter (ReadingID INT, InstantParameterName TEXT, LanguageID INT);
INSERT INTO Tb_InstantaneousListParameter (ReadingID, InstantParameterName, LanguageID) VALUES
  (1, 'Voltage L1', 1),
  (2, 'Current L1', 1),
  (3, 'Frequency', 1);

CREATE TABLE Tb_ReadingEnergyParameter (ReadingID INT, ReadingEnergyParameterName TEXT, LanguageID INT);
INSERT INTO Tb_ReadingEnergyParameter (ReadingID, ReadingEnergyParameterName, LanguageID) VALUES
  (1, 'Active energy import', 1),
  (2, 'Active energy export', 1);

CREATE TABLE Tb_EventLog (EventLogEventLogID INT, EventLogName TEXT, OBISCodeID INT, MeterDataOBISCode TEXT, LanguageID INT);
INSERT INTO Tb_EventLog (EventLogEventLogID, EventLogName, OBISCodeID, MeterDataOBISCode, LanguageID) VALUES
  (1, 'Standard event log', 8, '0.0.99.98.0.255', 1);

CREATE TABLE Tb_Events (EventCode INT, EventDescription TEXT, EventLogID INT, LanguageID INT);
INSERT INTO Tb_Events (EventCode, EventDescription, EventLogID, LanguageID) VALUES
  (1, 'Power down', 1, 1),
  (2, 'Power up', 1, 1),
  (3, 'Clock adjusted', 1, 1);

CREATE TABLE Tb_CauseOfBilling (BillingCauseCode INT, BillingCauseDescription TEXT, LanguageID INT);
INSERT INTO Tb_CauseOfBilling (BillingCauseCode, BillingCauseDescription, LanguageID) VALUES
  (1, 'Billing date', 1),
  (2, 'Manual reset', 1);

CREATE TABLE Tb_LoadSurveyStatusFlag (FlagCode INT, FlagDescription TEXT, FlagAbbreviation TEXT, LanguageID INT);
INSERT INTO Tb_LoadSurveyStatusFlag (FlagCode, FlagDescription, FlagAbbreviation, LanguageID) VALUES
  (1, 'Power failure', 'PF', 1),
  (2, 'Clock adjusted', 'CA', 1);

CREATE TABLE TB_LoggerParameterDaysReading (ReadingSIP INT, ReadingParameterDays INT, ReadingNoOfDays INT);
INSERT INTO TB_LoggerParameterDaysReading (ReadingSIP, ReadingParameterDays, ReadingNoOfDays) VALUES
  (15, 1, 40),
  (30, 1, 80);

-- ======== Sections: logical sections, struct sections (042 SectionNames), sub-sections and options
CREATE TABLE Tb_LogicalSectionMaster (LogicalSectionMstRefNo INT, LogicalSectionOrderID INT);
INSERT INTO Tb_LogicalSectionMaster (LogicalSectionMstRefNo, LogicalSectionOrderID) VALUES
  (1, 1),
  (2, 2),
  (3, 3),
  (4, 4),
  (5, 5),
  (6, 6),
  (7, 7),
  (8, 8),
  (9, 9),
  (10, 10),
  (11, 11),
  (12, 12),
  (13, 13),
  (14, 14),
  (15, 15),
  (18, 18),
  (23, 23);

CREATE TABLE Tb_LogicalSectionDetail (LogicalSectionDetRefNo INT, LogicalSectionMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, MeterVariantSupported TEXT);
INSERT INTO Tb_LogicalSectionDetail (LogicalSectionDetRefNo, LogicalSectionMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, MeterVariantSupported) VALUES
  (1, 1, 15, 1, ',1,', 1, ',0,1,2,'),
  (2, 2, 15, 1, ',1,', 1, ',0,1,2,'),
  (3, 3, 15, 1, ',1,', 1, ',0,1,2,'),
  (4, 4, 15, 1, ',1,', 1, ',0,1,2,'),
  (5, 5, 15, 1, ',1,', 1, ',0,1,2,'),
  (6, 6, 15, 1, ',1,', 1, ',0,1,2,'),
  (7, 7, 15, 1, ',1,', 1, ',0,1,2,'),
  (8, 8, 15, 1, ',1,', 1, ',0,1,2,'),
  (9, 9, 15, 1, ',1,', 1, ',0,1,2,'),
  (10, 10, 15, 1, ',1,', 1, ',0,1,2,'),
  (11, 11, 15, 1, ',1,', 1, ',0,1,2,'),
  (12, 12, 15, 1, ',1,', 1, ',0,1,2,'),
  (13, 13, 15, 1, ',1,', 1, ',0,1,2,'),
  (14, 14, 15, 1, ',1,', 1, ',0,1,2,'),
  (15, 15, 15, 1, ',1,', 1, ',0,1,2,'),
  (16, 18, 15, 1, ',1,', 1, ',0,1,2,'),
  (17, 23, 15, 1, ',1,', 1, ',0,1,2,');

CREATE TABLE Tb_LogicalSectionLangMaster (LogicalSectionMstRefNo INT, LanguageID INT, LogicalSectionName TEXT);
INSERT INTO Tb_LogicalSectionLangMaster (LogicalSectionMstRefNo, LanguageID, LogicalSectionName) VALUES
  (1, 1, 'Miscellaneous'),
  (2, 1, 'Midnight snapshot'),
  (3, 1, 'Load survey'),
  (4, 1, 'General comms'),
  (5, 1, 'Events'),
  (6, 1, 'Tariff rates and MD'),
  (7, 1, 'Billing'),
  (8, 1, 'Time'),
  (9, 1, 'IO definition'),
  (10, 1, 'Scaling information'),
  (11, 1, 'Display'),
  (12, 1, 'Configuration name'),
  (13, 1, 'Button'),
  (14, 1, 'Data communication'),
  (15, 1, 'Energy channels'),
  (18, 1, 'DST dates'),
  (23, 1, 'Factory configuration');

-- StructSectionMstRefNo is the section number itself.
CREATE TABLE Tb_StructSectionMaster (StructSectionMstRefNo INT, StructSectionNumber INT, LogicalSectionMstRefNo INT);
INSERT INTO Tb_StructSectionMaster (StructSectionMstRefNo, StructSectionNumber, LogicalSectionMstRefNo) VALUES
  (1, 1, 12),
  (2, 2, 15),
  (3, 3, 6),
  (4, 4, 6),
  (5, 5, 7),
  (6, 6, 18),
  (7, 7, 9),
  (8, 8, 13),
  (9, 9, 11),
  (10, 10, 3),
  (11, 11, 10),
  (13, 13, 14),
  (14, 14, 4),
  (17, 17, 1),
  (18, 18, 8),
  (30, 30, 5),
  (33, 33, 2),
  (36, 36, 5),
  (40, 40, 11),
  (126, 126, 23);

CREATE TABLE Tb_StructSectionDetail (StructSectionDetRefNo INT, StructSectionMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, MeterVariantSupported TEXT);
INSERT INTO Tb_StructSectionDetail (StructSectionDetRefNo, StructSectionMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, MeterVariantSupported) VALUES
  (1, 1, 15, 1, ',1,', 1, ',0,1,2,'),
  (2, 2, 15, 1, ',1,', 1, ',0,1,2,'),
  (3, 3, 15, 1, ',1,', 1, ',0,1,2,'),
  (4, 4, 15, 1, ',1,', 1, ',0,1,2,'),
  (5, 5, 15, 1, ',1,', 1, ',0,1,2,'),
  (6, 6, 15, 1, ',1,', 1, ',0,1,2,'),
  (7, 7, 15, 1, ',1,', 1, ',0,1,2,'),
  (8, 8, 15, 1, ',1,', 1, ',0,1,2,'),
  (9, 9, 15, 1, ',1,', 1, ',0,1,2,'),
  (10, 10, 15, 1, ',1,', 1, ',0,1,2,'),
  (11, 11, 15, 1, ',1,', 1, ',0,1,2,'),
  (12, 13, 15, 1, ',1,', 1, ',0,1,2,'),
  (13, 14, 15, 1, ',1,', 1, ',0,1,2,'),
  (14, 17, 15, 1, ',1,', 1, ',0,1,2,'),
  (15, 18, 15, 1, ',1,', 1, ',0,1,2,'),
  (16, 30, 15, 1, ',1,', 1, ',0,1,2,'),
  (17, 33, 15, 1, ',1,', 1, ',0,1,2,'),
  (18, 36, 15, 1, ',1,', 1, ',0,1,2,'),
  (19, 40, 15, 1, ',1,', 1, ',0,1,2,'),
  (20, 126, 15, 1, ',1,', 1, ',0,1,2,');

CREATE TABLE Tb_StructSectionLangMaster (StructSectionMstRefNo INT, LanguageID INT, StructSectionName TEXT);
INSERT INTO Tb_StructSectionLangMaster (StructSectionMstRefNo, LanguageID, StructSectionName) VALUES
  (1, 1, 'Configuration name'),
  (2, 1, 'Energy channels'),
  (3, 1, 'STOD'),
  (4, 1, 'Holiday dates'),
  (5, 1, 'Billing dates'),
  (6, 1, 'DST dates'),
  (7, 1, 'IO definition'),
  (8, 1, 'Button'),
  (9, 1, 'Display'),
  (10, 1, 'Load survey'),
  (11, 1, 'Scaling information'),
  (13, 1, 'Data communication'),
  (14, 1, 'General comms'),
  (17, 1, 'Metrological LED'),
  (18, 1, 'Time adjustment'),
  (30, 1, 'Persistent time'),
  (33, 1, 'Midnight snapshot'),
  (36, 1, 'Event log'),
  (40, 1, 'Display (4 byte)'),
  (126, 1, 'Factory configuration');

-- StructSubSecMstRefNo = section number * 100 + sub-section number.
CREATE TABLE Tb_StructSubSectionMaster (StructSubSecMstRefNo INT, StructSubSectionID INT, StructSubSectionName TEXT, StructSectionMstRefNo INT);
INSERT INTO Tb_StructSubSectionMaster (StructSubSecMstRefNo, StructSubSectionID, StructSubSectionName, StructSectionMstRefNo) VALUES
  (101, 1, 'Configuration name sub-section 1', 1),
  (201, 1, 'Energy channels sub-section 1', 2),
  (202, 2, 'Energy channels sub-section 2', 2),
  (203, 3, 'Energy channels sub-section 3', 2),
  (204, 4, 'Energy channels sub-section 4', 2),
  (205, 5, 'Energy channels sub-section 5', 2),
  (206, 6, 'Energy channels sub-section 6', 2),
  (207, 7, 'Energy channels sub-section 7', 2),
  (301, 1, 'STOD sub-section 1', 3),
  (302, 2, 'STOD sub-section 2', 3),
  (303, 3, 'STOD sub-section 3', 3),
  (304, 4, 'STOD sub-section 4', 3),
  (305, 5, 'STOD sub-section 5', 3),
  (401, 1, 'Holiday dates sub-section 1', 4),
  (501, 1, 'Billing dates sub-section 1', 5),
  (502, 2, 'Billing dates sub-section 2', 5),
  (601, 1, 'DST dates sub-section 1', 6),
  (602, 2, 'DST dates sub-section 2', 6),
  (701, 1, 'IO definition sub-section 1', 7),
  (801, 1, 'Button sub-section 1', 8),
  (901, 1, 'Display sub-section 1', 9),
  (902, 2, 'Display sub-section 2', 9),
  (1001, 1, 'Load survey sub-section 1', 10),
  (1002, 2, 'Load survey sub-section 2', 10),
  (1003, 3, 'Load survey sub-section 3', 10),
  (1004, 4, 'Load survey sub-section 4', 10),
  (1005, 5, 'Load survey sub-section 5', 10),
  (1006, 6, 'Load survey sub-section 6', 10),
  (1007, 7, 'Load survey sub-section 7', 10),
  (1101, 1, 'Scaling information sub-section 1', 11),
  (1102, 2, 'Scaling information sub-section 2', 11),
  (1103, 3, 'Scaling information sub-section 3', 11),
  (1301, 1, 'Data communication sub-section 1', 13),
  (1401, 1, 'General comms sub-section 1', 14),
  (1402, 2, 'General comms sub-section 2', 14),
  (1403, 3, 'General comms sub-section 3', 14),
  (1404, 4, 'General comms sub-section 4', 14),
  (1405, 5, 'General comms sub-section 5', 14),
  (1701, 1, 'Metrological LED sub-section 1', 17),
  (1801, 1, 'Time adjustment sub-section 1', 18),
  (3001, 1, 'Persistent time sub-section 1', 30),
  (3002, 2, 'Persistent time sub-section 2', 30),
  (3301, 1, 'Midnight snapshot sub-section 1', 33),
  (3302, 2, 'Midnight snapshot sub-section 2', 33),
  (3601, 1, 'Event log sub-section 1', 36),
  (3602, 2, 'Event log sub-section 2', 36),
  (4001, 1, 'Display (4 byte) sub-section 1', 40);

-- Energy sub-section 3 (203) is not supported here: 040 writes nothing at all for a supported one, and 049 skips
-- it as unused.
CREATE TABLE Tb_StructSubSectionDetail (StructSubSecDetRefNo INT, StructSubSecMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, MeterVariantSupported TEXT);
INSERT INTO Tb_StructSubSectionDetail (StructSubSecDetRefNo, StructSubSecMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, MeterVariantSupported) VALUES
  (1, 101, 15, 1, ',1,', 1, ',0,1,2,'),
  (2, 201, 15, 1, ',1,', 1, ',0,1,2,'),
  (3, 202, 15, 1, ',1,', 1, ',0,1,2,'),
  (5, 204, 15, 1, ',1,', 1, ',0,1,2,'),
  (6, 205, 15, 1, ',1,', 1, ',0,1,2,'),
  (7, 206, 15, 1, ',1,', 1, ',0,1,2,'),
  (8, 207, 15, 1, ',1,', 1, ',0,1,2,'),
  (9, 301, 15, 1, ',1,', 1, ',0,1,2,'),
  (10, 302, 15, 1, ',1,', 1, ',0,1,2,'),
  (11, 303, 15, 1, ',1,', 1, ',0,1,2,'),
  (12, 304, 15, 1, ',1,', 1, ',0,1,2,'),
  (13, 305, 15, 1, ',1,', 1, ',0,1,2,'),
  (14, 401, 15, 1, ',1,', 1, ',0,1,2,'),
  (15, 501, 15, 1, ',1,', 1, ',0,1,2,'),
  (16, 502, 15, 1, ',1,', 1, ',0,1,2,'),
  (17, 601, 15, 1, ',1,', 1, ',0,1,2,'),
  (18, 602, 15, 1, ',1,', 1, ',0,1,2,'),
  (19, 701, 15, 1, ',1,', 1, ',0,1,2,'),
  (20, 801, 15, 1, ',1,', 1, ',0,1,2,'),
  (21, 901, 15, 1, ',1,', 1, ',0,1,2,'),
  (22, 902, 15, 1, ',1,', 1, ',0,1,2,'),
  (23, 1001, 15, 1, ',1,', 1, ',0,1,2,'),
  (24, 1002, 15, 1, ',1,', 1, ',0,1,2,'),
  (25, 1003, 15, 1, ',1,', 1, ',0,1,2,'),
  (26, 1004, 15, 1, ',1,', 1, ',0,1,2,'),
  (27, 1005, 15, 1, ',1,', 1, ',0,1,2,'),
  (28, 1006, 15, 1, ',1,', 1, ',0,1,2,'),
  (29, 1007, 15, 1, ',1,', 1, ',0,1,2,'),
  (30, 1101, 15, 1, ',1,', 1, ',0,1,2,'),
  (31, 1102, 15, 1, ',1,', 1, ',0,1,2,'),
  (32, 1103, 15, 1, ',1,', 1, ',0,1,2,'),
  (33, 1301, 15, 1, ',1,', 1, ',0,1,2,'),
  (34, 1401, 15, 1, ',1,', 1, ',0,1,2,'),
  (35, 1402, 15, 1, ',1,', 1, ',0,1,2,'),
  (36, 1403, 15, 1, ',1,', 1, ',0,1,2,'),
  (37, 1404, 15, 1, ',1,', 1, ',0,1,2,'),
  (38, 1405, 15, 1, ',1,', 1, ',0,1,2,'),
  (39, 1701, 15, 1, ',1,', 1, ',0,1,2,'),
  (40, 1801, 15, 1, ',1,', 1, ',0,1,2,'),
  (41, 3001, 15, 1, ',1,', 1, ',0,1,2,'),
  (42, 3002, 15, 1, ',1,', 1, ',0,1,2,'),
  (43, 3301, 15, 1, ',1,', 1, ',0,1,2,'),
  (44, 3302, 15, 1, ',1,', 1, ',0,1,2,'),
  (45, 3601, 15, 1, ',1,', 1, ',0,1,2,'),
  (46, 3602, 15, 1, ',1,', 1, ',0,1,2,'),
  (47, 4001, 15, 1, ',1,', 1, ',0,1,2,');

-- Sub-sections of each section with the bytes per entry of the section data: the width of the records 040 writes
-- and 049 reads one by one (energy channels 4, energy instantaneous codes 2, holiday and billing dates 3, billing
-- time 2, STOD season dates 3, season day types and switch times 4, DST dates 4, load survey instantaneous codes 2,
-- persistent times 4, display codes 2 in section 9 and 4 in section 40: time-outs, display list, scroll list,
-- (section 40: six more lists), page separator names, the sub-sections 040 writes and 049 reads);
-- 1 where the sub-section is read as a byte string.
CREATE TABLE Tb_SubSectionDataMaster (SubSectionDataRefNo INT, StructSectionMstRefNo INT, SubSectionNumber INT, SubSectionArraySize INT);
INSERT INTO Tb_SubSectionDataMaster (SubSectionDataRefNo, StructSectionMstRefNo, SubSectionNumber, SubSectionArraySize) VALUES
  (1, 1, 1, 1),
  (2, 2, 1, 4),
  (3, 2, 2, 1),
  (4, 2, 3, 1),
  (5, 2, 4, 1),
  (6, 2, 5, 1),
  (7, 2, 6, 2),
  (8, 2, 7, 1),
  (9, 3, 1, 1),
  (10, 3, 2, 3),
  (11, 3, 3, 4),
  (12, 3, 4, 1),
  (13, 3, 5, 4),
  (14, 4, 1, 3),
  (15, 5, 1, 3),
  (16, 5, 2, 2),
  (17, 6, 1, 4),
  (18, 6, 2, 1),
  (19, 7, 1, 1),
  (20, 8, 1, 1),
  (21, 9, 1, 1),
  (22, 9, 2, 2),
  (23, 10, 1, 1),
  (24, 10, 2, 2),
  (25, 10, 3, 1),
  (26, 10, 4, 1),
  (27, 10, 5, 1),
  (28, 10, 6, 1),
  (29, 10, 7, 1),
  (30, 11, 1, 1),
  (31, 11, 2, 1),
  (32, 11, 3, 1),
  (33, 13, 1, 1),
  (34, 14, 1, 1),
  (35, 14, 2, 1),
  (36, 14, 3, 1),
  (37, 14, 4, 1),
  (38, 14, 5, 1),
  (39, 17, 1, 1),
  (40, 18, 1, 1),
  (41, 30, 1, 1),
  (42, 30, 2, 4),
  (43, 33, 1, 1),
  (44, 33, 2, 1),
  (45, 36, 1, 1),
  (46, 36, 2, 1),
  (47, 40, 1, 1),
  (48, 9, 3, 1),
  (49, 9, 4, 1),
  (50, 40, 2, 4),
  (51, 40, 3, 1),
  (52, 40, 4, 1),
  (53, 40, 5, 1),
  (54, 40, 6, 1),
  (55, 40, 7, 1),
  (56, 40, 8, 1),
  (57, 40, 9, 1),
  (58, 40, 10, 1);

-- Option numbers are the numbers 038's option providers test.
CREATE TABLE Tb_OptionMaster (OptionMstRefNo INT, OptionName TEXT, StructSubSecMstRefNo INT);
INSERT INTO Tb_OptionMaster (OptionMstRefNo, OptionName, StructSubSecMstRefNo) VALUES
  (1, 'LED 1', 1701),
  (2, 'LED 2', 1701),
  (3, 'Flashing Rate', 1701),
  (4, 'Int Tar Name', 101),
  (5, 'Header', 3301),
  (6, 'Snap Time', 3302),
  (7, 'Header SIP', 1001),
  (8, 'Survey Channel', 1001),
  (9, 'SS Pparam', 1001),
  (10, 'Energy Bit Mask In Header', 1001),
  (11, 'Inst Param', 1002),
  (12, 'N Eparam', 1003),
  (13, 'Baud Rate Chn A', 1401),
  (14, 'Baud Rate Chn B', 1401),
  (15, 'Baud Rate Chn C', 1401),
  (16, 'Prot Mode Chn A', 1402),
  (17, 'Prot Mode Chn B', 1402),
  (18, 'Prot Mode Chn C', 1402),
  (19, 'Prot Mode Chn TCP 1', 1402),
  (20, 'Prot Mode Chn TCP 2', 1402),
  (21, 'Sub Section 1 Header', 3601),
  (22, 'Sub Section 2 Header', 3602),
  (23, 'SS 1 Event Mask', 3001),
  (24, 'SS 1 Ptime Type', 3001),
  (25, 'SS 1 Ptime Alarm', 3001),
  (26, 'SS 2 Ptime Occ', 3002),
  (27, 'SS 2 Rtime Occ', 3002),
  (28, 'Day Type Option', 401),
  (29, 'DOW Options', 401),
  (30, 'Apply Option', 401),
  (31, 'Flags', 1301),
  (32, 'Billing Set', 1301),
  (33, 'Time Adjustmnt Option', 1801),
  (34, 'Crystal Ctrl Option', 1801),
  (35, 'Energy Channel', 201),
  (36, 'Active Option', 202),
  (37, 'Apparent Option', 202),
  (38, 'DST Date Option', 601),
  (39, 'DST Base Time Option', 601),
  (40, 'DST Offset Option', 601),
  (41, 'Bill Date', 501),
  (42, 'DOW Option', 501),
  (43, 'DIP Period', 301),
  (44, 'STOD Off Set', 301),
  (45, 'Primary Chn Rate', 301),
  (46, 'Primary Chn MD', 301),
  (47, 'Sec Chn Rate', 301),
  (48, 'Sec Chn MD', 301),
  (50, 'Season Date', 302),
  (51, 'Season Date DOW', 302),
  (52, 'Day Type Option', 303),
  (53, 'Day Type Start Type Index', 304),
  (54, 'SS 5 Time', 305),
  (55, 'SS 5 Rate', 305),
  (56, 'SS 5 MD 5', 305),
  (77, 'Scalling', 1101),
  (78, 'Linear', 1102),
  (79, 'Non Linear', 1102),
  (80, 'Normal Tm Ot Optn', 901),
  (81, 'Auto Scrl Tm Ot Optn', 901),
  (82, 'Display Off Tm Ot Optn', 901),
  (83, 'Start Auto Scroll Optn', 901),
  (84, 'Index First Param Optn', 901),
  (88, 'DSP Period', 301),
  (89, 'Display OBIS Code Optn', 901),
  (90, 'Show Max LS Days', 1001),
  (99, 'Display Import Export Sign Optn', 901),
  (100, 'Inst Param Supported Logger 1', 1002),
  (101, 'Inst Param Supported Logger 2', 1004),
  (102, 'N Eparam Supported Logger 2', 1005),
  (103, 'Indvl Harmonics Supported Logger 1', 1006),
  (104, 'Indvl Harmonics Supported Logger 2', 1007),
  (105, 'Display Rising Demand Time Optn', 4001),
  (106, 'Normal Tm Ot Optn', 4001),
  (107, 'Auto Scrl Tm Ot Optn', 4001),
  (108, 'Display Off Tm Ot Optn', 4001),
  (109, 'Start Auto Scroll Optn', 4001),
  (110, 'Index First Param Optn', 4001),
  (111, 'Display OBIS Code Optn', 4001),
  (112, 'Display Import Export Sign Optn', 4001),
  (116, 'Display Language Optn', 4001),
  (117, 'Display Config Page Password Optn', 4001),
  (118, 'Transformer Compensation', 1103),
  (119, 'Meter Rdng On Battery Chn A', 1401),
  (120, 'Lockout Period', 1301),
  (121, 'Every Year', 601),
  (122, 'Disable DST', 601),
  (123, 'Linear Non Linear Correction', 1102),
  (124, 'Net Active Option', 202),
  (125, 'Display Date Format Optn', 4001),
  (126, 'Net Reactive High Option', 202),
  (127, 'Apparent Energy Bifurcate Export Import', 202),
  (128, 'HW Security', 1401),
  (129, 'SIP Below 5 Min', 1001),
  (130, 'Multiple Alarm Output', 701),
  (131, 'I Max I Basic Resolution', 1101),
  (132, 'Multiple Alarm Multiple Output Metrix', 701),
  (133, 'DST For Logger Event', 602),
  (134, 'Cumulative Energy Supported Logger 2', 1001),
  (137, 'Bill Time', 502),
  (138, 'Energy Registers', 1101),
  (139, 'Cumulative Energy Supported Logger 1', 1001),
  (140, 'All Parameters For Cumulative Logger 2', 1001),
  (141, 'Metering Constant', 1701),
  (142, 'Extended Energy Bit Mask', 1001),
  (143, 'Energy Billing Extended', 204),
  (144, 'Header Extended', 3301),
  (145, 'HW Security For Callib LED', 1401),
  (146, 'Open Voltage Range', 1101),
  (147, 'Time Set At Level 1 Option', 1801),
  (148, 'High Resolution', 1001),
  (150, 'Data Compression', 1001),
  (151, 'DI One', 1101),
  (152, 'SNTP Configuration', 1405),
  (153, 'High Resolution', 701),
  (155, 'Dual SNTP Configuration', 1405),
  (156, 'Data Compression At Backend Only', 1001),
  (157, 'Use Meter Constant In Offline File', 1701),
  (158, 'MDC', 207),
  (159, 'NOIO With Disabled Option', 701),
  (160, 'LV 4 For Apex 150', 1101),
  (175, 'Display Language Optn', 901),
  (176, 'Display Config Page Password Optn', 901),
  (179, 'Header Parameter Days Supported Logger 1', 1001),
  (180, 'Header Parameter Days Supported Logger 2', 1001),
  (181, 'Net Reactive Option', 202),
  (182, 'Header Extended Supported Apex 150', 3301),
  (183, 'Net Reactive Low Option', 202);

-- Option 32 (billing set) is not supported here: without it 040 writes the 255 byte 049 skips before the flags.
CREATE TABLE Tb_OptionDetail (OptionDetRefNo INT, OptionMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, MeterVariantSupported TEXT);
INSERT INTO Tb_OptionDetail (OptionDetRefNo, OptionMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, MeterVariantSupported) VALUES
  (1, 1, 15, 1, ',1,', 1, ',0,1,2,'),
  (2, 2, 15, 1, ',1,', 1, ',0,1,2,'),
  (3, 3, 15, 1, ',1,', 1, ',0,1,2,'),
  (4, 4, 15, 1, ',1,', 1, ',0,1,2,'),
  (5, 5, 15, 1, ',1,', 1, ',0,1,2,'),
  (6, 6, 15, 1, ',1,', 1, ',0,1,2,'),
  (7, 7, 15, 1, ',1,', 1, ',0,1,2,'),
  (8, 8, 15, 1, ',1,', 1, ',0,1,2,'),
  (9, 9, 15, 1, ',1,', 1, ',0,1,2,'),
  (10, 10, 15, 1, ',1,', 1, ',0,1,2,'),
  (11, 11, 15, 1, ',1,', 1, ',0,1,2,'),
  (12, 12, 15, 1, ',1,', 1, ',0,1,2,'),
  (13, 13, 15, 1, ',1,', 1, ',0,1,2,'),
  (14, 14, 15, 1, ',1,', 1, ',0,1,2,'),
  (15, 15, 15, 1, ',1,', 1, ',0,1,2,'),
  (16, 16, 15, 1, ',1,', 1, ',0,1,2,'),
  (17, 17, 15, 1, ',1,', 1, ',0,1,2,'),
  (18, 18, 15, 1, ',1,', 1, ',0,1,2,'),
  (19, 19, 15, 1, ',1,', 1, ',0,1,2,'),
  (20, 20, 15, 1, ',1,', 1, ',0,1,2,'),
  (21, 21, 15, 1, ',1,', 1, ',0,1,2,'),
  (22, 22, 15, 1, ',1,', 1, ',0,1,2,'),
  (23, 23, 15, 1, ',1,', 1, ',0,1,2,'),
  (24, 24, 15, 1, ',1,', 1, ',0,1,2,'),
  (25, 25, 15, 1, ',1,', 1, ',0,1,2,'),
  (26, 26, 15, 1, ',1,', 1, ',0,1,2,'),
  (27, 27, 15, 1, ',1,', 1, ',0,1,2,'),
  (28, 28, 15, 1, ',1,', 1, ',0,1,2,'),
  (29, 29, 15, 1, ',1,', 1, ',0,1,2,'),
  (30, 30, 15, 1, ',1,', 1, ',0,1,2,'),
  (31, 31, 15, 1, ',1,', 1, ',0,1,2,'),
  (33, 33, 15, 1, ',1,', 1, ',0,1,2,'),
  (34, 34, 15, 1, ',1,', 1, ',0,1,2,'),
  (35, 35, 15, 1, ',1,', 1, ',0,1,2,'),
  (36, 36, 15, 1, ',1,', 1, ',0,1,2,'),
  (37, 37, 15, 1, ',1,', 1, ',0,1,2,'),
  (38, 38, 15, 1, ',1,', 1, ',0,1,2,'),
  (39, 39, 15, 1, ',1,', 1, ',0,1,2,'),
  (40, 40, 15, 1, ',1,', 1, ',0,1,2,'),
  (41, 41, 15, 1, ',1,', 1, ',0,1,2,'),
  (42, 42, 15, 1, ',1,', 1, ',0,1,2,'),
  (43, 43, 15, 1, ',1,', 1, ',0,1,2,'),
  (44, 44, 15, 1, ',1,', 1, ',0,1,2,'),
  (45, 45, 15, 1, ',1,', 1, ',0,1,2,'),
  (46, 46, 15, 1, ',1,', 1, ',0,1,2,'),
  (47, 47, 15, 1, ',1,', 1, ',0,1,2,'),
  (48, 48, 15, 1, ',1,', 1, ',0,1,2,'),
  (49, 50, 15, 1, ',1,', 1, ',0,1,2,'),
  (50, 51, 15, 1, ',1,', 1, ',0,1,2,'),
  (51, 52, 15, 1, ',1,', 1, ',0,1,2,'),
  (52, 53, 15, 1, ',1,', 1, ',0,1,2,'),
  (53, 54, 15, 1, ',1,', 1, ',0,1,2,'),
  (54, 55, 15, 1, ',1,', 1, ',0,1,2,'),
  (55, 56, 15, 1, ',1,', 1, ',0,1,2,'),
  (56, 77, 15, 1, ',1,', 1, ',0,1,2,'),
  (57, 78, 15, 1, ',1,', 1, ',0,1,2,'),
  (58, 79, 15, 1, ',1,', 1, ',0,1,2,'),
  (59, 80, 15, 1, ',1,', 1, ',0,1,2,'),
  (60, 81, 15, 1, ',1,', 1, ',0,1,2,'),
  (61, 82, 15, 1, ',1,', 1, ',0,1,2,'),
  (62, 83, 15, 1, ',1,', 1, ',0,1,2,'),
  (63, 84, 15, 1, ',1,', 1, ',0,1,2,'),
  (64, 88, 15, 1, ',1,', 1, ',0,1,2,'),
  (65, 89, 15, 1, ',1,', 1, ',0,1,2,'),
  (66, 90, 15, 1, ',1,', 1, ',0,1,2,'),
  (67, 99, 15, 1, ',1,', 1, ',0,1,2,'),
  (68, 100, 15, 1, ',1,', 1, ',0,1,2,'),
  (69, 101, 15, 1, ',1,', 1, ',0,1,2,'),
  (70, 102, 15, 1, ',1,', 1, ',0,1,2,'),
  (71, 103, 15, 1, ',1,', 1, ',0,1,2,'),
  (72, 104, 15, 1, ',1,', 1, ',0,1,2,'),
  (73, 105, 15, 1, ',1,', 1, ',0,1,2,'),
  (74, 106, 15, 1, ',1,', 1, ',0,1,2,'),
  (75, 107, 15, 1, ',1,', 1, ',0,1,2,'),
  (76, 108, 15, 1, ',1,', 1, ',0,1,2,'),
  (77, 109, 15, 1, ',1,', 1, ',0,1,2,'),
  (78, 110, 15, 1, ',1,', 1, ',0,1,2,'),
  (79, 111, 15, 1, ',1,', 1, ',0,1,2,'),
  (80, 112, 15, 1, ',1,', 1, ',0,1,2,'),
  (81, 116, 15, 1, ',1,', 1, ',0,1,2,'),
  (82, 117, 15, 1, ',1,', 1, ',0,1,2,'),
  (83, 118, 15, 1, ',1,', 1, ',0,1,2,'),
  (84, 119, 15, 1, ',1,', 1, ',0,1,2,'),
  (85, 120, 15, 1, ',1,', 1, ',0,1,2,'),
  (86, 121, 15, 1, ',1,', 1, ',0,1,2,'),
  (87, 122, 15, 1, ',1,', 1, ',0,1,2,'),
  (88, 123, 15, 1, ',1,', 1, ',0,1,2,'),
  (89, 124, 15, 1, ',1,', 1, ',0,1,2,'),
  (90, 125, 15, 1, ',1,', 1, ',0,1,2,'),
  (91, 126, 15, 1, ',1,', 1, ',0,1,2,'),
  (92, 127, 15, 1, ',1,', 1, ',0,1,2,'),
  (93, 128, 15, 1, ',1,', 1, ',0,1,2,'),
  (94, 129, 15, 1, ',1,', 1, ',0,1,2,'),
  (95, 130, 15, 1, ',1,', 1, ',0,1,2,'),
  (96, 131, 15, 1, ',1,', 1, ',0,1,2,'),
  (97, 132, 15, 1, ',1,', 1, ',0,1,2,'),
  (98, 133, 15, 1, ',1,', 1, ',0,1,2,'),
  (99, 134, 15, 1, ',1,', 1, ',0,1,2,'),
  (100, 137, 15, 1, ',1,', 1, ',0,1,2,'),
  (101, 138, 15, 1, ',1,', 1, ',0,1,2,'),
  (102, 139, 15, 1, ',1,', 1, ',0,1,2,'),
  (103, 140, 15, 1, ',1,', 1, ',0,1,2,'),
  (104, 141, 15, 1, ',1,', 1, ',0,1,2,'),
  (105, 142, 15, 1, ',1,', 1, ',0,1,2,'),
  (106, 143, 15, 1, ',1,', 1, ',0,1,2,'),
  (107, 144, 15, 1, ',1,', 1, ',0,1,2,'),
  (108, 145, 15, 1, ',1,', 1, ',0,1,2,'),
  (109, 146, 15, 1, ',1,', 1, ',0,1,2,'),
  (110, 147, 15, 1, ',1,', 1, ',0,1,2,'),
  (111, 148, 15, 1, ',1,', 1, ',0,1,2,'),
  (112, 150, 15, 1, ',1,', 1, ',0,1,2,'),
  (113, 151, 15, 1, ',1,', 1, ',0,1,2,'),
  (114, 152, 15, 1, ',1,', 1, ',0,1,2,'),
  (115, 153, 15, 1, ',1,', 1, ',0,1,2,'),
  (116, 155, 15, 1, ',1,', 1, ',0,1,2,'),
  (117, 156, 15, 1, ',1,', 1, ',0,1,2,'),
  (118, 157, 15, 1, ',1,', 1, ',0,1,2,'),
  (119, 158, 15, 1, ',1,', 1, ',0,1,2,'),
  (120, 159, 15, 1, ',1,', 1, ',0,1,2,'),
  (121, 160, 15, 1, ',1,', 1, ',0,1,2,'),
  (122, 175, 15, 1, ',1,', 1, ',0,1,2,'),
  (123, 176, 15, 1, ',1,', 1, ',0,1,2,'),
  (124, 179, 15, 1, ',1,', 1, ',0,1,2,'),
  (125, 180, 15, 1, ',1,', 1, ',0,1,2,'),
  (126, 181, 15, 1, ',1,', 1, ',0,1,2,'),
  (127, 182, 15, 1, ',1,', 1, ',0,1,2,'),
  (128, 183, 15, 1, ',1,', 1, ',0,1,2,');

-- Plain section list (GetSupportedSectionList).
CREATE TABLE Tb_SectionMaster (SectionMstRefNo INT, SectionID INT, SectionName TEXT, SectionType INT);
INSERT INTO Tb_SectionMaster (SectionMstRefNo, SectionID, SectionName, SectionType) VALUES
  (1, 1, 'Configuration name', 1),
  (2, 2, 'Energy channels', 1),
  (3, 3, 'STOD', 1),
  (4, 4, 'Holiday dates', 1),
  (5, 5, 'Billing dates', 1),
  (6, 6, 'DST dates', 1),
  (7, 7, 'IO definition', 1),
  (8, 8, 'Button', 1),
  (9, 9, 'Display', 1),
  (10, 10, 'Load survey', 1),
  (11, 11, 'Scaling information', 1),
  (13, 13, 'Data communication', 1),
  (14, 14, 'General comms', 1),
  (17, 17, 'Metrological LED', 1),
  (18, 18, 'Time adjustment', 1),
  (30, 30, 'Persistent time', 1),
  (33, 33, 'Midnight snapshot', 1),
  (36, 36, 'Event log', 1);

CREATE TABLE Tb_SectionDetail (SectionDetailRefNo INT, SectionMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_SectionDetail (SectionDetailRefNo, SectionMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1),
  (3, 3, 15, 1, ',1,', 1),
  (4, 4, 15, 1, ',1,', 1),
  (5, 5, 15, 1, ',1,', 1),
  (6, 6, 15, 1, ',1,', 1),
  (7, 7, 15, 1, ',1,', 1),
  (8, 8, 15, 1, ',1,', 1),
  (9, 9, 15, 1, ',1,', 1),
  (10, 10, 15, 1, ',1,', 1),
  (11, 11, 15, 1, ',1,', 1),
  (12, 13, 15, 1, ',1,', 1),
  (13, 14, 15, 1, ',1,', 1),
  (14, 17, 15, 1, ',1,', 1),
  (15, 18, 15, 1, ',1,', 1),
  (16, 30, 15, 1, ',1,', 1),
  (17, 33, 15, 1, ',1,', 1),
  (18, 36, 15, 1, ',1,', 1);

CREATE TABLE Tb_SubSectionMaster (SectionSubMstRefNo INT, SectionMstRefNo INT, SubSectionID INT, SubSectionName TEXT, SubSectionDescription TEXT);
INSERT INTO Tb_SubSectionMaster (SectionSubMstRefNo, SectionMstRefNo, SubSectionID, SubSectionName, SubSectionDescription) VALUES
  (101, 1, 1, 'Configuration name sub-section 1', 'Configuration name sub-section 1'),
  (201, 2, 1, 'Energy channels sub-section 1', 'Energy channels sub-section 1'),
  (202, 2, 2, 'Energy channels sub-section 2', 'Energy channels sub-section 2'),
  (203, 2, 3, 'Energy channels sub-section 3', 'Energy channels sub-section 3'),
  (204, 2, 4, 'Energy channels sub-section 4', 'Energy channels sub-section 4'),
  (205, 2, 5, 'Energy channels sub-section 5', 'Energy channels sub-section 5'),
  (206, 2, 6, 'Energy channels sub-section 6', 'Energy channels sub-section 6'),
  (207, 2, 7, 'Energy channels sub-section 7', 'Energy channels sub-section 7'),
  (301, 3, 1, 'STOD sub-section 1', 'STOD sub-section 1'),
  (302, 3, 2, 'STOD sub-section 2', 'STOD sub-section 2'),
  (303, 3, 3, 'STOD sub-section 3', 'STOD sub-section 3'),
  (304, 3, 4, 'STOD sub-section 4', 'STOD sub-section 4'),
  (305, 3, 5, 'STOD sub-section 5', 'STOD sub-section 5'),
  (401, 4, 1, 'Holiday dates sub-section 1', 'Holiday dates sub-section 1'),
  (501, 5, 1, 'Billing dates sub-section 1', 'Billing dates sub-section 1'),
  (502, 5, 2, 'Billing dates sub-section 2', 'Billing dates sub-section 2'),
  (601, 6, 1, 'DST dates sub-section 1', 'DST dates sub-section 1'),
  (602, 6, 2, 'DST dates sub-section 2', 'DST dates sub-section 2'),
  (701, 7, 1, 'IO definition sub-section 1', 'IO definition sub-section 1'),
  (801, 8, 1, 'Button sub-section 1', 'Button sub-section 1'),
  (901, 9, 1, 'Display sub-section 1', 'Display sub-section 1'),
  (902, 9, 2, 'Display sub-section 2', 'Display sub-section 2'),
  (1001, 10, 1, 'Load survey sub-section 1', 'Load survey sub-section 1'),
  (1002, 10, 2, 'Load survey sub-section 2', 'Load survey sub-section 2'),
  (1003, 10, 3, 'Load survey sub-section 3', 'Load survey sub-section 3'),
  (1004, 10, 4, 'Load survey sub-section 4', 'Load survey sub-section 4'),
  (1005, 10, 5, 'Load survey sub-section 5', 'Load survey sub-section 5'),
  (1006, 10, 6, 'Load survey sub-section 6', 'Load survey sub-section 6'),
  (1007, 10, 7, 'Load survey sub-section 7', 'Load survey sub-section 7'),
  (1101, 11, 1, 'Scaling information sub-section 1', 'Scaling information sub-section 1'),
  (1102, 11, 2, 'Scaling information sub-section 2', 'Scaling information sub-section 2'),
  (1103, 11, 3, 'Scaling information sub-section 3', 'Scaling information sub-section 3'),
  (1301, 13, 1, 'Data communication sub-section 1', 'Data communication sub-section 1'),
  (1401, 14, 1, 'General comms sub-section 1', 'General comms sub-section 1'),
  (1402, 14, 2, 'General comms sub-section 2', 'General comms sub-section 2'),
  (1403, 14, 3, 'General comms sub-section 3', 'General comms sub-section 3'),
  (1404, 14, 4, 'General comms sub-section 4', 'General comms sub-section 4'),
  (1405, 14, 5, 'General comms sub-section 5', 'General comms sub-section 5'),
  (1701, 17, 1, 'Metrological LED sub-section 1', 'Metrological LED sub-section 1'),
  (1801, 18, 1, 'Time adjustment sub-section 1', 'Time adjustment sub-section 1'),
  (3001, 30, 1, 'Persistent time sub-section 1', 'Persistent time sub-section 1'),
  (3002, 30, 2, 'Persistent time sub-section 2', 'Persistent time sub-section 2'),
  (3301, 33, 1, 'Midnight snapshot sub-section 1', 'Midnight snapshot sub-section 1'),
  (3302, 33, 2, 'Midnight snapshot sub-section 2', 'Midnight snapshot sub-section 2'),
  (3601, 36, 1, 'Event log sub-section 1', 'Event log sub-section 1'),
  (3602, 36, 2, 'Event log sub-section 2', 'Event log sub-section 2');

CREATE TABLE Tb_SubSectionDetail (SectionSubDetailRefNo INT, SectionSubMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_SubSectionDetail (SectionSubDetailRefNo, SectionSubMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 101, 15, 1, ',1,', 1),
  (2, 201, 15, 1, ',1,', 1),
  (3, 202, 15, 1, ',1,', 1),
  (4, 203, 15, 1, ',1,', 1),
  (5, 204, 15, 1, ',1,', 1),
  (6, 205, 15, 1, ',1,', 1),
  (7, 206, 15, 1, ',1,', 1),
  (8, 207, 15, 1, ',1,', 1),
  (9, 301, 15, 1, ',1,', 1),
  (10, 302, 15, 1, ',1,', 1),
  (11, 303, 15, 1, ',1,', 1),
  (12, 304, 15, 1, ',1,', 1),
  (13, 305, 15, 1, ',1,', 1),
  (14, 401, 15, 1, ',1,', 1),
  (15, 501, 15, 1, ',1,', 1),
  (16, 502, 15, 1, ',1,', 1),
  (17, 601, 15, 1, ',1,', 1),
  (18, 602, 15, 1, ',1,', 1),
  (19, 701, 15, 1, ',1,', 1),
  (20, 801, 15, 1, ',1,', 1),
  (21, 901, 15, 1, ',1,', 1),
  (22, 902, 15, 1, ',1,', 1),
  (23, 1001, 15, 1, ',1,', 1),
  (24, 1002, 15, 1, ',1,', 1),
  (25, 1003, 15, 1, ',1,', 1),
  (26, 1004, 15, 1, ',1,', 1),
  (27, 1005, 15, 1, ',1,', 1),
  (28, 1006, 15, 1, ',1,', 1),
  (29, 1007, 15, 1, ',1,', 1),
  (30, 1101, 15, 1, ',1,', 1),
  (31, 1102, 15, 1, ',1,', 1),
  (32, 1103, 15, 1, ',1,', 1),
  (33, 1301, 15, 1, ',1,', 1),
  (34, 1401, 15, 1, ',1,', 1),
  (35, 1402, 15, 1, ',1,', 1),
  (36, 1403, 15, 1, ',1,', 1),
  (37, 1404, 15, 1, ',1,', 1),
  (38, 1405, 15, 1, ',1,', 1),
  (39, 1701, 15, 1, ',1,', 1),
  (40, 1801, 15, 1, ',1,', 1),
  (41, 3001, 15, 1, ',1,', 1),
  (42, 3002, 15, 1, ',1,', 1),
  (43, 3301, 15, 1, ',1,', 1),
  (44, 3302, 15, 1, ',1,', 1),
  (45, 3601, 15, 1, ',1,', 1),
  (46, 3602, 15, 1, ',1,', 1);

-- ======== Limits (LimitMstRefNo = the limit numbers 038 and 039 look up)
CREATE TABLE Tb_LimitMaster (LimitMstRefNo INT, LimitName TEXT);
INSERT INTO Tb_LimitMaster (LimitMstRefNo, LimitName) VALUES
  (1, 'Season max day types'),
  (2, 'Rate registers'),
  (3, 'MD registers'),
  (4, 'STOD Primary Rate Chan Limits'),
  (5, 'STOD Primary MD Chan Limits'),
  (8, 'Sel Energy Chan Limits'),
  (9, 'Sel Inst Parameters Limits'),
  (10, 'Sel Energy Limits'),
  (11, 'Sel Energy Snap Limits'),
  (12, 'Event Enable Event Name Limit'),
  (13, 'Holiday day type'),
  (14, 'Holiday number of dates'),
  (15, 'Billing Noof Dates Limit'),
  (16, 'DST Dates Nood Dates Limit'),
  (17, 'P Time Event Limits'),
  (18, 'Sel Energy Billing Limits'),
  (19, 'STOD Season Limits'),
  (20, 'STOD Switching Time Zone Limits'),
  (21, 'Normal Time Out Limit'),
  (22, 'Normal Time Out Interval Limit'),
  (23, 'Auto Scrolling Time Out Limit'),
  (24, 'Auto Scrolling Time Out Interval Limit'),
  (25, 'Display Off Time Out Limit'),
  (26, 'Display Off Time Out Interval Limit'),
  (37, 'No Of Display Page Sep'),
  (38, 'Display Page Separator Name Len Limit'),
  (39, 'Display Limit'),
  (40, 'Time Adjustment Limit Record'),
  (44, 'Lim Rec Occurrence Time'),
  (45, 'Sel Survey Sampling Limit'),
  (46, 'STODDSP Limit'),
  (49, 'Midnight Snapshot Limit'),
  (50, 'Midnight Snapshot Interval Limit'),
  (52, 'Min LS Parameter'),
  (55, 'Modbus ID'),
  (58, 'Lockout Hours Limit'),
  (59, 'Lockout Days Limit'),
  (61, 'Power Quality Section Size'),
  (62, 'Time sync interval'),
  (63, 'UTC offset'),
  (64, 'Decimal Value Limit'),
  (65, 'Bucket Value Limit'),
  (66, 'Rollover Limit'),
  (68, 'MDC Limit Range'),
  (81, 'IO outputs'),
  (82, 'IO inputs'),
  (83, 'IO configurable pins'),
  (84, 'IO pulse weight'),
  (85, 'IO pulse offset'),
  (86, 'Battery mode'),
  (87, 'Physical ID'),
  (88, 'Harmonics voltage'),
  (89, 'Inter harmonics current');

CREATE TABLE Tb_LimitDetail (LimitsDetailRefNo INT, LimitMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, LimitDefault INT, MinLimit INT, MaxLimit INT, LimitValue DOUBLE);
INSERT INTO Tb_LimitDetail (LimitsDetailRefNo, LimitMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, LimitDefault, MinLimit, MaxLimit, LimitValue) VALUES
  (1, 1, 15, 1, ',1,', 1, 1, 1, 4, 4.0),
  (2, 2, 15, 1, ',1,', 1, 8, 0, 8, 8.0),
  (3, 3, 15, 1, ',1,', 1, 8, 0, 8, 8.0),
  (4, 4, 15, 1, ',1,', 1, 8, 1, 8, 8.0),
  (5, 5, 15, 1, ',1,', 1, 8, 1, 8, 8.0),
  (6, 8, 15, 1, ',1,', 1, 16, 1, 32, 16.0),
  (7, 9, 15, 1, ',1,', 1, 8, 1, 16, 8.0),
  (8, 10, 15, 1, ',1,', 1, 16, 1, 32, 16.0),
  (9, 11, 15, 1, ',1,', 1, 8, 1, 16, 8.0),
  (10, 12, 15, 1, ',1,', 1, 32, 1, 64, 32.0),
  (11, 13, 15, 1, ',1,', 1, 4, 1, 4, 4.0),
  (12, 14, 15, 1, ',1,', 1, 20, 1, 20, 20.0),
  (13, 15, 15, 1, ',1,', 1, 6, 1, 12, 6.0),
  (14, 16, 15, 1, ',1,', 1, 10, 1, 20, 10.0),
  (15, 17, 15, 1, ',1,', 1, 8, 1, 16, 8.0),
  (16, 18, 15, 1, ',1,', 1, 16, 1, 32, 16.0),
  (17, 19, 15, 1, ',1,', 1, 4, 1, 8, 4.0),
  (18, 20, 15, 1, ',1,', 1, 8, 1, 16, 8.0),
  (19, 21, 15, 1, ',1,', 1, 60, 1, 255, 60.0),
  (20, 22, 15, 1, ',1,', 1, 5, 1, 60, 5.0),
  (21, 23, 15, 1, ',1,', 1, 10, 1, 255, 10.0),
  (22, 24, 15, 1, ',1,', 1, 5, 1, 60, 5.0),
  (23, 25, 15, 1, ',1,', 1, 30, 1, 255, 30.0),
  (24, 26, 15, 1, ',1,', 1, 5, 1, 60, 5.0),
  (25, 37, 15, 1, ',1,', 1, 4, 0, 8, 4.0),
  (26, 38, 15, 1, ',1,', 1, 8, 1, 16, 8.0),
  (27, 39, 15, 1, ',1,', 1, 30, 1, 60, 30.0),
  (28, 40, 15, 1, ',1,', 1, 30, 0, 60, 30.0),
  (29, 44, 15, 1, ',1,', 1, 10, 0, 3600, 10.0),
  (30, 45, 15, 1, ',1,', 1, 15, 1, 60, 15.0),
  (31, 46, 15, 1, ',1,', 1, 15, 1, 60, 15.0),
  (32, 49, 15, 1, ',1,', 1, 1, 1, 2, 1.0),
  (33, 50, 15, 1, ',1,', 1, 1440, 1, 1440, 1440.0),
  (34, 52, 15, 1, ',1,', 1, 1, 1, 16, 1.0),
  (35, 55, 15, 1, ',1,', 1, 1, 1, 247, 1.0),
  (36, 58, 15, 1, ',1,', 1, 0, 0, 24, 0.0),
  (37, 59, 15, 1, ',1,', 1, 0, 0, 31, 0.0),
  (38, 61, 15, 1, ',1,', 1, 16, 1, 32, 16.0),
  (39, 62, 15, 1, ',1,', 1, 60, 1, 3600, 60.0),
  (40, 63, 15, 1, ',1,', 1, 0, -720, 720, 0.0),
  (41, 64, 15, 1, ',1,', 1, 2, 0, 6, 2.0),
  (42, 65, 15, 1, ',1,', 1, 0, 0, 9, 0.0),
  (43, 66, 15, 1, ',1,', 1, 9, 1, 9, 9.0),
  (44, 68, 15, 1, ',1,', 1, 0, 0, 2, 0.0),
  (45, 81, 15, 1, ',1,', 1, 2, 0, 4, 2.0),
  (46, 82, 15, 1, ',1,', 1, 2, 0, 4, 2.0),
  (47, 83, 15, 1, ',1,', 1, 2, 0, 4, 2.0),
  (48, 84, 15, 1, ',1,', 1, 1, 1, 9999, 1.0),
  (49, 85, 15, 1, ',1,', 1, 0, 0, 9999, 0.0),
  (50, 86, 15, 1, ',1,', 1, 0, 0, 1, 0.0),
  (51, 87, 15, 1, ',1,', 1, 1, 1, 255, 1.0),
  (52, 88, 15, 1, ',1,', 1, 2, 2, 31, 2.0),
  (53, 89, 15, 1, ',1,', 1, 1, 1, 31, 1.0);

-- ======== Energy channels (energy master with its language rows and one detail table per use)
-- SummationType: the summation type IDs the channel exists for.
CREATE TABLE Tb_EnergyMaster (Energymstrefno INT, EnergyCode INT, EnergyClass INT, ParameterCode INT, SummationType TEXT, EnergyUnit TEXT);
INSERT INTO Tb_EnergyMaster (Energymstrefno, EnergyCode, EnergyClass, ParameterCode, SummationType, EnergyUnit) VALUES
  (1, 1, 1, 1, '0,1,2', 'kWh'),
  (2, 2, 1, 2, '0,1,2', 'kWh'),
  (3, 3, 2, 3, '0,1,2', 'kvarh'),
  (4, 4, 2, 4, '0,1,2', 'kvarh'),
  (5, 5, 3, 5, '0,1,2', 'kVAh');

CREATE TABLE Tb_EnergyLangMaster (Energymstrefno INT, LanguageID INT, Energyname TEXT);
INSERT INTO Tb_EnergyLangMaster (Energymstrefno, LanguageID, Energyname) VALUES
  (1, 1, 'Active energy import'),
  (2, 1, 'Active energy export'),
  (3, 1, 'Reactive energy Q1'),
  (4, 1, 'Reactive energy Q4'),
  (5, 1, 'Apparent energy import');

-- DefaultBehaviour bits: 0 enabled, 1-3 selected (by class, 046 SetDefaultBehaviourBits).
CREATE TABLE Tb_EnergyDetail (EnergyDetailRefNo INT, Energymstrefno INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, AnnunCode INT, EnergyIndex INT, DefaultBehaviour INT);
INSERT INTO Tb_EnergyDetail (EnergyDetailRefNo, Energymstrefno, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, AnnunCode, EnergyIndex, DefaultBehaviour) VALUES
  (1, 1, 15, 1, ',1,', 1, 1, 0, 15),
  (2, 2, 15, 1, ',1,', 1, 2, 1, 15),
  (3, 3, 15, 1, ',1,', 1, 3, 2, 15),
  (4, 4, 15, 1, ',1,', 1, 4, 3, 15),
  (5, 5, 15, 1, ',1,', 1, 5, 4, 15);

CREATE TABLE Tb_EnergySnapDetail (EnergySnapDetailRefNo INT, Energymstrefno INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, DefaultBehaviour INT);
INSERT INTO Tb_EnergySnapDetail (EnergySnapDetailRefNo, Energymstrefno, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, DefaultBehaviour) VALUES
  (1, 1, 15, 1, ',1,', 1, 15),
  (2, 2, 15, 1, ',1,', 1, 15),
  (3, 3, 15, 1, ',1,', 1, 15),
  (4, 4, 15, 1, ',1,', 1, 15),
  (5, 5, 15, 1, ',1,', 1, 15);

CREATE TABLE Tb_EnergyBillingDetail (EnergyBillingDetailRefNo INT, Energymstrefno INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, DefaultBehaviour INT);
INSERT INTO Tb_EnergyBillingDetail (EnergyBillingDetailRefNo, Energymstrefno, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, DefaultBehaviour) VALUES
  (1, 1, 15, 1, ',1,', 1, 15),
  (2, 2, 15, 1, ',1,', 1, 15),
  (3, 3, 15, 1, ',1,', 1, 15),
  (4, 4, 15, 1, ',1,', 1, 15),
  (5, 5, 15, 1, ',1,', 1, 15);

CREATE TABLE Tb_SurveyChannelDetail (SurveyChannelDetailRefNo INT, Energymstrefno INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, DefaultBehaviour INT);
INSERT INTO Tb_SurveyChannelDetail (SurveyChannelDetailRefNo, Energymstrefno, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, DefaultBehaviour) VALUES
  (1, 1, 15, 1, ',1,', 1, 15),
  (2, 2, 15, 1, ',1,', 1, 15),
  (3, 3, 15, 1, ',1,', 1, 15),
  (4, 4, 15, 1, ',1,', 1, 15),
  (5, 5, 15, 1, ',1,', 1, 15);

CREATE TABLE Tb_STODGenEnergyDetail (STODGenEnergyDetailRefNo INT, Energymstrefno INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, SubOptionKey INT, DefaultBehaviour INT);
INSERT INTO Tb_STODGenEnergyDetail (STODGenEnergyDetailRefNo, Energymstrefno, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, SubOptionKey, DefaultBehaviour) VALUES
  (1, 1, 15, 1, ',1,', 1, 1, 15),
  (2, 2, 15, 1, ',1,', 1, 1, 15),
  (3, 3, 15, 1, ',1,', 1, 1, 15),
  (4, 4, 15, 1, ',1,', 1, 1, 15),
  (5, 5, 15, 1, ',1,', 1, 1, 15);

CREATE TABLE Tb_STODMDTriggerDetail (MDTriggerRefNo INT, Energymstrefno INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_STODMDTriggerDetail (MDTriggerRefNo, Energymstrefno, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1);

CREATE TABLE Tb_IOEnergyPulseDetail (IOEnergyPulseDetailRefNo INT, Energymstrefno INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, EnergyPulseCode INT);
INSERT INTO Tb_IOEnergyPulseDetail (IOEnergyPulseDetailRefNo, Energymstrefno, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, EnergyPulseCode) VALUES
  (1, 1, 15, 1, ',1,', 1, 1),
  (2, 2, 15, 1, ',1,', 1, 2),
  (3, 3, 15, 1, ',1,', 1, 3),
  (4, 4, 15, 1, ',1,', 1, 4),
  (5, 5, 15, 1, ',1,', 1, 5);

-- SubOptionKey: 1 apparent, 2 active, 3 net active, 4 net reactive (high), 8 net reactive low.
-- QuadTypeCode: the codes 040 encodes and 049 decodes: apparent 5133 or 9261, active 1 or 2, net active 3 or 4,
-- net reactive (high, low) 1 or 2.
CREATE TABLE Tb_QuadrantMaster (QuadrantMstRefNo INT, SubOptionKey INT, QuadTypeCode INT, QuadParamName TEXT, LanguageID INT);
INSERT INTO Tb_QuadrantMaster (QuadrantMstRefNo, SubOptionKey, QuadTypeCode, QuadParamName, LanguageID) VALUES
  (1, 1, 5133, 'Apparent Q1+Q4', 1),
  (2, 1, 9261, 'Apparent Q1+Q2+Q3+Q4', 1),
  (3, 2, 1, 'Active Q1+Q4', 1),
  (4, 2, 2, 'Active Q2+Q3', 1),
  (5, 3, 3, 'Net active', 1),
  (6, 4, 1, 'Net reactive high', 1),
  (7, 8, 1, 'Net reactive low', 1);

CREATE TABLE Tb_QuadrantDetail (QuadrantDetailRefNo INT, QuadrantMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, DefaultBehaviour INT);
INSERT INTO Tb_QuadrantDetail (QuadrantDetailRefNo, QuadrantMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, DefaultBehaviour) VALUES
  (1, 1, 15, 1, ',1,', 1, 15),
  (2, 2, 15, 1, ',1,', 1, 1),
  (3, 3, 15, 1, ',1,', 1, 15),
  (4, 4, 15, 1, ',1,', 1, 1),
  (5, 5, 15, 1, ',1,', 1, 15),
  (6, 6, 15, 1, ',1,', 1, 15),
  (7, 7, 15, 1, ',1,', 1, 15);

CREATE TABLE Tb_EnergyInstParamMaster (EnergyInstParamMstRefNo INT, EnergyInstParamCode INT, EnergyInstParamName TEXT);
INSERT INTO Tb_EnergyInstParamMaster (EnergyInstParamMstRefNo, EnergyInstParamCode, EnergyInstParamName) VALUES
  (1, 1, 'Active power'),
  (2, 2, 'Reactive power'),
  (3, 3, 'Apparent power');

CREATE TABLE Tb_EnergyInstParamDetail (EnergyInstParamDetRefNo INT, EnergyInstParamMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, DefaultBehaviour INT, OrderByID INT);
INSERT INTO Tb_EnergyInstParamDetail (EnergyInstParamDetRefNo, EnergyInstParamMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, DefaultBehaviour, OrderByID) VALUES
  (1, 1, 15, 1, ',1,', 1, 15, 1),
  (2, 2, 15, 1, ',1,', 1, 15, 2),
  (3, 3, 15, 1, ',1,', 1, 15, 3);

CREATE TABLE Tb_EnergyLimitMaster (EnergyLimitMstRefNo INT);
INSERT INTO Tb_EnergyLimitMaster (EnergyLimitMstRefNo) VALUES
  (1),
  (2),
  (3),
  (4),
  (5);

CREATE TABLE Tb_EnergyLimitDetail (EnergyLimitDetRefNo INT, EnergyLimitMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, EnergyLimitDefault INT, EnergyMinLimit INT, EnergyMaxLimit INT);
INSERT INTO Tb_EnergyLimitDetail (EnergyLimitDetRefNo, EnergyLimitMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, EnergyLimitDefault, EnergyMinLimit, EnergyMaxLimit) VALUES
  (1, 1, 15, 1, ',1,', 1, 10, 0, 100),
  (3, 2, 15, 1, ',1,', 1, 10, 0, 100),
  (4, 3, 15, 1, ',1,', 1, 10, 0, 100),
  (5, 4, 15, 1, ',1,', 1, 2, 0, 10),
  (2, 5, 15, 1, ',1,', 1, 5, 0, 50);

-- Energy limit 5 is the zero voltage limit 038 looks for; the energy screen (034) reads five limits by position.
CREATE TABLE Tb_EnergyLimitLangMaster (EnergyLimitMstRefNo INT, LanguageID INT, EnergyLimitName TEXT);
INSERT INTO Tb_EnergyLimitLangMaster (EnergyLimitMstRefNo, LanguageID, EnergyLimitName) VALUES
  (1, 1, 'Starting current'),
  (2, 1, 'Reactive energy low voltage'),
  (3, 1, 'Low voltage'),
  (4, 1, 'Hysteresis'),
  (5, 1, 'Zero voltage');

-- ======== Metrological LED
CREATE TABLE Tb_MetrologicalMaster (MetLEDMstRefNo INT, MetLEDParamCode INT, SubOptionKey INT, IsSecondaryConstant INT);
INSERT INTO Tb_MetrologicalMaster (MetLEDMstRefNo, MetLEDParamCode, SubOptionKey, IsSecondaryConstant) VALUES
  (1, 1, 1, 0),
  (2, 2, 1, 0),
  (3, 1, 2, 0),
  (4, 2, 2, 0),
  (5, 1, 3, 0),
  (6, 2, 3, 1),
  (7, 0, 4, 0),
  (8, 1, 4, 0);

CREATE TABLE Tb_MetrologicalDetail (MetLEDDetailRefNo INT, MetLEDMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_MetrologicalDetail (MetLEDDetailRefNo, MetLEDMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1),
  (3, 3, 15, 1, ',1,', 1),
  (4, 4, 15, 1, ',1,', 1),
  (5, 5, 15, 1, ',1,', 1),
  (6, 6, 15, 1, ',1,', 1),
  (7, 7, 15, 1, ',1,', 1),
  (8, 8, 15, 1, ',1,', 1);

CREATE TABLE Tb_MetrologicalLangMaster (MetLEDMstRefNo INT, LanguageID INT, MetLEDParamName TEXT);
INSERT INTO Tb_MetrologicalLangMaster (MetLEDMstRefNo, LanguageID, MetLEDParamName) VALUES
  (1, 1, 'Active energy'),
  (2, 1, 'Reactive energy'),
  (3, 1, 'Active energy'),
  (4, 1, 'Reactive energy'),
  (5, 1, 'Normal'),
  (6, 1, '1000'),
  (7, 1, 'Primary constant'),
  (8, 1, 'Secondary constant');

-- ======== Power quality event logger
CREATE TABLE Tb_ChannelBitMask (ChannelBitMaskMstRefNo INT, ChannelName TEXT, ParameterCode INT, LanguageID INT);
INSERT INTO Tb_ChannelBitMask (ChannelBitMaskMstRefNo, ChannelName, ParameterCode, LanguageID) VALUES
  (1, 'Voltage L1', 1, 1),
  (2, 'Current L1', 2, 1);

CREATE TABLE Tb_ChannelBitMaskDetail (ChannelBitMaskDetRefNo INT, ChannelBitMaskMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_ChannelBitMaskDetail (ChannelBitMaskDetRefNo, ChannelBitMaskMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1);

CREATE TABLE Tb_ChanelCycle (ChanelCount INT, CycleDefaultValue INT, MinCycleValue INT, MaxCycleValue INT, IsCycleSelected INT);
INSERT INTO Tb_ChanelCycle (ChanelCount, CycleDefaultValue, MinCycleValue, MaxCycleValue, IsCycleSelected) VALUES
  (2, 10, 1, 50, 0);

CREATE TABLE Tb_EventBitMask (EventBitMaskMstRefNo INT, EventName TEXT, ParameterCode INT, AlarmCodeDigitalIO INT);
INSERT INTO Tb_EventBitMask (EventBitMaskMstRefNo, EventName, ParameterCode, AlarmCodeDigitalIO) VALUES
  (1, 'Voltage sag', 1, 1),
  (2, 'Voltage swell', 2, 2);

CREATE TABLE Tb_EventBitMaskLangMaster (EventBitMaskMstRefNo INT, LanguageID INT);
INSERT INTO Tb_EventBitMaskLangMaster (EventBitMaskMstRefNo, LanguageID) VALUES
  (1, 1),
  (2, 1);

CREATE TABLE Tb_EventBitMaskDetail (EventBitMaskDetRefNo INT, EventBitMaskMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, LimitType TEXT, DefaultValue DOUBLE, MinValue DOUBLE, MaxValue DOUBLE, IncrementAllowed DOUBLE, UnitValue TEXT);
INSERT INTO Tb_EventBitMaskDetail (EventBitMaskDetRefNo, EventBitMaskMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, LimitType, DefaultValue, MinValue, MaxValue, IncrementAllowed, UnitValue) VALUES
  (1, 1, 15, 1, ',1,', 1, 'Threshold', 90.0, 50.0, 99.0, 1.0, '%'),
  (2, 2, 15, 1, ',1,', 1, 'Threshold', 110.0, 101.0, 150.0, 1.0, '%');

-- ======== Power quality EN 50160 and IEEE 519
CREATE TABLE Tb_EN50160ReportCodeMaster (ReportMstRefNo INT, VoltageType TEXT);
INSERT INTO Tb_EN50160ReportCodeMaster (ReportMstRefNo, VoltageType) VALUES
  (1, 'Low voltage'),
  (2, 'Medium voltage');

CREATE TABLE Tb_EN50160ReportCodeDetail (ReportCodeRefNo INT, ReportMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_EN50160ReportCodeDetail (ReportCodeRefNo, ReportMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1);

CREATE TABLE Tb_EN50160HarmonicVoltage (ReportHarmonicNo INT, LVAmplitude DOUBLE, MVAmplitude DOUBLE, HVAmplitude DOUBLE, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_EN50160HarmonicVoltage (ReportHarmonicNo, LVAmplitude, MVAmplitude, HVAmplitude, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (2, 2.0, 2.0, 1.5, 15, 1, ',1,', 1),
  (3, 5.0, 5.0, 3.0, 15, 1, ',1,', 1);

CREATE TABLE Tb_EN50160SupplyCharacteristic (SupplyID INT, AmplitudeType TEXT, Feature TEXT, LimitFirst DOUBLE, LimitSecond DOUBLE, MeasuringPeriod INT, Acceptance DOUBLE, MonitoringPeriod TEXT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_EN50160SupplyCharacteristic (SupplyID, AmplitudeType, Feature, LimitFirst, LimitSecond, MeasuringPeriod, Acceptance, MonitoringPeriod, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 'EN50160LV', 'Power frequency', 1.0, 2.0, 10, 99.5, '1 year', 15, 1, ',1,', 1),
  (2, 'EN50160MV', 'Power frequency', 1.0, 2.0, 10, 99.5, '1 year', 15, 1, ',1,', 1),
  (3, 'EN50160HV', 'Power frequency', 1.0, NULL, 10, 99.5, '1 week', 15, 1, ',1,', 1);

CREATE TABLE Tb_EN50160WeekDay (WeekDayCode INT, WeekDay TEXT, LanguageID INT);
INSERT INTO Tb_EN50160WeekDay (WeekDayCode, WeekDay, LanguageID) VALUES
  (0, 'Sunday', 1),
  (1, 'Monday', 1),
  (2, 'Tuesday', 1),
  (3, 'Wednesday', 1),
  (4, 'Thursday', 1),
  (5, 'Friday', 1),
  (6, 'Saturday', 1);

-- ======== Load survey
CREATE TABLE Tb_InstParamMaster (InstParamMstRefNo INT, InstParamCode INT, InstParamName TEXT);
INSERT INTO Tb_InstParamMaster (InstParamMstRefNo, InstParamCode, InstParamName) VALUES
  (1, 1, 'Voltage L1'),
  (2, 2, 'Current L1'),
  (3, 3, 'Frequency');

CREATE TABLE Tb_InstParamDetail (InstParamDetailRefNo INT, InstParamMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, DefaultBehaviour INT, OrderByID INT);
INSERT INTO Tb_InstParamDetail (InstParamDetailRefNo, InstParamMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, DefaultBehaviour, OrderByID) VALUES
  (1, 1, 15, 1, ',1,', 1, 15, 1),
  (2, 2, 15, 1, ',1,', 1, 15, 2),
  (3, 3, 15, 1, ',1,', 1, 15, 3);

CREATE TABLE Tb_PhasetypeMaster (InstPhaseTypeMstRefNo INT, InstPhaseType TEXT);
INSERT INTO Tb_PhasetypeMaster (InstPhaseTypeMstRefNo, InstPhaseType) VALUES
  (1, 'L1'),
  (2, 'L2'),
  (3, 'L3');

CREATE TABLE Tb_InstantTypeMaster (InstantTypeMstRefNo INT, InstInstantType TEXT, InstInstantTypeValue INT);
INSERT INTO Tb_InstantTypeMaster (InstantTypeMstRefNo, InstInstantType, InstInstantTypeValue) VALUES
  (0, 'Average', 0),
  (1, 'Minimum', 1),
  (2, 'Maximum', 2);

CREATE TABLE Tb_InstParamMasterGlobal (InstParamMstRefNo INT, InstParamCode INT, InstPhaseTypeMstRefNo INT);
INSERT INTO Tb_InstParamMasterGlobal (InstParamMstRefNo, InstParamCode, InstPhaseTypeMstRefNo) VALUES
  (1, 1, 1),
  (2, 2, 1);

-- SubSectionNumber: bit mask of the load survey sub-sections; InstantTypeSupported: bit mask of InstantTypeMstRefNo.
CREATE TABLE Tb_InstParamDetailGlobal (InstParamDetailRefNo INT, InstParamMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, DefaultBehaviour INT, OrderByID INT, SubSectionNumber INT, InstantTypeSupported INT);
INSERT INTO Tb_InstParamDetailGlobal (InstParamDetailRefNo, InstParamMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, DefaultBehaviour, OrderByID, SubSectionNumber, InstantTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1, 15, 1, 4, 1),
  (2, 2, 15, 1, ',1,', 1, 15, 2, 4, 1);

CREATE TABLE Tb_InstParamLangMasterGlobal (InstParamMstRefNo INT, LanguageID INT, InstParamName TEXT);
INSERT INTO Tb_InstParamLangMasterGlobal (InstParamMstRefNo, LanguageID, InstParamName) VALUES
  (1, 1, 'Voltage'),
  (2, 1, 'Current');

CREATE TABLE Tb_InstHarmonicParamMasterGlobal (InstParamMstRefNo INT, InstParamCode INT, InstPhaseTypeMstRefNo INT);
INSERT INTO Tb_InstHarmonicParamMasterGlobal (InstParamMstRefNo, InstParamCode, InstPhaseTypeMstRefNo) VALUES
  (11, 11, 1);

CREATE TABLE Tb_InstHarmonicParamDetailGlobal (InstParamDetailRefNo INT, InstParamMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, DefaultBehaviour INT, OrderByID INT, SubSectionNumber INT, InstantTypeSupported INT, HarmonicNo INT, HarmonicType INT);
INSERT INTO Tb_InstHarmonicParamDetailGlobal (InstParamDetailRefNo, InstParamMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, DefaultBehaviour, OrderByID, SubSectionNumber, InstantTypeSupported, HarmonicNo, HarmonicType) VALUES
  (1, 11, 15, 1, ',1,', 1, 15, 11, 64, 1, 2, 1);

CREATE TABLE Tb_InstHarmonicParamLangMasterGlobal (InstParamMstRefNo INT, LanguageID INT, InstParamName TEXT);
INSERT INTO Tb_InstHarmonicParamLangMasterGlobal (InstParamMstRefNo, LanguageID, InstParamName) VALUES
  (11, 1, 'Voltage Harmonics');

-- Survey integration periods in minutes.
CREATE TABLE Tb_SIPMaster (SIPMstRefNo INT, SIPValue INT);
INSERT INTO Tb_SIPMaster (SIPMstRefNo, SIPValue) VALUES
  (1, 5),
  (2, 15),
  (3, 30),
  (4, 60);

CREATE TABLE Tb_SIPDetail (SIPDetailRefNo INT, SIPMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_SIPDetail (SIPDetailRefNo, SIPMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1),
  (3, 3, 15, 1, ',1,', 1),
  (4, 4, 15, 1, ',1,', 1);

CREATE TABLE Tb_LSSIPValidation (SIP INT, EnergyCodeToDisable INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_LSSIPValidation (SIP, EnergyCodeToDisable, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (5, 5, 15, 1, ',1,', 1);

CREATE TABLE Tb_DataCompressionMaster (CompressionMethodMstRefNo INT, CompressionMethodIndex INT, CompressionMethodName TEXT);
INSERT INTO Tb_DataCompressionMaster (CompressionMethodMstRefNo, CompressionMethodIndex, CompressionMethodName) VALUES
  (1, 0, 'None'),
  (2, 1, 'Delta');

CREATE TABLE Tb_DataCompressionDetail (CompressionMethodDetRefNo INT, CompressionMethodMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_DataCompressionDetail (CompressionMethodDetRefNo, CompressionMethodMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1);

-- Energy codes the cumulative logger leaves out.
CREATE TABLE Tb_LSExcludeCumulativeEnergy (EnergyCodeToDisable TEXT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_LSExcludeCumulativeEnergy (EnergyCodeToDisable, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  ('5', 15, 1, ',1,', 1);

CREATE TABLE Tb_LoggerParameterDays (SIPLogger INT, MinParameter INT, MaxParameter INT, ParameterDays INT, VersionTypeSupported TEXT);
INSERT INTO Tb_LoggerParameterDays (SIPLogger, MinParameter, MaxParameter, ParameterDays, VersionTypeSupported) VALUES
  (15, 1, 8, 40, ',1,'),
  (30, 1, 8, 80, ',1,');

-- ======== General comms
CREATE TABLE Tb_BaudRateMaster (BdRtMstRefNo INT, BaudRateCode INT, BaudRate TEXT);
INSERT INTO Tb_BaudRateMaster (BdRtMstRefNo, BaudRateCode, BaudRate) VALUES
  (1, 1, '9600'),
  (2, 2, '19200'),
  (3, 3, '38400');

-- One row per channel: SubOptionKey is the channel (037 Cfg_SubOptionID: A 1, B 2, C 3); the row whose
-- DefaultBehaviour equals its channel's key is that channel's default (038 OptGCommsProvider).
CREATE TABLE Tb_BaudRateDetail (BdRtDetRefNo INT, BdRtMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, DefaultBehaviour INT, ChannelTypeSupported INT, SubOptionKey INT);
INSERT INTO Tb_BaudRateDetail (BdRtDetRefNo, BdRtMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, DefaultBehaviour, ChannelTypeSupported, SubOptionKey) VALUES
  (1, 1, 15, 1, ',1,', 1, 1, 7, 1),
  (2, 2, 15, 1, ',1,', 1, 0, 7, 1),
  (3, 3, 15, 1, ',1,', 1, 0, 7, 1),
  (4, 1, 15, 1, ',1,', 1, 2, 7, 2),
  (5, 2, 15, 1, ',1,', 1, 0, 7, 2),
  (6, 3, 15, 1, ',1,', 1, 0, 7, 2),
  (7, 1, 15, 1, ',1,', 1, 3, 7, 3),
  (8, 2, 15, 1, ',1,', 1, 0, 7, 3),
  (9, 3, 15, 1, ',1,', 1, 0, 7, 3);

CREATE TABLE Tb_BaudRateMasterProQ (BdRtMstRefNo INT, BaudRateCode INT, BaudRate TEXT);
INSERT INTO Tb_BaudRateMasterProQ (BdRtMstRefNo, BaudRateCode, BaudRate) VALUES
  (1, 1, '9600'),
  (2, 2, '19200'),
  (3, 3, '38400');

-- As Tb_BaudRateDetail: one row per channel A, B, C (034's comms page fills all three lists).
CREATE TABLE Tb_BaudRateDetailProQ (BdRtDetRefNo INT, BdRtMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, DefaultBehaviour INT, ChannelTypeSupported INT, SubOptionKey INT);
INSERT INTO Tb_BaudRateDetailProQ (BdRtDetRefNo, BdRtMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, DefaultBehaviour, ChannelTypeSupported, SubOptionKey) VALUES
  (1, 1, 15, 1, ',1,', 1, 1, 7, 1),
  (2, 2, 15, 1, ',1,', 1, 0, 7, 1),
  (3, 3, 15, 1, ',1,', 1, 0, 7, 1),
  (4, 1, 15, 1, ',1,', 1, 2, 7, 2),
  (5, 2, 15, 1, ',1,', 1, 0, 7, 2),
  (6, 3, 15, 1, ',1,', 1, 0, 7, 2),
  (7, 1, 15, 1, ',1,', 1, 3, 7, 3),
  (8, 2, 15, 1, ',1,', 1, 0, 7, 3),
  (9, 3, 15, 1, ',1,', 1, 0, 7, 3);

-- Protocol codes = 037 CommsModeCode.
CREATE TABLE Tb_ProtocolMaster (ProtMstRefNo INT, ProtocolCode INT);
INSERT INTO Tb_ProtocolMaster (ProtMstRefNo, ProtocolCode) VALUES
  (1, 0),
  (2, 1),
  (3, 3),
  (4, 4);

-- One row per channel: SubOptionKey is the channel (037 Cfg_SubOptionID: A 1, B 2, C 3, TCP1 4, TCP2 5, TCP 6,
-- whose default 038 sets for the DLMS meter types 1 to 4); the row
-- whose DefaultBehaviour equals its channel's key is that channel's default (038 OptGCommsProvider).
CREATE TABLE Tb_ProtocolDetail (ProtDetRefNo INT, ProtMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, DefaultBehaviour INT, ChannelTypeSupported INT, SubOptionKey INT, SubOptionOrder INT);
INSERT INTO Tb_ProtocolDetail (ProtDetRefNo, ProtMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, DefaultBehaviour, ChannelTypeSupported, SubOptionKey, SubOptionOrder) VALUES
  (1, 1, 15, 1, ',1,', 1, 0, 31, 1, 1),
  (2, 2, 15, 1, ',1,', 1, 1, 31, 1, 2),
  (3, 3, 15, 1, ',1,', 1, 0, 31, 1, 3),
  (4, 4, 15, 1, ',1,', 1, 0, 31, 1, 4),
  (5, 1, 15, 1, ',1,', 1, 0, 31, 2, 1),
  (6, 2, 15, 1, ',1,', 1, 2, 31, 2, 2),
  (7, 3, 15, 1, ',1,', 1, 0, 31, 2, 3),
  (8, 4, 15, 1, ',1,', 1, 0, 31, 2, 4),
  (9, 1, 15, 1, ',1,', 1, 0, 31, 3, 1),
  (10, 2, 15, 1, ',1,', 1, 3, 31, 3, 2),
  (11, 3, 15, 1, ',1,', 1, 0, 31, 3, 3),
  (12, 4, 15, 1, ',1,', 1, 0, 31, 3, 4),
  (13, 1, 15, 1, ',1,', 1, 0, 31, 4, 1),
  (14, 2, 15, 1, ',1,', 1, 4, 31, 4, 2),
  (15, 3, 15, 1, ',1,', 1, 0, 31, 4, 3),
  (16, 4, 15, 1, ',1,', 1, 0, 31, 4, 4),
  (17, 1, 15, 1, ',1,', 1, 0, 31, 5, 1),
  (18, 2, 15, 1, ',1,', 1, 5, 31, 5, 2),
  (19, 3, 15, 1, ',1,', 1, 0, 31, 5, 3),
  (20, 4, 15, 1, ',1,', 1, 0, 31, 5, 4),
  (21, 1, 15, 1, ',1,', 1, 0, 31, 6, 1),
  (22, 2, 15, 1, ',1,', 1, 6, 31, 6, 2),
  (23, 3, 15, 1, ',1,', 1, 0, 31, 6, 3),
  (24, 4, 15, 1, ',1,', 1, 0, 31, 6, 4);

CREATE TABLE Tb_ProtocolLangMaster (ProtMstRefNo INT, LanguageID INT, ProtocolName TEXT);
INSERT INTO Tb_ProtocolLangMaster (ProtMstRefNo, LanguageID, ProtocolName) VALUES
  (1, 1, 'Disabled'),
  (2, 1, 'DLMS'),
  (3, 1, 'Modbus slave'),
  (4, 1, 'Modbus master');

-- TCPMappingCode: the protocol codes of TCP channels 1 and 2 joined by a comma (049 ConvertGComms, 041
-- SetTCPChnlValuefromMapping); DLMS gives the TCP1 and TCP2 defaults above (both DLMS).
CREATE TABLE Tb_ProtocolTCPMappingMaster (ProtMstRefNo INT, TCPMappingCode TEXT);
INSERT INTO Tb_ProtocolTCPMappingMaster (ProtMstRefNo, TCPMappingCode) VALUES
  (2, '1,1'),
  (3, '3,3');

CREATE TABLE Tb_HWSecurityLevelMaster (HWAccessLevelMstRefNo INT, HWAccessLevelBit INT, HWAccessLevelTitle TEXT);
INSERT INTO Tb_HWSecurityLevelMaster (HWAccessLevelMstRefNo, HWAccessLevelBit, HWAccessLevelTitle) VALUES
  (1, 0, 'Default, no security'),
  (2, 1, 'Level 1');

CREATE TABLE Tb_HWSecurityLevelDetail (HWAccessLevelDetRefNo INT, HWAccessLevelMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_HWSecurityLevelDetail (HWAccessLevelDetRefNo, HWAccessLevelMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1);

-- ======== Event log, persistent time, event enable
CREATE TABLE Tb_EventAlarmMaster (EvtAlarmMstRefNo INT, Category TEXT, GroupDescription TEXT, IsBISEvent BIT, DisplayOrder INT);
INSERT INTO Tb_EventAlarmMaster (EvtAlarmMstRefNo, Category, GroupDescription, IsBISEvent, DisplayOrder) VALUES
  (1, 'Voltage', 'Voltage events', 0, 1),
  (2, 'Power', 'Power events', 0, 2);

CREATE TABLE Tb_EventAlarmDetail (EvtAlarmDetRefNo INT, EvtAlarmMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, EventCodeBit INT, AlarmCodeBit INT, AlarmOffset INT, IsLimitApplicable BIT, IsDelayApplicable INT, IsDigitalOPApplicable BIT, IsEventLoggingApplicable INT, IsLED1Applicable INT, IsLED2Applicable INT);
INSERT INTO Tb_EventAlarmDetail (EvtAlarmDetRefNo, EvtAlarmMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, EventCodeBit, AlarmCodeBit, AlarmOffset, IsLimitApplicable, IsDelayApplicable, IsDigitalOPApplicable, IsEventLoggingApplicable, IsLED1Applicable, IsLED2Applicable) VALUES
  (1, 1, 15, 1, ',1,', 1, 0, 0, 0, 1, 1, 1, 1, 1, 0),
  (2, 2, 15, 1, ',1,', 1, 1, 1, 0, 0, 1, 1, 1, 1, 0);

CREATE TABLE Tb_EventAlarmLangMaster (EvtAlarmMstRefNo INT, LanguageID INT, EventAlarmName TEXT);
INSERT INTO Tb_EventAlarmLangMaster (EvtAlarmMstRefNo, LanguageID, EventAlarmName) VALUES
  (1, 1, 'Under voltage'),
  (2, 1, 'Power failure');

-- Limits of the event alarms; an alarm without a row here has none (left join).
CREATE TABLE Tb_EventAlarmLimitMaster (EvtAlarmLmtRefNo INT, EvtAlarmDetRefNo INT, LimitType TEXT, DefaultValue DOUBLE, MinValue DOUBLE, MaxValue DOUBLE, ResolutionAllowed DOUBLE, UnitValue TEXT, OffsetSection INT);
INSERT INTO Tb_EventAlarmLimitMaster (EvtAlarmLmtRefNo, EvtAlarmDetRefNo, LimitType, DefaultValue, MinValue, MaxValue, ResolutionAllowed, UnitValue, OffsetSection) VALUES
  (1, 1, 'Threshold', 80.0, 50.0, 99.0, 1.0, '%', 0),
  (2, 1, 'Delay', 60.0, 0.0, 3600.0, 1.0, 's', 1);

CREATE TABLE Tb_EventEnableMaster (EvtMstRefNo INT, EventName TEXT, EventCodeBit INT);
INSERT INTO Tb_EventEnableMaster (EvtMstRefNo, EventName, EventCodeBit) VALUES
  (1, 'Power failure', 0),
  (2, 'Cover open', 1),
  (3, 'Magnetic influence', 2);

CREATE TABLE Tb_EventEnableDetail (EvtDetRefNo INT, EvtMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, DefaultBehaviour INT);
INSERT INTO Tb_EventEnableDetail (EvtDetRefNo, EvtMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, DefaultBehaviour) VALUES
  (1, 1, 15, 1, ',1,', 1, 15),
  (2, 2, 15, 1, ',1,', 1, 15),
  (3, 3, 15, 1, ',1,', 1, 15);

CREATE TABLE Tb_PtimeDetail (PtimeDetRefNo INT, EvtMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, DefaultBehaviour INT);
INSERT INTO Tb_PtimeDetail (PtimeDetRefNo, EvtMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, DefaultBehaviour) VALUES
  (1, 1, 15, 1, ',1,', 1, 15),
  (2, 2, 15, 1, ',1,', 1, 15);

CREATE TABLE Tb_PTimeTypeMaster (PTimeTypeMstRefNo INT, BitCode INT, PtimeTypeValue TEXT);
INSERT INTO Tb_PTimeTypeMaster (PTimeTypeMstRefNo, BitCode, PtimeTypeValue) VALUES
  (1, 0, 'Occurrence time'),
  (2, 1, 'Restoration time');

CREATE TABLE Tb_PTimeTypeDetail (PTimeTypeDetRefNo INT, PTimeTypeMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, DefaultBehaviour INT);
INSERT INTO Tb_PTimeTypeDetail (PTimeTypeDetRefNo, PTimeTypeMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, DefaultBehaviour) VALUES
  (1, 1, 15, 1, ',1,', 1, 15),
  (2, 2, 15, 1, ',1,', 1, 15);

-- ======== Holiday and billing dates, DST, STOD, data communication
-- SubOptionKey 2: date or day of week start, 3: how the date applies (040 keeps only the day of the year for code 1,
-- every year, and the whole date for code 2, selected year; 049 reads them back so). The date start is day of week
-- 15, none: 050 takes a selected-year holiday only with it, and a selected-year billing date only with its
-- billing-aware start (037 StartFromType); 050 knows the apply types by the names 'Every year' and 'Selected year'.
CREATE TABLE Tb_HolidayMaster (HoliMstRefNo INT, SubOptionKey INT, ParameterCode INT);
INSERT INTO Tb_HolidayMaster (HoliMstRefNo, SubOptionKey, ParameterCode) VALUES
  (1, 2, 15),
  (2, 2, 1),
  (3, 3, 2),
  (4, 3, 1),
  (5, 3, 1);

CREATE TABLE Tb_HolidayLangMaster (HoliMstRefNo INT, LanguageID INT, HoliDescription TEXT);
INSERT INTO Tb_HolidayLangMaster (HoliMstRefNo, LanguageID, HoliDescription) VALUES
  (1, 1, 'Date'),
  (2, 1, 'Day of week'),
  (3, 1, 'Selected year'),
  (4, 1, 'Every month'),
  (5, 1, 'Every year');

CREATE TABLE Tb_HolidayDetail (HolidayDetailRefNo INT, HoliMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_HolidayDetail (HolidayDetailRefNo, HoliMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1),
  (3, 3, 15, 1, ',1,', 1),
  (4, 5, 15, 1, ',1,', 1);

CREATE TABLE Tb_BillingDetail (BillingDetailRefNo INT, HoliMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_BillingDetail (BillingDetailRefNo, HoliMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1),
  (3, 3, 15, 1, ',1,', 1),
  (4, 5, 15, 1, ',1,', 1);

-- SubOptionKey 1: base time, 2: offset. Both texts are "H:M" (040 and 049 read them as hours and minutes) and the
-- codes fit the entry's fields (base time a byte, offset 4 bits). The base times are every H:00 and H:30 the DST page
-- offers; the codes of those after 0:00, 1:00 and 2:00 are invented: H:00 is H, H:30 is 24 + H.
CREATE TABLE Tb_DstMaster (DstMstRefNo INT, SubOptionKey INT, ParameterCode INT, DstparamDesc TEXT);
INSERT INTO Tb_DstMaster (DstMstRefNo, SubOptionKey, ParameterCode, DstparamDesc) VALUES
  (1, 1, 1, '1:00'),
  (2, 1, 2, '2:00'),
  (3, 2, 0, '00:00'),
  (4, 2, 1, '01:00'),
  (5, 1, 0, '0:00'),
  (6, 1, 24, '0:30'),
  (7, 1, 25, '1:30'),
  (8, 1, 26, '2:30'),
  (9, 1, 3, '3:00'),
  (10, 1, 27, '3:30'),
  (11, 1, 4, '4:00'),
  (12, 1, 28, '4:30'),
  (13, 1, 5, '5:00'),
  (14, 1, 29, '5:30'),
  (15, 1, 6, '6:00'),
  (16, 1, 30, '6:30'),
  (17, 1, 7, '7:00'),
  (18, 1, 31, '7:30'),
  (19, 1, 8, '8:00'),
  (20, 1, 32, '8:30'),
  (21, 1, 9, '9:00'),
  (22, 1, 33, '9:30'),
  (23, 1, 10, '10:00'),
  (24, 1, 34, '10:30'),
  (25, 1, 11, '11:00'),
  (26, 1, 35, '11:30'),
  (27, 1, 12, '12:00'),
  (28, 1, 36, '12:30'),
  (29, 1, 13, '13:00'),
  (30, 1, 37, '13:30'),
  (31, 1, 14, '14:00'),
  (32, 1, 38, '14:30'),
  (33, 1, 15, '15:00'),
  (34, 1, 39, '15:30'),
  (35, 1, 16, '16:00'),
  (36, 1, 40, '16:30'),
  (37, 1, 17, '17:00'),
  (38, 1, 41, '17:30'),
  (39, 1, 18, '18:00'),
  (40, 1, 42, '18:30'),
  (41, 1, 19, '19:00'),
  (42, 1, 43, '19:30'),
  (43, 1, 20, '20:00'),
  (44, 1, 44, '20:30'),
  (45, 1, 21, '21:00'),
  (46, 1, 45, '21:30'),
  (47, 1, 22, '22:00'),
  (48, 1, 46, '22:30'),
  (49, 1, 23, '23:00'),
  (50, 1, 47, '23:30');

CREATE TABLE Tb_DstDetail (DstDetRefNo INT, DstMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_DstDetail (DstDetRefNo, DstMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1),
  (3, 3, 15, 1, ',1,', 1),
  (4, 4, 15, 1, ',1,', 1),
  (5, 5, 15, 1, ',1,', 1),
  (6, 6, 15, 1, ',1,', 1),
  (7, 7, 15, 1, ',1,', 1),
  (8, 8, 15, 1, ',1,', 1),
  (9, 9, 15, 1, ',1,', 1),
  (10, 10, 15, 1, ',1,', 1),
  (11, 11, 15, 1, ',1,', 1),
  (12, 12, 15, 1, ',1,', 1),
  (13, 13, 15, 1, ',1,', 1),
  (14, 14, 15, 1, ',1,', 1),
  (15, 15, 15, 1, ',1,', 1),
  (16, 16, 15, 1, ',1,', 1),
  (17, 17, 15, 1, ',1,', 1),
  (18, 18, 15, 1, ',1,', 1),
  (19, 19, 15, 1, ',1,', 1),
  (20, 20, 15, 1, ',1,', 1),
  (21, 21, 15, 1, ',1,', 1),
  (22, 22, 15, 1, ',1,', 1),
  (23, 23, 15, 1, ',1,', 1),
  (24, 24, 15, 1, ',1,', 1),
  (25, 25, 15, 1, ',1,', 1),
  (26, 26, 15, 1, ',1,', 1),
  (27, 27, 15, 1, ',1,', 1),
  (28, 28, 15, 1, ',1,', 1),
  (29, 29, 15, 1, ',1,', 1),
  (30, 30, 15, 1, ',1,', 1),
  (31, 31, 15, 1, ',1,', 1),
  (32, 32, 15, 1, ',1,', 1),
  (33, 33, 15, 1, ',1,', 1),
  (34, 34, 15, 1, ',1,', 1),
  (35, 35, 15, 1, ',1,', 1),
  (36, 36, 15, 1, ',1,', 1),
  (37, 37, 15, 1, ',1,', 1),
  (38, 38, 15, 1, ',1,', 1),
  (39, 39, 15, 1, ',1,', 1),
  (40, 40, 15, 1, ',1,', 1),
  (41, 41, 15, 1, ',1,', 1),
  (42, 42, 15, 1, ',1,', 1),
  (43, 43, 15, 1, ',1,', 1),
  (44, 44, 15, 1, ',1,', 1),
  (45, 45, 15, 1, ',1,', 1),
  (46, 46, 15, 1, ',1,', 1),
  (47, 47, 15, 1, ',1,', 1),
  (48, 48, 15, 1, ',1,', 1),
  (49, 49, 15, 1, ',1,', 1),
  (50, 50, 15, 1, ',1,', 1);

-- SubOptionKey 1: demand integration period, 2: offset, 3: offset time, 4: season start.
CREATE TABLE Tb_StodMaster (StodMstRefNo INT, SubOptionKey INT, ParameterCode INT, Description TEXT);
INSERT INTO Tb_StodMaster (StodMstRefNo, SubOptionKey, ParameterCode, Description) VALUES
  (1, 1, 15, '15'),
  (2, 1, 30, '30'),
  (3, 2, 0, 'No offset'),
  (4, 2, 1, 'Offset'),
  (5, 3, 0, '00:00'),
  (6, 3, 1, '00:30'),
  (7, 4, 0, 'Date'),
  (8, 4, 1, 'Day of week');

CREATE TABLE Tb_StodDetail (StodDetRefNo INT, StodMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_StodDetail (StodDetRefNo, StodMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1),
  (3, 3, 15, 1, ',1,', 1),
  (4, 4, 15, 1, ',1,', 1),
  (5, 5, 15, 1, ',1,', 1),
  (6, 6, 15, 1, ',1,', 1),
  (7, 7, 15, 1, ',1,', 1),
  (8, 8, 15, 1, ',1,', 1);

CREATE TABLE Tb_DataCommunicationMaster (DataCommunicationMstRefNo INT, ParameterCode INT, DisplayOrder INT);
INSERT INTO Tb_DataCommunicationMaster (DataCommunicationMstRefNo, ParameterCode, DisplayOrder) VALUES
  (1, 0, 1),
  (2, 1, 2);

CREATE TABLE Tb_DataCommunicationDetail (DataCommunicationDetRefNo INT, DataCommunicationMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, DefaultBehaviour INT);
INSERT INTO Tb_DataCommunicationDetail (DataCommunicationDetRefNo, DataCommunicationMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, DefaultBehaviour) VALUES
  (1, 1, 15, 1, ',1,', 1, 15),
  (2, 2, 15, 1, ',1,', 1, 15);

CREATE TABLE Tb_DataCommunicationLangMaster (DataCommunicationMstRefNo INT, LanguageID INT, DataCommunicationValue TEXT);
INSERT INTO Tb_DataCommunicationLangMaster (DataCommunicationMstRefNo, LanguageID, DataCommunicationValue) VALUES
  (1, 1, 'Billing flag'),
  (2, 1, 'Event flag');

-- ======== IO definition
-- IODefinitionMstRefNo 44 holds the default IO variant code (GetIODefaultVariantCode).
CREATE TABLE Tb_IODefinitionMaster (IODefinitionMstRefNo INT, IODefinitionValue TEXT);
INSERT INTO Tb_IODefinitionMaster (IODefinitionMstRefNo, IODefinitionValue) VALUES
  (1, 'Pulse output'),
  (44, 'Default IO variant');

CREATE TABLE Tb_IODefinitionDetail (IODefinitionDetRefNo INT, IODefinitionMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, DefaultBehaviour INT);
INSERT INTO Tb_IODefinitionDetail (IODefinitionDetRefNo, IODefinitionMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, DefaultBehaviour) VALUES
  (1, 1, 15, 1, ',1,', 1, 1),
  (2, 44, 15, 1, ',1,', 1, 1);

CREATE TABLE Tb_IOPulseMaster (IOPulseMstNo INT, FunctionCode INT, PinType INT, IsSubFunctionExist INT, SubSectionID INT);
INSERT INTO Tb_IOPulseMaster (IOPulseMstNo, FunctionCode, PinType, IsSubFunctionExist, SubSectionID) VALUES
  (1, 1, 0, 1, 1),
  (2, 2, 1, 0, 1);

CREATE TABLE Tb_IOPulseDetail (IOPulseDetNo INT, IOPulseMstNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_IOPulseDetail (IOPulseDetNo, IOPulseMstNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1);

CREATE TABLE Tb_IOPulseLangMaster (IOPulseMstNo INT, LanguageID INT, FunctionName TEXT);
INSERT INTO Tb_IOPulseLangMaster (IOPulseMstNo, LanguageID, FunctionName) VALUES
  (1, 1, 'Pulse output'),
  (2, 1, 'Tariff input');

CREATE TABLE Tb_IOPulseSubMaster (IOPulseSubMstNo INT, IOPulseMstNo INT, SubFunctionCode INT, IsSubOptionExist INT);
INSERT INTO Tb_IOPulseSubMaster (IOPulseSubMstNo, IOPulseMstNo, SubFunctionCode, IsSubOptionExist) VALUES
  (1, 1, 1, 0),
  (2, 1, 2, 0);

CREATE TABLE Tb_IOPulseSubDetail (IOPulseSubDetNo INT, IOPulseSubMstNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_IOPulseSubDetail (IOPulseSubDetNo, IOPulseSubMstNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1);

CREATE TABLE Tb_IOPulseSubLangMaster (IOPulseSubMstNo INT, LanguageID INT, SubFunctionName TEXT);
INSERT INTO Tb_IOPulseSubLangMaster (IOPulseSubMstNo, LanguageID, SubFunctionName) VALUES
  (1, 1, 'Energy pulse'),
  (2, 1, 'Alarm');

-- The names are numbers (or fractions such as 1/2): 041 divides the pulse weight by them.
CREATE TABLE Tb_IOMultiplierMaster (IOMultMstRefNo INT, IOMultCode INT, IOMultName TEXT);
INSERT INTO Tb_IOMultiplierMaster (IOMultMstRefNo, IOMultCode, IOMultName) VALUES
  (1, 1, '1'),
  (2, 10, '10');

CREATE TABLE Tb_IOMultiplierDetail (IOMultDetRefNo INT, IOMultMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_IOMultiplierDetail (IOMultDetRefNo, IOMultMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1);

-- IO variants (VariantNo = IO variant code; 9 is the variant with disabled IO).
CREATE TABLE Tb_IOConfigurablePinMaster (IOVariantMstRefNo INT, VariantNo INT, ConfigurablePin INT, InputPin INT, OutputPin INT, IOMaxAlarmLEDPin INT);
INSERT INTO Tb_IOConfigurablePinMaster (IOVariantMstRefNo, VariantNo, ConfigurablePin, InputPin, OutputPin, IOMaxAlarmLEDPin) VALUES
  (1, 1, 2, 2, 2, 1),
  (2, 9, 0, 0, 0, 0);

CREATE TABLE Tb_IOConfigurablePinDetail (IOVariantDetRefNo INT, IOVariantMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, MeterVariantSupported TEXT);
INSERT INTO Tb_IOConfigurablePinDetail (IOVariantDetRefNo, IOVariantMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, MeterVariantSupported) VALUES
  (1, 1, 15, 1, ',1,', 1, ',0,1,2,'),
  (2, 2, 15, 1, ',1,', 1, ',0,1,2,');

CREATE TABLE Tb_IOConfigurablePinLangMaster (IOVariantMstRefNo INT, LanguageID INT, IOVariantName TEXT);
INSERT INTO Tb_IOConfigurablePinLangMaster (IOVariantMstRefNo, LanguageID, IOVariantName) VALUES
  (1, 1, '2 inputs, 2 outputs'),
  (2, 1, 'IO disabled');

-- Pin type numbers = 041 IOPinDefintions (OUTPIN 0, INPIN 1, CONFIGURABLEPIN 2, ALARMPIN 3); the names are the
-- texts 041's GetPinTypeCode looks for.
CREATE TABLE TB_IOPinTypeMaster (IOPinTypeMstRefNo INT, IOPinTypeName TEXT, LanguageID INT);
INSERT INTO TB_IOPinTypeMaster (IOPinTypeMstRefNo, IOPinTypeName, LanguageID) VALUES
  (0, 'Fixed Output', 1),
  (1, 'Fixed Input', 1),
  (2, 'Configurable Output/Input', 1),
  (3, 'Alarm LED', 1);

CREATE TABLE TB_IOPinTypeDetail (IOPinTypeDetRefNo INT, IOPinTypeMstRefNo INT, IOVariantMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, MeterVariantSupported TEXT);
INSERT INTO TB_IOPinTypeDetail (IOPinTypeDetRefNo, IOPinTypeMstRefNo, IOVariantMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, MeterVariantSupported) VALUES
  (1, 0, 1, 15, 1, ',1,', 1, ',0,1,2,'),
  (2, 1, 1, 15, 1, ',1,', 1, ',0,1,2,'),
  (3, 2, 1, 15, 1, ',1,', 1, ',0,1,2,'),
  (4, 3, 1, 15, 1, ',1,', 1, ',0,1,2,');

CREATE TABLE Tb_IOUnitMaster (IOUnitMstRefNo INT, IOUnitValue INT, IOUnitName TEXT);
INSERT INTO Tb_IOUnitMaster (IOUnitMstRefNo, IOUnitValue, IOUnitName) VALUES
  (1, 0, 'Wh'),
  (2, 1, 'kWh');

CREATE TABLE Tb_IOUnitDetail (IOUnitDetRefNo INT, IOUnitMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_IOUnitDetail (IOUnitDetRefNo, IOUnitMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1);

CREATE TABLE Tb_IOEnergyPulseLengthMaster (PulseLengthMstRefNo INT, IOHzValue INT, IOPulseLengthValue INT, IOPulseLengthCode INT);
INSERT INTO Tb_IOEnergyPulseLengthMaster (PulseLengthMstRefNo, IOHzValue, IOPulseLengthValue, IOPulseLengthCode) VALUES
  (1, 10, 50, 1),
  (2, 5, 100, 2);

CREATE TABLE Tb_IOEnergyPulseLengthDetail (PulseLengthDetRefNo INT, PulseLengthMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_IOEnergyPulseLengthDetail (PulseLengthDetRefNo, PulseLengthMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1);

-- One row for each FAC the scaling tables (Common/ScalingDetails*.xml) give, -3 to 5; FAC 0 also before any scaling.
CREATE TABLE Tb_IOPulseDivisorMaster (IOPulseDivisorMstNo INT, FACID INT, IOPulseDivisor INT, IOPulseDivisorUnit TEXT);
INSERT INTO Tb_IOPulseDivisorMaster (IOPulseDivisorMstNo, FACID, IOPulseDivisor, IOPulseDivisorUnit) VALUES
  (1, 1, 1, 'Wh'),
  (2, 2, 1000, 'kWh'),
  (3, -3, 1, 'Wh'),
  (4, -2, 1, 'Wh'),
  (5, -1, 1, 'Wh'),
  (6, 0, 1, 'Wh'),
  (7, 3, 1000, 'kWh'),
  (8, 4, 1000, 'kWh'),
  (9, 5, 1000, 'kWh');

CREATE TABLE Tb_IOPulseDivisorDetail (IOPulseDivisorDetNo INT, IOPulseDivisorMstNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_IOPulseDivisorDetail (IOPulseDivisorDetNo, IOPulseDivisorMstNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1),
  (3, 3, 15, 1, ',1,', 1),
  (4, 4, 15, 1, ',1,', 1),
  (5, 5, 15, 1, ',1,', 1),
  (6, 6, 15, 1, ',1,', 1),
  (7, 7, 15, 1, ',1,', 1),
  (8, 8, 15, 1, ',1,', 1),
  (9, 9, 15, 1, ',1,', 1);

-- ======== Display, display languages, buttons
CREATE TABLE Tb_GroupMaster (GroupMstRefNo INT, GroupCode INT, GroupName TEXT, FramingDesc TEXT, FramingOrder TEXT, FramingDesc4Byte TEXT, FramingOrder4Byte TEXT);
INSERT INTO Tb_GroupMaster (GroupMstRefNo, GroupCode, GroupName, FramingDesc, FramingOrder, FramingDesc4Byte, FramingOrder4Byte) VALUES
  (1, 1, 'Energy', 'Type 1', '1', 'Type 1', '1'),
  (2, 2, 'Instantaneous', 'Type 1', '1', 'Type 1', '1');

-- A code a group does not use is -1, as 049 gives it when it reads a saved display list back (group 1: the item
-- code only; group 2: the item code and type 1 code).
CREATE TABLE Tb_DisplayMaster (DisplayMstRefNo INT, GroupMstRefNo INT, DisplayName TEXT, ItemCode INT, Type1Code INT, Type2Code INT, Type3Code INT, HistoryTypeCode INT, ExcludeChannelCode TEXT);
INSERT INTO Tb_DisplayMaster (DisplayMstRefNo, GroupMstRefNo, DisplayName, ItemCode, Type1Code, Type2Code, Type3Code, HistoryTypeCode, ExcludeChannelCode) VALUES
  (1, 1, 'Active energy import', 1, -1, -1, -1, 0, ''),
  (2, 1, 'Active energy export', 2, -1, -1, -1, 0, ''),
  (3, 2, 'Voltage L1', 3, 10, -1, -1, 0, ''),
  (4, 2, 'Current L1', 4, 11, -1, -1, 0, '');

CREATE TABLE Tb_DisplayDetail (DisplayDetRefNo INT, DisplayMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, MeterVariantSupported TEXT);
INSERT INTO Tb_DisplayDetail (DisplayDetRefNo, DisplayMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, MeterVariantSupported) VALUES
  (1, 1, 15, 1, ',1,', 1, ',0,1,2,'),
  (2, 2, 15, 1, ',1,', 1, ',0,1,2,'),
  (3, 3, 15, 1, ',1,', 1, ',0,1,2,'),
  (4, 4, 15, 1, ',1,', 1, ',0,1,2,');

-- Display languages of the meter.
CREATE TABLE Tb_LanguageMaster (LanguageMstRefNo INT, LanguageValue INT, LanguageTitle TEXT, LanguageID INT);
INSERT INTO Tb_LanguageMaster (LanguageMstRefNo, LanguageValue, LanguageTitle, LanguageID) VALUES
  (1, 0, 'English', 1);

CREATE TABLE Tb_LanguageDetail (LanguageDetRefNo INT, LanguageMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_LanguageDetail (LanguageDetRefNo, LanguageMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1);

CREATE TABLE Tb_ButtonEventMaster (BtnEvtMstRefNo INT, BtnEvtCode INT, BtnEvtName TEXT);
INSERT INTO Tb_ButtonEventMaster (BtnEvtMstRefNo, BtnEvtCode, BtnEvtName) VALUES
  (1, 1, 'Short press'),
  (2, 2, 'Long press');

CREATE TABLE Tb_ButtonEventDetail (BtnEvtDetRefNo INT, BtnEvtMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_ButtonEventDetail (BtnEvtDetRefNo, BtnEvtMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1);

CREATE TABLE Tb_ButtonActionMaster (BtnActionMstRefNo INT, BtnActionParamCode INT, BtnActionName TEXT);
INSERT INTO Tb_ButtonActionMaster (BtnActionMstRefNo, BtnActionParamCode, BtnActionName) VALUES
  (1, 1, 'Next display'),
  (2, 2, 'Display test'),
  (3, 3, 'Manual billing reset');

-- The actions each button event offers.
CREATE TABLE Tb_ButtonActionDetail (BtnActionDetRefNo INT, BtnActionMstRefNo INT, BtnEvtMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_ButtonActionDetail (BtnActionDetRefNo, BtnActionMstRefNo, BtnEvtMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 1, 15, 1, ',1,', 1),
  (2, 2, 2, 15, 1, ',1,', 1),
  (3, 3, 2, 15, 1, ',1,', 1);

-- ======== Scaling (energy registers), IEC 61850
-- The unit divisor and the FAC multiplier are powers of ten: 041 scales the reference power by 10^divisor and takes
-- the bucket portion as multiplier - (divisor - decimals), which 040 writes as a signed byte. The multiplier has a
-- row for each FAC of the scaling tables, -3 to 5 (0 also before any scaling).
CREATE TABLE Tb_EnergyRegisterUnitsMaster (UnitMstRefNo INT, EnergyRegsUnitID INT, EnergyRegsUnitName TEXT, EnergyRegsUnitDivisor INT);
INSERT INTO Tb_EnergyRegisterUnitsMaster (UnitMstRefNo, EnergyRegsUnitID, EnergyRegsUnitName, EnergyRegsUnitDivisor) VALUES
  (1, 0, 'Wh', 0),
  (2, 1, 'kWh', 3);

CREATE TABLE Tb_EnergyRegisterUnitsDetail (UnitDetRefNo INT, UnitMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_EnergyRegisterUnitsDetail (UnitDetRefNo, UnitMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1);

CREATE TABLE Tb_EnergyRegisterDerivedValueMaster (DerivedValueMstRefNo INT, EnergyRegsFACID INT, EnergyRegsActualMultiplier INT);
INSERT INTO Tb_EnergyRegisterDerivedValueMaster (DerivedValueMstRefNo, EnergyRegsFACID, EnergyRegsActualMultiplier) VALUES
  (1, 1, 1),
  (2, 2, 2),
  (3, -3, -3),
  (4, -2, -2),
  (5, -1, -1),
  (6, 0, 0),
  (7, 3, 3),
  (8, 4, 4),
  (9, 5, 5);

CREATE TABLE Tb_EnergyRegisterDerivedValueDetail (DerivedValueDetRefNo INT, DerivedValueMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_EnergyRegisterDerivedValueDetail (DerivedValueDetRefNo, DerivedValueMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1),
  (3, 3, 15, 1, ',1,', 1),
  (4, 4, 15, 1, ',1,', 1),
  (5, 5, 15, 1, ',1,', 1),
  (6, 6, 15, 1, ',1,', 1),
  (7, 7, 15, 1, ',1,', 1),
  (8, 8, 15, 1, ',1,', 1),
  (9, 9, 15, 1, ',1,', 1);

CREATE TABLE Tb_IEC61850TimeSyncSourceMaster (TimeSyncSourceMstRefNo INT, IEC61850SourceValue INT, IEC61850SourceName TEXT);
INSERT INTO Tb_IEC61850TimeSyncSourceMaster (TimeSyncSourceMstRefNo, IEC61850SourceValue, IEC61850SourceName) VALUES
  (1, 0, 'None'),
  (2, 1, 'SNTP');

CREATE TABLE Tb_IEC61850TimeSyncSourceDetail (TimeSyncSourceDetRefNo INT, TimeSyncSourceMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_IEC61850TimeSyncSourceDetail (TimeSyncSourceDetRefNo, TimeSyncSourceMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1);

-- ======== Factory mode
-- Factory section numbers = 042 SectionNames FACTORYMODE and FACTORYLIMITS.
CREATE TABLE Tb_FactorySectionMaster (FctSecMstRefNo INT, FctSecname TEXT);
INSERT INTO Tb_FactorySectionMaster (FctSecMstRefNo, FctSecname) VALUES
  (100, 'Factory mode'),
  (101, 'Factory limits');

CREATE TABLE Tb_FactorySectionDetail (FctSecDetRefNo INT, FctSecMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_FactorySectionDetail (FctSecDetRefNo, FctSecMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 100, 15, 1, ',1,', 1),
  (2, 101, 15, 1, ',1,', 1);

CREATE TABLE Tb_FactoryTamperLimitsMaster (FctTamperLmtMstRefNo INT, FctTamperLmtName TEXT, CtrlAddress TEXT, DefaultValue INT);
INSERT INTO Tb_FactoryTamperLimitsMaster (FctTamperLmtMstRefNo, FctTamperLmtName, CtrlAddress, DefaultValue) VALUES
  (1, 'Cover open', 'cfTmpCover', 1),
  (2, 'Magnet', 'cfTmpMagnet', 0);

CREATE TABLE Tb_FactoryTamperLimitsDetail (FctTamperLmtDetRefNo INT, FctTamperLmtMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_FactoryTamperLimitsDetail (FctTamperLmtDetRefNo, FctTamperLmtMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1);

CREATE TABLE Tb_FactoryTampLimitOptionMaster (FctLmtOptMstRefNo INT, FctTamperLmtMstRefNo INT, FctTamperLmtOptName TEXT, DefaultValue DOUBLE, MinValue DOUBLE, MaxValue DOUBLE, ResolutionAllowed DOUBLE, ADDRESSINDEX DOUBLE);
INSERT INTO Tb_FactoryTampLimitOptionMaster (FctLmtOptMstRefNo, FctTamperLmtMstRefNo, FctTamperLmtOptName, DefaultValue, MinValue, MaxValue, ResolutionAllowed, ADDRESSINDEX) VALUES
  (1, 1, 'Persistence time', 5.0, 1.0, 60.0, 1.0, 0.0),
  (2, 2, 'Persistence time', 10.0, 1.0, 60.0, 1.0, 0.0);

CREATE TABLE Tb_FactoryTampLimitOptionDetail (FctLmtOptDetRefNo INT, FctLmtOptMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT);
INSERT INTO Tb_FactoryTampLimitOptionDetail (FctLmtOptDetRefNo, FctLmtOptMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported) VALUES
  (1, 1, 15, 1, ',1,', 1),
  (2, 2, 15, 1, ',1,', 1);

-- Option 28 is the one GetFactoryMiscOptions drops for meter variants other than 0.
CREATE TABLE Tb_FactoryMiscMaster (FCTMiscMstRefNo INT, MiscOptName TEXT, CtrlAddress TEXT, DefaultValue DOUBLE, MinValue DOUBLE, MaxValue DOUBLE, ResolutionAllowed DOUBLE, IsConfigurable TINYINT);
INSERT INTO Tb_FactoryMiscMaster (FCTMiscMstRefNo, MiscOptName, CtrlAddress, DefaultValue, MinValue, MaxValue, ResolutionAllowed, IsConfigurable) VALUES
  (1, 'Display contrast', 'cfDispContrast', 5.0, 1.0, 10.0, 1.0, 1),
  (28, 'Backlight', 'cfBacklight', 1.0, 0.0, 1.0, 1.0, 1);

CREATE TABLE Tb_FactoryMiscDetail (FCTMiscDetRefNo INT, FCTMiscMstRefNo INT, ClassTypeSupported INT, MeterTypeSupported INT, VersionTypeSupported TEXT, ClemTypeSupported INT, OrderByID INT);
INSERT INTO Tb_FactoryMiscDetail (FCTMiscDetRefNo, FCTMiscMstRefNo, ClassTypeSupported, MeterTypeSupported, VersionTypeSupported, ClemTypeSupported, OrderByID) VALUES
  (1, 1, 15, 1, ',1,', 1, 1),
  (2, 28, 15, 1, ',1,', 1, 28);

CREATE TABLE Tb_FactoryMiscDisplayOptions (FCTMiscMstRefNo INT, DisplayOption TEXT, DisplayValue TEXT, IsSupported INT, MeterVariantSupported TEXT, DisplayOrder INT);
INSERT INTO Tb_FactoryMiscDisplayOptions (FCTMiscMstRefNo, DisplayOption, DisplayValue, IsSupported, MeterVariantSupported, DisplayOrder) VALUES
  (28, 'Off', '0', 1, ',0,1,2,', 1),
  (28, 'On', '1', 1, ',0,1,2,', 2);
