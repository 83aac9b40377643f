/*
 * DataReaderWrapper exposes a SqliteDataReader's field count, row presence and closed state.
 * ResultSet drains such a reader into memory at construction, as one list of objects per row.
 * Afterwards it reads the current row selected by RowIndex, through typed getters that convert
 * each cell. Callers loop on IsPastEnd and MoveNext, call Reset to rewind, and Close to close the
 * reader.
 */
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using App.Core; using IValue = App.Core.TextValue; using IScalarSource = App.Core.PathInfo; using DbContext = App.Data.DbConnector;

namespace App.Data {
    public class DataReaderWrapper {
    	  private	SqliteDataReader	netreader;

    /// <summary>
    /// The internal setters here are empty, so assignments are ignored and each value always comes
    /// from the reader.
    /// </summary>
    public		 int    FieldCount {
      get	{ return netreader.FieldCount; }
      internal set	{}
    }

    public		bool	HasRows {
      get	{ return netreader.HasRows; }
      internal set	{}
    }

    /// <summary>
    /// True once the underlying reader is closed, not when its rows run out.
    /// </summary>
    public		bool	IsDone {
      get	{ return netreader.IsClosed; }
      internal set	{}
    }

      public DataReaderWrapper(SqliteDataReader reader) {
        netreader		= reader;
      }

      internal void	Close()		  
      { netreader.Close(); }
    
      internal bool	Read()
      { bool ret = netreader.Read();    return ret; }
    
      internal object	GetValue(int index)
      { object ret = netreader.GetValue(index);    return ret; }

      /// <summary>
      /// Both keys are ignored; a class argument that is not a string fails the cast with
      /// InvalidCastException.
      /// </summary>
      [System.Security.SecuritySafeCritical]
      internal static IValue WrapString<T0>(T0 text, int key1, int key2) where T0 : class
      { return new IValue((string)(object)text); }

      [System.Security.SecuritySafeCritical]
      internal static IValue Combine<T0, T1>(T0 value, T1 text, int key1, int key2) where T0 : IValue where T1 : class
      { return (IValue)value + (string)(object)text; }
    }
    
    public class ResultSet {
      public DataReaderWrapper				Reader;
      public int							RowIndex = 0;
      public List<List<object>>	Rows	  = new List<List<object>>();
    
      public ResultSet(DataReaderWrapper argreader) {
        Reader = argreader;
        // With no rows, Rows stays empty, RowCount is 0 and IsPastEnd is true at once.
        if (argreader.HasRows) 
        {
          int i=0;
          while(argreader.Read()) {
            List<object> row = new List<object>();
            for (int j=0;j<Reader.FieldCount;j++) 
            {
              object item = argreader.GetValue(j);
              // Both branches store the item, so database NULLs stay as DBNull objects rather than
              // null.
              if (item==null) row.Add(null); else row.Add(item);
            }
            Rows.Add(row);
            i++;
          }
        }
      }

      public int RowCount()	{ return Rows.Count; }

      public long	 GetInt64(int c)	{
        long ret = 0;
        // DBNull yields 0, and any value that is not a boxed long fails the unbox and is caught,
        // also giving 0; for example a stored 3.5 returns 0.
        if (!Type.Equals(typeof(DBNull),Rows[RowIndex][c].GetType()))
        try {
          ret = (long)Rows[RowIndex][c];
        } catch (Exception) {}
        return 	ret;
      }
    
      public IValue		   GetValue(int c)	{
        object ret = Rows[RowIndex][c];
        if (ret==null){return 	null;}
        // Long 42 becomes "42"; DBNull, doubles and blobs match no branch and return null.
        if (Type.Equals(ret.GetType(),typeof(string)))	{ return (IValue)(ret as string);	  }
        if (Type.Equals(ret.GetType(),typeof(long))) 		{ return  new IValue((ret as long?).ToString());	}
        if (Type.Equals(ret.GetType(),typeof(int)))			{ return  new IValue((ret as int?).ToString());}
      
        // DateTime values are formatted with a decoded pattern and then prefixed with "BC".
        if (ret.GetType() == typeof(DateTime))				{ return new IValue("BC"+new DateFormatter((IValue)QueryRunner2.TextHelpers.StringDecoder.DecodeString(null, 2, 1732448810)).Format(new DateValue((DateTime)ret)));}
        return null;
      }
    
        public int GetInt32(int c)
        {
    	  object ret = Rows[RowIndex][c];
          if (ret==null) return 0;
          // Strings go through the TextValue-to-long conversion before narrowing; DBNull and other
          // types give 0.
          if (Type.Equals(ret.GetType(),typeof(string))) 	  return (int)(long)(IValue)(ret as string);
          if (Type.Equals(ret.GetType(),typeof(long)))		    return (int)((ret as long?) * 1);
          if (ret.GetType() == typeof(int))					        return (int)ret * 1;
          return 0;
        }

      public void Close()			  { Reader.Close(); }
      public bool IsReaderDone()	{ return Reader.IsDone; }
      /// <summary>
      /// No bounds check; call IsPastEnd first, since a getter past Rows.Count throws
      /// ArgumentOutOfRangeException.
      /// </summary>
      public void MoveNext()			  { this.RowIndex++;  }
      public bool IsPastEnd()			{ return (RowIndex >= this.Rows.Count); }
      public void Reset()	{ this.RowIndex=0; }
    }
}
