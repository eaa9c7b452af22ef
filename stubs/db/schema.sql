-- Stand-in for the instrument's Pervasive database: the tables and columns the plug-in's SQL reads.
CREATE TABLE stt000 (idIdentcode INTEGER);
CREATE TABLE p13002 (iidentnumber INTEGER, sitag SMALLINT, iinterid INTEGER);
-- One row per measurement: sitimetags is its total point count.
CREATE TABLE dma002 (iinterid INTEGER, dtdate DATE, smaster1 VARCHAR(40), sitimetags SMALLINT);
-- bfaData1: little-endian 4-byte floats of one siDataType, split over siSetnum rows.
CREATE TABLE rda023 (iinterid INTEGER, sidatatype SMALLINT, siSetnum SMALLINT, bfaData1 BLOB);
-- bsiaPData: little-endian 2-byte pressure values (kPa).
CREATE TABLE rda003 (iinterid INTEGER, siSetnum SMALLINT, bsiaPData BLOB);
-- Text indexes FIN001..FIN005 and numeric indexes FIN006..FIN010 of each measurement.
CREATE TABLE FIN001 (IINTERID INTEGER, sindex VARCHAR(40));
CREATE TABLE FIN002 (IINTERID INTEGER, sindex VARCHAR(40));
CREATE TABLE FIN003 (IINTERID INTEGER, sindex VARCHAR(40));
CREATE TABLE FIN004 (IINTERID INTEGER, sindex VARCHAR(40));
CREATE TABLE FIN005 (IINTERID INTEGER, sindex VARCHAR(40));
CREATE TABLE FIN006 (IINTERID INTEGER, iindex INTEGER);
CREATE TABLE FIN007 (IINTERID INTEGER, iindex INTEGER);
CREATE TABLE FIN008 (IINTERID INTEGER, iindex INTEGER);
CREATE TABLE FIN009 (IINTERID INTEGER, iindex INTEGER);
CREATE TABLE FIN010 (IINTERID INTEGER, iindex INTEGER);
