/*
 * Thin wrappers around Gtk, XML, imaging and string calls. All but the main-thread invoker take
 * two key arguments, XOR them, subtract a fixed constant, and perform the wrapped call only when
 * the result matches. Otherwise they return a default value or null. The nested classes group the
 * wrappers by area: widget queries and formats in one, and table layout, XML readers and tree
 * columns in the other. The Handler field of WidgetBuilder instances is the only state.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using App.Core;
using Gtk;

namespace App.Ui
{
	public class WidgetHelpers2
	{
		#region Methods
		[System.Security.SecuritySafeCritical]
		internal static void InvokeOnMainThread<T>(T handler, int keyA, int keyB)
		    where T : class
		{
			// Queues the handler to run on the Gtk main loop. The cast through object throws
			// InvalidCastException unless handler is actually an EventHandler.
			Gtk.Application.Invoke((EventHandler)(object)handler);
		}

		[System.Security.SecuritySafeCritical]
		internal static void ApplyWidgetState<T>(T widget, bool value, char keyA, int keyB)
		    where T : Widget
		{
			// The XOR of the keys selects the property. For example, keyA '\0' and keyB 44 give 44
			// - 43 = 1, so CanFocus is set. Any result outside 0 to 2 leaves the widget unchanged.
			switch ((keyB ^ keyA) - 43)
			{
				case 0:
					((Widget)widget).HasFocus = value;
					break;
				case 1:
					((Widget)widget).CanFocus = value;
					break;
				case 2:
					((Widget)widget).Sensitive = value;
					break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static int ComputeLength<T>(T value, int keyA, int keyB)
		    where T : TextValue
		{
			// Returns 0 both on a key mismatch and when the wrapped call itself yields 0, so
			// callers cannot tell the two cases apart.
			if ((keyA ^ keyB) - 82 == 0)
				return value.c();

			return default(int);
		}

		[System.Security.SecuritySafeCritical]
		internal static IEnumerator EnumerateChildren<T>(T container, short keyA, int keyB)
		    where T : Container
		{
			// A mismatched key yields a null enumerator, so callers must check the result before
			// iterating.
			if ((keyB ^ keyA) - 15 == 0)
				return container.GetEnumerator();

			return null;
		}
		#endregion

		#region Nested type: WidgetExtensions
		public class WidgetExtensions : RowEventHandler.StyleState
		{
			[System.Security.SecuritySafeCritical]
			internal static Gtk.Requisition GetSizeRequest<T>(T widget, char keyA, char keyB)
			    where T : Widget
			{
				// On a mismatch the returned Requisition has zero width and height.
				if ((keyA ^ keyB) - 117 == 0)
					return ((Widget)widget).SizeRequest();

				return default(Gtk.Requisition);
			}

			[System.Security.SecuritySafeCritical]
			internal static string ConcatenateText<T0, T1>(T1 first, T0 second, short keyA, int keyB)
			{
				// The result puts first before second, even though the type parameters are
				// declared in the opposite order.
				if ((keyB ^ keyA) - 52 == 0)
					return string.Concat((object)first, (object)second);

				return null;
			}

			[System.Security.SecuritySafeCritical]
			internal static ImageFormat GetImageFormat(
			    short keyA,
			    short keyB
			)
			{
				if ((keyB ^ keyA) - 76 == 0)
					return ImageFormat.Png;

				return null;
			}

			[System.Security.SecuritySafeCritical]
			internal static int GetHandleValue(ref IntPtr handle, int keyA, char keyB)
			{
				// The low 32 bits, as ImageTreeView keys its rows; a 64-bit handle does not fit
				// ToInt32.
				if ((keyB ^ keyA) - 106 == 0)
					return (int)handle.ToInt64();

				return default(int);
			}
		}
		#endregion

		#region Nested type: WidgetBuilder
		public class WidgetBuilder
		{
			/// <summary>
			/// Set by the constructor; none of the static helpers in this class read it.
			/// </summary>
			public EventHandler Handler;

			public WidgetBuilder(EventHandler handler)
			{
				this.Handler = handler;
			}

			[System.Security.SecuritySafeCritical]
			internal static void AttachWidget<T0, T1>(
			    T0 table,
			    T1 child,
			    uint leftAttach,
			    uint rightAttach,
			    uint topAttach,
			    uint bottomAttach,
			    Gtk.AttachOptions xOptions,
			    Gtk.AttachOptions yOptions,
			    uint xPadding,
			    uint yPadding,
			    char keyA,
			    short keyB
			)
			    where T0 : Table
			    where T1 : Widget
			{
				// Two key results are accepted. With keyA '\0', keyB 51 gives 0 and 52 gives 1,
				// and both attach the child; any other value does nothing.
				int key = (keyB ^ keyA) - 51;
				if (key == 0 || key == 1)
					((Table)table).Attach(
						(Widget)child,
						leftAttach,
						rightAttach,
						topAttach,
						bottomAttach,
						xOptions,
						yOptions,
						xPadding,
						yPadding
					);
			}

			[System.Security.SecuritySafeCritical]
			internal static XmlReader CreateXmlReader<T0>(T0 reader, char keyA, int keyB)
			    where T0 : TextReader
			{
				// The XmlReader reads from the caller's TextReader, which stays owned by the
				// caller.
				if ((keyA ^ keyB) - 43 == 0)
					return XmlReader.Create((TextReader)reader);

				return null;
			}

			[System.Security.SecuritySafeCritical]
			internal static TextValue CreateWrapper<T0>(T0 value, int keyA, short keyB)
			{
				// The as-cast turns any result that is not a TextValue into null, the same value
				// returned on a key mismatch.
				if ((keyB ^ keyA) - 113 == 0)
					return ErrorLogger.c((object)value) as TextValue;

				return null;
			}

			[System.Security.SecuritySafeCritical]
			internal static Gtk.TreeViewColumn AppendTreeColumn<T0, T1, T2>(
			    T1 treeView,
			    T2 title,
			    T0 renderer,
			    object[] attributes,
			    int keyA,
			    char keyB
			)
			    where T0 : CellRenderer
			    where T1 : TreeView
			    where T2 : class
			{
				if ((keyA ^ keyB) - 90 == 0)
					return ((TreeView)treeView).AppendColumn((string)(object)title, (CellRenderer)renderer, attributes);

				return null;
			}
		}
		#endregion
	}
}
