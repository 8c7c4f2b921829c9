/*
 * Builds an in-memory DataSet of five tables whose column names, types and order are fixed in the
 * constructor. One generic helper gives each table its DataSet membership, then its columns, then
 * its primary key. Four tables are plain DataTables; the Application_Component link table has its
 * own subclass, keyed on both of its columns, with a method that adds a link row.
 */
using System;
using System.Data;

namespace UpdateService
{
    /// <summary>
    /// The typed DataSet of the local Apps database. Each table takes its columns, in order, from
    /// the table mappings of the adapters in UpdateService.Designer.cs.
    /// </summary>
    public class DS_Application : DataSet
    {
        public DS_Application()
        {
            // Column order matters: rows added by position, as AddApplication_ComponentRow does,
            // fill the columns in the order listed here.
            Application = AddTable(new DataTable("Application"), new[] { "ID" },
                ("ID", typeof(string)), ("Name", typeof(string)), ("Description", typeof(string)),
                ("Icon", typeof(string)), ("ConnectionString", typeof(string)));
            Component = AddTable(new DataTable("Component"), new[] { "ID" },
                ("ID", typeof(string)), ("Type", typeof(short)), ("Description", typeof(string)),
                ("Version", typeof(string)), ("Icon", typeof(string)));
            Application_Group = AddTable(new DataTable("Application_Group"), new[] { "ID" },
                ("ID", typeof(int)), ("Application_ID", typeof(string)), ("Name", typeof(string)), ("Index", typeof(short)));
            Application_Group_Tile = AddTable(new DataTable("Application_Group_Tile"), new[] { "ID" },
                ("ID", typeof(int)), ("Group_ID", typeof(int)), ("Title", typeof(string)), ("Component_ID", typeof(string)),
                ("Icon", typeof(string)), ("Index", typeof(short)), ("Live", typeof(bool)), ("Live_Source", typeof(string)),
                ("Generated", typeof(bool)), ("Generated_Source", typeof(string)), ("Size", typeof(short)), ("Colour", typeof(string)));
            // The key spans both columns, so one application can link to many components, but
            // adding the same pair twice is rejected by the key's unique constraint.
            Application_Component = AddTable(new Application_ComponentDataTable(), new[] { "Application_ID", "Component_ID" },
                ("Application_ID", typeof(string)), ("Component_ID", typeof(string)));
        }

        public DataTable Application { get; }

        public DataTable Component { get; }

        public DataTable Application_Group { get; }

        public DataTable Application_Group_Tile { get; }

        public Application_ComponentDataTable Application_Component { get; }

        /// <summary>
        /// Returns the table it was given, typed as T, so the property for Application_Component
        /// keeps its subclass type without a cast.
        /// </summary>
        private T AddTable<T>(T Table, string[] Key, params (string Name, Type Type)[] Columns) where T : DataTable
        {
            Tables.Add(Table);
            foreach ((string Name, Type Type) Column in Columns)
            {
                Table.Columns.Add(Column.Name, Column.Type);
            }
            // Setting PrimaryKey adds a unique constraint, so from here on a duplicate key value
            // throws a ConstraintException.
            Table.PrimaryKey = Array.ConvertAll(Key, Name => Table.Columns[Name]);
            return Table;
        }

        public class Application_ComponentDataTable : DataTable
        {
            public Application_ComponentDataTable() : base("Application_Component") { }

            public DataRow AddApplication_ComponentRow(string Application_ID, string Component_ID)
            {
                // Rows.Add with values fills the columns by position, so Application_ID must come
                // first, as the constructor declares it.
                return Rows.Add(Application_ID, Component_ID);
            }
        }
    }
}
