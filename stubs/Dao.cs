// Stand-in for the Access engine's DAO (COM, not on this machine). Compiled into the service only off
// Windows. A database here is a SQLite file (see OleDb.cs): CompactDatabase writes a compacted copy of
// the source to the destination with VACUUM INTO, which, like DAO, fails where the destination exists.
using Mono.Data.Sqlite;

namespace Microsoft.Office.Interop.Access.Dao
{
    internal class DBEngine
    {
        public void CompactDatabase(string SrcName, string DstName)
        {
            SqliteConnectionStringBuilder Source = new SqliteConnectionStringBuilder { DataSource = SrcName, FailIfMissing = true };
            using (SqliteConnection Connection = new SqliteConnection(Source.ConnectionString))
            using (SqliteCommand Vacuum = new SqliteCommand("VACUUM INTO ?", Connection))
            {
                Vacuum.Parameters.Add(new SqliteParameter { Value = DstName });
                Connection.Open();
                Vacuum.ExecuteNonQuery();
            }
        }
    }
}
