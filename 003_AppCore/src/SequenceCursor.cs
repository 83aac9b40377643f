/*
 * Walks an item list forward: Take returns the item at Position and then advances it, and HasNext
 * checks Position against Count.
 */
using System;

namespace App.Core
{
	 public class SequenceCursor<T>
	 {


	     public ItemList<T> Items = new ItemList<T>(  );

		public T Take(  )
		{
			T b = Items.GetItem( Position );
			Position++ ;

			return b ;
		}

		public bool HasNext(  )
		{
			return ( Position < Items.Count );
		}

		public SequenceCursor( ItemList<T> a )
		{
			Items = a;
		}

		public int Position;
	}
}
