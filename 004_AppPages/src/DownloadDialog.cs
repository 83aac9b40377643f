using System;
using System.IO;
using Contracts;
using Interop;

namespace App.Pages
{
	/// <summary>
	/// The new-download dialog (J14): an address and a file name. Confirm checks the scheme
	/// (CodeEmitter.EvaluateState), then either asks how to treat a name that a file or a queued
	/// download already holds (CodeEmitter.ConfigureRowHandlers: resume, or rename to a free name
	/// through CodeEmitter.ResolveWithLogging, name001 … name999) or hands the download to the
	/// list's limit check (ClientRouter.CheckDownloadState), which sends it to the service
	/// (CodeEmitter.StartWorker, EventRegistrar). Without a download
	/// folder the user is asked to choose one first (CodeEmitter.BindTitle).
	/// </summary>
	internal partial class DownloadDialog
	{
		private Context context;

		private IWidgetHost dialog;

		private ChangeNotifiable address;

		private ChangeNotifiable name;

		/// <summary>The name the dialog last put in the name field from the address.</summary>
		private Resource suggested;

		/// <summary>
		/// Shows the dialog for the window; with fromClipboard an address on the clipboard is put
		/// in the address field.
		/// </summary>
		internal static void Show(Context context, Flag fromClipboard)
		{
			DownloadDialog state = new DownloadDialog();
			state.context = context;
			Context2 owner = (Context2)context;
			state.dialog = new IWidgetHost.Assembler(owner).Assemble();
			state.address = new ChangeNotifiable(owner);
			state.name = new ChangeNotifiable(owner);
			Box2 box = new Box2(owner);
			Box2.Layout addressLayout = new Box2.Layout(Box2.Layout.Fill, Box2.Layout.Wrap);
			addressLayout.AddRule(Box2.AlignTop);
			ResponseHelpers.BindWidget<Box2, Gtk.Widget, Box2.Layout>(box, state.address, addressLayout, 586, 593);
			StringHelper.ForwardCall<ChangeNotifiable>(state.address, CodeConstants.ValueSf, '\u00BF', '\u00B0');
			Box2.Layout nameLayout = new Box2.Layout(Box2.Layout.Fill, Box2.Layout.Wrap);
			nameLayout.AddRule(Box2.Below, RemoteConnection.GetStatusCode<ChangeNotifiable>(state.address, 453, 393));
			ResponseHelpers.BindWidget<Box2, Gtk.Widget, Box2.Layout>(box, state.name, nameLayout, 427, 432);
			SocketHelpers.Process<Box2>(box, 5, 5, 5, 5, 935, 987);
			global::App.Pages.Dispatch.ApplyToWidget<Gtk.Widget, IWidgetHost>(state.dialog, box, 590, 607);
			ItemViewer.AddItem<DialogWindow, Resource>(state.dialog, owner.GetResources().GetString(ResponseHelpers.ResourceIndex.ResourceIdNh), 527, '\u021A');
			if ((bool)fromClipboard)
			{
				string text = ClipboardText();
				Uri uri;
				if (text != null && Uri.TryCreate(text.Trim(), UriKind.Absolute, out uri) && !uri.IsFile)
				{
					SetText(state.address, (Resource)text.Trim());
					state.suggested = SuggestName((Resource)text.Trim());
					SetText(state.name, state.suggested);
				}
			}
			state.address.AddTextChangedHandler(new TextChangedHandler(new EventHandler(state.OnAddressChanged)));
			state.dialog.SetButton(DialogWindow.PositiveButton, owner.GetResources().GetText(ResponseHelpers.ResourceIndex.ResourceIdXy), new EventRouter.Action2(new Action<object>(state.OnConfirm)));
			state.dialog.SetButton(DialogWindow.NegativeButton, owner.GetResources().GetText(ResponseHelpers.ResourceIndex.ResourceIdTr), new EventRouter.Action2(new Action<object>(state.OnCancel)));
			state.dialog.SetCancelable(true);
			((Context)state.dialog).Show();
		}

		private static void SetText(ChangeNotifiable view, Resource text)
		{
			ResponseHelpers.DispatchUpdate<Codec, ChangeNotifiable>(view, InterfaceHolder.ConvertToOfResult<Resource>(text, '\u010A', '\u0109'), 26, 54);
		}

		private static Resource GetText(ChangeNotifiable view)
		{
			ItemKey text = NativeBridge2.ExtractHi<ChangeNotifiable>(view, '\u01A7', '\u01BD');
			return (object)text == null ? null : ((Resource)text).Trim();
		}

		private static string ClipboardText()
		{
			try
			{
				Gtk.Clipboard clipboard = Gtk.Clipboard.Get(Gdk.Atom.Intern("CLIPBOARD", false));
				return clipboard.WaitForText();
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>A file name from the last part of the address's path, or from its host.</summary>
		internal static Resource SuggestName(Resource text)
		{
			Uri uri;
			if (!Uri.TryCreate((string)text, UriKind.Absolute, out uri))
			{
				return null;
			}
			string file = Path.GetFileName(Uri.UnescapeDataString(uri.AbsolutePath));
			if (string.IsNullOrEmpty(file))
			{
				file = uri.Host;
			}
			foreach (char bad in Path.GetInvalidFileNameChars())
			{
				file = file.Replace(bad, '_');
			}
			return (Resource)file;
		}

		/// <summary>
		/// While the name field is empty or still holds the name taken from the address, the
		/// name follows the address; a name the user typed stays.
		/// </summary>
		private void OnAddressChanged(object sender, EventArgs args)
		{
			Resource current = GetText(name);
			if ((object)current != null && current.Length() > 0 && !current.Matches((object)suggested))
			{
				return;
			}
			Resource text = GetText(address);
			Resource next = (object)text == null ? null : SuggestName(text);
			if ((object)next != null && !next.Matches((object)current))
			{
				suggested = next;
				SetText(name, next);
			}
		}

		private void OnCancel(object sender)
		{
			MainPage.ProcessItem<DialogWindow>(dialog, 589, 514);
		}

		/// <summary>Checks the address and hands the download on (see the class summary).</summary>
		private void OnConfirm(object sender)
		{
			Context2 owner = (Context2)context;
			Resource link = GetText(address);
			if ((object)link == null || link.Length() == 0 || !(bool)CodeEmitter.EvaluateState(owner, link))
			{
				return;
			}
			Resource file = GetText(name);
			if ((object)file == null || file.Length() == 0)
			{
				file = SuggestName(link);
			}
			MainPage.ProcessItem<DialogWindow>(dialog, 763, 692);
			Resource folder = Latches.cx(context);
			if ((object)folder == null)
			{
				CodeEmitter.BindTitle(context, null);
				return;
			}
			ArchiveReader reader = new ArchiveReader(owner, 0);
			reader.Channel = link;
			reader.all = folder;
			reader.Location = folder;
			reader.Alias = file;
			reader.Header = file;
			bool exists = File.Exists(Path.Combine((string)folder, (string)file));
			bool queued = LedgerWriter.ActiveNames().ContainsKey(reader.FindNode());
			if (exists || queued)
			{
				Interop.Dispatcher handler = ClientRouter.ActiveContext is ClientRouter ? ((ClientRouter)ClientRouter.ActiveContext).act : null;
				CodeEmitter.ConfigureRowHandlers(reader, context, ClientRouter.ClientPool, (Flag)false, (Flag)true, handler ?? new Interop.Dispatcher(), (Flag)false);
				return;
			}
			((ClientRouter)ClientRouter.ActiveContext).CheckDownloadState(reader);
		}
	}
}
