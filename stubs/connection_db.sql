-- Stand-in for the Connection server's directory database: the views that the select-users page
-- reads, as plain tables, with a small set of sample rows. Loaded by start-db.sh; safe to load twice.
SET client_min_messages = warning;
DROP TABLE IF EXISTS vw_subscriber, vw_cos, vw_distributionlist, vw_distributionlistmember, vw_mediaswitch;

CREATE TABLE vw_subscriber (
    ObjectId varchar(36) PRIMARY KEY,
    Alias varchar(64) NOT NULL,
    FirstName varchar(64),
    LastName varchar(64),
    DisplayName varchar(64),
    DTMFAccessID varchar(40),
    CallHandlerObjectId varchar(36),
    LocationObjectId varchar(36),
    PartitionObjectId varchar(36),
    CosObjectId varchar(36)
);
CREATE TABLE vw_cos (ObjectId varchar(36) PRIMARY KEY, DisplayName varchar(64));
CREATE TABLE vw_distributionlist (ObjectId varchar(36) PRIMARY KEY, DisplayName varchar(64));
CREATE TABLE vw_distributionlistmember (DistributionListObjectId varchar(36), MemberUserObjectId varchar(36));
CREATE TABLE vw_mediaswitch (ObjectId varchar(36) PRIMARY KEY, DisplayName varchar(64));

CREATE OR REPLACE FUNCTION fn_tolower(text) RETURNS text AS 'SELECT lower($1)' LANGUAGE sql IMMUTABLE;

INSERT INTO vw_cos VALUES ('cos-staff', 'Staff'), ('cos-exec', 'Executives');
INSERT INTO vw_distributionlist VALUES ('dl-sales', 'Sales Team');
INSERT INTO vw_mediaswitch VALUES ('ms-main', 'Main Phone System');

-- Partition part-main is the one App.config names; part-branch holds users that no job of that
-- partition may show, with extensions, names and list memberships that would match otherwise.
INSERT INTO vw_subscriber VALUES
    ('u-ddavis', 'ddavis', 'Dan', 'Davis', 'Dan Davis', '2001', 'ch-ddavis', 'loc-1', 'part-main', 'cos-staff'),
    ('u-bbrown', 'bbrown', 'Bob', 'Brown', 'Bob Brown', '1002', 'ch-bbrown', 'loc-1', 'part-main', 'cos-staff'),
    ('u-eevans', 'eevans', 'Eve', 'Evans', 'Eve Evans', '2002', 'ch-eevans', 'loc-1', 'part-main', 'cos-exec'),
    ('u-aadams', 'aadams', 'Alice', 'Adams', 'Alice Adams', '1001', 'ch-aadams', 'loc-1', 'part-main', 'cos-staff'),
    ('u-cclark', 'cclark', 'Carol', 'Clark', 'Carol Clark', '1003', 'ch-cclark', 'loc-1', 'part-main', 'cos-exec'),
    ('u-fford', 'fford', 'Fay', 'Ford', 'Fay Ford', '1004', 'ch-fford', 'loc-1', 'part-branch', 'cos-staff'),
    ('u-gadams', 'gadams', 'Gus', 'Adams', 'Gus Adams', '3001', 'ch-gadams', 'loc-1', 'part-branch', 'cos-exec');

INSERT INTO vw_distributionlistmember VALUES ('dl-sales', 'u-aadams'), ('dl-sales', 'u-ddavis'), ('dl-sales', 'u-fford');
