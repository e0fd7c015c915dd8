/*
 * Wraps one SQLite connection and builds SQL statements from DBparameter fields. Each builder
 * concatenates table names, columns, operators and values into a string and passes it to
 * ExecuteQuery, which runs non-SELECT statements at once and returns a reader. DoSql chooses the
 * builder from Opdotype. The last reader is kept in a field so CloseSqlConnection can dispose it,
 * and every query replaces it.
 */
using UnityEngine;
using System;

namespace AssemblyCSharp
{
    public class DBManager2
    {
        public DBManager2()
        {
            OpenDB();
        }

        /// <summary>
        /// Stays null when OpenDB returned early or the open threw.
        /// </summary>
        private SQLiteDB db = null;
        private mySqliteReader myreader = null;

        public void OpenDB()
        {
            try
            {
                // While the database file is being read by DownLoadDB no connection is opened, and
                // nothing in this class retries later.
                if (DownLoadDB.isReading)
                {
                    return;
                }
                db = new SQLiteDB();
                db.Open(DBconfig.ConnString);

            }
            catch (Exception exception)
            {

                string message = exception.ToString();

                Debug.Log(message);

            }

        }

        //these are functions that run some very basic queries.

        //	Disposes the last reader.
        public void CloseSqlConnection()
        {
            // Only the reader from the most recent query is tracked; earlier readers are left to
            // their callers.
            if (myreader != null)
            {
                myreader.Dispose();
            }
            myreader = null;

        }

        //	Runs a statement and returns a reader over its result.
        public mySqliteReader ExecuteQuery(string sqlQuery)
        {

            try
            {
                SQLiteQuery qr = new SQLiteQuery(db, sqlQuery);
                // The prefix test is case-sensitive and exact: "Select" or a leading space counts
                // as a non-select and is stepped here.
                if (!sqlQuery.StartsWith("SELECT") && !sqlQuery.StartsWith("select"))
                {
                    // Non-select statements execute on this first Step.
                    qr.Step();
                }
                myreader = new mySqliteReader(qr);

            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());
                // On any failure the caller gets null, and the error goes only to the Unity log.
                myreader = null;
            }

            return myreader;
        }

        public mySqliteReader ReadFullTable(DBparameter dBparameter)
        {

            string query = "SELECT * FROM " + dBparameter.tableName;
            return ExecuteQuery(query);
        }

        /// <summary>
        /// Values are inserted as written, so text values need their own quotes. Example: cols {a,
        /// b}, values {1, 2} and the condition id = 5 give UPDATE t SET a = 1, b =2 WHERE id = 5.
        /// </summary>
        public mySqliteReader UpdateInto(DBparameter dBparameter)
        {
            string query = "UPDATE " + dBparameter.tableName + " SET " + dBparameter.cols[0] + " = " + dBparameter.colsvalues[0];

            // The loop runs over colsvalues, so cols must be at least as long.
            for (int i = 1; i < dBparameter.colsvalues.Length; i++)
            {
                query = query + ", " + dBparameter.cols[i] + " =" + dBparameter.colsvalues[i];
            }

            query = query + " WHERE " + dBparameter.selectcols[0] + " " + dBparameter.selectcolOP[0] + " " + dBparameter.selectcolsvalues[0];

            for (int i = 1; i < dBparameter.selectcolsvalues.Length; i++)
            {
                // selectOp joins the conditions and holds one entry fewer than them: selectOp[i -
                // 1] sits before condition i.
                query = query + " " + dBparameter.selectOp[i - 1] + " " + dBparameter.selectcols[i] + " " + dBparameter.selectcolOP[i] + " " + dBparameter.selectcolsvalues[i];

            }


            return ExecuteQuery(query);
        }

        /// <summary>
        /// Needs at least one condition; DeleteContents removes every row.
        /// </summary>
        public mySqliteReader Delete(DBparameter dBparameter)
        {
            string query = "DELETE FROM " + dBparameter.tableName + " WHERE " + dBparameter.selectcols[0] + " " + dBparameter.selectcolOP[0] + " " + dBparameter.selectcolsvalues[0];

            for (int i = 1; i < dBparameter.selectcolsvalues.Length; i++)
            {
                query = query + " " + dBparameter.selectOp[i - 1] + " " + dBparameter.selectcols[i] + " " + dBparameter.selectcolOP[i] + " " + dBparameter.selectcolsvalues[i];

            }
            return ExecuteQuery(query);
        }

        public mySqliteReader InsertIntoSpecific(DBparameter dBparameter)
        {
            if (dBparameter.cols.Length != dBparameter.colsvalues.Length)
            {
                throw new Exception("columns.Length != values.Length");
            }

            string query = "INSERT INTO " + dBparameter.tableName + "(" + dBparameter.cols[0];
            for (int i = 1; i < dBparameter.cols.Length; i++)
            {
                query = query + ", " + dBparameter.cols[i];
            }
            query = query + ") VALUES (" + dBparameter.colsvalues[0];

            for (int i = 1; i < dBparameter.colsvalues.Length; i++)
            {
                query = query + ", " + dBparameter.colsvalues[i];
            }
            query += ")";

            return ExecuteQuery(query);
        }

        public mySqliteReader DeleteContents(DBparameter dBparameter)
        {
            string query = "DELETE FROM " + dBparameter.tableName;
            return ExecuteQuery(query);
        }

        public mySqliteReader CreateTable(DBparameter dBparameter)
        {
            // Asks sqlite_master whether the table exists; an existing table makes the method
            // return null without creating anything.
            using (mySqliteReader reader = ExecuteQuery("SELECT COUNT(*) as a FROM sqlite_master where type='table' and name='" + dBparameter.tableName + "'"))
            {
                if (reader.Read())
                {
                    int len = reader.getInt("a");
                    if (len > 0)
                    {
                        return null;
                    }
                }
                reader.Dispose();
            }

            if (dBparameter.cols.Length != dBparameter.colType.Length)
            {
                throw new Exception("columns.Length != colType.Length");
            }
            string query = "CREATE TABLE " + dBparameter.tableName + " (" + dBparameter.cols[0] + " " + dBparameter.colType[0];
            for (int i = 1; i < dBparameter.cols.Length; i++)
            {
                query = query + ", " + dBparameter.cols[i] + " " + dBparameter.colType[i];
            }
            query += ")";
            return ExecuteQuery(query);
        }

        /// <summary>
        /// Unlike UpdateInto and Delete, no spaces are placed around selectcolOP here, so "=" gives
        /// WHERE id=5. sElseParaOP is appended with no separator, so it must begin with its own
        /// space, as in " ORDER BY id".
        /// </summary>
        public mySqliteReader SelectWhere(DBparameter dBparameter)
        {
            string query = "SELECT " + dBparameter.cols[0];
            for (int i = 1; i < dBparameter.cols.Length; i++)
            {
                query = query + ", " + dBparameter.cols[i];
            }
            // Null or empty selectcols selects the whole table.
            if (null == dBparameter.selectcols || dBparameter.selectcols.Length < 1)
            {
                query = query + " FROM " + dBparameter.tableName;
            }
            else
            {
                query = query + " FROM " + dBparameter.tableName + " WHERE " + dBparameter.selectcols[0] + dBparameter.selectcolOP[0] + dBparameter.selectcolsvalues[0];
                for (int i = 1; i < dBparameter.selectcols.Length; i++)
                {

                    query = query + " " + dBparameter.selectOp[i - 1] + " " + dBparameter.selectcols[i] + dBparameter.selectcolOP[i] + dBparameter.selectcolsvalues[i];
                }
            }
            if (!StringDeal.isNull(dBparameter.sElseParaOP))
            {
                query = query + dBparameter.sElseParaOP;
            }
            return ExecuteQuery(query.Trim());
        }

        public mySqliteReader DropTable(DBparameter dBparameter)
        {
            string query = "drop table " + dBparameter.tableName;
            return ExecuteQuery(query.Trim());
        }

        public mySqliteReader AlterTable(DBparameter dBparameter)
        {
            // Only cols[0] and colType[0] are used, so one column is added per call.
            string query = "alter table " + dBparameter.tableName + " add " + dBparameter.cols[0] + " " + dBparameter.colType[0];
            return ExecuteQuery(query.Trim());
        }

        /// <summary>
        /// Returns null for an unlisted Opdotype, just as ExecuteQuery does on failure and
        /// CreateTable does for an existing table.
        /// </summary>
        public mySqliteReader DoSql(DBparameter dBparameter)
        {
            mySqliteReader reader = null;
            switch (dBparameter.Opdotype)
            {
                case DO_TYPE.Create:
                    reader = CreateTable(dBparameter);
                    break;
                case DO_TYPE.Delete:
                    reader = Delete(dBparameter);
                    break;
                case DO_TYPE.Insert:
                    reader = InsertIntoSpecific(dBparameter);
                    break;
                case DO_TYPE.Select:
                    reader = SelectWhere(dBparameter);
                    break;
                case DO_TYPE.Update:
                    reader = UpdateInto(dBparameter);
                    break;
                case DO_TYPE.AlterTable:
                    reader = AlterTable(dBparameter);
                    break;
                case DO_TYPE.DeleteAll:
                    reader = DeleteContents(dBparameter);
                    break;
                case DO_TYPE.DropTable:
                    reader = DropTable(dBparameter);
                    break;

                default:
                    break;
            }
            return reader;
        }


    }
}
