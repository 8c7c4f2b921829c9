-- Schema of the template Apps.accdb, in the OleDb stand-in's format (SQLite): the five tables of
-- DS_Application, typed as the designer's OleDb parameters.
CREATE TABLE Application (ID VARCHAR(255) PRIMARY KEY, Name VARCHAR(255), Description VARCHAR(255), Icon VARCHAR(255), ConnectionString TEXT);
CREATE TABLE Component (ID VARCHAR(255) PRIMARY KEY, Type SMALLINT, Description VARCHAR(255), Version VARCHAR(255), Icon VARCHAR(255));
CREATE TABLE Application_Group (ID INTEGER PRIMARY KEY, Application_ID VARCHAR(255), Name VARCHAR(255), [Index] SMALLINT);
CREATE TABLE Application_Group_Tile (ID INTEGER PRIMARY KEY, Group_ID INTEGER, Title VARCHAR(255), Component_ID VARCHAR(255), Icon VARCHAR(255),
    [Index] SMALLINT, Live BIT, Live_Source TEXT, Generated BIT, Generated_Source TEXT, [Size] SMALLINT, Colour VARCHAR(255));
CREATE TABLE Application_Component (Application_ID VARCHAR(255), Component_ID VARCHAR(255), PRIMARY KEY (Application_ID, Component_ID));
