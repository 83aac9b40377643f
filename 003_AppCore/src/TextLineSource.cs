/*
 * Keyed store of objects by text, plus a guarded line reader.
 */
using System.IO;
using System.Security;

namespace App.Core
{
	public class TextLineSource : KeyedStore<TextValue, object>
	{
		public TextLineSource (  )
		{ }

		[SecuritySafeCritical]
		internal static string ReadLineText<T0>( T0 d, char f, int h ) where T0 : TextReader
		{
			// Null here means either a failed check or the end of the reader.
			if( ( f ^ h ) - 69 != 0 )
				return null;

			return d.ReadLine(  );
		}

	}
}
