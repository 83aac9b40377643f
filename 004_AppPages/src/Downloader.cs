using System;
using System.IO;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// One segment of a download: a thread that fetches the bytes from Mark + BytesDone up to
	/// EndOffset (inclusive; BoxedValue.j() when the size is unknown) with an HTTP range request
	/// (RequestFactory, AdapterScanner) and writes them at their place in the target file.
	/// It reports to its ArchiveReader: MergeSegments and ScanSegments once data flows,
	/// CopyEntries when its range is complete, Process when its thread ends.
	/// Flags: Queued until the answer arrives, Resuming while the thread runs, Retrieved once
	/// data flows, Stalled while it waits before a new attempt, Seeking when asked to stop,
	/// Finished when it has nothing more to fetch, Succeeded when its whole range is in.
	/// </summary>
	internal sealed partial class Downloader : Dispatcher2
	{
		internal readonly Resource Source;
		internal readonly Resource Destination;
		internal readonly Context2 Context;
		internal readonly ArchiveReader Reader;
		internal readonly int BlockSize;

		/// <summary>The first byte of the range as created.</summary>
		internal long StartOffset;

		/// <summary>The last byte of the range (inclusive).</summary>
		internal long EndOffset;

		/// <summary>The byte that BytesDone counts from.</summary>
		internal long Mark;

		private long bytesDone;

		internal Flag Seeking;
		internal Flag Finished;
		internal Flag Succeeded;
		internal Flag Retrieved;
		internal Flag Resuming;
		internal Flag Queued;
		internal Flag Stalled;

		/// <summary>The segment was restored from the ledger.</summary>
		internal bool Resumed;

		/// <summary>The segment whose progress led to this one (-1 for none).</summary>
		internal int Generation = -1;

		internal int SlotIndex;

		/// <summary>The file the segment writes into, while it is open.</summary>
		internal FileStream Proxy;

		/// <summary>The reason of the last failure, or null.</summary>
		internal Resource ErrorText;

		private AdapterScanner request;

		/// <summary>Set by Finish(true): the connection is closed at once.</summary>
		private volatile bool aborted;

		internal Downloader(Resource source, Resource destination, Context2 context, long startOffset, long endOffset, long bytesDone, int slot, int blockSize, long mark, ArchiveReader reader)
		{
			Source = source;
			Destination = destination;
			Context = context;
			StartOffset = startOffset;
			EndOffset = endOffset;
			this.bytesDone = bytesDone;
			SlotIndex = slot;
			BlockSize = blockSize > 0 ? blockSize : 65536;
			Mark = mark;
			Reader = reader;
			Queued = (Flag)true;
			Resuming = (Flag)true;
		}

		/// <summary>The bytes fetched since Mark.</summary>
		internal long BytesDone
		{
			get
			{
				return GetBytesDone();
			}
		}

		internal long GetBytesDone()
		{
			lock (this)
			{
				return bytesDone;
			}
		}

		internal void SetBytesDone(long value)
		{
			lock (this)
			{
				bytesDone = value;
			}
		}

		/// <summary>Cuts the range: its last byte becomes end.</summary>
		internal void SetOffset(long end)
		{
			lock (this)
			{
				EndOffset = end;
			}
		}

		internal Flag GetSucceeded()
		{
			return Succeeded;
		}

		/// <summary>
		/// Stops the segment at its next block; with abort the connection is closed at once, so a
		/// read that waits ends now.
		/// </summary>
		internal void Finish(Flag abort)
		{
			Seeking = (Flag)true;
			if ((bool)abort)
			{
				aborted = true;
				AdapterScanner current = request;
				if (current != null)
				{
					try
					{
						current.CloseSafely();
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>The part of the range fetched, 0 to 100; 0 while the end is unknown.</summary>
		internal int ComputePercent()
		{
			long end = EndOffset;
			if (end == BoxedValue.j())
			{
				return 0;
			}
			long length = end - Mark + 1L;
			if (length <= 0L)
			{
				return 100;
			}
			long percent = GetBytesDone() * 100L / length;
			return (int)Math.Max(0L, Math.Min(100L, percent));
		}

		/// <summary>
		/// The kind of network interface the segment's connection goes through (the colour of its
		/// bar); the default kind when the connection is not bound to an interface.
		/// </summary>
		internal AdapterScanner.InterfaceCategory GetStatusKind()
		{
			AdapterScanner current = request;
			AdapterScanner.InterfaceBinding binding = current != null ? current.GetCoreClient() : null;
			if (binding == null || binding.Category == null)
			{
				return AdapterScanner.InterfaceCategory.Cellular;
			}
			return AdapterScanner.ClassifyInterface(binding.Category);
		}

		/// <summary>The bytes that remain to fetch; long.MaxValue while the end is unknown.</summary>
		private long Remaining()
		{
			lock (this)
			{
				if (EndOffset == BoxedValue.j())
				{
					return long.MaxValue;
				}
				return EndOffset - (Mark + bytesDone) + 1L;
			}
		}

		/// <summary>
		/// The thread: tries the range up to StringTable2.MaxRetryCount times, waiting a little
		/// longer before each new attempt, and reports to the reader when it ends.
		/// </summary>
		public override void Execute()
		{
			int attempts = Math.Max(1, StringTable2.MaxRetryCount);
			try
			{
				for (int attempt = 0; attempt < attempts; attempt++)
				{
					if ((bool)Seeking || Remaining() <= 0L)
					{
						break;
					}
					if (attempt > 0)
					{
						Stalled = (Flag)true;
						Dispatcher2.Sleep(1000L * attempt);
						Stalled = (Flag)false;
						if ((bool)Seeking)
						{
							break;
						}
					}
					try
					{
						ErrorText = null;
						Transfer();
						break;
					}
					catch (Exception ex)
					{
						ErrorText = (Resource)ex.Message;
						if (aborted || (bool)Seeking)
						{
							break;
						}
					}
				}
			}
			finally
			{
				CloseOutput();
				request = null;
				Queued = (Flag)false;
				if (Remaining() <= 0L)
				{
					Succeeded = (Flag)true;
					ErrorText = null;
				}
				Finished = (Flag)true;
				Resuming = (Flag)false;
				EndRun();
			}
		}

		/// <summary>
		/// Tells the reader that the thread ended: a complete range lets the reader start
		/// another segment in this place (CopyEntries), then the reader looks at the whole
		/// download (Process).
		/// </summary>
		private void EndRun()
		{
			// A segment of an earlier run of the download (its table was made anew) reports nothing.
			Downloader[] current = Reader.Items;
			if (current == null || SlotIndex >= current.Length || !ReferenceEquals(current[SlotIndex], this))
			{
				return;
			}
			try
			{
				if ((bool)Succeeded && !(bool)Seeking && Reader.Mode == ErrorCodes.ItemState.Opened)
				{
					Reader.CopyEntries(SlotIndex);
				}
			}
			catch (Exception ex)
			{
				NativeBridge.ReportException<Exception>(ex, 88, 'D');
			}
			Reader.Process(SlotIndex, (bool)Succeeded || (bool)Seeking ? null : ErrorText);
		}

		/// <summary>
		/// One attempt: asks for the bytes still missing and copies them into the file.
		/// </summary>
		private void Transfer()
		{
			long from = Mark + GetBytesDone();
			AdapterScanner current = CodeEmitter.OpenConnection(Source, (Flag)false);
			request = current;
			if (aborted)
			{
				throw new IOException("stopped");
			}
			if (Reader.Options2.a == 3)
			{
				// Network mode 3: the connection goes through the adapters chosen in the settings.
				Resource chosen = Latches.GetAdapterSelection(Context);
				if ((object)chosen != null && chosen.Length() > 0)
				{
					ItemList<string> adapters = new ItemList<string>();
					foreach (string id in ((string)chosen).Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
					{
						adapters.Add(id);
					}
					current.SetPendingHeaders(adapters);
				}
			}
			current.SetBufferSize(15000);
			current.SetRetryCount(30);
			current.SetCacheEnabled(true);
			if ((object)Reader.Footer != null && Reader.Footer.Length() > 0)
			{
				current.AddHeader("Referer", (string)Reader.Footer);
			}
			long end = EndOffset;
			if (from > 0L || end != BoxedValue.j())
			{
				current.AddHeader("Range", "bytes=" + from + "-" + (end == BoxedValue.j() ? string.Empty : end.ToString()));
			}
			current.Send();
			int status = current.GetStatus();
			if (status != AdapterScanner.FirstCode && status != AdapterScanner.SecondCode)
			{
				throw new IOException(status + " " + (string)current.GetStatusText());
			}
			if (status == AdapterScanner.FirstCode && from > 0L)
			{
				// The server ignored the range: only the segment at the start of the file can use
				// the whole answer, and the others stop.
				if (Mark != 0L)
				{
					Reader.Caption = (Flag)true;
					throw new IOException(status + " " + (string)current.GetStatusText());
				}
				Reader.AddProgress(-GetBytesDone());
				SetBytesDone(0L);
				from = 0L;
			}
			if (end == BoxedValue.j())
			{
				long length = current.GetContentLength();
				if (length > 0L && from == 0L)
				{
					Reader.SetTotalLength(length);
					SetOffset(length - 1L);
				}
			}
			Queued = (Flag)false;
			Retrieved = (Flag)true;
			Reader.MergeSegments(SlotIndex);
			Reader.ScanSegments(SlotIndex, (bool)Reader.Filter ? 0 : -1);
			Stream input = current.GetResponse();
			Proxy = new FileStream((string)Destination, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite);
			Proxy.Seek(from, SeekOrigin.Begin);
			byte[] buffer = new byte[BlockSize];
			while (!(bool)Seeking)
			{
				long remaining = Remaining();
				if (remaining <= 0L)
				{
					break;
				}
				int wanted = (int)Math.Min((long)buffer.Length, remaining);
				int read = input.Read(buffer, 0, wanted);
				if (read <= 0)
				{
					if (EndOffset != BoxedValue.j())
					{
						throw new IOException("end of data at " + (Mark + GetBytesDone()));
					}
					// The size was unknown: the end of the data is the end of the file.
					Reader.SetTotalLength(Mark + GetBytesDone());
					SetOffset(Mark + GetBytesDone() - 1L);
					break;
				}
				// A cut of the range by another segment can arrive during the read.
				remaining = Remaining();
				if (read > remaining)
				{
					read = (int)Math.Max(0L, remaining);
				}
				Proxy.Write(buffer, 0, read);
				lock (this)
				{
					bytesDone += read;
				}
				Reader.AddProgress(read);
			}
			Proxy.Flush();
		}

		private void CloseOutput()
		{
			FileStream output = Proxy;
			Proxy = null;
			if (output != null)
			{
				try
				{
					output.Dispose();
				}
				catch (Exception)
				{
				}
			}
			AdapterScanner current = request;
			if (current != null)
			{
				try
				{
					current.CloseSafely();
				}
				catch (Exception)
				{
				}
			}
		}
	}
}
