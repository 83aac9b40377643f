using System.Collections.Generic;
using App.Core;

namespace App.Data
{
	/// <summary>
	/// Gives its key/value pairs in the order they were set.
	/// </summary>
	public interface IPairSource<TKey, TValue>
	{
		IEnumerable<KeyValuePair<TKey, TValue>> l();
	}

	/// <summary>
	/// Column/value pairs of a row to insert or update.
	/// </summary>
	public class IRecordSink : KeyedStore<TextValue, object>, IPairSource<TextValue, object>
	{
		public void f(TextValue column, int value)
		{
			Set(column, value);
		}

		public IEnumerable<KeyValuePair<TextValue, object>> l()
		{
			return AsEnumerable();
		}
	}
}
