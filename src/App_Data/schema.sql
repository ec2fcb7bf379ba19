-- The tables the site uses (SQL Server, database velnetra); the SQL Server stand-in starts with them.
CREATE TABLE dbo.Links (nicelink nvarchar(255) NOT NULL PRIMARY KEY, link nvarchar(2000) NOT NULL);
CREATE TABLE dbo.ActionLinks (nicelink nvarchar(255) NOT NULL PRIMARY KEY, link nvarchar(2000) NOT NULL);
CREATE TABLE dbo.wrapper (app nvarchar(100) NOT NULL, MSISDN nvarchar(20) NOT NULL, IMEI nvarchar(50) NULL, counter smallint NOT NULL DEFAULT 0);
CREATE TABLE dbo.Ads (UserClassId nvarchar(50) NOT NULL, Datum datetime NOT NULL, Link nvarchar(2000) NOT NULL);
