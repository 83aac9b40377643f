/*
 * Wraps a Mono SQLite connection built from a connection string, with open and close passed
 * straight through, and reads back the row id of the last insert. A static base directory starts
 * as the entry assembly's folder. BuildQueryText replaces it with Driver.DataDirectory when that
 * is set. It then, if a test passes, joins the directory onto the given text, and prefixes a
 * decoded string to the result.
 */
using System.IO;
using Mono.Data.Sqlite;
using App.Core; using IValue = App.Core.TextValue; using IScalarSource = App.Core.PathInfo; using DbContext = App.Data.DbConnector;

namespace App.Data {
  public class DbConnector {
    public Mono.Data.Sqlite.SqliteConnection	Native;
    public string                ConnectionString;
    /// <summary>
    /// Computed once when the type initializes, from the entry assembly's code base; BuildQueryText
    /// can overwrite it later.
    /// </summary>
    public static string BaseDirectory = Path.GetDirectoryName(new System.Uri((string)System.Reflection.Assembly.GetEntryAssembly().CodeBase).LocalPath);
    
    public DbConnector(string connectionstring) { 
      ConnectionString = connectionstring;
      Native = new Mono.Data.Sqlite.SqliteConnection(connectionstring);
    }

    public void Open()
    { Native.Open(); }

    public void Close()
    { Native.Close(); }

    internal static void Initialize(string placeholder) {
      return;
    }
    internal static void Trace(IScalarSource tc) {
      return;
    }

    internal static string BuildQueryText(IValue commandstring) 
    { 
      if (Driver.DataDirectory != null)
        BaseDirectory = Driver.DataDirectory;
      // The directory is joined on only when this test passes; otherwise the text is used as
      // given.
      if (QueryRunner2.TestValue(commandstring, QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 2, 1732448934), 772, 794))
        commandstring = QueryRunner2.Combine(QueryRunner2.ConcatStrings(BaseDirectory, QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 7, 1732449160), 623, 576), commandstring, 'ȗ', 615);
      return (string)(QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 8, 1732448936) + commandstring);
    }

    public long ExecuteScalarLong()		{
      long ret;
      // last_insert_rowid is tracked per connection, so this must run on the same Native
      // connection that did the insert.
      using (SqliteCommand cmd = new SqliteCommand("SELECT last_insert_rowid()", Native))
        ret = (long)(cmd.ExecuteScalar());
      return ret;
    }

  };
}
