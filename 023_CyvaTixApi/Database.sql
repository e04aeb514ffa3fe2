-- The batch database of a repository (LocalProjects/Database.txt holds its ODBC connection string):
-- the batches, their history (logs), the locks of projects and batches, and the batches' completion (stats).
CREATE TABLE batches (guid char(36), project_guid char(36), substitute_guid char(36), version_guid char(36), name varchar(100), description varchar(1000), autocheckout char(1));
CREATE TABLE logs (batch_guid char(36), activity_guid char(36), user_guid char(36), user_name varchar(100), start_date timestamp, status varchar(100), comment_text varchar(1000));
CREATE TABLE locks (guid char(36), data varchar(1000));
CREATE TABLE stats (batch_guid char(36), data varchar(100));
