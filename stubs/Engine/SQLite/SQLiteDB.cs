// Stand-in for the SQLiteDB plug-in class the scripts use (global namespace), handing on to
// Mono.Data.Sqlite. Open takes a file path (DBconfig.ConnString); the file is created if missing.
using Mono.Data.Sqlite;

public class SQLiteDB
{
    internal SqliteConnection connection;

    public void Open(string path)
    {
        connection = new SqliteConnection("Data Source=" + path + ";Version=3");
        connection.Open();
    }
}
