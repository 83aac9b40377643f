using System;
using App.Core;

namespace App.Data
{
	/// <summary>
	/// Where the data layer keeps its files, and its log.
	/// </summary>
	public class Driver
	{
		/// <summary>
		/// The folder for database files; null leaves DbConnector.BaseDirectory as it is.
		/// </summary>
		public static string DataDirectory;

		/// <summary>
		/// Prefix of every database file name.
		/// </summary>
		public static TextValue g = new TextValue();

		/// <summary>
		/// The folder in which a database file is looked for.
		/// </summary>
		public static string d
		{
			get { return DataDirectory ?? DbConnector.BaseDirectory; }
		}

		public static void p(TextValue tag, TextValue message)
		{
			Console.Error.WriteLine((string)tag + ": " + (string)message);
		}
	}

	public class Utility
	{
		[System.Security.SecuritySafeCritical]
		internal static string ToStringValue<T0>(T0 value, int key1, int key2) where T0 : TextValue
		{
			return (string)(TextValue)value;
		}

		[System.Security.SecuritySafeCritical]
		internal static string Concat3<T0, T1, T2>(T0 first, T1 second, T2 third, int key1, int key2) where T0 : class where T1 : class where T2 : class
		{
			return string.Concat((string)(object)first, (string)(object)second, (string)(object)third);
		}
	}

	public class NumberCoder
	{
		public static long r(TextValue value)
		{
			return long.Parse((string)value);
		}
	}

	/// <summary>
	/// Formats dates with a pattern.
	/// </summary>
	public class DateFormatter
	{
		private readonly TextValue pattern;

		public DateFormatter(TextValue pattern)
		{
			this.pattern = pattern;
		}

		public string Format(DateValue date)
		{
			return date.Value.ToString((string)pattern);
		}
	}

	public class DateValue
	{
		public readonly DateTime Value;

		public DateValue(DateTime value)
		{
			Value = value;
		}
	}
}
