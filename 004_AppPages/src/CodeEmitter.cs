/*
 * Builds the download-row widget state and several confirmation dialogs for a page. SyncRowState
 * and ResolveDownloadState share the static ActiveRow loader, which ResolveDownloadState creates
 * on first use and SyncRowState only updates once it exists. HandleAction checks a handle and
 * either dismisses the context or opens a button-row dialog through BindRowEvents.
 * ConfigureRowHandlers, WireSecondaryHandlers and WirePrimaryHandlers each assemble a dialog and
 * keep their button callbacks on a small holder object. ConfigureRowHandlers calls ProcessChoice
 * to set its first message, and AssignResult can replace reader.Header, which the two Wire methods
 * later show in their message text.
 */
using System;
using Contracts;
using Interop;

namespace App.Pages
{
	internal sealed partial class CodeEmitter
	{
		/// <summary>
		/// Returns at once while ActiveRow is null, so it has no effect until ResolveDownloadState
		/// has created the row. It then sets AllowFallback from the screen flag and refreshes the
		/// row's cache only when the orientation differs from the value recorded in the static
		/// ResourceLoader.Limit.
		/// </summary>
		internal static void SyncRowState(Context context)
		{
			if (ActiveRow == null)
			{
				return;
			}

			if (MiscUtilities.ConvertToBool(Latches.GetScreenFlag(context), '\u0301', 777))
			{
				ActiveRow.AllowFallback = ControlHost.ResolveState(true, 851, 892);
			}
			else
			{
				ActiveRow.AllowFallback = ControlHost.ResolveState(false, 242, 221);
			}

			// Storing the new orientation in Limit after the refresh means repeated calls with the
			// same orientation do no more work. For example, two calls in a row with orientation 1
			// refresh the cache only on the first call. Orientation values other than 1 and 2
			// leave both the cache and Limit unchanged.
			if (Latches.GetOrientation(context) == 1)
			{
				if (ResourceLoader.Limit != global::Interop.DisplayInfo.Metrics.Orientation.Portrait)
				{
					ActiveRow.RefreshCache();
					ResourceLoader.Limit = global::Interop.DisplayInfo.Metrics.Orientation.Portrait;
				}
			}
			else if (Latches.GetOrientation(context) == 2)
			{
				if (ResourceLoader.Limit != global::Interop.DisplayInfo.Metrics.Orientation.Landscape)
				{
					ActiveRow.RefreshCache();
					ResourceLoader.Limit = global::Interop.DisplayInfo.Metrics.Orientation.Landscape;
				}
			}
		}

		/// <summary>
		/// The context argument is not read, so the result is the same layout id on every call.
		/// </summary>
		internal static int GetHistoryFileRow(Context context)
		{
			return StringTable.layout.history_file_row;
		}

		internal static int GetQueueFileRow(Context context)
		{
			return StringTable.layout.queue_file_row;
		}

		/// <summary>
		/// Returns a new loader on each call and does not set or replace ActiveRow.
		/// </summary>
		internal static ResourceLoader CreateRow(Context2 context)
		{
			return new ResourceLoader(context, StringTable.drawable.download_small);
		}

		/// <summary>
		/// Creates ActiveRow on first call, and this is what lets SyncRowState start working. The
		/// returned size starts as the validated medium size. A different size is chosen only when
		/// the screen flag is true and the size class is 1 to 5. For example, flag true with class
		/// 3 returns the validated LargeSize, while class 0 or a false flag keeps the medium size.
		/// </summary>
		internal static int ResolveDownloadState(Context context)
		{
			if (ActiveRow == null)
			{
				ActiveRow = new ResourceLoader(ItemViewer.ItemComparer.ResolveOwner<Context2>(context, 't', '\u0002'), StringTable.drawable.download_small);
			}

			int size = VertexWriter.ValidateCount(context, VertexWriter.MediumSize);

			// AllowFallback is written only in this branch, so a false screen flag leaves the
			// row's earlier setting as it was.
			if (MiscUtilities.ConvertToBool(Latches.GetScreenFlag(context), '\u034C', 836))
			{
				ActiveRow.AllowFallback = ControlHost.ResolveState(true, 602, 629);

				if (Latches.GetSizeClass(context) == 1)
				{
					size = VertexWriter.ValidateCount(context, VertexWriter.SmallSize);
				}
				else if (Latches.GetSizeClass(context) == 2)
				{
					size = VertexWriter.ValidateCount(context, VertexWriter.MediumSize);
				}
				else if (Latches.GetSizeClass(context) == 3)
				{
					size = VertexWriter.ValidateCount(context, VertexWriter.LargeSize);
				}
				else if (Latches.GetSizeClass(context) == 4)
				{
					size = VertexWriter.ValidateCount(context, VertexWriter.XLargeSize);
				}
				else if (Latches.GetSizeClass(context) == 5)
				{
					size = VertexWriter.ValidateCount(context, VertexWriter.XXLargeSize);
				}
			}

			return size;
		}

		internal static bool CanShowRow(ArchiveReader reader)
		{
			return false;
		}

		/// <summary>
		/// Returns false if the handle matches null, if the blocked check is set, or if
		/// PassThroughIfSet rejects the loaded path. If none of these apply, it restores the host
		/// from the context's state. It then dismisses the context and returns false when dismiss
		/// is set, or opens the button-row dialog and returns true. That last path is the only one
		/// that returns true.
		/// </summary>
		internal static Flag HandleAction(IHandle handle, Context context, Flag dismiss)
		{
			if (Dispatcher.UriEquals<System.Uri, System.Uri>(handle, null, '\u02C1', '\u02F6'))
			{
				return ControlHost.ResolveState(false, 93, 114);
			}

			Resource path = NetworkUtils.LoadItem<IHandle>(handle, 409, '\u01FA');
			Flag enabled = ProtocolHelpers.SelectByFlag(StringTable2.EnableLinks, 778, '\u0300');

			Flag blocked;
			// When IsTrue reports enabled as set, blocked is that flag itself and the path checks
			// below are skipped.
			if (ViewAdapter.IsTrue(enabled, 520, 537))
			{
				blocked = enabled;
			}
			else
			{
				// missing reflects whether the loaded path is null. If HasFlag reports missing as
				// set, it is used unchanged. Otherwise it is combined through AndFlags with a
				// query on the path before being merged with enabled.
				Flag missing = ControlHost.ResolveState((object)path == null, 256, 303);
				blocked = TreeNodeOps.MergeFlags(enabled, PageWindow.HasFlag(missing, '\u026C', 540) ? missing : ItemViewer.AndFlags(missing, SocketHelpers.Query<object, Resource>(path, StringDecoder.LookupPrimary(8, null, 1138035171), 533, 572), 'u', 57), 649, 645);
			}

			if ((bool)blocked)
			{
				return (Flag)false;
			}

			// PassThroughIfSet returns null both for a null path and for a path whose flag check
			// fails, so either case ends here before the host state is restored.
			if ((object)PassThroughIfSet(path) == null)
			{
				return (Flag)false;
			}

			((Context2)context).GetHost().Restore(((Context2)context).GetState());

			if ((bool)dismiss)
			{
				context.Dismiss();
				return (Flag)false;
			}

			BindRowEvents(context, Converter2.ToResource((object)handle));
			return (Flag)true;
		}

		/// <summary>
		/// Builds a two-action button row for message. The ChangeWatcher keeps the context and,
		/// once the dialog is built, the dialog itself, so its OnAttached and OnChanged callbacks
		/// can reach both.
		/// </summary>
		internal static void BindRowEvents(Context context, Resource message)
		{
			ChangeWatcher watcher = new ChangeWatcher();
			watcher.Subject = context;
			EventRouter.Action2 attached = new EventRouter.Action2(new Action<object>(watcher.OnAttached));
			// The ??= pattern creates the OnSaved delegate once and keeps it in the static
			// Handlers.Saved, so every later call reuses the same delegate instance.
			EventRouter.Action2 saved = new EventRouter.Action2(Handlers.Saved ?? (Handlers.Saved = new Action<object>(Handlers.Default.OnSaved)));
			Codec codec = RequestHelpers.CastToTarget<string>(StringDecoder.LookupPrimary(8, null, 1138036656), 793, 810);
			Resource first = EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(4, 450918123, null, null), 46, '\u007F');
			Resource second = EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(0, 1186528330, 25), 173, '\u00FC');

			IRequestSink sink = new IRequestSink((Context3)watcher.Subject);
			Helpers.Bind<Codec, IRequestSink.IBindingTarget, IRequestSink>(sink, codec, IRequestSink.IBindingTarget.Default, 828, 803);
			EventBinding binding = ItemViewer.ReadValue<IRequestSink>(sink, 138, 160);

			// Handler is assigned before the dismiss handler is added, so OnChanged can reach the
			// dialog through the watcher.
			watcher.Handler = PageBuilder.BuildButtonRow(message, binding, watcher.Subject, first, attached, second, saved, (Flag)false);
			((DialogWindow)watcher.Handler).SetDismissHandler(new EventRouter.Registration(new EventHandler(watcher.OnChanged)));
			watcher.Handler.SetCancelable(true);
		}

		/// <summary>
		/// A null input comes back as null. A non-null value is returned only when the flag check
		/// on it is true, and null is returned otherwise.
		/// </summary>
		internal static Resource PassThroughIfSet(Resource value)
		{
			if ((object)value == null)
			{
				return value;
			}

			if (MiscUtilities.ConvertToBool(WebFetcher2.CheckAllFlags(value), '\u008A', 130))
			{
				return value;
			}

			return null;
		}

		/// <summary>
		/// The WorkflowController holds the reader, context, message, source, host and flag, plus
		/// the widgets built below, so its button and event callbacks share one state. The heading
		/// text depends on reader.Cancelling. The layout depends on allowLater: when it is true,
		/// only the text input is placed in the dialog and a Later button is added. When it is
		/// false, a box holds the input, the two check controls and the two labels, and no Later
		/// button is added.
		/// </summary>
		internal static void ConfigureRowHandlers(ArchiveReader reader, Context context, IValueSource source, Flag flag, Flag message, Interop.Dispatcher host, Flag allowLater)
		{
			WorkflowController controller = new WorkflowController();
			controller.Context = reader;
			controller.Subject = context;
			controller.Message = message;
			controller.Token = source;
			controller.Host = host;
			controller.Flag = flag;

			IWidgetHost.Assembler assembler = new IWidgetHost.Assembler((Context2)controller.Subject);
			controller.Closer = assembler.Assemble();
			controller.Listener = new ChangeNotifiable((Context2)controller.Subject);
			Box2 box = new Box2((Context2)controller.Subject);

			IRequestSink heading = new IRequestSink((Context3)controller.Subject);
			if (MiscUtilities.ConvertToBool(controller.Context.Cancelling, '\u0111', 281))
			{
				PageHelpers.RegisterHandler<Resource, IRequestSink>(heading, Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(controller.Subject, 414, 497), ResponseHelpers.ResourceIndex.ResourceIdNw, 972, 974), '\u017B', 317);
			}
			else
			{
				PageHelpers.RegisterHandler<Resource, IRequestSink>(heading, Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(controller.Subject, 879, 768), StringTable.Keys.Overwrite, 197, 199), '\u0119', 351);
			}

			controller.Monitor = new CheckControl((Context2)controller.Subject);
			IRequestSink resumeLabel = new IRequestSink((Context3)controller.Subject);
			PageHelpers.RegisterHandler<Resource, IRequestSink>(resumeLabel, Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(controller.Subject, 657, 766), StringTable.Keys.Resume, 123, 121), '\u0298', 734);

			CheckControl laterCheck = new CheckControl((Context2)controller.Subject);

			if (MiscUtilities.ConvertToBool(ProtocolHelpers.SelectByFlag(allowLater, 822, '\u033C'), '\u0085', 141))
			{
				// The heading, resume label and check controls are still created in this branch,
				// but only the input listener is put into the dialog.
				global::App.Pages.Dispatch.ApplyToWidget<Gtk.Widget, IWidgetHost>(controller.Closer, controller.Listener, 508, 493);
			}
			else
			{
				// The widgets are placed relative to each other. The input fills the width at the
				// top, and the monitor check sits below it with the heading on its baseline. The
				// later check sits below the monitor, and the resume label is on the later check's
				// baseline. Padding of 5 is applied on each side.
				Box2.Layout inputLayout = new Box2.Layout(Box2.Layout.Fill, Box2.Layout.Wrap);
				inputLayout.AddRule(Box2.AlignTop);
				ResponseHelpers.BindWidget<Box2, Gtk.Widget, Box2.Layout>(box, controller.Listener, inputLayout, 586, 593);
				StringHelper.ForwardCall<ChangeNotifiable>(controller.Listener, CodeConstants.ValueSf, '\u00BF', '\u00B0');

				Box2.Layout monitorLayout = new Box2.Layout(Box2.Layout.Wrap, Box2.Layout.Wrap);
				monitorLayout.AddRule(Box2.Below, RemoteConnection.GetStatusCode<ChangeNotifiable>(controller.Listener, 453, 393));
				monitorLayout.AddRule(Box2.AlignStart);
				ResponseHelpers.BindWidget<Box2, Gtk.Widget, Box2.Layout>(box, controller.Monitor, monitorLayout, 427, 432);
				Dispatcher.Notify<CheckControl>(controller.Monitor, CodeConstants.ValueSd, 418, '\u0191');

				Box2.Layout headingLayout = new Box2.Layout(Box2.Layout.Wrap, Box2.Layout.Wrap);
				headingLayout.AddRule(Box2.AlignEnd);
				headingLayout.AddRule(Box2.AlignBaseline, RemoteConnection.GetPendingCount<CheckControl>(controller.Monitor, '+', 'f'));
				ResponseHelpers.BindWidget<Box2, Gtk.Widget, Box2.Layout>(box, heading, headingLayout, 710, 733);

				Box2.Layout laterLayout = new Box2.Layout(Box2.Layout.Wrap, Box2.Layout.Wrap);
				laterLayout.AddRule(Box2.Below, RemoteConnection.GetPendingCount<CheckControl>(controller.Monitor, '\u00E8', '\u00A5'));
				laterLayout.AddRule(Box2.AlignStart);
				ResponseHelpers.BindWidget<Box2, Gtk.Widget, Box2.Layout>(box, laterCheck, laterLayout, 497, 490);
				Dispatcher.Notify<CheckControl>(laterCheck, CodeConstants.ValueSb, 252, '\u00CF');

				Box2.Layout resumeLayout = new Box2.Layout(Box2.Layout.Wrap, Box2.Layout.Wrap);
				resumeLayout.AddRule(Box2.AlignEnd);
				resumeLayout.AddRule(Box2.AlignBaseline, RemoteConnection.GetPendingCount<CheckControl>(laterCheck, '\u029B', '\u02D6'));
				ResponseHelpers.BindWidget<Box2, Gtk.Widget, Box2.Layout>(box, resumeLabel, resumeLayout, 678, 701);
				SocketHelpers.Process<Box2>(box, 5, 5, 5, 5, 935, 987);

				global::App.Pages.Dispatch.ApplyToWidget<Gtk.Widget, IWidgetHost>(controller.Closer, box, 590, 607);
			}

			ItemViewer.AddItem<DialogWindow, Resource>(controller.Closer, Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(controller.Subject, 1021, 914), ResponseHelpers.ResourceIndex.ResourceIdXq, 274, 272), 527, '\u021A');
			// The input is filled from reader.Alias, centred and focused, and then kept as
			// controller.Starter.
			ResponseHelpers.DispatchUpdate<Codec, ChangeNotifiable>(controller.Listener, InterfaceHolder.ConvertToOfResult<Resource>(controller.Context.Alias, '\u010A', '\u0109'), 26, 54);
			Dispatcher.Apply<ChangeNotifiable>(controller.Listener, true, 346, '\u0106');
			controller.Listener.SetAlignment(EventData.Centered);
			controller.Listener.RequestFocus();
			controller.Starter = controller.Listener;

			// An exception from ProcessChoice is reported but does not stop the setup, so the
			// handlers, buttons and Show below still run. pending is passed as null, so only the
			// file-existence check can mark the name as taken.
			try
			{
				ProcessChoice(controller.Listener, controller.Context, controller.Closer, controller.Message, null, (Context2)controller.Subject);
			}
			catch (Exception ex)
			{
				Converter2.Report(ex);
			}

			// These handlers are added after the first ProcessChoice call.
			controller.Monitor.AddCheckedHandler(new EventData.CheckedHandler(new EventHandler(controller.OnStarted)));
			controller.Listener.AddTextChangedHandler(new TextChangedHandler(new EventHandler(controller.OnRetry)));

			controller.Closer.SetButton(DialogWindow.PositiveButton, ((Context2)controller.Subject).GetResources().GetText(ResponseHelpers.ResourceIndex.ResourceIdXy), new EventRouter.Action2(new Action<object>(controller.ExecuteSteps)));
			controller.Closer.SetButton(DialogWindow.NegativeButton, ((Context2)controller.Subject).GetResources().GetText(ResponseHelpers.ResourceIndex.ResourceIdTr), new EventRouter.Action2(new Action<object>(controller.ReleaseLocks)));

			if ((bool)allowLater)
			{
				controller.Closer.SetButton(DialogWindow.NeutralButton, ((Context2)controller.Subject).GetResources().GetText(StringTable.Keys.Later), new EventRouter.Action2(new Action<object>(controller.CloseHandles)));
			}

			((DialogWindow)controller.Closer).SetDismissHandler(new EventRouter.Registration(new EventHandler(controller.OnFinished)));
			// Unlike the other dialogs in this class, this one is made non-cancelable.
			controller.Closer.SetCancelable(false);
			((Context)controller.Closer).Show();
		}

		/// <summary>
		/// Returns without scheduling anything when the validation check is true. Otherwise it
		/// posts binder.BindView to a new dispatcher to run after a delay of 1000 ms.
		/// </summary>
		internal static void ScheduleDelayedAction(Context context)
		{
			ViewBinder binder = new ViewBinder();
			binder.Subject = context;

			if (MiscUtilities.ConvertToBool(ProtocolHelpers.SelectByFlag(StringTable2.EnableValidation, 646, '\u028C'), '\n', 2))
			{
				return;
			}

			new Interop.Dispatcher(global::App.Pages.Dispatch.CreateDefault('\u030C', 853)).PostDelayed(new Action(binder.BindView), 1000L);
		}

		internal static ConfigSource CreateProgressInfo(Context context)
		{
			return new ConfigSource(StringDecoder3.AcquireValue<Context>(context, 548, 623), StringTable2.HandlerTypeTwo);
		}

		/// <summary>
		/// Shows a cancelable dialog whose message joins reader.Header with a looked-up string and
		/// the Message text. The Disposer keeps the host, flag, context and dialog for its
		/// positive, negative and dismiss callbacks. reader.Header can be set earlier by
		/// AssignResult.
		/// </summary>
		internal static void WireSecondaryHandlers(ArchiveReader reader, Context context, IValueSource source, Flag flag, Flag message, Interop.Dispatcher host)
		{
			Disposer disposer = new Disposer();
			disposer.Host = host;
			disposer.Flag = flag;
			disposer.Closer = context;

			IWidgetHost.Assembler assembler = new IWidgetHost.Assembler((Context2)disposer.Closer);
			disposer.Handler = assembler.Assemble();
			ItemViewer.AddItem<DialogWindow, Resource>(disposer.Handler, Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(disposer.Closer, 910, 993), StringTable.Keys.Title, 86, 84), 952, '\u03AD');

			IRequestSink text = new IRequestSink((Context3)disposer.Closer);
			PageHelpers.RegisterHandler<Resource, IRequestSink>(text, InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(reader.Header, StringDecoder.LookupSecondary(2, 1186525497, 6), '\u02FC', 749), Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(disposer.Closer, 911, 992), StringTable.Keys.Message, 225, 227), '\u02D8', 718), '\u0232', 628);
			InterfaceHolder.SendPayload<IRequestSink>(text, true, '\u031E', 796);
			HelperBase.RunOperations<IRequestSink>(text, EventData.Centered, '\u018D', 466);

			global::App.Pages.Dispatch.ApplyToWidget<Gtk.Widget, IWidgetHost>(disposer.Handler, text, 188, 173);
			disposer.Handler.SetPositiveButton(StateMachineHelpers.ResolveHandle<Context2>(disposer.Closer, 155, 244).GetText(ResponseHelpers.ResourceIndex.ResourceIdXy), new EventRouter.Action2(new Action<object>(disposer.DisposeHost)));
			disposer.Handler.SetNegativeButton(((Context2)disposer.Closer).GetResources().GetText(ResponseHelpers.ResourceIndex.ResourceIdTr), new EventRouter.Action2(new Action<object>(disposer.DisposeHandler)));
			((DialogWindow)disposer.Handler).SetDismissHandler(new EventRouter.Registration(new EventHandler(disposer.OnDisposing)));
			disposer.Handler.SetCancelable(true);
			((Context)disposer.Handler).Show();
		}

		/// <summary>
		/// Follows the same steps as WireSecondaryHandlers, but uses the Prompt text and the
		/// Confirm and Cancel labels. Its callbacks are on an Unsubscriber, which keeps only the
		/// host and the dialog.
		/// </summary>
		internal static void WirePrimaryHandlers(ArchiveReader reader, Context context, IValueSource source, Flag flag, Flag message, Interop.Dispatcher host)
		{
			Unsubscriber unsubscriber = new Unsubscriber();
			unsubscriber.Host = host;

			IWidgetHost.Assembler assembler = new IWidgetHost.Assembler((Context2)context);
			unsubscriber.Handler = assembler.Assemble();
			ItemViewer.AddItem<DialogWindow, Resource>(unsubscriber.Handler, Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(context, 329, 294), StringTable.Keys.Title, 372, 374), 478, '\u01CB');

			IRequestSink text = new IRequestSink((Context3)context);
			PageHelpers.RegisterHandler<Resource, IRequestSink>(text, InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(reader.Header, StringDecoder.LookupSecondary(3, 1186525496, 30), 'v', 103), Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(context, 918, 1017), StringTable.Keys.Prompt, 152, 154), '/', 57), '\u01D6', 400);
			InterfaceHolder.SendPayload<IRequestSink>(text, true, '\u0218', 538);
			HelperBase.RunOperations<IRequestSink>(text, EventData.Centered, '\u01E8', 439);

			global::App.Pages.Dispatch.ApplyToWidget<Gtk.Widget, IWidgetHost>(unsubscriber.Handler, text, 495, 510);
			unsubscriber.Handler.SetPositiveButton(StateMachineHelpers.ResolveHandle<Context2>(context, 177, 222).GetText(StringTable.Keys.Confirm), new EventRouter.Action2(new Action<object>(unsubscriber.UnsubscribeHost)));
			unsubscriber.Handler.SetNegativeButton(((Context2)context).GetResources().GetText(StringTable.Keys.Cancel), new EventRouter.Action2(new Action<object>(unsubscriber.UnsubscribeHandler)));
			((DialogWindow)unsubscriber.Handler).SetDismissHandler(new EventRouter.Registration(new EventHandler(unsubscriber.OnUnsubscribed)));
			unsubscriber.Handler.SetCancelable(true);
			((Context)unsubscriber.Handler).Show();
		}

		/// <summary>
		/// Decides whether the name in the input is already taken. It is taken if a file exists at
		/// reader.Location combined with the input, or if the combined key is in pending. A null
		/// pending counts as not listed. Only when the name is taken and confirm is set does the
		/// input stay visible with one message and the method return true. Every other case hides
		/// the input, shows the other message and returns false.
		/// </summary>
		internal static Flag ProcessChoice(ChangeNotifiable input, ArchiveReader reader, IWidgetHost host, Flag confirm, ClientTable<Resource, Resource> pending, Context2 context)
		{
			RemoteConnection.JoinText<Resource, string>(NativeBridge2.ExtractHi<ChangeNotifiable>(input, '\u032F', '\u0335'), StringDecoder.LookupPrimary(8, null, 1138035171), '\u0146', 343);

			Flag exists = WebFetcher2.FileExists(InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(reader.Location, StringDecoder.LookupPrimary(8, null, 1138035161), '\u0111', 256), NativeBridge2.ExtractHi<ChangeNotifiable>(input, '\u00EB', '\u00F1'), '\u0019', 15));
			Flag listed = ControlHost.ResolveState((object)pending != null && pending.ContainsKey(InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(reader.Location, StringDecoder.LookupPrimary(0, null, 1138035153), '\u007F', 110), NativeBridge2.ExtractHi<ChangeNotifiable>(input, '\u01A7', '\u01BD'), '\u008A', 156)), 876, 835);

			// When exists is true it is used directly, so the pending lookup result does not
			// affect the outcome.
			Flag taken = ViewAdapter.IsTrue(exists, 994, 1011) ? exists : TreeNodeOps.MergeFlags(exists, listed, 572, 560);

			if ((bool)(taken && confirm))
			{
				((DialogWindow)host).SetMessage(context.GetResources().GetText(ResponseHelpers.ResourceIndex.ResourceIdNu));
				input.SetVisibility(Limits.Visible);
				return (Flag)true;
			}

			((DialogWindow)host).SetMessage(context.GetResources().GetText(ResponseHelpers.ResourceIndex.ResourceIdNw));
			input.SetVisibility(Limits.Hidden);
			return (Flag)false;
		}

		/// <summary>
		/// Resolves a value from reader.Location, reader.Alias and readers. It stores that value in
		/// reader.Header and returns true only when the query check on it passes. Otherwise the
		/// reader is left unchanged and the method returns false.
		/// </summary>
		internal static Flag AssignResult(ArchiveReader reader, ClientTable<Resource, ArchiveReader> readers)
		{
			Resource result = ResolveWithLogging(reader.Location, reader.Alias, readers);

			if (MiscUtilities.ConvertToBool(ProtocolHelpers.SelectByFlag(SocketHelpers.Query<object, Resource>(result, StringDecoder.LookupPrimary(2, null, 1138035177), 680, 641), 800, '\u032A'), '\u03F8', 1008))
			{
				reader.Header = result;
				return (Flag)true;
			}

			return (Flag)false;
		}
	}
}
