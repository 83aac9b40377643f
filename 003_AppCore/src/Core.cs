/*
 * Keeps key-value data in LookupTable, a wrapper over a private Dictionary whose ContainsKey, Add
 * and Set reject null keys by throwing one of the exception types declared alongside. The message
 * for each of those exceptions comes from Timestamp.DecodeText. Several of the exception types
 * also hold static helpers that run a string, regex-group or reflection call only when their two
 * key arguments XOR to a fixed value, and return a fallback value otherwise, so a wrong key pair
 * gives the fallback rather than an error.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Text.RegularExpressions;

namespace App.Core
{
	public class ItemList2<T> : ItemList<T>
	{
	}
}

namespace App.Core
{
	/// <summary>
	/// Missing keys read as default(TValue) rather than throwing, so a stored default and an absent
	/// key look the same through Get; use ContainsKey to tell them apart.
	/// </summary>
	public class LookupTable<TKey, TValue>
	{
		public void Remove(TKey key)
		{
			// A missing key is ignored; a null key is not checked here and goes to
			// Dictionary.Remove, which throws ArgumentNullException.
			this.items.Remove(key);
		}

		public void Clear()
		{
			this.items.Clear();
		}

		public TValue Get(TKey key)
		{
            // ContainsKey does the null check, so Get(null) throws SettingsException instead of
            // returning the default.
            if (this.ContainsKey(key))
            {
                return this.items[key];
            }
            return default(TValue);
		}

		public bool ContainsKey(TKey key)
		{
            if (key == null)
            {
                throw new SettingsException(Timestamp.DecodeText(typeof(SettingsException), null, 145800619, 8));
            }
            return this.items.ContainsKey(key);
		}

		public void Add(TKey key, TValue value)
		{
			if (key == null)
			{
				throw new ComparisonException(Timestamp.DecodeText(typeof(StatusCodes2), null, 145800609, 2));
			}
			// Dictionary.Add throws ArgumentException when the key already exists; use Set to
			// overwrite.
			this.items.Add(key, value);
		}

		/// <summary>
		/// Walks other's key list and reads each value back through Get, so a key already present
		/// here makes Add throw partway through, with the keys before it already copied.
		/// </summary>
		public void CopyFrom(LookupTable<TKey, TValue> other)
		{
            using (List<TKey>.Enumerator enumerator = other.GetKeys().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    TKey current = enumerator.Current;
                    TValue value = other.Get(current);
                    this.Add(current, value);
                }
            }
		}

		public ItemList<TKey> GetKeys()
		{
            // A new list filled at call time, so later changes to the table do not show in it and
            // changing the list does not touch the table.
            ItemList<TKey> cursor = new ItemList<TKey>();
            using (Dictionary<TKey, TValue>.KeyCollection.Enumerator enumerator = this.items.Keys.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    TKey current = enumerator.Current;
                    cursor.Add(current);
                }
            }
            return cursor;
		}

		public ItemList<TKey> SnapshotKeys()
		{
            ItemList<TKey> list = new ItemList<TKey>();
            using (Dictionary<TKey, TValue>.KeyCollection.Enumerator enumerator = this.items.Keys.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    TKey current = enumerator.Current;
                    // Same walk as GetKeys, but the list is filled through AddItem instead of Add.
                    list.AddItem(current);
                }
            }
            return list;
        }

		public IEnumerable<KeyValuePair<TKey, TValue>> Entries()
		{
			// Hands out the live dictionary, not a copy; changing the table while a caller
			// enumerates it makes the enumerator throw InvalidOperationException.
			return this.items;
		}

		public void Set(TKey key, TValue value)
		{
            if (key == null)
            {
                throw new StorageException(Timestamp.DecodeText(typeof(Palette), null, 145800608, 3));
            }
            // The indexer adds a missing key or replaces the existing value, so unlike Add this
            // does not fail on duplicates.
            this.items[key] = value;
		}

		private Dictionary<TKey, TValue> items = new Dictionary<TKey, TValue>();
	}
}

namespace App.Core
{
	internal sealed class SettingsException : Exception
	{
		internal static char[] CharTable;

		public SettingsException()
		{
		}

		public SettingsException(string message) : base(message)
		{
		}

		public SettingsException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}

namespace App.Core
{
	internal sealed class ComparisonException : Exception
	{
		public ComparisonException()
		{
		}

		public ComparisonException(string message) : base(message)
		{
		}

		public ComparisonException(string message, Exception innerException) : base(message, innerException)
		{
		}

		[SecuritySafeCritical]
		internal static int IndexOfText<TText, TValue>(TText text, TValue value, int keyA, short keyB) where TText : class where TValue : class
		{
            // Only a pair whose XOR is 81 runs IndexOf, for example keyA 80 with keyB 1; any other
            // pair returns 4. Non-string arguments make the casts throw.
            if ((keyA ^ keyB) - 81 != 0)
            {
                return 4;
            }
            return ((string)(object)text).IndexOf((string)(object)value);
		}

		[SecuritySafeCritical]
		internal static int CompareText<TText, TOther>(TText text, TOther other, char keyA, short keyB) where TText : class where TOther : class
		{
            // The two keys must be equal, since only equal values XOR to zero; otherwise 4 is
            // returned in place of a comparison result.
            if ((keyB ^ keyA) != 0)
            {
                return 4;
            }
            return ((string)(object)text).CompareTo((string)(object)other);
		}
	}
}

namespace App.Core
{
	internal sealed class StorageException : Exception
	{
		public StorageException()
		{
		}

		public StorageException(string message) : base(message)
		{
		}

		public StorageException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}

namespace App.Core
{
	public class AppException2 : Exception
	{
	}
}

namespace App.Core
{
	internal sealed class ActivationException : Exception
	{
		public ActivationException()
		{
		}

		public ActivationException(string message) : base(message)
		{
		}

		public ActivationException(string message, Exception innerException) : base(message, innerException)
		{
		}

		[SecuritySafeCritical]
		internal static object Instantiate<TType>(TType type, object[] args, char keyA, int keyB) where TType : Type
		{
			// A pair XORing to 42 creates the instance through Activator.CreateInstance, which
			// picks the constructor matching args; any other pair returns null.
			if ((keyA ^ keyB) - 42 != 0)
			{
				return null;
			}
			return Activator.CreateInstance((Type)type, args);
		}

		[SecuritySafeCritical]
		internal static string[] SplitText<TText>(TText text, string[] separators, int count, StringSplitOptions options, short keyA, char keyB) where TText : class
		{
			// When keyA XOR keyB is not 2, the separators array itself is returned instead of the
			// split parts.
			if ((keyA ^ keyB) - 2 != 0)
			{
				return separators;
			}
			return ((string)(object)text).Split(separators, count, options);
		}
	}
}

namespace App.Core
{
	internal sealed class MatchGroupException : Exception
	{
		public MatchGroupException()
		{
		}

		public MatchGroupException(string message) : base(message)
		{
		}

		public MatchGroupException(string message, Exception innerException) : base(message, innerException)
		{
		}

		[SecuritySafeCritical]
		internal static GroupCollection GetGroups<TMatch>(TMatch match, int keyA, int keyB) where TMatch : Match
		{
			// Returns match.Groups only for a pair XORing to 65, otherwise null.
			if ((keyA ^ keyB) - 65 != 0)
			{
				return null;
			}
			return match.Groups;
		}
	}
}
