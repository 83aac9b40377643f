using System;
using System.Threading;
using Contracts;
using Interop;

namespace App.Pages
{
	public partial class FolderView
	{
		/// <summary>
		/// Loads the thumbnail of a row's file on a worker (ResourceLoader.ResolveDocument) and
		/// puts it into the row's picture cell on the main loop. item is the file's path; the
		/// node's path is used when it is null.
		/// </summary>
		internal void LoadThumbnail(int index, INode entry, Resource item)
		{
			Resource path = (object)item != null ? item : entry == null ? null : entry.GetAttribute();
			if ((object)path == null)
			{
				return;
			}
			Context2 owner = (Context2)this.Context;
			string column = StringDecoder.LookupPrimary(0, null, 1138035179);
			Thread worker = new Thread(() =>
			{
				Contracts.Converter image = null;
				try
				{
					image = ResourceLoader.ResolveDocument(owner, path, (Flag)true);
				}
				catch (Exception ex)
				{
					NativeBridge.ReportException<Exception>(ex, 609, 'T');
				}
				if (image == null)
				{
					return;
				}
				App.Core.WorkerThread.InvokeOnMainThread(() =>
				{
					if (base.Binder != null)
					{
						base.Binder.SetValue(index, column, image);
					}
				});
			});
			worker.IsBackground = true;
			worker.Start();
		}
	}
}
