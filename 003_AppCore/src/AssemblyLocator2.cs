/*
 * Holds a text source and offers static reflection and XML helpers that return the requested
 * property only when their two key arguments XOR to the expected constant, and null otherwise.
 */
using System;
using System.Reflection;
using System.Security;
using System.Xml;

namespace App.Core
{
	public class AssemblyLocator2
	{
		public AssemblyLocator2( TextValue c )
		{
			Source = c;
		}

		 public TextValue Source;

		[SecuritySafeCritical]
		internal static Assembly GetAssembly<T0>( T0 a, short b, char c ) where T0 : Type
		{
			if( ( c ^ b ) - 94 != 0 )
				return null;

			return a.Assembly;
		}

		[SecuritySafeCritical]
		internal static string GetNodeName<T0>( T0 a, char b, int c ) where T0 : XmlReader
		{
			if( ( c ^ b ) - 87 != 0 )
				return null;

			return a.Name;
		}
	}
}
