/*
 * Drives a page view inside a host window: it loads a page template into the viewer, follows
 * location changes and opens documents either in one blocking pass or through dispatchers that run
 * the load on a worker and post results back. OpenDocument is the main path: it takes the current
 * location as referrer, runs LoadResult through LoadInBackground and ResolveResult, and may start
 * a host-window thread to store the result. locationLock guards pendingLocation changes in
 * ApplyLocation, and requestLock serializes LoadResult. Status text reaches the document's status
 * line through UpdateStatus and ShowError, and Shutdown schedules one later status update.
 */
using System;
using System.IO;
using System.Net;

using Contracts;
using Interop;

namespace App.Pages
{
	public partial class BrowserView {

		// Widgets
		public Gtk.ProgressBar			progress;

		private	bool					navigated;

		// UI Elements
		public ButtonControl			tracker;
		public ButtonControl			secondaryTracker;
		public Evaluable				document;
		public ButtonControl			backend;
		public ChangeNotifiable			viewer;
		public MainPage2				hostWindow;

		// Variables
		public static readonly Resource	HomeLocation;
		public static Resource			AboutLocation;
		/// <summary>
		/// Written by ApplyLocation under locationLock, and read by Shutdown, which prefers it over
		/// the host window's location.
		/// </summary>
		public Resource					pendingLocation;
		/// <summary>
		/// Set only by the location constructor; Start sends it to the viewer once and then clears
		/// it, so a second Start does not send it again.
		/// </summary>
		private Resource				initialLocation;
		private Resource				primaryChoice;
		private Resource				secondaryChoice;
		private Resource				displayChoice;

		// For Asynchronous operation
		private object					requestLock		= new object ();
		/// <summary>
		/// requestLock is taken by every LoadResult call; this lock is taken only by ApplyLocation.
		/// </summary>
		private object					locationLock	= new object ();
		private Flag					statusPending	= ControlHost.ResolveState (false, 70, 105);

		/// <summary>
		/// Runs once per type, before any instance exists; AboutLocation is the fallback that
		/// Shutdown shows when no other location is known.
		/// </summary>
		static BrowserView () {
			HomeLocation	= EndpointParser.ConvertFromString<string> (Dispatcher.StringTable.DecodeName (5, 450916423, null, null), 145, 'À');
			AboutLocation	= (Resource)StringDecoder2.DecodeString (1479465925, 2, typeof (Dispatcher));
		}

		/// <summary>
		/// Keeps the field initializers and leaves initialLocation null, so Start sends no initial
		/// location.
		/// </summary>
		public BrowserView () {
			SetupMethodsAndEvents ();
			return;
		}

		/// <summary>
		/// Creates the locks and the status flag again, replacing the values from the initializers,
		/// and stores the location that Start will send.
		/// </summary>
		public BrowserView (Resource location) {
			requestLock		= new object ();
			locationLock	= new object ();
			statusPending	= ControlHost.ResolveState (false, 616, 583);
			initialLocation	= location;
			SetupMethodsAndEvents ();
			return;
		}

		private void SetupMethodsAndEvents () {
		}

		public void Reset () {
		}

		protected void ShowError (string message) {
			// The message goes to the status line of the page view.
			if (document != null)
				document.SetStatus ((Resource)message, (Flag)false);
		}

		/// <summary>
		/// Returns null when no document is attached; OpenDocument and OpenLocation then pass a
		/// null referrer.
		/// </summary>
		protected Resource GetCurrentLocation () {
			return document == null ? null : document.Location;
		}

		/// <summary>
		/// Needs viewer and hostWindow to be set, because both are dereferenced without a null
		/// check.
		/// </summary>
		public virtual void Load () {
			viewer.LoadContent ((Codec)(StringHelper.JoinValues<string, Resource> (StringHelper.DecodeCachedString (null, 'ª', 649111192, 4), Dispatcher.EndpointComparer.ResolveValue<Binding> (StateMachineHelpers.ResolveHandle<Context2> (hostWindow, 808, 839), StringTable.Keys.PageTemplate, 743, 741), 212, 'Ó') + StringDecoder.LookupSecondary (8, 1186526863, 4)));
			return;
		}

		private void OnNavigated (object sender, EventArgs args) {
			UpdateStatus (ControlHost.ResolveState (true, 361, 326));
			return;
		}

		public virtual void Stop () {
		}

		public void Refresh () {
		}

		public void GoBack () {
			if (document != null && document.CanGoBack)
				document.GoBack ();
		}

		public void OnClosed (object sender, EventArgs args) {
		}

		/// <summary>
		/// The steps run inside locationLock, so two concurrent calls cannot interleave the pending
		/// location and the status text.
		/// </summary>
		private void ApplyLocation (MainPage2 page, Uri location) {
			Resource text = null;

			lock (locationLock) {
				if (Dispatcher.RequestComparer.UrisDiffer<Uri, Uri> (location, null, '½', 182)) {
					pendingLocation = EndpointParser.ConvertFromString<string> (Helpers.FormatValue<object> (location, 776, 811), 780, '͝');
					ResponseHelpers.DispatchUpdate<Codec, ChangeNotifiable> (viewer, RequestHelpers.CastToTarget<string> (Helpers.FormatValue<object> (location, 72, 107), 409, 426), 486, 458);
					text = EndpointParser.ConvertFromString<string> (Helpers.FormatValue<object> (location, 985, 1018), 268, 'ŝ');
				}

				// A non-null page overrides the text taken from location with its browser's
				// location, which may be null.
				if (page != null)
					text = ResolveLocation (page);

				if (text != null) {
					// Limits the status text to 30 characters: a 45-character location shows only
					// its first 30, and a 20-character one is shown whole.
					if (text.GetLength () > 30)
						text = text.Substring (0, 30);

					ShowError ((string)text);
				}
			}

			return;
		}

		/// <summary>
		/// Returns null when the page has no browser; page itself must not be null, which
		/// ApplyLocation checks before calling.
		/// </summary>
		public Resource ResolveLocation (MainPage2 page) {
			// The page's own browser tells where it is.
			return page.Browser == null ? null : page.Browser.GetCurrentLocation ();
		}

		private void FinishRequest () {
		}

		private void BeginRequest () {
		}

		private void DownloadDocument (Resource location, Resource referrer) {
			var factory = new RequestFactory (location);
			Resource address = RemoteConnection.JoinText<Resource, string> (InterfaceHolder.CombineOperands<Resource, Resource> (RemoteConnection.JoinText<Resource, string> (factory.OpenFallbackHandle (), StringTable.DecodeString (typeof (Dispatcher), null, 422490219, 8), 'ʒ', 643), factory.OpenUriHandle (), 'ϋ', 989), StringDecoder.LookupPrimary (7, null, 1138035454), ')', 56);
			// When no content comes back, data is null and nothing further runs.
			byte[] data = CodeEmitter.ReadContent ((Context2)hostWindow, address, 10000, referrer);

			if (data != null) {
				new MemoryStream (data);
				Dispatcher2.Post (() => { });
			}

			return;
		}

		internal void SyncDocument () {
			Helpers.Refresh<Evaluable> (document, '\u009E', 180);
			return;
		}

		private void LookupParent () {
			PageWindow.GetParent<Gtk.Widget> (document, '͵', 858);
			return;
		}

		/// <summary>
		/// Uses WebUtility.HtmlEncode, so text such as "&lt;b&gt;" becomes "&amp;lt;b&amp;gt;"
		/// before it is placed in the status line.
		/// </summary>
		private Resource EncodeHtml (Resource text) {
			return (Resource)WebUtility.HtmlEncode (StringHelper.ToText<Resource> (text, 271, 'Ō'));
		}

		private Resource GetLoadedLocation () {
			return null;
		}

		/// <summary>
		/// Calls Load and then Stop before the initial location is sent, so the template is in the
		/// viewer first.
		/// </summary>
		private void Start () {
			Load ();
			Stop ();

			if (initialLocation != null) {
				ResponseHelpers.DispatchUpdate<Codec, ChangeNotifiable> (viewer, InterfaceHolder.ConvertToOfResult<Resource> (initialLocation, 'Ź', 'ź'), 343, 379);
				UpdateStatus ((Flag)false);
				initialLocation = null;
			}

			return;
		}

		public virtual Flag OpenDocument (Evaluable target, Resource location) {
			Resource	current;
			Flag		opened = ControlHost.ResolveState (false, 278, 313);

			// When the flag converts to false, the load runs asynchronously and the method returns
			// false at once; the outcome is seen only through RefreshDocument.
			if (!MiscUtilities.ConvertToBool (StringTable2.EnableCompact, '͖', 862)) {
				Dispatcher2.Post (() => {
					BeginRequest ();
					Resource loaded = GetCurrentLocation ();

					// The worker thread blocks on LoadInBackground, with the location read on the
					// dispatcher as referrer; a null result ends the work with no further
					// callback.
					var thread = new Dispatcher2 (new ActionWrapper (() => {
						Worker result = LoadInBackground (location, loaded);
						if (result == null)
							return;

						Resource owner = result.Owner;

						// The check of the result's owner is queued on a new dispatcher, not run
						// on the worker thread.
						new Interop.Dispatcher (Dispatch.CreateDefault ('ʰ', 745)).Enqueue (() => {
							Latches.Guards.Activate<Evaluable> (document, 172, 140);

							Flag found = ControlHost.ResolveState (owner != null, 979, 1020);
							Flag known;

							if (PageWindow.HasFlag (found, '¼', 204)) {
								known = found;
							} else {
								Flag first = SocketHelpers.Query<object, Resource> (owner, StringTables.DecodeString (2, 59370043, '\u0003', 5), 894, 855);
								known = ItemViewer.AndFlags (found, ViewAdapter.IsTrue (first, 226, 243) ? first : TreeNodeOps.MergeFlags (first, SocketHelpers.Query<object, Resource> (owner, StringTable.DecodeString (typeof (NodeWrapper), null, 422490556, 6), 539, 562), 415, 403), 'ş', 275);
							}

							// A false known value stays false and Matches is not called; only a
							// true value is combined with the match against GetLoadedLocation.
							Flag matched = !(bool)known ? known : known & location.Matches (GetLoadedLocation ());

							if ((bool)matched)
								RefreshDocument ();
						});
					}));

					NativeBridge2.NotifyItem<Dispatcher2> (thread, Dispatcher2.DefaultPriority, 231, '\u0087');
					thread.Start ();
				});

				return (Flag)false;
			}

			// The blocking path starts the request on the main thread, then waits for the load;
			// FinishRequest in finally runs on success and on exception.
			DispatchHelpers.RunOnMainThread<Action> (new Action (OnBeginRequest), 601, 'ɹ');

			try {
				current = GetCurrentLocation ();

				// Any exception thrown here is swallowed, and opened keeps its last value.
				if (LoadInBackground (location, current) != null)
					opened = ControlHost.ResolveState (true, 322, 365);
				else
					opened = ControlHost.ResolveState (false, 322, 365);
			} catch (Exception) {
			} finally {
				FinishRequest ();
			}

			return opened;
		}

		private Worker LoadInBackground (Resource location, Resource referrer) {
			// Blocks the caller on Result until ResolveResult has finished on the dispatcher.
			return Dispatcher2.Run<Worker> (() => ResolveResult (location, referrer)).Result;
		}

		private Worker ResolveResult (Resource location, Resource referrer) {
			Flag hasReferrer = ControlHost.ResolveState (referrer != null, 677, 650);

			// The referrer may be cleared, depending on whether it was present and on a query of
			// the referrer against the location; a null referrer stays null.
			if (MiscUtilities.ConvertToBool (PageWindow.HasFlag (hasReferrer, 'ù', 137) ? hasReferrer : ItemViewer.AndFlags (hasReferrer, SocketHelpers.Query<object, Resource> (referrer, location, 833, 872), '͈', 772), '͙', 849))
				referrer = null;

			Worker result = LoadResult (location, referrer);
			// OnResultReady is posted only for a non-null result, so FinishRequest is not called
			// on this path for failed loads.
			if (result != null)
				Dispatcher2.Post (new Action (OnResultReady));

			return result;
		}

		public virtual Worker LoadResult (Resource location, Resource referrer) {
			// Holding requestLock makes concurrent loads for one view run one after another.
			lock (requestLock) {
				try {
					Worker result = CodeEmitter.CreateRequest ((Context2)hostWindow, location, 5000, referrer, ControlHost.ResolveState (true, 925, 946));

					// A result is returned only when it has an owner that does not match the
					// decoded name; every other case falls through to null.
					if (result != null && result.Owner != null && !Helpers.MatchesName<string, Resource> (result.Owner, StringTables.DecodeString (4, 59370477, '\u0004', 6), '¥', 'ö')) {
						DispatchHelpers.RunOnMainThread<Action> (new Action (OnRequestStored), 19, '3');

						var thread = new Dispatcher2 (new ActionWrapper (() => hostWindow.Store (result.Fallback, result.Source, null, referrer)));
						NativeBridge2.NotifyItem<Dispatcher2> (thread, Dispatcher2.DefaultPriority, 904, 'Ϩ');
						Helpers.Release<Dispatcher2> (thread, 'Ϙ', 1010);

						return result;
					}
				} catch (Exception ex) {
					// Exceptions are reported and not rethrown, so callers see null for them as
					// well.
					Converter2.Report (ex);
				}

				return null;
			}
		}

		/// <summary>
		/// Reads document.CanGoBack directly, so document must be set before this is called; the
		/// method always returns true.
		/// </summary>
		public Flag ApplyState (Evaluable target, Resource location, Flag replace) {
			FinishRequest ();

			Flag canGoBack = ControlHost.ResolveState (document.CanGoBack, 682, 645);

			if (MiscUtilities.ConvertToBool (PageWindow.HasFlag (canGoBack, '§', 215) ? canGoBack : ItemViewer.AndFlags (canGoBack, ProtocolHelpers.SelectByFlag (replace, 733, '˗'), 'd', 40), 'ƻ', 435))
				GoBack ();

			if (location != null)
				Latches.Navigate (hostWindow, location);

			return (Flag)true;
		}

		/// <summary>
		/// Reads all three labels from the host window's strings; the first two go through the
		/// endpoint comparer and the third comes straight from the string table.
		/// </summary>
		private void LoadChoices () {
			primaryChoice	= Dispatcher.EndpointComparer.ResolveValue<Binding> (StateMachineHelpers.ResolveHandle<Context2> (hostWindow, 859, 820), StringTable.Keys.OpenHere, 720, 722);
			secondaryChoice	= Dispatcher.EndpointComparer.ResolveValue<Binding> (StateMachineHelpers.ResolveHandle<Context2> (hostWindow, 107, 4), StringTable.Keys.OpenInBackground, 818, 816);
			displayChoice	= ((Context2)hostWindow).GetStrings ().Get (StringTable.Keys.ShowHere);
			return;
		}

		public void ShowLocation (Resource location) {
			hostWindow.OnAttached (location);
			return;
		}

		/// <summary>
		/// The current location is read on the main thread, and the store runs on a separate thread
		/// with that location as referrer.
		/// </summary>
		private void OpenLocation (Resource location) {
			DispatchHelpers.RunOnMainThread<Action> (() => {
				Resource current = GetCurrentLocation ();

				var thread = new Dispatcher2 (new ActionWrapper (() => hostWindow.Store (location, null, null, current)));
				NativeBridge2.NotifyItem<Dispatcher2> (thread, Dispatcher2.DefaultPriority, 488, 'ƈ');
				thread.Start ();
			}, 183, '\u0097');

			return;
		}

		public void RefreshDocument () {
			if (NodeWrapper.Evaluate<Evaluable> (document, 988, 940))
				document.Reload ();

			return;
		}

		public void DisposeDocument () {
			if (Latches.Guards.IsActive<Evaluable> (document, 259, 345))
				document.Release ();

			return;
		}

		protected virtual void OnLocationChanged (Resource location) {
			hostWindow.QueueDispatch (location);
			return;
		}

		/// <summary>
		/// Turns request.Replace into a Flag so ApplyState can decide whether to go back before
		/// navigating.
		/// </summary>
		public Flag HandleOpenCommand (Evaluable.OpenRequest request) {
			Flag result = ApplyState (request.Target, request.Location, ControlHost.ResolveState (request.Replace, 824, 791));
			return result;
		}

		public Flag HandleOpenRequest (Evaluable.OpenRequest request) {
			return this.OpenDocument (request.Target, request.Location);
		}

		/// <summary>
		/// In deferred mode AboutLocation is always shown; otherwise pendingLocation wins, then the
		/// host window's location, and AboutLocation is used only when both are null.
		/// </summary>
		public void Shutdown () {
			if (StringTable2.IsDeferred) {
				ResponseHelpers.DispatchUpdate<Codec, ChangeNotifiable> (viewer, InterfaceHolder.ConvertToOfResult<Resource> (AboutLocation, '\u0006', '\u0005'), 782, 802);
			} else {
				Resource location = Latches.GetLocation (hostWindow);

				if (pendingLocation != null)
					ResponseHelpers.DispatchUpdate<Codec, ChangeNotifiable> (viewer, InterfaceHolder.ConvertToOfResult<Resource> (pendingLocation, 'Ƣ', 'ơ'), 346, 374);
				else if (location != null)
					ResponseHelpers.DispatchUpdate<Codec, ChangeNotifiable> (viewer, InterfaceHolder.ConvertToOfResult<Resource> (location, 'Ɏ', 'ɍ'), 288, 268);
				else
					viewer.Open ((Codec)AboutLocation);
			}

			// Queues OnStatusTimeout after a delay of 3000, which calls UpdateStatus once with a
			// false flag.
			new Interop.Dispatcher (DefaultValue.Current ()).Schedule (new Action (OnStatusTimeout), 3000L);
			return;
		}

		/// <summary>
		/// Reads the viewer's current value and tests it against two groups of names: the first
		/// group goes to the status line as is, and the second is HTML-encoded and given a prefix
		/// first.
		/// </summary>
		public void UpdateStatus (Flag flag) {
			Resource current = NativeBridge2.ExtractHi<ChangeNotifiable> (viewer, 'ͻ', '͡');

			if (Helpers.MatchesName<string, Resource> (current, NativeBridge.DecodeString (3, 1286138165, null), 'ǳ', 'Ơ')
				|| Helpers.MatchesName<string, Resource> (current, StringHelper.DecodeCachedString (null, 'ã', 649111166, 8), '\u0097', 'Ä')) {
				// A match in either group clears statusPending; a value that matches neither
				// leaves the status and the flag unchanged.
				document.SetStatus (current, flag);
				statusPending = (Flag)false;
			} else if (Helpers.MatchesName<string, Resource> (current, NativeBridge.DecodeString (6, 1286139261, null), '̢', 'Ͷ')
				|| Helpers.MatchesName<string, Resource> (current, StringDecoder.LookupPrimary (7, null, 1138034704), '͕', '́')) {
				Resource encoded = this.EncodeHtml (current);
				current = Dispatcher.StringTable.DecodeName (8, 450916461, null, null) + encoded;
				document.SetStatus (current, flag);
				statusPending = (Flag)false;
			}

			// The host window is refreshed whether or not a name matched.
			hostWindow.Refresh ();
			return;
		}

		public void ScheduleUpdate () {
			// Puts the progress update on the main thread, so this method can be called from any
			// thread.
			DispatchHelpers.RunOnMainThread<Action> (new Action (UpdateProgress), 617, 'ɉ');
			return;
		}

		private void OnBeginRequest () {
			BeginRequest ();
		}

		private void OnResultReady () {
			FinishRequest ();
		}

		/// <summary>
		/// Called by LoadResult when it hands off a result to be stored.
		/// </summary>
		private void OnRequestStored () {
			FinishRequest ();
		}

		/// <summary>
		/// Called by the timer that Shutdown sets up.
		/// </summary>
		private void OnStatusTimeout () {
			UpdateStatus (ControlHost.ResolveState (false, 192, 239));
		}
	}
}
