using System;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// The list adapter of the downloads list (DownloadHandler; DownloadTableTreeView.cs): the
	/// selection mode and the selected rows (by ledger index), and the row view: after the file
	/// name it shows the state of the download (percent, bytes, state, reason) and its segment
	/// bar (CodeEmitter.ComputePercentages, drawn by the table), plus a check box per row in
	/// selection mode.
	/// </summary>
	internal sealed partial class FileStore
	{
		private const string StateColumn = "FileStore.state";

		private const string BarColumn = "FileStore.bar";

		private const string MarkColumn = "FileStore.mark";

		/// <summary>True while the list is in selection mode (rows show a check box).</summary>
		internal Flag IsCanceled;

		/// <summary>The selected rows, by ledger index (index to index).</summary>
		internal Interop.ClientTable<int, int> Pending
		{
			get
			{
				return pending;
			}
			set
			{
				pending = value ?? new Interop.ClientTable<int, int>();
			}
		}

		/// <summary>Takes a new size of the row icons (CodeEmitter.ResolveDownloadState).</summary>
		internal void Reset(int iconSize)
		{
			Resize(iconSize);
		}

		/// <summary>Decoder tag of the adapter.</summary>
		internal partial class ResultWriter
		{
		}

		/// <summary>The columns: those of the base (the file name), the state, the bar, the check box.</summary>
		protected override void RegisterHandlers()
		{
			base.RegisterHandlers();
			Binder.AddColumn(StateColumn, typeof(string), string.Empty, 1, 220);
			Binder.AddColumn(BarColumn, typeof(Gdk.Pixbuf), string.Empty, 2, 160);
			if ((bool)IsCanceled)
			{
				Binder.AddColumn(MarkColumn, typeof(bool), string.Empty, 3, 32);
			}
		}

		/// <summary>The cells of a row: the base cells, then the state, the bar and the check box.</summary>
		public override EventData Evaluate(int position, EventData convertView, Container parent)
		{
			EventData view = base.Evaluate(position, convertView, parent);
			ArchiveReader reader = ReaderAt(position);
			if (reader == null)
			{
				return view;
			}
			Binder.SetValue(position, StateColumn, (string)StateText(reader));
			App.Ui.ColumnMap<int, App.Ui.ItemRecord> bar = Bar(reader);
			if (bar != null)
			{
				Binder.SetValue(position, BarColumn, bar);
			}
			if ((bool)IsCanceled)
			{
				Binder.SetValue(position, MarkColumn, pending.d(reader.Index));
			}
			return view;
		}

		/// <summary>A check box was ticked or unticked: the row joins or leaves the selection.</summary>
		public override void ProcessEntries(int position, Flag value)
		{
			base.ProcessEntries(position, value);
			ArchiveReader reader = ReaderAt(position);
			if (reader == null)
			{
				return;
			}
			if ((bool)value)
			{
				if (!pending.d(reader.Index))
				{
					pending.u(reader.Index, reader.Index);
				}
			}
			else
			{
				Interop.ClientTable<int, int> kept = new Interop.ClientTable<int, int>();
				foreach (PropertyBag row in Data)
				{
					ArchiveReader other = RowReader(row);
					if (other != null && other != reader && pending.d(other.Index))
					{
						kept.u(other.Index, other.Index);
					}
				}
				pending = kept;
			}
		}

		private ArchiveReader ReaderAt(int position)
		{
			ItemList<PropertyBag> rows = Data;
			if (rows == null || position < 0 || position >= rows.Count)
			{
				return null;
			}
			return RowReader(rows[position]);
		}

		private static ArchiveReader RowReader(PropertyBag row)
		{
			if (row == null)
			{
				return null;
			}
			return ((Accessor<Resource, object>)row).c(EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(3, '\'', 11, 1054164681), 108, '=')) as ArchiveReader;
		}

		/// <summary>The state line of a row: percent, bytes done and total, state, and the reason of a stop.</summary>
		private static Resource StateText(ArchiveReader reader)
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			// ComputePercentage gives the bytes done over the total size when its flag is false
			// (the flag goes through SelectByFlag, a NOT).
			text.Append(CodeEmitter.ComputePercentage(reader, (Flag)false)).Append("%  ");
			text.Append((string)ValueConverter.FormatByteSize(reader.Counter));
			if (reader.Position > 0L)
			{
				text.Append(" / ").Append((string)ValueConverter.FormatByteSize(reader.Position));
			}
			text.Append("  ").Append(reader.Mode.ToString());
			if ((object)reader.Label2 != null && reader.Label2.Length() > 0)
			{
				text.Append("  ").Append((string)reader.Label2);
			}
			return (Resource)text.ToString();
		}

		/// <summary>
		/// The segment bar of a row: the ranges of CodeEmitter.ComputePercentages (percent from
		/// and to) as the records the table draws: one range per segment while the download has
		/// its segments (flag true), otherwise one range of the bytes done (flag false; the flag
		/// goes through SelectByFlag, a NOT).
		/// </summary>
		private static App.Ui.ColumnMap<int, App.Ui.ItemRecord> Bar(ArchiveReader reader)
		{
			ClientTable<int, PropertyBag> ranges = CodeEmitter.ComputePercentages(reader, (Flag)(reader.Items != null));
			if (ranges == null)
			{
				return null;
			}
			Resource startKey = EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(6, 1286138615, null), 119, '&');
			Resource endKey = EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(3, null, 1138036536), 825, 'ͨ');
			App.Ui.ColumnMap<int, App.Ui.ItemRecord> bar = new App.Ui.ColumnMap<int, App.Ui.ItemRecord>();
			foreach (System.Collections.Generic.KeyValuePair<int, PropertyBag> entry in ranges.Entries())
			{
				Accessor<Resource, object> range = (Accessor<Resource, object>)entry.Value;
				object start = range.c(startKey);
				object end = range.c(endKey);
				if (start == null || end == null)
				{
					continue;
				}
				App.Ui.ItemRecord record = new App.Ui.ItemRecord();
				record.b((Resource)App.Ui.WidgetUtilities.ReadCachedString(null, 4, 752660887), Math.Max(0, Math.Min(100, (int)start)));
				record.b((Resource)App.Ui.TreeModelBuilder.LookupString(null, 601967248, 3), Math.Max(0, Math.Min(100, (int)end)));
				bar.Set(entry.Key, record);
			}
			return bar;
		}
	}
}
