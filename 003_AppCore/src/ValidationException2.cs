/*
 * Exception with guarded reflection, concatenation and URI helpers.
 */
using System;
using System.Security;

namespace App.Core
{
	public class ValidationException2 : Exception
	{
		public ValidationException2 (  )
		{ }

		[SecuritySafeCritical]
		internal static bool IsDerivedFrom<T0, T1>( T0 a, T1 b, int c, int d ) where T0 : Type where T1 : Type
		{
			// A failed check and an unrelated type both give false, and a type is not a subclass
			// of itself.
			if( ( d ^ c ) - 114 != 0 )
				return false;

			return a.IsSubclassOf( b );
		}

		[SecuritySafeCritical]
		internal static string Combine<T0, T1, T2>( T0 a, T2 b, T1 c, short d, short e )
		{
			if( ( d ^ e ) - 122 != 0 )
				return null;

			// Joins the three values in the order a, b, c; any null adds nothing.
			return string.Concat( a, b, c );
		}

		[SecuritySafeCritical]
		internal static int GetPort<T0>( T0 a, char b, char c ) where T0 : Uri
		{
			// A failed check returns 6 instead of a port read from the URI.
			if( ( b ^ c ) - 9 != 0 )
				return 6;

			return a.Port;
		}

	}
}
