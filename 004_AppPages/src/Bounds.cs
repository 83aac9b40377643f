/*
 * Holds a rectangle's four edges as longs, which the constructor sets in the order left, top,
 * right, bottom; Mode and Index start at zero.
 */
namespace App.Pages
{
	using System;

	internal sealed partial class Bounds
	{
		internal long Left;

		internal long Top;

		internal long Right;

		internal long Bottom;

		internal int Mode;

		internal int Index;

		internal Bounds(long a, long b, long c, long d)
		{
			this.Left = a;
			this.Top = b;
			this.Right = c;
			this.Bottom = d;
		}

		internal void Reset()
		{
		}

		/// <summary>
		/// Built once, during static initialization of Bounds.
		/// </summary>
		internal static Resource Table = EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(4, '\u0001', 3, 1054164769), 94, '\u000F');
	}
}
