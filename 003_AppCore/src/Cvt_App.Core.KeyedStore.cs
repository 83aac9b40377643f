/*
 * Wraps a private Dictionary as a keyed store whose Get returns default(TValue) for absent keys,
 * while ContainsKey, Get and Set throw on a null key with messages from Timestamp.DecodeText.
 */
using System.Collections.Generic;

namespace App.Core
{
	public class KeyedStore<TKey, TValue>
	{
		public Dictionary<TKey, TValue>.KeyCollection Keys
		{
			get
			{
				// The dictionary's live key collection, so it reflects later adds and removes.
				return this.items.Keys;
			}
		}

		public void CopyFrom(KeyedStore<TKey, TValue> other)
		{
			// Reads other's entries directly and adds each with Add, so a key already present here
			// throws and stops the copy midway.
			using (Dictionary<TKey, TValue>.Enumerator enumerator = other.items.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<TKey, TValue> keyValuePair = enumerator.Current;
					this.Add(keyValuePair.Key, keyValuePair.Value);
				}
			}
		}

		public void Remove(TKey key)
		{
			this.items.Remove(key);
		}

		public void Clear()
		{
			this.items.Clear();
		}

		public IEnumerable<KeyValuePair<TKey, TValue>> AsEnumerable()
		{
			return this.items;
		}

		public bool ContainsKey(TKey key)
		{
            if (key == null)
            {
                throw new ActivationException(Timestamp.DecodeText(typeof(MessageException), null, 145800611, 0));
            }
            return this.items.ContainsKey(key);
		}

		public TValue Get(TKey key)
		{
            if (key == null)
            {
                // Get checks for null itself before calling ContainsKey, so a null key raises
                // TimeoutFaultException here and never reaches ContainsKey's ActivationException.
                throw new TimeoutFaultException(Timestamp.DecodeText(typeof(AppState), null, 145800609, 2));
            }
            if (this.ContainsKey(key))
            {
                return this.items[key];
            }
            return default(TValue);
		}

		public void Add(TKey key, TValue value)
		{
			// No null check: a null key reaches Dictionary.Add, which throws
			// ArgumentNullException, and a duplicate key throws ArgumentException.
			this.items.Add(key, value);
		}

		public void Set(TKey key, TValue value)
		{
            if (key == null)
            {
                throw new MatchGroupException(Timestamp.DecodeText(typeof(PlaceholderRenderer), null, 145800610, 1));
            }
            this.items[key] = value;
        }

		public int Count()
		{
			return this.items.Keys.Count;
		}

		private Dictionary<TKey, TValue> items = new Dictionary<TKey, TValue>();
	}
}
