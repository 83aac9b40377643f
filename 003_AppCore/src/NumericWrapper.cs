/*
 * Wraps an int so it converts implicitly to and from int and float, compares by value, and turns
 * to and from text; static helpers name threads, read member names and pulse monitors.
 */
using int32 = System.Int32;
using System;
using System.Reflection;
using System.Security;
using System.Threading;

namespace App.Core
{
	public  class NumericWrapper
	{
		/// <summary>
		/// The two int arguments are not checked; thread must be a Thread and name a string or
		/// null, or the casts throw InvalidCastException.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetThreadName<T0, T1>( T1 thread, T0 name, int e, int f ) where T0 : class where T1 : class
		{
			( ( Thread ) ( object ) thread ).Name = ( string ) ( object ) name;
		}

		 public int32 Value;

		public static int32 ParseName( TextValue c )
		{
			return SettingsStore.ParseCount<string> ( ( string ) c, 'ʳ', 649 ) ;
		}

		public static TextValue Wrap( int32 c )
		{
			return new TextValue ( RandomSource.ToText<object> ( c, 192, 192 ) ) ;
		}

		public static  TextValue WrapReference( int32 c )
		{
			return new TextValue ( CallbackHost.FormatValue<string> ( ref c, TextDecoder.Decode( 5, null, 1297452565 ), 595, 591 ) ) ;
		}

		public NumericWrapper (  )
		{
			Value = 0;
		}

        public NumericWrapper( int32 c )
        {
            Value = c;
        }

		public static implicit
		operator int32 ( NumericWrapper c )
		{
			// A null wrapper throws NullReferenceException here.
			return c.Value;
		}

		public static implicit
		operator NumericWrapper ( int32 c )
		{
			return new NumericWrapper ( c );
		}

		 public static implicit
		operator NumericWrapper ( float c )
		{
			// The cast truncates toward zero: 3.7f gives 3, and -2.5f gives -2.
			return new NumericWrapper ( ( int32 ) c );
		}

		public static implicit
        operator float ( NumericWrapper c )
        {

            // Ints beyond 2^24 in magnitude may round, so 16777217 becomes 16777216.
            float r = c.Value;
            return r;
        }

        public int32 CompareValue( NumericWrapper c )
        {
            return this.Value.CompareTo( c.Value );
        }

		[SecuritySafeCritical]
		internal static string GetMemberName<T0>( T0 c, char e, char f ) where T0 : MemberInfo
		{
			if( ( e ^ f ) - 70 != 0 )
				return null;

			return c.Name;
		}

		[SecuritySafeCritical]
		internal static void NotifyAll<T0>( T0 c, short e, char f )
		{
			// PulseAll runs only when f XOR e is 105, and the caller must then hold the lock on c.
			if( ( f ^ e ) - 105 == 0 )
				Monitor.PulseAll( c );
		}

	}
}
