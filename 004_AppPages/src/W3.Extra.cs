// DownloadHandler is the list adapter of the downloads list, the class the first commit calls
// FileStore (DownloadTableTreeView.cs): one class under both names.
global using DownloadHandler = App.Pages.FileStore;

using System;
using System.Threading;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// The checksum job of a row (an AsyncTask): on a worker it computes the MD5 of the
	/// downloaded file (App.Core.HashingHelper), keeps it as the description of the download,
	/// then, on the main loop through the handler timeout, closes the progress window owner and
	/// shows the checksum dialog (CodeEmitter.BuildLayout).
	/// </summary>
	internal sealed partial class AsyncJob
	{
		internal IFlushable owner;
		internal Context session;
		internal ArchiveReader source;
		internal Interop.Dispatcher timeout;

		private Resource result;

		internal void Begin()
		{
			Thread worker = new Thread(new ThreadStart(Run));
			worker.IsBackground = true;
			worker.Start();
		}

		private void Run()
		{
			try
			{
				string path = (string)source.FindNode();
				result = System.IO.File.Exists(path) ? (Resource)App.Core.HashingHelper.ComputeFileHash(path) : null;
			}
			catch (Exception ex)
			{
				NativeBridge.ReportException<Exception>(ex, 61, 'J');
				result = null;
			}
			if (timeout != null)
			{
				timeout.Post(new Action(Finish));
			}
			else
			{
				App.Core.WorkerThread.InvokeOnMainThread(new Action(Finish));
			}
		}

		private void Finish()
		{
			if (owner != null)
			{
				owner.Dismiss();
			}
			if ((object)result != null)
			{
				source.Description = result;
				if (LedgerWriter.arr != null)
				{
					LedgerWriter.arr.hh(source);
				}
			}
			CodeEmitter.BuildLayout(source, session, timeout, source.Header);
		}
	}

	/// <summary>
	/// The confirmation of a bulk action of the downloads list (ClientRouter.BuildWidget): the
	/// action (Kind), the dialog (Handle) and its check box (Request). Run performs the action
	/// on the selected rows (selection mode) or on the whole list:
	/// Code5 start, Code8 pause, Code15 start again from the beginning, Code20 remove (with the
	/// files when the box is checked), Code26 remove the complete ones, Code71 remove every one
	/// that does not run, Code105 try the failed ones again.
	/// </summary>
	internal sealed partial class Bundle
	{
		internal CodeConstants.ErrorCode Kind;
		internal IWidgetHost Handle;
		internal CheckControl Request;

		/// <summary>The confirm button.</summary>
		internal void Run(object sender)
		{
			Context context = ClientRouter.ActiveContext;
			bool withFiles = Request != null && Worker.ReadFlag<CheckControl>(Request, 'Ω', 962);
			System.Collections.Generic.List<ArchiveReader> chosen = Chosen();
			switch (Kind)
			{
				case CodeConstants.ErrorCode.Code5:
					foreach (ArchiveReader reader in chosen)
					{
						if (reader.Mode == ErrorCodes.ItemState.Active || reader.Mode == ErrorCodes.ItemState.Pending || reader.Mode == ErrorCodes.ItemState.Timeout)
						{
							CodeEmitter.Submit((Context2)context, reader, (Flag)true);
						}
					}
					break;
				case CodeConstants.ErrorCode.Code8:
					foreach (ArchiveReader reader in chosen)
					{
						if (LedgerWriter.IsRunning(reader) || reader.Mode == ErrorCodes.ItemState.Ready)
						{
							CodeEmitter.Commit(context, reader);
						}
					}
					break;
				case CodeConstants.ErrorCode.Code15:
					foreach (ArchiveReader reader in chosen)
					{
						if (!LedgerWriter.IsRunning(reader))
						{
							CodeEmitter.InitializeReport(reader, (Flag)false, reader.Kind);
							CodeEmitter.Submit((Context2)context, reader, (Flag)false);
						}
					}
					break;
				case CodeConstants.ErrorCode.Code20:
					foreach (ArchiveReader reader in chosen)
					{
						CodeEmitter.Queue((Context2)context, reader, (Flag)withFiles);
					}
					break;
				case CodeConstants.ErrorCode.Code26:
					foreach (ArchiveReader reader in LedgerWriter.CollectMatches((Flag)true))
					{
						CodeEmitter.Queue((Context2)context, reader, (Flag)false);
					}
					break;
				case CodeConstants.ErrorCode.Code71:
					foreach (ArchiveReader reader in All())
					{
						if (!LedgerWriter.IsRunning(reader))
						{
							CodeEmitter.Queue((Context2)context, reader, (Flag)false);
						}
					}
					break;
				case CodeConstants.ErrorCode.Code105:
					foreach (ArchiveReader reader in All())
					{
						if (reader.Mode == ErrorCodes.ItemState.Timeout || reader.Mode == ErrorCodes.ItemState.Pending)
						{
							CodeEmitter.Submit((Context2)context, reader, (Flag)false);
						}
					}
					break;
			}
			Close();
			ClientRouter.ProcessClients();
		}

		/// <summary>The cancel button: the dialog closes and nothing changes.</summary>
		internal void Release(object sender)
		{
			Close();
		}

		/// <summary>The dialog was dismissed: the selection marks are dropped.</summary>
		internal void HandleEvent(object sender, EventArgs args)
		{
			foreach (ArchiveReader reader in All())
			{
				reader.IsEnabled = (Flag)false;
			}
		}

		private void Close()
		{
			if (Handle != null)
			{
				MainPage.ProcessItem<DialogWindow>(Handle, 589, 514);
			}
		}

		private static System.Collections.Generic.List<ArchiveReader> All()
		{
			lock (LedgerWriter.syncRoot)
			{
				return new System.Collections.Generic.List<ArchiveReader>(LedgerWriter.entries);
			}
		}

		/// <summary>The rows the action applies to: the selected ones in selection mode, else all.</summary>
		private static System.Collections.Generic.List<ArchiveReader> Chosen()
		{
			System.Collections.Generic.List<ArchiveReader> all = All();
			DownloadHandler pool = ClientRouter.ClientPool;
			if (pool == null || !(bool)pool.IsCanceled)
			{
				return all;
			}
			System.Collections.Generic.List<ArchiveReader> chosen = new System.Collections.Generic.List<ArchiveReader>();
			foreach (ArchiveReader reader in all)
			{
				if (pool.Pending.d(reader.Index))
				{
					chosen.Add(reader);
				}
			}
			return chosen;
		}
	}

	/// <summary>
	/// The information of the program (menu code Code40, and once at the start of the main
	/// window): the name and version of the program, shown as a notice. At the start it is shown
	/// once per run of the program.
	/// </summary>
	internal static partial class SessionGateway
	{
		private static string shownVersion;

		internal static void Synchronize(Context context, Interop.Dispatcher handler, Flag atStart)
		{
			System.Reflection.AssemblyName name = typeof(SessionGateway).Assembly.GetName();
			string version = name.Version == null ? string.Empty : name.Version.ToString();
			if ((bool)atStart)
			{
				if (version == shownVersion)
				{
					return;
				}
			}
			shownVersion = version;
			Resource text = (Resource)(name.Name + " " + version);
			Context2 owner = context != null ? (Context2)context : Context2.Application;
			Action show = delegate
			{
				PageBuilder.ShowAbout(owner, text);
			};
			if (handler != null)
			{
				handler.Post(show);
			}
			else
			{
				show();
			}
		}
	}

	/// <summary>
	/// A window that carries a handler of its own (Session) instead of the Channel of a
	/// BaseWindow; the information command posts through it.
	/// </summary>
	public partial class SessionHandler : Context
	{
		public Interop.Dispatcher Session = new Interop.Dispatcher();

		public SessionHandler()
		{
		}

		public SessionHandler(ConfigSource source) : base(source)
		{
		}
	}

	/// <summary>
	/// The work done when a download is complete (ArchiveReader.RegisterHandler posts it to the
	/// reader's handler): with Verify the MD5 of the file becomes the description of the
	/// download (computed on a worker); with Mode a notice with the file name is shown by the
	/// notification service.
	/// Nothing is done for a file that does not exist, unless Force is set. api and Encrypt are
	/// kept with the work as given.
	/// </summary>
	internal sealed partial class CallbackContext
	{
		internal ArchiveReader Owner;
		internal Resource Path;
		internal Flag Mode;
		internal Flag api;
		internal Flag Encrypt;
		internal Flag Verify;
		internal Flag Force;

		internal void Invoke()
		{
			string path = (object)Path == null ? null : (string)Path;
			bool exists = path != null && System.IO.File.Exists(path);
			if (!exists && !(bool)Force)
			{
				return;
			}
			if ((bool)Verify && exists)
			{
				// The checksum of a large file takes a while, so it is made on a worker.
				ArchiveReader owner = Owner;
				ThreadPool.QueueUserWorkItem(delegate
				{
					try
					{
						owner.Description = (Resource)App.Core.HashingHelper.ComputeFileHash(path);
						LedgerWriter.arr.hh(owner);
						LedgerWriter.NotifyReset();
					}
					catch (Exception ex)
					{
						NativeBridge.ReportException<Exception>(ex, 62, 'V');
					}
				});
			}
			if ((bool)Mode)
			{
				LedgerWriter host = LedgerWriter.Host;
				if (host != null && host.configuration != null)
				{
					BindingInfo notice = new BindingInfo();
					notice.Source = (Codec)(Resource)(path == null ? string.Empty : System.IO.Path.GetFileName(path));
					host.configuration.Notify(Owner.Index + 1000, notice);
				}
			}
			LedgerWriter.NotifyReset();
		}
	}

	/// <summary>
	/// A failure of the raw socket client while connecting or reading the answer (a timeout of
	/// the socket, which it carries as the inner exception).
	/// </summary>
	internal partial class ProtocolException : System.IO.IOException
	{
		internal ProtocolException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
