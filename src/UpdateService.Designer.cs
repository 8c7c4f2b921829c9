namespace UpdateService {
    public partial class UpdateService {
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private System.Timers.Timer ServiceExecute;
        
        private System.Data.OleDb.OleDbConnection AppsDB;
        
        private System.Data.OleDb.OleDbDataAdapter DA_Application;

        private System.Data.OleDb.OleDbCommand oleDbDeleteCommand;

        private System.Data.OleDb.OleDbCommand oleDbInsertCommand;

        private System.Data.OleDb.OleDbCommand oleDbSelectCommand1;

        private System.Data.OleDb.OleDbCommand oleDbUpdateCommand;

        private System.Data.OleDb.OleDbDataAdapter DA_Groups;

        private System.Data.OleDb.OleDbCommand oleDbCommand8;

        private System.Data.OleDb.OleDbCommand oleDbCommand9;

        private System.Data.OleDb.OleDbCommand oleDbSelectCommand3;

        private System.Data.OleDb.OleDbCommand oleDbCommand10;

        private System.Data.OleDb.OleDbDataAdapter DA_Tiles;

        private System.Data.OleDb.OleDbCommand oleDbCommand11;

        private System.Data.OleDb.OleDbCommand oleDbCommand12;

        private System.Data.OleDb.OleDbCommand oleDbSelectCommand4;

        private System.Data.OleDb.OleDbCommand oleDbCommand13;

        private System.Data.OleDb.OleDbDataAdapter DA_Components;

        private System.Data.OleDb.OleDbCommand oleDbCommand5;

        private System.Data.OleDb.OleDbCommand oleDbCommand6;

        private System.Data.OleDb.OleDbCommand oleDbSelectCommand2;

        private System.Data.OleDb.OleDbCommand oleDbCommand7;

        private System.Data.OleDb.OleDbDataAdapter DA_ApplicationComponent;

        private System.Data.OleDb.OleDbCommand oleDbCommand1;

        private System.Data.OleDb.OleDbCommand oleDbCommand2;

        private System.Data.OleDb.OleDbCommand oleDbCommand3;

        private System.Data.OleDb.OleDbCommand oleDbCommand4;

        private DS_Application DS_Application;
        
        private System.Timers.Timer FailSafe;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if ((disposing && (components != null))) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Component Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateService));
            this.ServiceExecute = new System.Timers.Timer();
            this.AppsDB = new System.Data.OleDb.OleDbConnection();
            this.DA_Application = new System.Data.OleDb.OleDbDataAdapter();
            this.oleDbDeleteCommand = new System.Data.OleDb.OleDbCommand();
            this.oleDbInsertCommand = new System.Data.OleDb.OleDbCommand();
            this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbUpdateCommand = new System.Data.OleDb.OleDbCommand();
            this.DA_Groups = new System.Data.OleDb.OleDbDataAdapter();
            this.oleDbCommand8 = new System.Data.OleDb.OleDbCommand();
            this.oleDbCommand9 = new System.Data.OleDb.OleDbCommand();
            this.oleDbSelectCommand3 = new System.Data.OleDb.OleDbCommand();
            this.oleDbCommand10 = new System.Data.OleDb.OleDbCommand();
            this.DA_Tiles = new System.Data.OleDb.OleDbDataAdapter();
            this.oleDbCommand11 = new System.Data.OleDb.OleDbCommand();
            this.oleDbCommand12 = new System.Data.OleDb.OleDbCommand();
            this.oleDbSelectCommand4 = new System.Data.OleDb.OleDbCommand();
            this.oleDbCommand13 = new System.Data.OleDb.OleDbCommand();
            this.DA_Components = new System.Data.OleDb.OleDbDataAdapter();
            this.oleDbCommand5 = new System.Data.OleDb.OleDbCommand();
            this.oleDbCommand6 = new System.Data.OleDb.OleDbCommand();
            this.oleDbSelectCommand2 = new System.Data.OleDb.OleDbCommand();
            this.oleDbCommand7 = new System.Data.OleDb.OleDbCommand();
            this.DA_ApplicationComponent = new System.Data.OleDb.OleDbDataAdapter();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand();
            this.oleDbCommand3 = new System.Data.OleDb.OleDbCommand();
            this.oleDbCommand4 = new System.Data.OleDb.OleDbCommand();
            this.DS_Application = new global::UpdateService.DS_Application();
            this.FailSafe = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.ServiceExecute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DS_Application)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FailSafe)).BeginInit();
            // 
            // ServiceExecute
            // 
            this.ServiceExecute.Interval = 60000;
            this.ServiceExecute.Elapsed += new System.Timers.ElapsedEventHandler(this.ServiceExecute_Elapsed);
            // 
            // AppsDB
            // 
            this.AppsDB.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=|DataDirectory|\\Apps.accdb;Persist " +
                "Security Info=True";
            // 
            // DA_Application
            // 
            this.DA_Application.DeleteCommand = this.oleDbDeleteCommand;
            this.DA_Application.InsertCommand = this.oleDbInsertCommand;
            this.DA_Application.SelectCommand = this.oleDbSelectCommand1;
            this.DA_Application.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                        new System.Data.Common.DataTableMapping("Table", "Application", new System.Data.Common.DataColumnMapping[] {
                                new System.Data.Common.DataColumnMapping("ID", "ID"),
                                new System.Data.Common.DataColumnMapping("Name", "Name"),
                                new System.Data.Common.DataColumnMapping("Description", "Description"),
                                new System.Data.Common.DataColumnMapping("Icon", "Icon"),
                                new System.Data.Common.DataColumnMapping("ConnectionString", "ConnectionString")})});
            this.DA_Application.UpdateCommand = this.oleDbUpdateCommand;
            // 
            // oleDbDeleteCommand
            // 
            this.oleDbDeleteCommand.CommandText = resources.GetString("oleDbDeleteCommand.CommandText");
            this.oleDbDeleteCommand.Connection = this.AppsDB;
            this.oleDbDeleteCommand.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
                        new System.Data.OleDb.OleDbParameter("Original_ID", System.Data.OleDb.OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ID", System.Data.DataRowVersion.Original, null),
                        new System.Data.OleDb.OleDbParameter("IsNull_Name", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "Name", System.Data.DataRowVersion.Original, true, null),
                        new System.Data.OleDb.OleDbParameter("Original_Name", System.Data.OleDb.OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Name", System.Data.DataRowVersion.Original, null),
                        new System.Data.OleDb.OleDbParameter("IsNull_Description", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "Description", System.Data.DataRowVersion.Original, true, null),
                        new System.Data.OleDb.OleDbParameter("Original_Description", System.Data.OleDb.OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Description", System.Data.DataRowVersion.Original, null),
                        new System.Data.OleDb.OleDbParameter("IsNull_Icon", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "Icon", System.Data.DataRowVersion.Original, true, null),
                        new System.Data.OleDb.OleDbParameter("Original_Icon", System.Data.OleDb.OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Icon", System.Data.DataRowVersion.Original, null)});
            // 
            // oleDbInsertCommand
            // 
            this.oleDbInsertCommand.CommandText = "INSERT INTO `Application` (`ID`, `Name`, `Description`, `Icon`, `ConnectionStrin" +
                "g`) VALUES (?, ?, ?, ?, ?)";
            this.oleDbInsertCommand.Connection = this.AppsDB;
            this.oleDbInsertCommand.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
                        new System.Data.OleDb.OleDbParameter("ID", System.Data.OleDb.OleDbType.VarWChar, 0, "ID"),
                        new System.Data.OleDb.OleDbParameter("Name", System.Data.OleDb.OleDbType.VarWChar, 0, "Name"),
                        new System.Data.OleDb.OleDbParameter("Description", System.Data.OleDb.OleDbType.VarWChar, 0, "Description"),
                        new System.Data.OleDb.OleDbParameter("Icon", System.Data.OleDb.OleDbType.VarWChar, 0, "Icon"),
                        new System.Data.OleDb.OleDbParameter("ConnectionString", System.Data.OleDb.OleDbType.LongVarWChar, 0, "ConnectionString")});
            // 
            // oleDbSelectCommand1
            // 
            this.oleDbSelectCommand1.CommandText = "SELECT ID, Name, Description, Icon, ConnectionString\r\nFROM     Application";
            this.oleDbSelectCommand1.Connection = this.AppsDB;
            // 
            // oleDbUpdateCommand
            // 
            this.oleDbUpdateCommand.CommandText = resources.GetString("oleDbUpdateCommand.CommandText");
            this.oleDbUpdateCommand.Connection = this.AppsDB;
            this.oleDbUpdateCommand.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
                        new System.Data.OleDb.OleDbParameter("ID", System.Data.OleDb.OleDbType.VarWChar, 0, "ID"),
                        new System.Data.OleDb.OleDbParameter("Name", System.Data.OleDb.OleDbType.VarWChar, 0, "Name"),
                        new System.Data.OleDb.OleDbParameter("Description", System.Data.OleDb.OleDbType.VarWChar, 0, "Description"),
                        new System.Data.OleDb.OleDbParameter("Icon", System.Data.OleDb.OleDbType.VarWChar, 0, "Icon"),
                        new System.Data.OleDb.OleDbParameter("ConnectionString", System.Data.OleDb.OleDbType.LongVarWChar, 0, "ConnectionString"),
                        new System.Data.OleDb.OleDbParameter("Original_ID", System.Data.OleDb.OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ID", System.Data.DataRowVersion.Original, null),
                        new System.Data.OleDb.OleDbParameter("IsNull_Name", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "Name", System.Data.DataRowVersion.Original, true, null),
                        new System.Data.OleDb.OleDbParameter("Original_Name", System.Data.OleDb.OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Name", System.Data.DataRowVersion.Original, null),
                        new System.Data.OleDb.OleDbParameter("IsNull_Description", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "Description", System.Data.DataRowVersion.Original, true, null),
                        new System.Data.OleDb.OleDbParameter("Original_Description", System.Data.OleDb.OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Description", System.Data.DataRowVersion.Original, null),
                        new System.Data.OleDb.OleDbParameter("IsNull_Icon", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "Icon", System.Data.DataRowVersion.Original, true, null),
                        new System.Data.OleDb.OleDbParameter("Original_Icon", System.Data.OleDb.OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Icon", System.Data.DataRowVersion.Original, null)});
            // 
            // DA_Groups
            // 
            this.DA_Groups.DeleteCommand = this.oleDbCommand8;
            this.DA_Groups.InsertCommand = this.oleDbCommand9;
            this.DA_Groups.SelectCommand = this.oleDbSelectCommand3;
            this.DA_Groups.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                        new System.Data.Common.DataTableMapping("Table", "Application_Group", new System.Data.Common.DataColumnMapping[] {
                                new System.Data.Common.DataColumnMapping("ID", "ID"),
                                new System.Data.Common.DataColumnMapping("Application_ID", "Application_ID"),
                                new System.Data.Common.DataColumnMapping("Name", "Name"),
                                new System.Data.Common.DataColumnMapping("Index", "Index")})});
            this.DA_Groups.UpdateCommand = this.oleDbCommand10;
            // 
            // oleDbCommand8
            // 
            this.oleDbCommand8.CommandText = "DELETE FROM `Application_Group` WHERE ((`ID` = ?))";
            this.oleDbCommand8.Connection = this.AppsDB;
            this.oleDbCommand8.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
                        new System.Data.OleDb.OleDbParameter("Original_ID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ID", System.Data.DataRowVersion.Original, null)});
            // 
            // oleDbCommand9
            // 
            this.oleDbCommand9.CommandText = "INSERT INTO `Application_Group` (`ID`, `Application_ID`, `Name`, `Index`) VALUES" +
                " (?, ?, ?, ?)";
            this.oleDbCommand9.Connection = this.AppsDB;
            this.oleDbCommand9.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
                        new System.Data.OleDb.OleDbParameter("ID", System.Data.OleDb.OleDbType.Integer, 0, "ID"),
                        new System.Data.OleDb.OleDbParameter("Application_ID", System.Data.OleDb.OleDbType.VarWChar, 0, "Application_ID"),
                        new System.Data.OleDb.OleDbParameter("Name", System.Data.OleDb.OleDbType.VarWChar, 0, "Name"),
                        new System.Data.OleDb.OleDbParameter("Index", System.Data.OleDb.OleDbType.SmallInt, 0, "Index")});
            // 
            // oleDbSelectCommand3
            // 
            this.oleDbSelectCommand3.CommandText = "SELECT ID, Application_ID, Name, [Index]\r\nFROM     Application_Group";
            this.oleDbSelectCommand3.Connection = this.AppsDB;
            // 
            // oleDbCommand10
            // 
            this.oleDbCommand10.CommandText = "UPDATE `Application_Group` SET `ID` = ?, `Application_ID` = ?, `Name` = ?, `Inde" +
                "x` = ? WHERE ((`ID` = ?))";
            this.oleDbCommand10.Connection = this.AppsDB;
            this.oleDbCommand10.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
                        new System.Data.OleDb.OleDbParameter("ID", System.Data.OleDb.OleDbType.Integer, 0, "ID"),
                        new System.Data.OleDb.OleDbParameter("Application_ID", System.Data.OleDb.OleDbType.VarWChar, 0, "Application_ID"),
                        new System.Data.OleDb.OleDbParameter("Name", System.Data.OleDb.OleDbType.VarWChar, 0, "Name"),
                        new System.Data.OleDb.OleDbParameter("Index", System.Data.OleDb.OleDbType.SmallInt, 0, "Index"),
                        new System.Data.OleDb.OleDbParameter("Original_ID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ID", System.Data.DataRowVersion.Original, null)});
            // 
            // DA_Tiles
            // 
            this.DA_Tiles.DeleteCommand = this.oleDbCommand11;
            this.DA_Tiles.InsertCommand = this.oleDbCommand12;
            this.DA_Tiles.SelectCommand = this.oleDbSelectCommand4;
            this.DA_Tiles.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                        new System.Data.Common.DataTableMapping("Table", "Application_Group_Tile", new System.Data.Common.DataColumnMapping[] {
                                new System.Data.Common.DataColumnMapping("ID", "ID"),
                                new System.Data.Common.DataColumnMapping("Group_ID", "Group_ID"),
                                new System.Data.Common.DataColumnMapping("Title", "Title"),
                                new System.Data.Common.DataColumnMapping("Component_ID", "Component_ID"),
                                new System.Data.Common.DataColumnMapping("Icon", "Icon"),
                                new System.Data.Common.DataColumnMapping("Index", "Index"),
                                new System.Data.Common.DataColumnMapping("Live", "Live"),
                                new System.Data.Common.DataColumnMapping("Live_Source", "Live_Source"),
                                new System.Data.Common.DataColumnMapping("Generated", "Generated"),
                                new System.Data.Common.DataColumnMapping("Generated_Source", "Generated_Source"),
                                new System.Data.Common.DataColumnMapping("Size", "Size"),
                                new System.Data.Common.DataColumnMapping("Colour", "Colour")})});
            this.DA_Tiles.UpdateCommand = this.oleDbCommand13;
            // 
            // oleDbCommand11
            // 
            this.oleDbCommand11.CommandText = "DELETE FROM `Application_Group_Tile` WHERE ((`ID` = ?))";
            this.oleDbCommand11.Connection = this.AppsDB;
            this.oleDbCommand11.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
                        new System.Data.OleDb.OleDbParameter("Original_ID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ID", System.Data.DataRowVersion.Original, null)});
            // 
            // oleDbCommand12
            // 
            this.oleDbCommand12.CommandText = resources.GetString("oleDbCommand12.CommandText");
            this.oleDbCommand12.Connection = this.AppsDB;
            this.oleDbCommand12.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
                        new System.Data.OleDb.OleDbParameter("ID", System.Data.OleDb.OleDbType.Integer, 0, "ID"),
                        new System.Data.OleDb.OleDbParameter("Group_ID", System.Data.OleDb.OleDbType.Integer, 0, "Group_ID"),
                        new System.Data.OleDb.OleDbParameter("Title", System.Data.OleDb.OleDbType.VarWChar, 0, "Title"),
                        new System.Data.OleDb.OleDbParameter("Component_ID", System.Data.OleDb.OleDbType.VarWChar, 0, "Component_ID"),
                        new System.Data.OleDb.OleDbParameter("Icon", System.Data.OleDb.OleDbType.VarWChar, 0, "Icon"),
                        new System.Data.OleDb.OleDbParameter("Index", System.Data.OleDb.OleDbType.SmallInt, 0, "Index"),
                        new System.Data.OleDb.OleDbParameter("Live", System.Data.OleDb.OleDbType.Boolean, 0, "Live"),
                        new System.Data.OleDb.OleDbParameter("Live_Source", System.Data.OleDb.OleDbType.LongVarWChar, 0, "Live_Source"),
                        new System.Data.OleDb.OleDbParameter("Generated", System.Data.OleDb.OleDbType.Boolean, 0, "Generated"),
                        new System.Data.OleDb.OleDbParameter("Generated_Source", System.Data.OleDb.OleDbType.LongVarWChar, 0, "Generated_Source"),
                        new System.Data.OleDb.OleDbParameter("Size", System.Data.OleDb.OleDbType.SmallInt, 0, "Size"),
                        new System.Data.OleDb.OleDbParameter("Colour", System.Data.OleDb.OleDbType.VarWChar, 0, "Colour")});
            // 
            // oleDbSelectCommand4
            // 
            this.oleDbSelectCommand4.CommandText = "SELECT ID, Group_ID, Title, Component_ID, Icon, [Index], Live, Live_Source, Gener" +
                "ated, Generated_Source, [Size], Colour\r\nFROM     Application_Group_Tile";
            this.oleDbSelectCommand4.Connection = this.AppsDB;
            // 
            // oleDbCommand13
            // 
            this.oleDbCommand13.CommandText = resources.GetString("oleDbCommand13.CommandText");
            this.oleDbCommand13.Connection = this.AppsDB;
            this.oleDbCommand13.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
                        new System.Data.OleDb.OleDbParameter("ID", System.Data.OleDb.OleDbType.Integer, 0, "ID"),
                        new System.Data.OleDb.OleDbParameter("Group_ID", System.Data.OleDb.OleDbType.Integer, 0, "Group_ID"),
                        new System.Data.OleDb.OleDbParameter("Title", System.Data.OleDb.OleDbType.VarWChar, 0, "Title"),
                        new System.Data.OleDb.OleDbParameter("Component_ID", System.Data.OleDb.OleDbType.VarWChar, 0, "Component_ID"),
                        new System.Data.OleDb.OleDbParameter("Icon", System.Data.OleDb.OleDbType.VarWChar, 0, "Icon"),
                        new System.Data.OleDb.OleDbParameter("Index", System.Data.OleDb.OleDbType.SmallInt, 0, "Index"),
                        new System.Data.OleDb.OleDbParameter("Live", System.Data.OleDb.OleDbType.Boolean, 0, "Live"),
                        new System.Data.OleDb.OleDbParameter("Live_Source", System.Data.OleDb.OleDbType.LongVarWChar, 0, "Live_Source"),
                        new System.Data.OleDb.OleDbParameter("Generated", System.Data.OleDb.OleDbType.Boolean, 0, "Generated"),
                        new System.Data.OleDb.OleDbParameter("Generated_Source", System.Data.OleDb.OleDbType.LongVarWChar, 0, "Generated_Source"),
                        new System.Data.OleDb.OleDbParameter("Size", System.Data.OleDb.OleDbType.SmallInt, 0, "Size"),
                        new System.Data.OleDb.OleDbParameter("Colour", System.Data.OleDb.OleDbType.VarWChar, 0, "Colour"),
                        new System.Data.OleDb.OleDbParameter("Original_ID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ID", System.Data.DataRowVersion.Original, null)});
            // 
            // DA_Components
            // 
            this.DA_Components.DeleteCommand = this.oleDbCommand5;
            this.DA_Components.InsertCommand = this.oleDbCommand6;
            this.DA_Components.SelectCommand = this.oleDbSelectCommand2;
            this.DA_Components.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                        new System.Data.Common.DataTableMapping("Table", "Component", new System.Data.Common.DataColumnMapping[] {
                                new System.Data.Common.DataColumnMapping("ID", "ID"),
                                new System.Data.Common.DataColumnMapping("Type", "Type"),
                                new System.Data.Common.DataColumnMapping("Description", "Description"),
                                new System.Data.Common.DataColumnMapping("Version", "Version"),
                                new System.Data.Common.DataColumnMapping("Icon", "Icon")})});
            this.DA_Components.UpdateCommand = this.oleDbCommand7;
            // 
            // oleDbCommand5
            // 
            this.oleDbCommand5.CommandText = "DELETE FROM `Component` WHERE ((`ID` = ?))";
            this.oleDbCommand5.Connection = this.AppsDB;
            this.oleDbCommand5.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
                        new System.Data.OleDb.OleDbParameter("Original_ID", System.Data.OleDb.OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ID", System.Data.DataRowVersion.Original, null)});
            // 
            // oleDbCommand6
            // 
            this.oleDbCommand6.CommandText = "INSERT INTO `Component` (`ID`, `Type`, `Description`, `Version`, `Icon`) VALUES (" +
                "?, ?, ?, ?, ?)";
            this.oleDbCommand6.Connection = this.AppsDB;
            this.oleDbCommand6.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
                        new System.Data.OleDb.OleDbParameter("ID", System.Data.OleDb.OleDbType.VarWChar, 0, "ID"),
                        new System.Data.OleDb.OleDbParameter("Type", System.Data.OleDb.OleDbType.SmallInt, 0, "Type"),
                        new System.Data.OleDb.OleDbParameter("Description", System.Data.OleDb.OleDbType.VarWChar, 0, "Description"),
                        new System.Data.OleDb.OleDbParameter("Version", System.Data.OleDb.OleDbType.VarWChar, 0, "Version"),
                        new System.Data.OleDb.OleDbParameter("Icon", System.Data.OleDb.OleDbType.VarWChar, 0, "Icon")});
            // 
            // oleDbSelectCommand2
            // 
            this.oleDbSelectCommand2.CommandText = "SELECT ID, Type, Description, Version, Icon\r\nFROM     Component";
            this.oleDbSelectCommand2.Connection = this.AppsDB;
            // 
            // oleDbCommand7
            // 
            this.oleDbCommand7.CommandText = "UPDATE `Component` SET `ID` = ?, `Type` = ?, `Description` = ?, `Version` = ?, `" +
                "Icon` = ? WHERE ((`ID` = ?))";
            this.oleDbCommand7.Connection = this.AppsDB;
            this.oleDbCommand7.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
                        new System.Data.OleDb.OleDbParameter("ID", System.Data.OleDb.OleDbType.VarWChar, 0, "ID"),
                        new System.Data.OleDb.OleDbParameter("Type", System.Data.OleDb.OleDbType.SmallInt, 0, "Type"),
                        new System.Data.OleDb.OleDbParameter("Description", System.Data.OleDb.OleDbType.VarWChar, 0, "Description"),
                        new System.Data.OleDb.OleDbParameter("Version", System.Data.OleDb.OleDbType.VarWChar, 0, "Version"),
                        new System.Data.OleDb.OleDbParameter("Icon", System.Data.OleDb.OleDbType.VarWChar, 0, "Icon"),
                        new System.Data.OleDb.OleDbParameter("Original_ID", System.Data.OleDb.OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ID", System.Data.DataRowVersion.Original, null)});
            // 
            // DA_ApplicationComponent
            // 
            this.DA_ApplicationComponent.DeleteCommand = this.oleDbCommand1;
            this.DA_ApplicationComponent.InsertCommand = this.oleDbCommand2;
            this.DA_ApplicationComponent.SelectCommand = this.oleDbCommand3;
            this.DA_ApplicationComponent.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                        new System.Data.Common.DataTableMapping("Table", "Application_Component", new System.Data.Common.DataColumnMapping[] {
                                new System.Data.Common.DataColumnMapping("Application_ID", "Application_ID"),
                                new System.Data.Common.DataColumnMapping("Component_ID", "Component_ID")})});
            this.DA_ApplicationComponent.UpdateCommand = this.oleDbCommand4;
            // 
            // oleDbCommand1
            // 
            this.oleDbCommand1.CommandText = "DELETE FROM `Application_Component` WHERE ((`Application_ID` = ?) AND (`Compo" +
                "nent_ID` = ?))";
            this.oleDbCommand1.Connection = this.AppsDB;
            this.oleDbCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
                        new System.Data.OleDb.OleDbParameter("Original_Application_ID", System.Data.OleDb.OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Application_ID", System.Data.DataRowVersion.Original, null),
                        new System.Data.OleDb.OleDbParameter("Original_Component_ID", System.Data.OleDb.OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Component_ID", System.Data.DataRowVersion.Original, null)});
            // 
            // oleDbCommand2
            // 
            this.oleDbCommand2.CommandText = "INSERT INTO `Application_Component` (`Application_ID`, `Component_ID`) VALUES (?" +
                ", ?)";
            this.oleDbCommand2.Connection = this.AppsDB;
            this.oleDbCommand2.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
                        new System.Data.OleDb.OleDbParameter("Application_ID", System.Data.OleDb.OleDbType.VarWChar, 0, "Application_ID"),
                        new System.Data.OleDb.OleDbParameter("Component_ID", System.Data.OleDb.OleDbType.VarWChar, 0, "Component_ID")});
            // 
            // oleDbCommand3
            // 
            this.oleDbCommand3.CommandText = "SELECT Application_Component.*\r\nFROM     Application_Component";
            this.oleDbCommand3.Connection = this.AppsDB;
            // 
            // oleDbCommand4
            // 
            this.oleDbCommand4.CommandText = "UPDATE `Application_Component` SET `Application_ID` = ?, `Component_ID` = ? WHE" +
                "RE ((`Application_ID` = ?) AND (`Component_ID` = ?))";
            this.oleDbCommand4.Connection = this.AppsDB;
            this.oleDbCommand4.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
                        new System.Data.OleDb.OleDbParameter("Application_ID", System.Data.OleDb.OleDbType.VarWChar, 0, "Application_ID"),
                        new System.Data.OleDb.OleDbParameter("Component_ID", System.Data.OleDb.OleDbType.VarWChar, 0, "Component_ID"),
                        new System.Data.OleDb.OleDbParameter("Original_Application_ID", System.Data.OleDb.OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Application_ID", System.Data.DataRowVersion.Original, null),
                        new System.Data.OleDb.OleDbParameter("Original_Component_ID", System.Data.OleDb.OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Component_ID", System.Data.DataRowVersion.Original, null)});
            // 
            // DS_Application
            // 
            this.DS_Application.DataSetName = "DS_Application";
            this.DS_Application.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // FailSafe
            // 
            this.FailSafe.Interval = 900000;
            this.FailSafe.Elapsed += new System.Timers.ElapsedEventHandler(this.FailSafe_Elapsed);
            // 
            // UpdateService
            // 
            this.ServiceName = "Service1";
            ((System.ComponentModel.ISupportInitialize)(this.ServiceExecute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DS_Application)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FailSafe)).EndInit();

        }

        #endregion
    }
}
