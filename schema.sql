-- The MIS target module's database (SQLite). start.sh creates src/App_Data/mis.db from it when missing.
CREATE TABLE Users (UserID INTEGER PRIMARY KEY, UserName TEXT NOT NULL UNIQUE, Password TEXT NOT NULL);
CREATE TABLE Projects (ID INTEGER PRIMARY KEY, Title TEXT, TargetID TEXT NOT NULL DEFAULT '', IsSystem INTEGER NOT NULL DEFAULT 0);
CREATE TABLE MisApproval (ID INTEGER PRIMARY KEY, Title TEXT, Inputer TEXT, PID INTEGER NOT NULL DEFAULT 0);
CREATE TABLE MailInfo (ID INTEGER PRIMARY KEY, Title TEXT, MID INTEGER NOT NULL DEFAULT 0, UserID INTEGER);
CREATE TABLE MisInfo (ID INTEGER PRIMARY KEY, Title TEXT, MID INTEGER NOT NULL DEFAULT 0, Type INTEGER, Inputer TEXT);
CREATE TABLE MisPlan (ID INTEGER PRIMARY KEY, Title TEXT, MID INTEGER NOT NULL DEFAULT 0, Inputer TEXT);

-- admin / admin888, the password as SHA-256 in hex
INSERT INTO Users VALUES (1, 'admin', 'AAFFEBECEC560FEC66E75F24062224FFA4E07696D2AE9A1FEE3707C3F8FD9373');
INSERT INTO Projects VALUES (1, '项目一', '1', 0), (2, '项目二', '', 0), (3, '项目三', '', 0);
INSERT INTO MisApproval VALUES (1, '审批一', 'admin', 1), (2, '审批二', 'admin', 0), (3, '审批三', 'admin', 0);
INSERT INTO MailInfo VALUES (1, '邮件一', 1, 1), (2, '邮件二', 0, 1), (3, '邮件三', 0, 1);
INSERT INTO MisInfo VALUES (1, '备忘一', 1, 4, 'admin'), (2, '备忘二', 0, 4, 'admin'), (3, '备忘三', 0, 4, 'admin');
INSERT INTO MisPlan VALUES (1, '计划一', 1, 'admin'), (2, '计划二', 0, 'admin'), (3, '计划三', 0, 'admin');
