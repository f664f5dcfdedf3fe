-- Meter security database AdvanceMeterSecurity: the tables 044's key look-ups
-- (GetMeterkeyInformation, GetDLMSkeyInformation, GetDLMSPasswordInformation) name, with the columns 036 reads.
-- The Access engine stand-in (stubs/System.Data.OleDb) builds the SQLite file AdvanceMeterSecurity.accdb from this script.
-- One invented meter, serial number TEST0000001. Its keys and passwords are obvious placeholders, never real ones.
-- Times are text 'yyyy-MM-dd HH:mm:ss'.

CREATE TABLE Tb_MeterKey (SerialNumber TEXT COLLATE NOCASE, KeyIndex INT, HighKey TEXT, LowKey TEXT, AccessCode TEXT, ExtraSecurityInfo TEXT, ExpiryTime DATETIME, LastUsedTime DATETIME, LastUpdatedTime DATETIME, Comments TEXT);
INSERT INTO Tb_MeterKey (SerialNumber, KeyIndex, HighKey, LowKey, AccessCode, ExtraSecurityInfo, ExpiryTime, LastUsedTime, LastUpdatedTime, Comments) VALUES
  ('TEST0000001', 1, '<PLACEHOLDER_HIGH_KEY>', '<PLACEHOLDER_LOW_KEY>', '<PLACEHOLDER_ACCESS_CODE>', '', '2099-12-31 00:00:00', '2024-01-01 00:00:00', '2024-01-01 00:00:00', 'Placeholder row');

CREATE TABLE Tb_DLMSKey (SerialNumber TEXT COLLATE NOCASE, KeyIndex INT, MeterKey TEXT, CreationTime DATETIME, Comments TEXT);
INSERT INTO Tb_DLMSKey (SerialNumber, KeyIndex, MeterKey, CreationTime, Comments) VALUES
  ('TEST0000001', 0, '<PLACEHOLDER_DLMS_KEY_0>', '2024-01-01 00:00:00', 'Placeholder row'),
  ('TEST0000001', 1, '<PLACEHOLDER_DLMS_KEY_1>', '2024-01-01 00:00:00', 'Placeholder row');

CREATE TABLE Tb_DLMSPassword (SerialNumber TEXT COLLATE NOCASE, PasswordLevel INT, MeterPassword TEXT, CreationTime DATETIME, Comments TEXT);
INSERT INTO Tb_DLMSPassword (SerialNumber, PasswordLevel, MeterPassword, CreationTime, Comments) VALUES
  ('TEST0000001', 1, '<PLACEHOLDER_PASSWORD_1>', '2024-01-01 00:00:00', 'Placeholder row'),
  ('TEST0000001', 2, '<PLACEHOLDER_PASSWORD_2>', '2024-01-01 00:00:00', 'Placeholder row');
