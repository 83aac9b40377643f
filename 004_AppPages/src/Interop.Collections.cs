using System;
using System.Collections.Generic;
using System.Threading;

// The Java collections the ported code was written against (ArrayList, Iterator, HashMap, Stack,
// Comparator, Collections), each joined to the App.Core collection that already plays the role.
namespace Interop
{
	/// <summary>
	/// A growable list (the Java ArrayList). The Java names and their short forms are kept beside
	/// the List members; every one works on the same App.Core.ItemList.
	/// </summary>
	public partial class ItemList<T> : App.Core.ItemList<T>
	{
		public ItemList()
		{
		}

		public ItemList(T[] items) : base(items)
		{
		}

		/// <summary>Appends the item (add).</summary>
		public void u(T item)
		{
			AddItem(item);
		}

		/// <summary>Appends the item (add).</summary>
		public void Put(T item)
		{
			AddItem(item);
		}

		/// <summary>Appends the item at the end (addLast).</summary>
		public void AddLast(T item)
		{
			AddItem(item);
		}

		/// <summary>The item at the index (get).</summary>
		public T v(int index)
		{
			return GetItem(index);
		}

		/// <summary>The item at the index (get).</summary>
		public T GetAt(int index)
		{
			return GetItem(index);
		}

		/// <summary>The item at the index (get).</summary>
		public T Get(int index)
		{
			return GetItem(index);
		}

		/// <summary>The item at the index (get).</summary>
		public T ItemAt(int index)
		{
			return GetItem(index);
		}

		/// <summary>Appends the item (add).</summary>
		public void Append(T item)
		{
			AddItem(item);
		}

		/// <summary>Removes every item (clear).</summary>
		public void Reset()
		{
			ClearAll();
		}

		/// <summary>The number of items (size).</summary>
		public int Size()
		{
			return GetCount();
		}

		/// <summary>The number of items (size).</summary>
		public int j()
		{
			return GetCount();
		}

		/// <summary>True when the list holds no item (isEmpty).</summary>
		public bool q()
		{
			return IsEmpty();
		}

		/// <summary>
		/// The items in order (toArray(T[])): they are written into the given array when it is long
		/// enough, and the slot after the last item is set to the default value, as Java does;
		/// otherwise a new array of the exact size is returned.
		/// </summary>
		public T[] ToArray(T[] target)
		{
			if (target == null || target.Length < Count)
			{
				return ToItemArray(target);
			}
			CopyTo(target, 0);
			if (target.Length > Count)
			{
				target[Count] = default(T);
			}
			return target;
		}

		/// <summary>The items in order (toArray(T[])); see ToArray.</summary>
		public T[] m(T[] target)
		{
			return ToArray(target);
		}

		/// <summary>The items in order (toArray(T[])); see ToArray.</summary>
		public T[] Fill(T[] target)
		{
			return ToArray(target);
		}

		/// <summary>
		/// A cursor over the items from the first one (iterator). It reads the live list, so items
		/// appended while iterating are reached too.
		/// </summary>
		public Cursor<T> i()
		{
			return new Cursor<T>(this);
		}
	}

	/// <summary>
	/// A forward cursor over a list (the Java Iterator handed out by ItemList.i): o() asks whether
	/// an item is left, c() takes it.
	/// </summary>
	public partial class Cursor<T> : App.Core.SequenceCursor<T>
	{
		public Cursor(App.Core.ItemList<T> items) : base(items)
		{
		}

		/// <summary>True when an item is left (hasNext).</summary>
		public bool o()
		{
			return HasNext();
		}

		/// <summary>The next item (next); call o() first.</summary>
		public T c()
		{
			return Take();
		}
	}

	/// <summary>
	/// A forward cursor over a snapshot of the keys of a table (the Java Iterator that
	/// ClientTable.Iterate and KeyIterator hand out).
	/// </summary>
	public partial class Iterator<T> : App.Core.SequenceCursor<T>
	{
		public Iterator(App.Core.ItemList<T> items) : base(items)
		{
		}

		/// <summary>The next item (next); call HasNext first.</summary>
		public T Next()
		{
			return Take();
		}
	}

	/// <summary>
	/// A hash map (the Java HashMap): the App.Core.LookupTable under the Java names. As in
	/// LookupTable, a null key is refused.
	/// </summary>
	public partial class Accessor<TKey, TValue> : App.Core.LookupTable<TKey, TValue>
	{
		public Accessor()
		{
		}

		/// <summary>The value of the key, or the default value when the key is absent (get).</summary>
		public TValue c(TKey key)
		{
			return Get(key);
		}

		/// <summary>Sets the value of the key, replacing any earlier one (put).</summary>
		public void b(TKey key, TValue value)
		{
			Set(key, value);
		}

		/// <summary>True when the key is present (containsKey).</summary>
		public bool b(TKey key)
		{
			return ContainsKey(key);
		}

		/// <summary>Removes the key and its value; an absent key is ignored (remove).</summary>
		public void s(TKey key)
		{
			Remove(key);
		}

		/// <summary>Removes every entry (clear).</summary>
		public void r()
		{
			Clear();
		}
	}

	/// <summary>
	/// A row of named values (a Java Map&lt;String,Object&gt;), such as a row of a list adapter.
	/// </summary>
	public partial class PropertyBag : Accessor<App.Core.TextValue, object>
	{
		public PropertyBag()
		{
		}
	}

	/// <summary>
	/// A hash map that is also used as a hash set (the Java HashMap and HashSet): the
	/// App.Core.LookupTable under the Java names. Set use keeps each key as its own value.
	/// </summary>
	public partial class ClientTable<TKey, TValue> : App.Core.LookupTable<TKey, TValue>
	{
		public ClientTable()
		{
		}

		/// <summary>Sets the value of the key, replacing any earlier one (put).</summary>
		public void Put(TKey key, TValue value)
		{
			Set(key, value);
		}

		/// <summary>Sets the value of the key, replacing any earlier one (put).</summary>
		public void u(TKey key, TValue value)
		{
			Set(key, value);
		}

		/// <summary>The value of the key, or the default value when the key is absent (get).</summary>
		public TValue i(TKey key)
		{
			return Get(key);
		}

		/// <summary>True when the key is present (containsKey).</summary>
		public bool d(TKey key)
		{
			return ContainsKey(key);
		}

		/// <summary>
		/// True when the key is present (the set's contains). A value that is not of the key type
		/// is never present.
		/// </summary>
		public bool Contains(object key)
		{
			return key is TKey && ContainsKey((TKey)key);
		}

		/// <summary>Removes every entry (clear).</summary>
		public void s()
		{
			Clear();
		}

		/// <summary>Removes the key (the set's remove); a value that is not of the key type is ignored.</summary>
		public void Delete(object key)
		{
			if (key is TKey)
			{
				Remove((TKey)key);
			}
		}

		/// <summary>
		/// A cursor over the keys as they are now, in iteration order (the set's iterator).
		/// </summary>
		public Iterator<object> Iterate()
		{
			App.Core.ItemList<object> keys = new App.Core.ItemList<object>();
			foreach (TKey key in GetKeys())
			{
				keys.AddItem(key);
			}
			return new Iterator<object>(keys);
		}

		/// <summary>A cursor over the keys as they are now, in iteration order (keySet().iterator()).</summary>
		public Iterator<TKey> KeyIterator()
		{
			return new Iterator<TKey>(GetKeys());
		}
	}

	/// <summary>
	/// A last-in first-out stack (the Java Stack, a Vector): the newest item is taken first. It is
	/// also the monitor that a producer pulses (Reset) and a consumer waits on (Flush); both must
	/// hold the lock on the stack, as in Java's wait and notifyAll.
	/// </summary>
	public partial class ItemStack<T>
	{
		private readonly List<T> items = new List<T>();

		/// <summary>Puts the item on top (push).</summary>
		public void Push(T item)
		{
			items.Add(item);
		}

		/// <summary>The top item without removing it, or the default value (null) when empty.</summary>
		public T PeekCore()
		{
			if (items.Count == 0)
			{
				return default(T);
			}
			return items[items.Count - 1];
		}

		/// <summary>Removes and returns the top item (pop); throws InvalidOperationException when empty.</summary>
		public T Take()
		{
			if (items.Count == 0)
			{
				throw new InvalidOperationException("The stack is empty.");
			}
			T top = items[items.Count - 1];
			items.RemoveAt(items.Count - 1);
			return top;
		}

		/// <summary>The number of items (size).</summary>
		public int Count()
		{
			return items.Count;
		}

		/// <summary>The item at the index, counted from the bottom (elementAt).</summary>
		public T GetAt(int index)
		{
			return items[index];
		}

		/// <summary>Removes the item at the index, counted from the bottom (removeElementAt).</summary>
		public void Discard(int index)
		{
			items.RemoveAt(index);
		}

		/// <summary>
		/// Wakes every thread waiting in Flush (notifyAll). The caller holds the lock on this stack.
		/// </summary>
		public void Reset()
		{
			Monitor.PulseAll(this);
		}

		/// <summary>
		/// Waits until Reset is called (wait), giving up the lock on this stack meanwhile. The caller
		/// holds the lock on this stack. An interruption of the waiting thread (Dispatcher2.y) ends
		/// the wait with RunException, as Java's InterruptedException.
		/// </summary>
		public void Flush()
		{
			try
			{
				Monitor.Wait(this);
			}
			catch (ThreadInterruptedException interrupted)
			{
				throw new RunException("The waiting thread was interrupted.", interrupted);
			}
		}
	}

	/// <summary>
	/// An ordering of two items (the Java Comparator). A subclass overrides either m or Compare:
	/// sorting goes through Compare, which asks m; m on its own orders by the default comparer.
	/// </summary>
	public abstract partial class ItemBuffer<T> : Comparer<T>
	{
		/// <summary>Negative, zero or positive as first sorts before, with or after second.</summary>
		public virtual int m(T first, T second)
		{
			return Comparer<T>.Default.Compare(first, second);
		}

		public override int Compare(T first, T second)
		{
			return m(first, second);
		}
	}

	/// <summary>
	/// Helpers over lists (the Java Collections).
	/// </summary>
	public static partial class @or<T>
	{
		/// <summary>
		/// Sorts the list in place by the comparator (Collections.sort). Like Java's sort it is
		/// stable: items that compare equal keep their order.
		/// </summary>
		public static void y(ItemList<T> items, ItemBuffer<T> comparer)
		{
			List<T> sorted = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(items, item => item, comparer));
			items.Clear();
			items.AddRange(sorted);
		}
	}
}
