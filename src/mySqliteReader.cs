/*
 * Reader-style wrapper on an SQLiteQuery: Read steps to the next row, getInt and getStr read the
 * named column of the current row, and Dispose releases the query once and drops it, so a using
 * block frees it.
 */
using System;
using System.Text;

namespace AssemblyCSharp
{
  public class mySqliteReader:IDisposable
  {
    SQLiteQuery myqr = null;
    public mySqliteReader(SQLiteQuery qr)
    {
      this.myqr=qr;
    }

    public SQLiteQuery qr
    {
      get { return this.myqr;}
      set { this.myqr = value;}
    }

    public int getInt(String sColName)
    {
      return qr.GetInteger(sColName);
    }

    public String getStr(String sColName)
    {
      String sS = qr.GetString(sColName);
      return sS;
    }

    public bool Read()
    {
      return myqr.Step();
    }

    public void Close()
    {
      if (myqr != null)
      {
        myqr.Release();
      }
    }

    public void Dispose()
    {
      this.Close();
      this.myqr = null;
    }
  }
}
