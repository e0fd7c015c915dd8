// Stand-in for the SQLiteQuery plug-in class the scripts use (global namespace), handing on to
// Mono.Data.Sqlite. The SQL passes through unchanged. Step() moves to the next row and is false
// after the last; its first call runs the statement, so for INSERT/UPDATE/... it executes it.
using System;
using System.Globalization;
using Mono.Data.Sqlite;

public class SQLiteQuery
{
    readonly SqliteCommand command;
    SqliteDataReader reader;
    bool done;

    public SQLiteQuery(SQLiteDB db, string sql)
    {
        command = db.connection.CreateCommand();
        command.CommandText = sql;
    }

    public bool Step()
    {
        if (done) return false;
        if (reader == null) reader = command.ExecuteReader();
        if (reader.Read()) return true;
        done = true;
        return false;
    }

    // A NULL column gives 0.
    public int GetInteger(string column)
    {
        object v = reader[column];
        return v is DBNull ? 0 : Convert.ToInt32(v, CultureInfo.InvariantCulture);
    }

    // A NULL column gives null.
    public string GetString(string column)
    {
        object v = reader[column];
        return v is DBNull ? null : Convert.ToString(v, CultureInfo.InvariantCulture);
    }

    public void Release()
    {
        if (reader != null) reader.Dispose();
        command.Dispose();
        done = true;
    }
}
