/*
 * Wraps a SqliteCommand bound to a DbConnector's native connection. Command text and type pass
 * straight through to it. Results come back either as an affected-row count or as a
 * DataReaderWrapper around the live reader.
 */
using System.Data;
using Mono.Data.Sqlite;
using App.Core; using IValue = App.Core.TextValue; using IScalarSource = App.Core.PathInfo; using DbContext = App.Data.DbConnector;

namespace App.Data {
  public class QueryCommand {
    public	DbConnector			  Connection;
    public  Mono.Data.Sqlite.SqliteCommand  Command;
    
    public	QueryCommand(DbConnector argdb)
    {
      Connection = argdb;
      // The command shares argdb.Native, so the connector must be opened before either Execute
      // method runs.
      Command = new Mono.Data.Sqlite.SqliteCommand(argdb.Native);
    }
    
    public   IValue		 CommandText {
      get 	{ return (IValue)Command.CommandText; }
      set 	{ this.Command.CommandText = (string)value; }
    }
    
    public CommandType	CommandType	{
      get		{ return Command.CommandType; }
      set		{ Command.CommandType = value; }
    }

    public   int      ExecuteNonQuery() {
      int ret = Command.ExecuteNonQuery();
      
      return ret;
    }

    /// <summary>
    /// The reader stays open inside the wrapper; the caller closes it through a ResultSet or the
    /// wrapper.
    /// </summary>
    public   DataReaderWrapper	ExecuteReader()		{
      SqliteDataReader reader = Command.ExecuteReader();
      DataReaderWrapper reader_new = new DataReaderWrapper(reader);
    
      return reader_new;
    }	
  };
}
