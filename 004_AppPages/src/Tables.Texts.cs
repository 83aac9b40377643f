using System;
using Contracts;
using Interop;

// The notices and labels StringTable2 builds for the settings prompts and the download rows.
// Each is a string resource of its own (StringTable.Keys), read through the context's resources.
namespace App.Pages
{
	partial class StringTable2
	{
		/// <summary>The label with the program's prefix text before it.</summary>
		public static Resource ApplyPrefix(Context2 context, Resource label)
		{
			return context.GetResources().GetString(StringTable.Keys.LabelPrefix) + label;
		}

		/// <summary>The notice shown when the name mode is set to ask (mode 3).</summary>
		public static Resource ReadNameValue(Context2 context)
		{
			return context.GetResources().GetString(StringTable.Keys.NameModeNotice);
		}

		/// <summary>The notice of the service mode 2.</summary>
		public static Resource BuildTypeLabel(Context2 context)
		{
			return context.GetResources().GetString(StringTable.Keys.ServiceModeNotice);
		}

		/// <summary>The notice of the service mode 3.</summary>
		public static Resource BuildServiceLabel(Context2 context)
		{
			return context.GetResources().GetString(StringTable.Keys.ServiceModeFullNotice);
		}

		/// <summary>The notice of the socket mode 2.</summary>
		public static Resource BuildSocketLabel(Context2 context)
		{
			return context.GetResources().GetString(StringTable.Keys.SocketModeNotice);
		}

		/// <summary>The notice of the socket mode 3 (a chosen network adapter).</summary>
		public static Resource BuildAdapterLabel(Context2 context)
		{
			return context.GetResources().GetString(StringTable.Keys.SocketModeFullNotice);
		}

		/// <summary>The message of the prompt that offers to open the connection settings.</summary>
		public static Resource ReadByteValue(Context2 context)
		{
			return context.GetResources().GetString(StringTable.Keys.ConnectNotice);
		}

		/// <summary>The message of the prompt that offers to retry a failed connection.</summary>
		public static Resource BuildFooter(Context2 context)
		{
			return context.GetResources().GetString(StringTable.Keys.RetryNotice);
		}
	}

	partial class ResourceTable
	{
		/// <summary>
		/// Fills the values that need the program itself, after InitializeSettings has written
		/// the texts: the name and version the thumbnail requests announce (PoolThirteen, in the
		/// "name/version" form of a user agent).
		/// </summary>
		public static void LoadValue(Context2 context)
		{
			System.Reflection.AssemblyName program = typeof(ResourceTable).Assembly.GetName();
			PoolThirteen = (Resource)(program.Name + "/" + program.Version);
		}
	}
}
