using System;
using Contracts;
using Interop;

namespace App.Pages
{
	public partial class FolderView
	{
		/// <summary>
		/// A row was ticked or unticked in the tick column (shown when Visible is set): its name
		/// joins or leaves Entries, which ResolveItem shows as the tick and ToArray returns
		/// (ItemViewer.ShowDetails).
		/// </summary>
		public override void ProcessEntries(int position, Flag value)
		{
			base.ProcessEntries(position, value);
			Resource name = (Resource)((Accessor<Resource, object>)base.Data.Get(position)).Get(EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(6, 1186527114, 4), 549, 'ɴ'));
			if ((object)name == null)
			{
				return;
			}
			if ((bool)value)
			{
				Entries.Put(name, name);
			}
			else
			{
				Entries.Delete(name);
			}
		}

		/// <summary>
		/// Asks the list's loader (Details) for the thumbnail of a row's file: the row's picture
		/// waits for that key (its tag), and the answer, on the main loop, goes into the row's
		/// picture cell while this view is still the list's adapter. item is the file's path; the
		/// node's path is used when it is null.
		/// </summary>
		internal void LoadThumbnail(int index, INode entry, Resource item)
		{
			Resource path = (object)item != null ? item : entry == null ? null : entry.GetAttribute();
			if ((object)path == null)
			{
				return;
			}
			App.Core.WorkerThread.InvokeOnMainThread(() => RequestThumbnail(index, path));
		}

		/// <summary>The request of LoadThumbnail, on the main loop, where the row's picture lives.</summary>
		private void RequestThumbnail(int index, Resource path)
		{
			IHandler picture = new IHandler((Context2)this.Context);
			picture.SetTag(path);
			string column = StringDecoder.LookupPrimary(0, null, 1138035179);
			picture.AddNotification("pixbuf", (sender, args) =>
			{
				Gdk.Pixbuf shown = picture.Pixbuf;
				if (shown == null || base.Binder == null || base.Binder.o != this)
				{
					return;
				}
				int side = this.DefaultWidth;
				if (shown.Width > side || shown.Height > side)
				{
					double scale = Math.Min((double)side / shown.Width, (double)side / shown.Height);
					shown = shown.ScaleSimple(Math.Max(1, (int)(shown.Width * scale)), Math.Max(1, (int)(shown.Height * scale)), Gdk.InterpType.Bilinear);
				}
				base.Binder.SetValue(index, column, shown);
			});
			this.Details.ProcessRequest(path, picture, (Flag)true);
		}
	}
}
