/*
 * Presents a list of PropertyBag rows through base.Binder, keeping Cursor equal to the row count
 * whenever rows are reset, appended or refreshed. Registry works as a set of selected resources:
 * ProcessEntries adds or removes a row's resource, Evaluate registers whether a row's path is in
 * it, and Collect copies it out as an array. Report registers the columns, and Flush builds the
 * key map and then adds one Binder row per PropertyBag. Two flags decide whether the optional
 * columns and cells appear: Enabled and ResourceTable.ToggleTwo.
 */
using System;
using System.Collections.Generic;
using Contracts;
using Interop;
using Converter = Contracts.Converter;

namespace App.Pages
{
	internal sealed partial class StreamProcessor : IValueSource
	{
		internal Context Host;

		internal ResourceLoader Channel;

		private int layoutResource;

		private int firstViewId;

		private int secondViewId;

		private int thirdViewId;

		private int fourthViewId;

		private int fifthViewId;

		internal int Capacity;

		private int sixthViewId;

		private int seventhViewId;

		private IBufferSink.Size iconBounds;

		internal Flag Marked;

		private Converter placeholder;

		internal int Cursor;

		/// <summary>
		/// Keeps iconBounds a square of the new size, so it always matches IconSize. For example, b
		/// = 48 gives 48×48.
		/// </summary>
		internal void Configure(int b)
		{
			base.IconSize = b;
			this.iconBounds = new IBufferSink.Size(b, b);
		}

		/// <summary>
		/// Field initializers run before the constructor body, so the constructor's enabled
		/// argument replaces this value.
		/// </summary>
		internal Flag Enabled = ControlHost.ResolveState(false, 1019, 980);

		internal Flag Selected = ControlHost.ResolveState(false, 962, 1005);

		internal Flag Locked = ControlHost.ResolveState(false, 575, 528);

		/// <summary>
		/// Used as a set. ProcessEntries stores each resource as both key and value.
		/// </summary>
		internal ClientTable<object, object> Registry = new ClientTable<object, object>();

		/// <summary>
		/// Copies the view ids and capacity into fields and derives IconSize from the context. It
		/// then builds Channel and copies the four loader flags onto it. Selected, Locked and
		/// Marked keep their initial values.
		/// </summary>
		internal StreamProcessor(Context context, ItemList<PropertyBag> rows, int layout, Resource[] keys, int[] viewIds, int first, int second, int third, int fourth, int fifth, int sixth, int seventh, int capacity, Flag enabled, Flag hasCache, Flag allowFallback, Flag isLoaded, Flag isFailed)
		: base(ItemViewer.ItemComparer.ResolveOwner<Context2>(context, 'ō', 'Ļ'), rows, layout, keys, viewIds)
		{
			Host = context;
			base.Rows = rows;
			this.Cursor = rows.Size();
			base.IconSize = VertexWriter.ValidateCount(context, VertexWriter.MediumSize);
			// Same square pairing as Configure, so iconBounds follows the derived IconSize.
			this.iconBounds = new IBufferSink.Size(base.IconSize, base.IconSize);
			layoutResource = layout;
			firstViewId = first;
			secondViewId = second;
			thirdViewId = third;
			fourthViewId = fourth;
			fifthViewId = fifth;
			sixthViewId = sixth;
			seventhViewId = seventh;
			Capacity = capacity;
			Channel = new ResourceLoader(ItemViewer.ItemComparer.ResolveOwner<Context2>(context, '̯', '͙'), capacity);
			Channel.HasCache = hasCache;
			Channel.AllowFallback = allowFallback;
			Channel.IsLoaded = isLoaded;
			Channel.IsFailed = isFailed;
			Enabled = enabled;
			this.placeholder = Gateway.CreateDrawable(((Context2)context).GetResources(), ResponseHelpers.drawable.empty);
		}

		/// <summary>
		/// Cursor is resynced before the base refresh runs. This lets GetCursor reflect rows
		/// changed directly on Rows.
		/// </summary>
		public override void Refresh()
		{
			this.Cursor = base.Rows.Size();
			base.Refresh();
		}

		public override int GetCursor()
		{
			return Cursor;
		}

		/// <summary>
		/// Returns null when b is 0 and returns i unchanged for any other row. Along the way it
		/// resolves the row's location and registers values on base.Binder for row b.
		/// </summary>
		public override EventData Evaluate(int b, EventData i, Container r)
		{
			if (b == 0)
			{
				i = null;
			}
			EventData s = i;
			PropertyBag row = base.Rows.ItemAt(b);
			_ = (int)((Accessor<Resource, object>)row).Get(EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(7, 1286139719, null), 944, 'ϡ'));
			Resource path = (Resource)((Accessor<Resource, object>)row).Get(EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(1, 1186527117, 7), 90, '\u000B'));
			Resource location = (Resource)((Accessor<Resource, object>)row).Get(EndpointParser.ConvertFromString<string>(StringTable.DecodeString(typeof(BrowserView.ActionRunner), null, 422490612, 6), 890, '̫'));
			_ = (Resource)((Accessor<Resource, object>)row).Get(EndpointParser.ConvertFromString<string>(StringHelper.DecodeCachedString(null, '.', 649109782, 8), 103, '6'));
			// When path passes the name check, location is replaced by a normalized form of path.
			// Otherwise location is simply path.
			if (Helpers.MatchesName<string, Resource>(path, StringHelper.ToText<Resource>(CodeConstants.DescriptorTwo, 913, 'ϒ'), 'ɼ', 'ȯ'))
			{
				try
				{
					location = ValueConverter.SafeNormalize(path);
				}
				catch (ParseException ex)
				{
					NativeBridge.ReportException<Exception>(ex, 64, '7');
					// If normalizing throws ParseException, the exception is reported and a
					// prefix-trimmed path is used instead.
					location = WebFetcher2.TrimPrefix(path);
				}
			}
			else
			{
				location = path;
			}

			// A null location returns before anything is registered on the Binder for this row.
			if ((object)location == null)
			{
				return s;
			}

			Dispatcher.RequestComparer.Register<Dialog2, object, string>(base.Binder, b, Dispatcher.StringTable.DecodeName(8, 450917286, null, null), location, 379, 308);
			Dispatcher.RequestComparer.Register<Dialog2, object, string>(base.Binder, b, StringDecoder2.DecodeString(1479466129, 6, typeof(Dispatcher.StringTable)), path, 779, 836);
			WebFetcher2.NormalizePath(location);
			// Registers true or false depending on whether ProcessEntries has put this path into
			// Registry.
			if (Registry.Contains((object)path))
			{
				Dispatcher.RequestComparer.Register<Dialog2, object, string>(base.Binder, b, StringTables.DecodeString(8, 59370297, 'Ä', 0), (object)true, 533, 602);
			}
			else
			{
				Dispatcher.RequestComparer.Register<Dialog2, object, string>(base.Binder, b, StringTables.DecodeString(2, 59370291, 'À', b), (object)false, 124, 51);
			}

			Flag ready = Channel.AllowFallback;
			if (!PageWindow.HasFlag(ready, 'Ä', 180))
			{
				ready = ready & ((WebFetcher2.IsAvailable(Host, location) && Channel.IsLoaded) || (Channel.IsFailed && WebFetcher2.CheckCondition((Context2)Host, location)));
			}
			_ = (bool)ready;
			return s;
		}

		/// <summary>
		/// Empties the rows and zeroes Cursor together, so the two stay consistent.
		/// </summary>
		internal void ClearCursor()
		{
			base.Rows.Reset();
			this.Cursor = 0;
		}

		/// <summary>
		/// Appending then resyncing means a list of 4 rows leaves Cursor at 5.
		/// </summary>
		internal void Attach(PropertyBag b)
		{
			base.Rows.Append(b);
			this.Cursor = base.Rows.Size();
		}

		/// <summary>
		/// Copies every Registry entry into a fresh array in the Registry's iteration order. An
		/// empty Registry yields an empty array.
		/// </summary>
		internal Resource[] Collect()
		{
			ItemList<Resource> b = new ItemList<Resource>();
			Iterator<object> i = Registry.Iterate();
			while (i.HasNext())
			{
				Resource r = (Resource)i.Next();
				b.Put(r);
			}
			return b.Fill(new Resource[b.Size()]);
		}

		/// <summary>
		/// Only slots 0, 1, 2, 7 and 8 of the nine are filled, and 3 to 6 stay null. Report reads
		/// slots 1, 2, 7 and 8.
		/// </summary>
		protected override void InitializeTypes()
		{
			((IPresenter)this).Types = new Type[9];
			((IPresenter)this).Types[0] = typeof(string);
			((IPresenter)this).Types[1] = typeof(IHandler);
			((IPresenter)this).Types[2] = typeof(string);
			((IPresenter)this).Types[7] = typeof(CheckControl);
			((IPresenter)this).Types[8] = typeof(string);
		}

		/// <summary>
		/// When the flag converts to true, the row's resource is added once, because the Contains
		/// check prevents a second Put. When it is false, the resource is removed if present.
		/// Absent entries are left alone.
		/// </summary>
		public override void ProcessEntries(int b, Flag i)
		{
			Resource r = (Resource)((Accessor<Resource, object>)((List<PropertyBag>)base.Rows)[b]).Get(EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(7, 1186527115, 15), 266, 'ś'));
			if (MiscUtilities.ConvertToBool(i, 'Ɣ', 412))
			{
				if (!Registry.Contains((object)r))
				{
					Registry.Put((object)r, (object)r);
				}
			}
			else if (Registry.Contains((object)r))
			{
				Registry.Delete((object)r);
			}
		}

		/// <summary>
		/// Registers up to four columns. The first uses IconSize as its int argument, the second
		/// 340, and the optional ones 120. The column for Types[7] appears only when Enabled, and
		/// the one for Types[8] only when ToggleTwo.
		/// </summary>
		protected override void Report()
		{
			int b = base.IconSize;
			MainWindow.Register<string, Dialog2, Type, object, string>(base.Binder, StringDecoder.LookupPrimary(7, null, 1138035180), ((IPresenter)this).Types[1], StringHelper.DecodeCachedString(null, 'Î', 649111290, 8), (object)0, b, 996, 950);
			b = 340;
			MainWindow.Register<string, Dialog2, Type, object, string>(base.Binder, Dispatcher.StringTable.DecodeName(6, 450917288, null, null), ((IPresenter)this).Types[2], Dispatcher.StringTable.DecodeLabel(5, '\u0099', 6, 1054164980), (object)1, b, 465, 387);
			b = 120;
			if (MiscUtilities.ConvertToBool(Enabled, 's', 123))
			{
				MainWindow.Register<string, Dialog2, Type, object, string>(base.Binder, StringTables.DecodeString(6, 59370295, 'x', 8), ((IPresenter)this).Types[7], StringDecoder.LookupPrimary(5, null, 1138035694), (object)6, b, 148, 198);
			}
			if (MiscUtilities.ConvertToBool(ResourceTable.ToggleTwo, '\u0094', 156))
			{
				base.Binder.AddColumn(StringTable.DecodeString(typeof(ImageHelpers), null, 422490415, 6), ((IPresenter)this).Types[8], NativeBridge.DecodeString(5, 1286139803, null), (object)7, b);
			}
		}

		/// <summary>
		/// The key map gets six entries, or seven when AppSettings.Extended is set. It is installed
		/// before any rows are added.
		/// </summary>
		public override void Flush()
		{
			ClientTable<string, string> b = new ClientTable<string, string>();
			b.Put(Dispatcher.StringTable.DecodeLabel(6, '\n', 11, 1054164864), StringDecoder.LookupPrimary(3, null, 1138035176));
			b.Put(StringDecoder.LookupPrimary(5, null, 1138035684), StringDecoder.LookupPrimary(8, null, 1138035171));
			b.Put(StringDecoder2.DecodeString(1479466592, 3, typeof(Marker)), StringDecoder.LookupPrimary(7, null, 1138035180));
			b.Put(StringHelper.DecodeCachedString(null, 'Ò', 649111305, 2), StringDecoder.LookupPrimary(0, null, 1138035179));
			if (AppSettings.Extended)
			{
				b.Put(StringTables.DecodeString(5, 59370292, 'Ä', 11), StringDecoder.LookupPrimary(4, null, 1138035183));
			}
			b.Put(StringDecoder2.DecodeString(1479466619, 1, typeof(IItemFactory)), StringDecoder.LookupPrimary(7, null, 1138035180));
			base.SetKeyMap(b);

			for (int i = 0; i < ((List<PropertyBag>)base.Rows).Count; i++)
			{
				PropertyBag r = base.Rows.ItemAt(i);
				_ = (Resource)((Accessor<Resource, object>)r).Get(EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(7, 1186527115, 0), 178, 'ã'));
				int s = (int)((Accessor<Resource, object>)r).Get(EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(0, 1286139712, null), 708, 'ʕ'));
				Resource z = (Resource)((Accessor<Resource, object>)r).Get(EndpointParser.ConvertFromString<string>(StringTable.DecodeString(typeof(ArchiveReader.DeferredUpdate), null, 422490618, 8), 68, '\u0015'));
				Resource ba = WebFetcher2.NormalizePath(z);
				Converter bb = null;
				// Rows whose id text the Binder already knows are skipped. Calling Flush again
				// therefore adds no duplicate rows.
				if (IoHelpers.GetIdByName<string, Dialog2>(base.Binder, MiscUtilities.ToText<object>((object)s, 'ǰ', 'Ʈ'), 623, 556) >= 0)
				{
					continue;
				}

				// The converter is chosen in three tiers. The first is an ImageHelpers entry for
				// the normalized path, whose label is also added to groups. Any exception there is
				// swallowed and falls through to a fixed PoolFifteen-based converter, and finally
				// to one built from the empty drawable's path.
				if (ImageHelpers.GetInstance(Host) != null && ImageHelpers.GetInstance(Host).entries.Contains(ba))
				{
					try
					{
						ResourceIndex.ResourceEntry bd = ImageHelpers.GetInstance(Host).entries.Get(ba);
						ImageHelpers.GetInstance(Host).groups.Include(bd.Label);
						Converter be = Dispatch.WrapHandle<Resource>(RemoteConnection.JoinText<Resource, string>(InterfaceHolder.CombineOperands<Resource, Resource>(ResourceTable.PoolFifteen, ba, 'ˋ', 733), StringHelper.DecodeCachedString(null, '#', 649110992, 5), 'ŷ', 358), 408, 'Ǜ');
						if ((object)be != null)
						{
							bb = be;
						}
					}
					catch (Exception)
					{
					}
				}

				if ((object)bb == null)
				{
					Converter bf = Dispatch.WrapHandle<Resource>(RemoteConnection.JoinText<Resource, string>(ResourceTable.PoolFifteen, Dispatcher.StringTable.DecodeLabel(7, '8', 11, 1054164905), 'ʘ', 649), 557, 'ɮ');
					if ((object)bf != null)
					{
						bb = bf;
					}
				}

				if ((object)bb == null)
				{
					bb = Dispatch.WrapHandle<Resource>(StringHelper.JoinValues<string, Resource>(StringDecoder.LookupPrimary(3, null, 1138035154), Binding.Default.GetPath(ResponseHelpers.drawable.empty), 994, 'ϥ'), 716, 'ʏ');
				}

				// Cells start as id text, converter and z as text. A false cell follows when
				// Enabled, and a string cell when ToggleTwo, under the same conditions Report uses
				// for its optional columns.
				ItemList<object> bc = new ItemList<object>();
				bc.Put((object)MiscUtilities.ToText<object>((object)s, 'ǟ', 'Ɓ'));
				bc.Put((object)bb);
				bc.Put((object)(string)z);
				if ((bool)Enabled)
				{
					bc.Put((object)false);
				}
				if ((bool)ResourceTable.ToggleTwo)
				{
					bc.Put((object)(Resource)StringDecoder.LookupPrimary(1, null, 1138035178));
				}
				base.Binder.AddRow((object)r, ((List<object>)bc).ToArray());
			}
		}
	}
}
