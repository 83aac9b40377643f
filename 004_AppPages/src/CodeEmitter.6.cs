using System;
using System.IO;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// The CodeEmitter members the first-commit files call but do not hold: the intents to the
	/// download service (CreateDefaultResult and the senders Submit, Commit, Queue, Enqueue), the
	/// HTTP requests of the download engine (CreateRequest, ProcessRecords, ReadContent), the
	/// new-download dialog (CreateRequest(Context, Flag)) and the cached dialog handlers.
	/// </summary>
	internal sealed partial class CodeEmitter
	{
		/// <summary>The row loader of the downloads list (icons of the rows), made on first use.</summary>
		internal static ResourceLoader ActiveRow;

		/// <summary>
		/// A request for an address, made the way every request of the pages is made
		/// (RequestFactory.BuildRequest).
		/// </summary>
		internal static AdapterScanner OpenConnection(Resource address, Flag flags)
		{
			return new RequestFactory(address).BuildRequest(flags);
		}

		/// <summary>
		/// An intent to the download service (ControlHost, StringTable2.HandlerTypeThree) with
		/// the action.
		/// </summary>
		internal static ConfigSource CreateDefaultResult(Context2 context, Resource action)
		{
			ConfigSource intent = new ConfigSource(context, StringTable2.HandlerTypeThree);
			intent.Action = action;
			return intent;
		}

		/// <summary>Resumes a paused or stopped download (the service's SuccessText action).</summary>
		internal static void Submit(Context2 context, ArchiveReader reader, Flag active)
		{
			ResultWriter writer = new ResultWriter();
			writer.Connection = reader;
			writer.Output = active;
			writer.Target = context;
			writer.WriteResult();
		}

		/// <summary>Pauses a running download (the service's NoticeText action).</summary>
		internal static void Commit(Context context, ArchiveReader reader)
		{
			ChannelWriter writer = new ChannelWriter();
			writer.Session = context;
			writer.Payload = reader;
			writer.WriteChannel();
		}

		/// <summary>
		/// Removes a download from the service (the ReasonText action); with withFile its file
		/// is deleted too.
		/// </summary>
		internal static void Queue(Context2 context, ArchiveReader reader, Flag withFile)
		{
			ErrorReporter reporter = new ErrorReporter();
			reporter.Host = context;
			reporter.Transport = reader;
			reporter.Detail = withFile;
			reporter.ReportError();
		}

		/// <summary>
		/// Acts on the downloads marked with IsEnabled (the service's InfoText action): with stop
		/// they stop, otherwise they start; with clearMarks the marks are dropped afterwards.
		/// </summary>
		internal static void Enqueue(Context2 context, Flag stop, Flag clearMarks)
		{
			StatusPublisher publisher = new StatusPublisher();
			publisher.Host = context;
			publisher.Message = stop;
			publisher.Detail = clearMarks;
			publisher.PublishStatus();
		}

		/// <summary>Deletes the file of a download (it is removed with its file, or starts again from nothing).</summary>
		internal static void Finish(ArchiveReader reader)
		{
			try
			{
				string path = (string)reader.FindNode();
				if (File.Exists(path))
				{
					File.Delete(path);
				}
			}
			catch (Exception ex)
			{
				NativeBridge.ReportException<Exception>(ex, 73, 'F');
			}
		}

		/// <summary>Writes the report of a released download (its state and segments) to the log.</summary>
		internal static void LogErrors(Context2 context, ArchiveReader reader)
		{
			Logger.Write((Resource)typeof(ArchiveReader).Name, reader.BuildReport());
		}

		/// <summary>
		/// Flushes the bytes a segment wrote to the disk when its output is a file of the target.
		/// </summary>
		internal static void AssignValue(FileStream output, AppOptions target)
		{
			if (output == null || target == null)
			{
				return;
			}
			try
			{
				if (string.Equals(Path.GetFullPath(output.Name), Path.GetFullPath((string)target.g()), StringComparison.Ordinal))
				{
					output.Flush(true);
				}
			}
			catch (ObjectDisposedException)
			{
			}
		}

		/// <summary>
		/// The network mode a download runs with (the transfer option a; 3 sends its segments
		/// through the network adapters chosen in the settings).
		/// </summary>
		internal static void SetResultMode(Context2 context, ArchiveReader reader)
		{
			try
			{
				reader.Options2.a = Latches.GetNetworkMode(context);
			}
			catch (FormatException)
			{
				reader.Options2.a = vh.r;
			}
		}

		/// <summary>
		/// Asks for an address without fetching its body: the answer's length (Timestamp; -1 when
		/// unknown), the address it ended at after redirects (Target), its content type (Owner)
		/// and the file name it gives (Fallback). Null when the request failed.
		/// </summary>
		internal static Worker CreateRequest(Context2 context, Resource address, int timeoutMs, Resource referrer, Flag flags)
		{
			AdapterScanner request = null;
			try
			{
				request = OpenConnection(address, flags);
				Prepare(request, timeoutMs, referrer);
				request.Send();
				int status = request.GetStatus();
				if (status != AdapterScanner.FirstCode && status != AdapterScanner.SecondCode)
				{
					return null;
				}
				return Describe(request, address);
			}
			catch (Exception ex)
			{
				NativeBridge.ReportException<Exception>(ex, 57, 'C');
				return null;
			}
			finally
			{
				if (request != null)
				{
					request.uc();
				}
			}
		}

		private static void Prepare(AdapterScanner request, int timeoutMs, Resource referrer)
		{
			request.SetBufferSize(timeoutMs);
			request.SetRetryCount(Math.Max(1, timeoutMs / 1000));
			request.SetCacheEnabled(true);
			if ((object)referrer != null && referrer.Length() > 0)
			{
				request.AddHeader("Referer", (string)referrer);
			}
		}

		private static Worker Describe(AdapterScanner request, Resource address)
		{
			long length = request.GetContentLength();
			Resource target = request.GetRequestUri() ?? address;
			Resource type = request.FindHeaderValue("content-type");
			Resource disposition = request.FindHeaderValue("content-disposition");
			Resource name = null;
			if ((object)disposition != null)
			{
				string text = (string)disposition;
				int at = text.IndexOf("filename=", StringComparison.OrdinalIgnoreCase);
				if (at >= 0)
				{
					name = (Resource)text.Substring(at + 9).Trim().Trim('"', '\'', ';', ' ');
				}
			}
			return new Worker(address, target, length, type, name);
		}

		/// <summary>
		/// The total size of a download, asked for again with retries (DrainQueue). A redirect
		/// to another address is kept in Hint, the fallback address of the engine. The request
		/// is held in Lease so that a stop can close it. -1 when unknown.
		/// </summary>
		internal static long ProcessRecords(Context2 context, ArchiveReader reader)
		{
			AdapterScanner request = OpenConnection(reader.Channel, (Flag)false);
			reader.Lease = request;
			try
			{
				Prepare(request, 15000, reader.Footer);
				DrainQueue(request, reader);
				int status = request.GetStatus();
				if (status != AdapterScanner.FirstCode && status != AdapterScanner.SecondCode)
				{
					throw new IOException(status + " " + (string)request.GetStatusText());
				}
				Worker answer = Describe(request, reader.Channel);
				if ((object)answer.Target != null && !answer.Target.Matches((object)reader.Channel))
				{
					reader.Hint = answer.Target;
				}
				return answer.Timestamp > 0L ? answer.Timestamp : -1L;
			}
			finally
			{
				reader.Lease = null;
				request.uc();
			}
		}

		/// <summary>The whole body of an address, or null when the request failed.</summary>
		internal static byte[] ReadContent(Context2 context, Resource address, int timeoutMs, Resource referrer)
		{
			AdapterScanner request = null;
			try
			{
				request = OpenConnection(address, (Flag)false);
				Prepare(request, timeoutMs, referrer);
				request.Send();
				int status = request.GetStatus();
				if (status != AdapterScanner.FirstCode && status != AdapterScanner.SecondCode)
				{
					return null;
				}
				using (MemoryStream copy = new MemoryStream())
				{
					Stream body = request.GetResponse();
					byte[] buffer = new byte[65536];
					int read;
					while ((read = body.Read(buffer, 0, buffer.Length)) > 0)
					{
						copy.Write(buffer, 0, read);
					}
					return copy.ToArray();
				}
			}
			catch (Exception ex)
			{
				NativeBridge.ReportException<Exception>(ex, 58, 'C');
				return null;
			}
			finally
			{
				if (request != null)
				{
					request.uc();
				}
			}
		}

		/// <summary>The new-download dialog (address, file name; J14).</summary>
		internal static void CreateRequest(Context context, Flag fromClipboard)
		{
			DownloadDialog.Show(context, fromClipboard);
		}

		/// <summary>
		/// Opens the folder chooser (FolderChooser, an ItemViewer) for the download folder; its
		/// answer is stored by the settings window (Latches.y). path is the folder to start in, or
		/// null (the chooser then starts in the download folder).
		/// </summary>
		internal static void r(Context2 context, string path)
		{
			ConfigSource intent = new ConfigSource(context, new IValueSource2(typeof(FolderChooser)));
			if (!string.IsNullOrEmpty(path))
			{
				intent.Data = new IHandle((Resource)path);
			}
			Context window = context as Context;
			if (window != null)
			{
				Scheduler.Register<ConfigSource, Context>(window, intent, ErrorCodes.AlphaCode, 519, 'ȗ');
			}
			else
			{
				context.v(intent);
			}
		}

		/// <summary>
		/// Prepares the cached dialog handlers at the start of the program, so that every dialog
		/// shares them.
		/// </summary>
		internal static void w()
		{
			Handlers.Closed = Handlers.Closed ?? new Action<object>(Handlers.Default.OnClosed);
			Handlers.Cancelled = Handlers.Cancelled ?? new Action<object>(Handlers.Default.OnCancelled);
			Handlers.Saved = Handlers.Saved ?? new Action<object>(Handlers.Default.OnSaved);
		}

		/// <summary>
		/// Shows a text as a notice when show is set; longer picks the notice that stays longer.
		/// </summary>
		internal void Dispatch(Context context, Flag show, Resource text, Flag longer)
		{
			if (!(bool)show || (object)text == null)
			{
				return;
			}
			if ((bool)longer)
			{
				PageBuilder.ShowAbout((Context2)context, text);
			}
			else
			{
				PageBuilder.ShowLicense((Context2)context, text);
			}
		}

		sealed partial class ProfileLauncher
		{
			/// <summary>The window that asks the service to start every download.</summary>
			public Context Data;
		}

		/// <summary>
		/// The cached button handlers of the dialogs (the lambdas of the original): each one
		/// closes the dialog it belongs to.
		/// </summary>
		internal sealed partial class Handlers
		{
			internal static readonly Handlers Default = new Handlers();

			internal static Action<object> Closed;
			internal static Action<object> Cancelled;
			internal static Action<object> Saved;

			internal void OnClosed(object sender)
			{
				Close(sender);
			}

			internal void OnCancelled(object sender)
			{
				Close(sender);
			}

			internal void OnSaved(object sender)
			{
				Close(sender);
			}

			private static void Close(object sender)
			{
				IWidgetHost dialog = sender as IWidgetHost;
				if (dialog != null)
				{
					MainPage.ProcessItem<DialogWindow>(dialog, 905, 966);
				}
			}
		}
	}
}
