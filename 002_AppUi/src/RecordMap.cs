using System.Collections.Generic;
using App.Core;

namespace App.Ui
{
	public class RecordMap<TKey, TValue> : LookupTable<TKey, TValue>
	{
		public void b(TKey key, TValue value)
		{
			Set(key, value);
		}

		public TValue c(TKey key)
		{
			return Get(key);
		}

		public void Put(TKey key, TValue value)
		{
			Set(key, value);
		}

		public void PutAll(RecordMap<TKey, TValue> other)
		{
			foreach (KeyValuePair<TKey, TValue> entry in other.Entries())
				Set(entry.Key, entry.Value);
		}

		public IEnumerable<KeyValuePair<TKey, TValue>> EntrySet()
		{
			return Entries();
		}
	}

	public class ColumnMap<TKey, TValue> : LookupTable<TKey, TValue>
	{
		public IEnumerable<KeyValuePair<TKey, TValue>> GetEntries()
		{
			return Entries();
		}
	}

	/// <summary>
	/// One row of a table: its values by column name.
	/// </summary>
	public class ItemRecord : RecordMap<TextValue, object>
	{
	}
}
