using System;
using System.Threading;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// One download: its address, target file, state, total size and the segments (Items) that
	/// transfer it. The service (LedgerWriter) creates it, starts it on a worker (Start, Transfer,
	/// Execute2), stops it and saves it in the ledger (LedgerWriter.arr). Each segment is a
	/// Downloader thread that reports back through ScanSegments, MergeSegments, CopyEntries and
	/// Process.
	/// States (Mode): Ready waits for a free slot; Queued is connecting and sizing; Resolved
	/// reserves the file space; Opened transfers; Fading is stopping; Full writes the last bytes;
	/// Nested moves a finished file; Idle is complete; Active is paused by the user; Pending
	/// stopped incomplete (with the reason in Label2); Timeout failed; Empty is removed.
	/// </summary>
	internal sealed partial class ArchiveReader
	{
		/// <summary>How the download splits: Normal follows the settings, Sequential keeps to
		/// one segment at a time, Parallel starts every segment at once.</summary>
		internal enum Cursor2
		{
			Normal,
			Sequential,
			Parallel
		}

		/// <summary>When a failed download is tried again: from the queue, at once, or never
		/// (CodeEmitter.ApplyStatus maps the setting 1, 2, 3 to these).</summary>
		internal enum RetryPolicy
		{
			Queued,
			Active,
			Finished
		}

		/// <summary>
		/// A change of the download to announce: the ledger row is written (or deleted, for a
		/// download that left the queue), the list is told to redraw, and a download back in the
		/// queue (Ready) lets the queue run. It is posted from the segment threads to the service handler, so the
		/// database and the broadcast are only ever touched from the main loop.
		/// </summary>
		internal sealed partial class DeferredUpdate
		{
			internal ArchiveReader Reader;

			internal void Run()
			{
				bool removed;
				lock (LedgerWriter.syncRoot)
				{
					removed = Reader.Mode == ErrorCodes.ItemState.Empty || !LedgerWriter.entries.Contains(Reader);
				}
				try
				{
					if (removed)
					{
						// A download that left the queue leaves the ledger too, and lets go of its file.
						LedgerWriter.arr.Remove(Reader);
						Reader.Release();
					}
					else
					{
						LedgerWriter.arr.hh(Reader);
					}
				}
				catch (Exception ex)
				{
					NativeBridge.ReportException<Exception>(ex, 31, 'W');
				}
				Reader.ShowInNotice();
				LedgerWriter.NotifyReset();
				if (Reader.Mode == ErrorCodes.ItemState.Ready)
				{
					// A download put back in the queue starts as soon as a place is free.
					LedgerWriter.OnStarted();
				}
			}
		}

		/// <summary>
		/// Puts the name and progress of a running download into its notice texts (Cache2) and
		/// into the text of the service's foreground notice.
		/// </summary>
		internal void ShowInNotice()
		{
			if (!LedgerWriter.IsRunning(this))
			{
				return;
			}
			Cache2 texts = new Cache2();
			texts.q(1, (Codec)Header);
			texts.q(2, (Codec)(Resource)(Position > 0L ? (Counter * 100L / Position) + "%" : (string)ValueConverter.FormatByteSize(Counter)));
			Cache2 = texts;
			BindingInfo notice = LedgerWriter.Handler;
			if (notice != null)
			{
				notice.Text = (Codec)((Resource)texts.Text(1) + " " + (Resource)texts.Text(2));
			}
		}

		/// <summary>Read buffer of one segment, in bytes.</summary>
		private const int SegmentBufferSize = 65536;

		/// <summary>Timeout of the size request, in milliseconds.</summary>
		private const int ProbeTimeoutMs = 15000;

		// Where the download comes from and goes to.
		internal Context2 Session;
		internal Context2 Shared;
		internal Dispatcher Dispatcher;
		internal Resource Channel;
		internal Resource Hint;
		internal Resource Header;
		internal Resource all;
		internal Resource Alias;
		internal Resource any;
		internal Resource Footer;
		internal Resource Location;
		internal Resource Description;
		internal Resource Descriptor;
		internal Resource Detail;
		internal Resource Code;
		internal Resource DefaultMode;
		internal Resource Anchor2;
		internal Resource Label2;
		internal Resource Caption2;
		internal Resource DisplayName;
		internal string Name;

		// State.
		private ErrorCodes.ItemState mode = ErrorCodes.ItemState.Ready;
		internal Cursor2 Kind;
		internal RetryPolicy Phase;
		internal AdapterScanner.InterfaceCategory Request;
		internal Flag Cancelling;
		internal Flag Caption;
		internal Flag Cancelled;
		internal Flag Filter;
		internal Flag Filter2;
		internal Flag Guard;
		internal Flag Guard2;
		internal Flag Extra;
		internal Flag Extra2;
		internal Flag Marker2;
		internal Flag IsRefreshing;
		internal Flag IsAutoSave = (Flag)true;
		internal Flag IsLinked;
		internal Flag IsActive;
		internal Flag IsBusy;
		internal Flag IsVisible;
		internal Flag IsEnabled;
		internal Flag IsExpanded;
		internal bool IsCompact;
		internal bool IsDone;
		internal bool flushed;
		internal bool closed;

		// Counts and sizes.
		internal int Depth = 1;
		internal int Cursor = 1;
		internal int Counter2;
		internal int Attempts;
		internal int ActiveIndex;
		internal int Index;
		internal long Position;
		internal long Delay;
		internal long Counter;
		internal long Anchor;
		internal long Checkpoint;
		internal long Span;
		internal long Bookmark;
		internal long Deadline;

		// Segments.
		internal Downloader[] Items;
		internal ItemList<Bounds> Items2;
		internal ItemList<Bounds> Backlog;
		internal BoxedValue Bounds;

		/// <summary>The size request in flight, so that a stop can close it.</summary>
		internal AdapterScanner Lease;

		/// <summary>The texts of the download's line in the service notice (name, progress).</summary>
		internal Cache2 Cache2;

		/// <summary>Options of the transfer of this download (the network mode it runs with).</summary>
		internal TransferOptions Options2 = new TransferOptions();

		internal Output sessionLock;

		/// <summary>
		/// Options of one transfer; a is the network mode it was started with (3: through the
		/// network adapters chosen in the settings).
		/// </summary>
		internal sealed partial class TransferOptions
		{
			internal int a;
		}

		/// <summary>
		/// A download of the service. Session and Shared are the service context: Session for
		/// texts and requests, Shared for the settings. Index is its ledger row (0 until saved).
		/// </summary>
		internal ArchiveReader(Context2 session, int index)
		{
			Session = session;
			Shared = session;
			Index = index;
			Dispatcher = new Dispatcher();
			Depth = 1;
			Cursor = 1;
		}

		/// <summary>The state of the download; only Advance changes it.</summary>
		internal ErrorCodes.ItemState Mode
		{
			get
			{
				return mode;
			}
		}

		/// <summary>
		/// Moves the download to a state. With notify the change is saved in the ledger and the
		/// list is told to redraw (through a DeferredUpdate posted to the service handler). A
		/// state in which the download does not run (other than complete) also stops the
		/// segments that still run.
		/// </summary>
		internal void Advance(ErrorCodes.ItemState state, Flag notify)
		{
			lock (this)
			{
				mode = state;
				if (state == ErrorCodes.ItemState.Idle || state == ErrorCodes.ItemState.Timeout)
				{
					closed = true;
				}
			}
			if (!LedgerWriter.IsRunning(this) && state != ErrorCodes.ItemState.Idle)
			{
				StopSegments();
			}
			if ((bool)notify)
			{
				DeferredUpdate update = new DeferredUpdate();
				update.Reader = this;
				Interop.Dispatcher handler = LedgerWriter.Host != null ? LedgerWriter.Host.state : null;
				if (handler != null)
				{
					handler.Post(new Action(update.Run));
				}
				else
				{
					update.Run();
				}
			}
		}

		/// <summary>
		/// Asks every running segment to stop and closes the size request in flight.
		/// </summary>
		private void StopSegments()
		{
			Downloader[] segments;
			lock (this)
			{
				segments = Items;
			}
			if (segments != null)
			{
				for (int i = 0; i < segments.Length; i++)
				{
					if ((object)segments[i] != null && (bool)segments[i].Resuming)
					{
						segments[i].Seeking = (Flag)true;
						segments[i].Finish((Flag)true);
					}
				}
			}
			AdapterScanner probe = Lease;
			if (probe != null)
			{
				try
				{
					probe.CloseSafely();
				}
				catch (Exception)
				{
				}
			}
			// Clearing Extra2 stops a reservation of space at its next block.
			Extra2 = (Flag)false;
		}

		/// <summary>The status text of the row (an error or the reason of a stop).</summary>
		internal void SetLabel(Resource text)
		{
			Label2 = text;
		}

		/// <summary>Adds a text to the status text, on a new line.</summary>
		internal void AppendText(Resource text)
		{
			if ((object)text == null)
			{
				return;
			}
			if ((object)Label2 == null || Label2.Length() == 0)
			{
				Label2 = text;
			}
			else
			{
				Label2 = Label2 + "\n" + text;
			}
		}

		/// <summary>
		/// Takes a total size; a size that is not positive means unknown and keeps the one
		/// already known.
		/// </summary>
		internal void SetTotalLength(long length)
		{
			if (length > 0L)
			{
				lock (this)
				{
					Position = length;
				}
			}
		}

		/// <summary>The path of the target file: the folder (all) joined with the file name.</summary>
		internal Resource FindNode()
		{
			Resource folder = all;
			if ((object)folder == null || folder.Length() == 0)
			{
				folder = Latches.cx(Shared);
			}
			if ((object)folder == null || folder.Length() == 0)
			{
				return Header;
			}
			string path = (string)folder;
			if (!path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
			{
				path += System.IO.Path.DirectorySeparatorChar;
			}
			return (Resource)(path + (string)Header);
		}

		/// <summary>
		/// The first step of a run (called by Execute2): the state becomes Queued, the size is
		/// asked for when it is not known, the target file is created and the segment table is
		/// made ready, restored from the ledger when saved segments exist.
		/// </summary>
		internal void StartWorker()
		{
			Advance(ErrorCodes.ItemState.Queued, (Flag)true);
			Attempts++;
			LoadState();
			if (!(bool)Cancelling && Position <= 0L)
			{
				try
				{
					Worker probe = CodeEmitter.CreateRequest(Session, Channel, ProbeTimeoutMs, Footer, (Flag)false);
					if (probe != null && probe.Timestamp > 0L)
					{
						Position = probe.Timestamp;
					}
				}
				catch (Exception ex)
				{
					NativeBridge.ReportException<Exception>(ex, 212, 'Q');
				}
			}
			try
			{
				Resource path = FindNode();
				string folder = System.IO.Path.GetDirectoryName((string)path);
				if (!string.IsNullOrEmpty(folder))
				{
					System.IO.Directory.CreateDirectory(folder);
				}
				if (!System.IO.File.Exists((string)path))
				{
					using (System.IO.File.Create((string)path))
					{
					}
				}
			}
			catch (Exception ex)
			{
				NativeBridge.ReportException<Exception>(ex, 213, 'Q');
			}
			lock (this)
			{
				int count = Math.Max(1, Depth);
				if ((object)Items2 != null && Items2.Count > count)
				{
					count = Items2.Count;
				}
				if (!(bool)Filter && (object)Items2 == null)
				{
					count = 1;
				}
				Items = new Downloader[count];
				Counter = (object)Items2 != null ? Span : 0L;
				Guard2 = (Flag)false;
				Backlog = null;
			}
		}

		/// <summary>
		/// Creates the segment at Items[slot] and starts it. The range comes from, in this
		/// order: the given offset and end (a gap found by BuildRange; cut back before the next
		/// live segment); the second half of what parentSlot still has to fetch (a split); the
		/// segment saved in the ledger at that position (a run that restores saved segments
		/// starts no others); an equal part of the file (Depth parts when every segment starts at
		/// once), or the whole file. index is the segment whose progress led to this one (-1 for
		/// none). Nothing is started when the range is empty, the place already holds a running
		/// segment, or the download does not run (Queued, Resolved or Opened).
		/// </summary>
		internal void BuildSegment(int slot, int parentSlot, int index, long offset, long end)
		{
			Downloader segment;
			lock (this)
			{
				if (slot < 0)
				{
					return;
				}
				if (mode != ErrorCodes.ItemState.Queued && mode != ErrorCodes.ItemState.Resolved && mode != ErrorCodes.ItemState.Opened)
				{
					// The download was paused, stopped or removed while it was setting up.
					return;
				}
				if (Items == null)
				{
					Items = new Downloader[slot + 1];
				}
				else if (slot >= Items.Length)
				{
					Array.Resize<Downloader>(ref Items, slot + 1);
				}
				if ((object)Items[slot] != null && (bool)Items[slot].Resuming)
				{
					// The place already holds a running segment (a saved segment restored twice).
					return;
				}
				long last = Position > 0L ? Position - 1L : BoxedValue.j();
				long start;
				long stop;
				long done = 0L;
				long mark;
				Bounds saved = null;
				if (offset >= 0L)
				{
					start = offset;
					stop = end >= 0L && end < last ? end : last;
					for (int i = 0; i < Items.Length; i++)
					{
						Downloader other = Items[i];
						if ((object)other != null && i != slot && !(bool)other.Finished && other.Mark > start && other.Mark - 1L < stop)
						{
							stop = other.Mark - 1L;
						}
					}
					mark = start;
				}
				else if (parentSlot >= 0 && parentSlot < Items.Length && (object)Items[parentSlot] != null)
				{
					Downloader parent = Items[parentSlot];
					long next = parent.Mark + parent.GetBytesDone();
					long remaining = parent.EndOffset - next + 1L;
					if (parent.EndOffset == BoxedValue.j() || remaining < 2L)
					{
						return;
					}
					start = next + remaining / 2L;
					stop = parent.EndOffset;
					mark = start;
				}
				else if ((object)Items2 != null)
				{
					// A run that restores the saved segments starts only those: the places that
					// splits added to the table since have nothing planned.
					if (slot >= Items2.Count || (object)(saved = Items2[slot]) == null)
					{
						return;
					}
					mark = saved.Bottom;
					start = saved.Bottom;
					done = saved.Right;
					stop = saved.Top;
				}
				else if (Position > 0L)
				{
					// The plan of a new run: Depth equal parts when every segment starts at once.
					// Places that splits added to the table since are not part of it.
					int parts = (bool)Filter ? Math.Max(1, Depth) : 1;
					if (slot >= parts)
					{
						return;
					}
					long size = Position / parts;
					start = size * slot;
					stop = slot == parts - 1 ? Position - 1L : size * (slot + 1) - 1L;
					mark = start;
				}
				else
				{
					if (slot != 0)
					{
						return;
					}
					start = 0L;
					stop = BoxedValue.j();
					mark = 0L;
				}
				if (stop != BoxedValue.j() && stop < start)
				{
					return;
				}
				segment = new CodeEmitter().CreateSession(Channel, FindNode(), Session, start, stop, done, slot, SegmentBufferSize, mark, this);
				segment.Generation = index;
				segment.Resumed = (object)saved != null;
				Items[slot] = segment;
				if ((object)saved != null && stop != BoxedValue.j() && mark + done > stop)
				{
					// A saved segment that had fetched its whole range takes its place in the table
					// as done, without a thread: it only covers its range.
					segment.Queued = (Flag)false;
					segment.Resuming = (Flag)false;
					segment.Retrieved = (Flag)true;
					segment.Finished = (Flag)true;
					segment.Succeeded = (Flag)true;
					return;
				}
				ActiveIndex = slot;
				if (Mode == ErrorCodes.ItemState.Queued || Mode == ErrorCodes.ItemState.Resolved)
				{
					mode = ErrorCodes.ItemState.Opened;
				}
			}
			segment.Start();
		}

		/// <summary>
		/// Ends the setting up of the segments: no saved segment is restored any more, and the
		/// segment table is saved. reserved tells that the file space was reserved.
		/// </summary>
		internal void Finish(bool reserved)
		{
			lock (this)
			{
				if (reserved)
				{
					flushed = true;
				}
				Items2 = null;
			}
			Advance(Mode, (Flag)true);
		}

		/// <summary>The number of segments whose thread still runs.</summary>
		internal int CountItems()
		{
			lock (this)
			{
				int count = 0;
				if (Items != null)
				{
					for (int i = 0; i < Items.Length; i++)
					{
						if ((object)Items[i] != null && (bool)Items[i].Resuming)
						{
							count++;
						}
					}
				}
				return count;
			}
		}

		/// <summary>
		/// Looks at the segments after one has ended. When none runs any more, the download is
		/// complete (Idle) if every byte is in: the size is known, no segment failed, the bytes
		/// done reach the size and (unless finished segments are dropped from the table) no part
		/// of the file is left uncovered. Once no segment runs, the state is saved.
		/// </summary>
		internal void ProcessItems()
		{
			bool complete = false;
			bool running = false;
			lock (this)
			{
				if (Items == null || Mode == ErrorCodes.ItemState.Idle)
				{
					return;
				}
				bool failed = false;
				for (int i = 0; i < Items.Length; i++)
				{
					Downloader item = Items[i];
					if ((object)item == null)
					{
						continue;
					}
					if ((bool)item.Resuming)
					{
						running = true;
					}
					else if (!(bool)item.Succeeded && !(bool)item.Seeking)
					{
						failed = true;
					}
				}
				complete = Position > 0L && !running && !failed && Counter >= Position && ((bool)StringTable2.EnableNesting || BuildRange() == null);
			}
			if (complete)
			{
				Advance(ErrorCodes.ItemState.Full, (Flag)false);
				TrimFile();
				if (Items.Length > 0 && (object)Items[0] != null)
				{
					Dispatch();
				}
				Label2 = null;
				Advance(ErrorCodes.ItemState.Idle, (Flag)true);
				RegisterHandler(FindNode(), (Flag)true, (Flag)false, (Flag)false, Latches.IsChecksumEnabled(Shared), (Flag)false);
			}
			else if (!running)
			{
				Advance(Mode, (Flag)true);
			}
		}

		/// <summary>
		/// A complete file ends at the size of the download: a file that was there before under
		/// the same name may have been longer.
		/// </summary>
		private void TrimFile()
		{
			try
			{
				using (System.IO.FileStream file = new System.IO.FileStream((string)FindNode(), System.IO.FileMode.Open, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite))
				{
					if (file.Length > Position)
					{
						file.SetLength(Position);
					}
				}
			}
			catch (Exception ex)
			{
				NativeBridge.ReportException<Exception>(ex, 65, 'T');
			}
		}

		/// <summary>
		/// The worker of a run (started by Start): it runs Execute2 and turns a failure into the
		/// Timeout state with the reason in the status text. A run whose space reservation
		/// failed (Filter2) stops incomplete.
		/// </summary>
		internal void Transfer()
		{
			try
			{
				Execute2();
				if ((bool)Filter2)
				{
					Advance(ErrorCodes.ItemState.Pending, (Flag)true);
					return;
				}
				if (CountItems() == 0 && Mode != ErrorCodes.ItemState.Idle && Mode != ErrorCodes.ItemState.Timeout && Mode != ErrorCodes.ItemState.Active)
				{
					Process(-1, null);
				}
			}
			catch (Exception ex)
			{
				NativeBridge.ReportException<Exception>(ex, 64, 'T');
				SetLabel((Resource)ex.Message);
				Advance(ErrorCodes.ItemState.Timeout, (Flag)true);
			}
		}

		/// <summary>
		/// Counts bytes that a segment wrote: the total done (Counter) and the bytes of this run
		/// (Bounds, which the progress of a moving file also uses).
		/// </summary>
		internal void AddProgress(long bytes)
		{
			Interlocked.Add(ref Counter, bytes);
			lock (this)
			{
				Bounds = (BoxedValue)((long)Bounds + bytes);
				Deadline = DateTime.UtcNow.Ticks;
			}
		}

		/// <summary>
		/// The details of the download for the details dialog: address, referrer, file, size,
		/// done, state, segments and status text, one per line.
		/// </summary>
		internal Resource Format()
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			text.Append((string)Channel).Append('\n');
			if ((object)Footer != null && Footer.Length() > 0)
			{
				text.Append((string)Footer).Append('\n');
			}
			text.Append((string)FindNode()).Append('\n');
			text.Append((string)ValueConverter.FormatByteSize(Counter)).Append(" / ");
			text.Append(Position > 0L ? (string)ValueConverter.FormatByteSize(Position) : "?").Append('\n');
			text.Append(Mode.ToString()).Append(", ").Append(Kind.ToString()).Append(", ").Append(Depth).Append('\n');
			if ((object)Label2 != null)
			{
				text.Append((string)Label2);
			}
			return (Resource)text.ToString();
		}

		/// <summary>
		/// The report of the download for the report dialog: the details followed by every
		/// segment with its range, bytes done and state.
		/// </summary>
		internal Resource BuildReport()
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder((string)Format());
			Downloader[] segments;
			lock (this)
			{
				segments = Items;
			}
			if (segments != null)
			{
				for (int i = 0; i < segments.Length; i++)
				{
					Downloader item = segments[i];
					if ((object)item == null)
					{
						continue;
					}
					text.Append('\n').Append(i).Append(": ").Append(item.Mark).Append('-');
					text.Append(item.EndOffset == BoxedValue.j() ? "?" : item.EndOffset.ToString());
					text.Append(", ").Append(item.GetBytesDone()).Append(", ").Append(item.ComputePercent()).Append('%');
					if ((bool)item.Succeeded)
					{
						text.Append(", ok");
					}
					else if ((object)item.ErrorText != null)
					{
						text.Append(", ").Append((string)item.ErrorText);
					}
				}
			}
			return (Resource)text.ToString();
		}
	}
}
