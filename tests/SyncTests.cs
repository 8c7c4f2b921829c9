/*
 * Runs the service's tick against the Apps service of stubs/AppsService. It then checks the user's
 * SQLite database, the files placed in the profile folder and the desktop shortcut. CompactRepair,
 * Clearlogs and ClearImages are also invoked directly. The helpers open the databases with
 * Mono.Data.Sqlite rather than through the service, using FailIfMissing so that a missing file
 * throws instead of being created empty. SecondTickTakesTheServersNewValues edits the service's
 * data file and restores it in a finally block.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using Xunit;

namespace UpdateService.Tests
{
    /// <summary>
    /// The profile sync of a tick, for the sample user bob of stubs/standins.sh's Sync.dat and the
    /// Apps service stand-in's sample data.
    /// </summary>
    public class SyncTests
    {
        /// <summary>
        /// The Apps service reads this file again on every call, so edits made here take effect on
        /// the next tick without restarting it.
        /// </summary>
        private const string DataFile = "/var/lib/service-management.example/apps.xml";

        private static readonly string UserFolder = Path.Combine(Service.WorkingFolder, "Users", "bob");

        private static readonly string Profiles = Path.Combine(UserFolder, @"AppData\Local\Fabrikam\Panda Cub");

        /// <summary>
        /// The name keeps a Windows path and the .accdb extension, yet the helpers below open it as
        /// a SQLite file.
        /// </summary>
        private static readonly string Database = Profiles + @"\Apps.accdb";

        private static SqliteConnection Open(string Database)
        {
            SqliteConnection Connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = Database, FailIfMissing = true }.ConnectionString);
            Connection.Open();
            return Connection;
        }

        private static string[] Column(string Database, string Sql)
        {
            using (SqliteConnection Connection = Open(Database))
            using (SqliteDataReader Reader = new SqliteCommand(Sql, Connection).ExecuteReader())
            {
                DataTable Table = new DataTable();
                Table.Load(Reader);
                // Only the first column of each row is returned, as text, so each query selects
                // one expression.
                return Table.Rows.Cast<DataRow>().Select(Row => Row[0].ToString()).ToArray();
            }
        }

        private static void Execute(string Database, string Sql)
        {
            using (SqliteConnection Connection = Open(Database))
            {
                new SqliteCommand(Sql, Connection).ExecuteNonQuery();
            }
        }

        /// <summary>A tick for a user that has no folder yet.</summary>
        private static void TickForANewUser()
        {
            TickTests.Reset(null);
            // Deleting the user's folder makes the tick start from nothing, so each test sees a
            // first sync.
            if (Directory.Exists(UserFolder))
            {
                Directory.Delete(UserFolder, true);
            }
            using (Service Service = new Service())
            {
                Service.Start();
                Service.Tick();
                Assert.DoesNotContain("Error Updating App Profiles", Service.Log());
            }
        }

        [Fact]
        public void TickSyncsTheUsersApplications()
        {
            // A tile 2009 is put into the ESeries database before the tick; the tile assertion
            // below expects only 11, 12 and 21, so that row must not reach the user's database.
            Execute(Service.WorkingFolder + @"\Fabrikam\ESeries\Apps.accdb",
                "INSERT OR REPLACE INTO Application_Group_Tile (ID, Group_ID, Title) VALUES (2009, 1, 'Retired')");
            TickForANewUser();

            Assert.Equal(new[] { "CRM", "FIELD" }, Column(Database, "SELECT ID FROM Application ORDER BY ID"));
            Assert.Equal(new[] { "CORE", "CUSTOMERS", "SALES" }, Column(Database, "SELECT ID FROM Component ORDER BY ID"));
            // || is SQLite string concatenation, so each link reads as "APP COMPONENT" and one
            // ORDER BY sorts on both columns.
            Assert.Equal(new[] { "CRM CORE", "CRM CUSTOMERS", "CRM SALES", "FIELD CORE" },
                Column(Database, "SELECT Application_ID || ' ' || Component_ID FROM Application_Component ORDER BY 1"));
            Assert.Equal(new[] { "1", "2" }, Column(Database, "SELECT ID FROM Application_Group ORDER BY ID"));
            Assert.Equal(new[] { "11", "12", "21" }, Column(Database, "SELECT ID FROM Application_Group_Tile ORDER BY ID"));

            string App = Profiles + @"\CRM";
            foreach (string Name in new[] { "settings.config", "splash.png", @"Components\CORE.dll", @"Data\CUSTOMERS", @"Reports\SALES",
                @"AppImages\core.png", @"AppImages\customers.png", @"AppImages\sales.png" })
            {
                Assert.True(File.Exists(App + @"\" + Name), Name);
            }
            Assert.Equal("settings of CRM", File.ReadAllText(App + @"\settings.config").Trim());
            // The shortcut is checked as plain text lines; the test expects a line
            // "Arguments=CRM".
            Assert.Contains("Arguments=CRM", File.ReadAllLines(Path.Combine(UserFolder, @"Desktop\CRM.lnk")));
        }

        [Fact]
        public void SecondTickTakesTheServersNewValues()
        {
            TickForANewUser();
            string Data = File.ReadAllText(DataFile);
            // Each Replace matches an exact string; if the sample lacks one, that value stays the
            // same and its assertion fails. The Version replace changes every 1.0.0 element at
            // once.
            File.WriteAllText(DataFile, Data.Replace("Customers and sales", "Customers, sales and more")
                .Replace("<Version>1.0.0</Version>", "<Version>1.1.0</Version>")
                .Replace("<Name>Jobs</Name>", "<Name>Jobs today</Name>")
                .Replace("<Title>Sales</Title>", "<Title>Sales this week</Title>"));
            try
            {
                TickTests.Reset(null);
                using (Service Service = new Service())
                {
                    Service.Start();
                    Service.Tick();
                }
                Assert.Equal(new[] { "Customers, sales and more" }, Column(Database, "SELECT Description FROM Application WHERE ID = 'CRM'"));
                Assert.Equal(new[] { "1.1.0", "1.1.0", "1.1.0" }, Column(Database, "SELECT Version FROM Component"));
                Assert.Equal(new[] { "Jobs today" }, Column(Database, "SELECT Name FROM Application_Group WHERE ID = 2"));
                Assert.Equal(new[] { "Sales this week" }, Column(Database, "SELECT Title FROM Application_Group_Tile WHERE ID = 12"));
            }
            finally
            {
                File.WriteAllText(DataFile, Data);
            }
        }

        [Fact]
        public void CompactRepairShrinksADatabaseAndKeepsItsRows()
        {
            string Folder = Service.NewTempFolder();
            string Data = Path.Combine(Folder, "Data.accdb");
            SqliteConnection.CreateFile(Data);
            Execute(Data, "CREATE TABLE Numbers (ID INTEGER PRIMARY KEY, Text TEXT)");
            // The recursive query makes rows 1 to 1000, each with 1000 hex characters from 500
            // random bytes; deleting IDs above 10 leaves free pages, so compacting can shrink the
            // file.
            Execute(Data, "WITH RECURSIVE N(I) AS (SELECT 1 UNION ALL SELECT I + 1 FROM N WHERE I < 1000) INSERT INTO Numbers SELECT I, hex(randomblob(500)) FROM N");
            Execute(Data, "DELETE FROM Numbers WHERE ID > 10");
            long Before = new FileInfo(Data).Length;

            using (Service Service = new Service())
            {
                Service.Call("CompactRepair", Folder);
            }
            Assert.True(new FileInfo(Data).Length < Before);
            Assert.Equal(Enumerable.Range(1, 10).Select(I => I.ToString()), Column(Data, "SELECT ID FROM Numbers ORDER BY ID"));
            // Only Data.accdb remains, so compacting leaves no extra file behind in the folder.
            Assert.Equal(new[] { "Data.accdb" }, Directory.GetFiles(Folder).Select(Path.GetFileName));
        }

        [Fact]
        public void ClearingDeletesOnlyWeekOldFiles()
        {
            string Logs = Directory.CreateDirectory(Path.Combine(Service.WorkingFolder, "SyncLogs")).FullName;
            string Images = Service.NewTempFolder();
            foreach (string Name in new[] { Path.Combine(Logs, "old.sil"), Path.Combine(Logs, "new.sil"), Path.Combine(Images, "old.png"), Path.Combine(Images, "new.png") })
            {
                File.WriteAllText(Name, Name);
                if (Name.Contains("old"))
                {
                    // Eight days back is more than a week old; the "new" files keep the time they
                    // were written.
                    File.SetLastWriteTimeUtc(Name, DateTime.UtcNow.AddDays(-8));
                }
            }

            using (Service Service = new Service())
            {
                // Clearlogs takes no folder: it clears SyncLogs under the working folder, which is
                // created above so that folder exists.
                Service.Call("Clearlogs");
                Service.Call("ClearImages", Images);
            }
            Assert.Equal(new[] { "new.sil" }, Directory.GetFiles(Logs).Select(Path.GetFileName));
            Assert.Equal(new[] { "new.png" }, Directory.GetFiles(Images).Select(Path.GetFileName));
        }
    }
}
