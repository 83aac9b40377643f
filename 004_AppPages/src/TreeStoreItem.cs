/*
 * A Dialog2 list whose rows live in the TreeStore base.d and are reached by turning a row index
 * into text for an iter lookup. IndexOfItem and GetCellValue look rows up by index, and Populate
 * walks the store with AdvanceIter. MergeImages is a standalone bitmap helper that places two
 * images side by side.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Contracts;
using Gtk;
using Interop;

namespace App.Pages
{
	public partial class TreeStoreItem : Dialog2
	{
		public static string Label = StringHelper.DecodeCachedString(null, '\u0091', 649110812, 0);

		public TreeStoreItem(Context2 context) : base(context)
		{
		}

		public override int IndexOfItem(string text)
		{
			TreeIter treeIter = default(TreeIter);
			int index = 0;
			// Rows are tried as 0, 1, 2 and so on until the lookup fails. If row 1 matches, 1 is
			// returned, and -1 is returned if no row matches.
			while (MiscUtilities.ConvertToBool(ControlHost.ResolveState(NativeBridge.TryFindIter<string, TreeStore>(base.d, ref treeIter, MiscUtilities.ToText<object>(index, '§', 'ù'), 205, 167), 760, 727), 'l', 100))
			{
				IntPtr userData = TreeNodeOps.GetUserData(ref treeIter, 'E', '\u001E');
				// The row's user data pointer gives the key used to fetch its PropertyBag from
				// table a. Rows with no bag are skipped, but the index still advances.
				int key = ResourceLocator.GetHandleValue(ref userData, '̱', 856);
				PropertyBag bag = (PropertyBag)((ClientTable<int, object>)a).i(key);
				if (bag != null)
				{
					ArchiveReader reader = (ArchiveReader)((Accessor<Resource, object>)bag).c(EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(3, '^', 4, 1054164681), 567, 'ɦ'));
					if (reader != null)
					{
						// A row that has a reader is matched on its Index as text. A row without
						// one is matched on the bag's other stored value as text.
						if (WidgetInitializer.TextMatches<string, string>(MiscUtilities.ToText<object>(reader.Index, '¶', 'è'), text, 598, 577))
						{
							return index;
						}
					}
					else if (((int)((Accessor<Resource, object>)bag).c((Resource)NativeBridge.DecodeString(7, 1286139719, null))).ToString().Equals(text))
					{
						return index;
					}
				}
				index++;
			}
			return -1;
		}

		public override object GetCellValue(int row, int column)
		{
			TreeIter treeIter = default(TreeIter);
			if (MiscUtilities.ConvertToBool(ControlHost.ResolveState(NativeBridge.TryFindIter<string, TreeStore>(base.d, ref treeIter, MiscUtilities.ToText<object>(row, '˓', 'ʍ'), 272, 378), 464, 511), '\u034F', 839))
			{
				// Only column 2 yields a value, read from store column 1. For example,
				// GetCellValue(4, 2) returns column 1 of row 4. A missing row or any other column
				// gives null.
				if (column == 2)
				{
					return base.d.GetValue(treeIter, column - 1);
				}
			}
			return null;
		}

		public override void Populate()
		{
			ICalculator calculator = (ICalculator)(object)base.o;
			TreeIter treeIter = default(TreeIter);
			Flag hasRow = ControlHost.ResolveState(NativeBridge.TryFindIter<string, TreeStore>(base.d, ref treeIter, StringDecoder2.DecodeString(1479466998, 3, typeof(ResourceHelpers.DispatchState)), 358, 268), 941, 898);
			int index = 0;
			while ((bool)hasRow)
			{
				if (base.o is ICalculator)
				{
					if (base.o != null)
					{
						try
						{
							// The handler is invoked only while the row index is below the
							// calculator's list count, so extra store rows are walked without a
							// call.
							if (index < ((List<PropertyBag>)((IPresenter)calculator).d).Count)
							{
								RequestFactory.InvokeHandler<HandlerKey, ICalculator, EventData>(calculator, index, null, null, 'ʽ', 720);
							}
						}
						catch (Exception ex)
						{
							// An exception from one row is passed to Converter2.q, and the loop
							// then goes on to the next row.
							Converter2.q(ex);
						}
					}
				}
				hasRow = (Flag)ViewAdapter.AdvanceIter<TreeStore>(base.d, ref treeIter, 374, 352);
				index++;
			}
		}

		public override void Notify(int code, string name, object value)
		{
			base.Notify(code, name, value);
		}

		public Bitmap MergeImages(Bitmap left, Bitmap right)
		{
			// The width is the sum of both widths and the height comes from MaxOf of both heights,
			// so the two images fit in one row.
			Bitmap bitmap = new Bitmap(Latches.GetImageWidth<System.Drawing.Image>(left, 239, '\u0080') + Latches.GetImageWidth<System.Drawing.Image>(right, 20, '{'), ProtocolHelpers.MaxOf(ImageHelpers.GetImageHeight<System.Drawing.Image>(left, 1020, 932), ImageHelpers.GetImageHeight<System.Drawing.Image>(right, 871, 831), 50, '\u0008'));
			Graphics graphics = NotebookHost.CreateGraphics<System.Drawing.Image>(bitmap, 412, 481);
			try
			{
				graphics.DrawImage(left, 0, 0);
				// The right image starts at x = left.Width, directly after the left image.
				graphics.DrawImage(right, left.Width, 0);
			}
			finally
			{
				if (graphics != null)
				{
					graphics.Dispose();
				}
			}
			// Only the Graphics is disposed here. The caller owns the returned bitmap.
			return bitmap;
		}
	}
}
