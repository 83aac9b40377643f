/*
 * Nested helper classes of CodeEmitter that hold caller-set fields and expose one or more callback
 * methods, either event handlers taking sender and EventArgs or state callbacks taking an object.
 * Many of them build a ConfigSource through CreateDefaultResult with a caption from StringTable2,
 * fill an ActionParams with keyed entries from an ArchiveReader or Flag fields, attach it with e,
 * and pass the result to the context's v. WorkflowController carries the longest flow:
 * ExecuteSteps computes a new name, can move a file, updates the header, and then clean-up runs on
 * success and on failure. Every field a callback reads must be assigned before that callback
 * fires, since the constructors set nothing.
 */
using System;
using Contracts;
using Interop;

namespace App.Pages
{
	internal sealed partial class CodeEmitter
	{
		internal sealed partial class ProfileLauncher
		{
			/// <summary>
			/// Casts Data to Context2, builds a default result captioned with CaptionText, and
			/// hands both to NativeBridge.Configure along with a fixed pair of numbers. No
			/// ActionParams are attached on this path.
			/// </summary>
			internal void Launch()
			{
				ConfigSource result = CodeEmitter.CreateDefaultResult((Context2)Data, StringTable2.CaptionText);
				NativeBridge.Configure<Context2, ConfigSource>(Data, result, 266, 362);
			}
		}

		internal sealed partial class StepRunner
		{
			public Context Source;
			public Flag Callback;

			public StepRunner()
			{
			}

			/// <summary>
			/// Adds one keyed entry bound to Callback. The parameters are attached to the result
			/// with e before the result is passed to the context through v, so the context receives
			/// them already filled.
			/// </summary>
			internal void Run()
			{
				ConfigSource result = CodeEmitter.CreateDefaultResult((Context2)Source, StringTable2.TooltipText);
				ActionParams parameters = new ActionParams();
				IoHelpers.SetItem<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(StringHelper.DecodeCachedString(null, 'Ñ', 649111255, 3), 143, 'Þ'), Callback, 'ȥ', 587);
				result.e(parameters);
				((Context2)Source).v(result);
			}
		}

		private sealed partial class Fetcher
		{
			public Context Owner;

			public Fetcher()
			{
			}

			/// <summary>
			/// Follows the same shape as ProfileLauncher.Launch, but uses Owner, HintText and a
			/// different number pair for Configure.
			/// </summary>
			internal void Fetch()
			{
				ConfigSource result = CodeEmitter.CreateDefaultResult((Context2)Owner, StringTable2.HintText);
				NativeBridge.Configure<Context2, ConfigSource>(Owner, result, 43, 75);
			}
		}

		private sealed partial class ChannelWriter
		{
			public Context Session;
			public ArchiveReader Payload;

			public ChannelWriter()
			{
			}

			/// <summary>
			/// Session and Payload must both be assigned, because Payload.Channel and
			/// Payload.FindNode() dereference the field directly and a null Payload throws
			/// NullReferenceException. The channel is added through ConnectPair and the node
			/// through d.
			/// </summary>
			internal void WriteChannel()
			{
				ConfigSource result = CodeEmitter.CreateDefaultResult((Context2)Session, StringTable2.NoticeText);
				ActionParams parameters = new ActionParams();
				DnsHelper.ConnectPair<ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(8, 450917124, null, null), 108, '='), Payload.Channel, 'ő', 382);
				parameters.d(EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(2, null, 1138035608), 631, 'Ȧ'), Payload.FindNode());
				result.e(parameters);
				((Context2)Session).v(result);
			}
		}

		internal sealed partial class ChannelFlusher
		{
			public Context Context;
			public ArchiveReader Sink;

			public ChannelFlusher()
			{
			}

			/// <summary>
			/// Same two-entry pattern as ChannelWriter.WriteChannel, reading Sink. Only the
			/// caption, the first decoded key and the number arguments differ.
			/// </summary>
			internal void FlushChannel()
			{
				ConfigSource result = CodeEmitter.CreateDefaultResult((Context2)Context, StringTable2.DebugText);
				ActionParams parameters = new ActionParams();
				DnsHelper.ConnectPair<ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(4, 450917128, null, null), 556, 'ɽ'), Sink.Channel, 'ͽ', 850);
				parameters.d(EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(2, null, 1138035608), 775, '͖'), Sink.FindNode());
				result.e(parameters);
				((Context2)Context).v(result);
			}
		}

		internal sealed partial class StatusPublisher
		{
			public Context2 Host;
			public Flag Message;
			public Flag Detail;

			public StatusPublisher()
			{
			}

			/// <summary>
			/// Host is already a Context2, so unlike the Context-typed fields elsewhere no cast is
			/// needed. Message goes in through SetItem and Detail through i, giving two entries.
			/// </summary>
			internal void PublishStatus()
			{
				ConfigSource result = CodeEmitter.CreateDefaultResult(Host, StringTable2.InfoText);
				ActionParams parameters = new ActionParams();
				IoHelpers.SetItem<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(6, 450917358, null, null), 319, 'Ů'), Message, 'Ď', 352);
				parameters.i(EndpointParser.ConvertFromString<string>(StringTables.DecodeString(2, 59370136, 'Ø', 13), 839, '̖'), Detail);
				result.e(parameters);
				Host.v(result);
			}
		}

		internal sealed partial class ResultWriter
		{
			public ArchiveReader Connection;
			public Flag Output;
			public Context2 Target;

			public ResultWriter()
			{
			}

			/// <summary>
			/// Connection.IsActive is set from Output first, so any state that Channel or FindNode
			/// read afterwards already reflects the new value.
			/// </summary>
			internal void WriteResult()
			{
				Connection.IsActive = Output;
				ConfigSource result = CodeEmitter.CreateDefaultResult(Target, StringTable2.SuccessText);
				ActionParams parameters = new ActionParams();
				DnsHelper.ConnectPair<ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(0, 450917132, null, null), 380, 'ĭ'), Connection.Channel, 'Ŧ', 329);
				parameters.d(EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(0, null, 1138035610), 576, 'ȑ'), Connection.FindNode());
				result.e(parameters);
				Target.v(result);
			}
		}

		internal sealed partial class ErrorReporter
		{
			public Context2 Host;
			public ArchiveReader Transport;
			public Flag Detail;

			public ErrorReporter()
			{
			}

			/// <summary>
			/// Both Transport.Channel and Transport.FindNode() go through ConnectPair here, not d
			/// as in the writers. Detail is added last through i, keyed by a decoded string cast
			/// straight to Resource.
			/// </summary>
			internal void ReportError()
			{
				ConfigSource result = CodeEmitter.CreateDefaultResult(Host, StringTable2.ReasonText);
				ActionParams parameters = new ActionParams();
				DnsHelper.ConnectPair<ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(6, 450917130, null, null), 714, 'ʛ'), Transport.Channel, '͔', 891);
				DnsHelper.ConnectPair<ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(0, null, 1138035610), 726, 'ʇ'), Transport.FindNode(), 'ŝ', 370);
				parameters.i((Resource)StringHelper.DecodeCachedString(null, 'H', 649111255, 3), Detail);
				result.e(parameters);
				Host.v(result);
			}
		}

		internal sealed partial class ChangeWatcher
		{
			public Context Subject;
			public IWidgetHost Handler;

			public ChangeWatcher()
			{
			}

			internal void OnAttached(object state)
			{
				// Runs when attached and initializes Subject with two fixed char arguments. It
				// does not touch Handler.
				Helpers.Initialize<Context>(Subject, '×', 'Â');
			}

			internal void OnChanged(object sender, EventArgs e)
			{
				// The dialog step is skipped when Handler is null. Subject.pi() then runs either
				// way, once per change event.
				if (Handler != null)
				{
					MainPage.ProcessItem<DialogWindow>(Handler, 347, 276);
				}
				Subject.pi();
			}
		}

		internal sealed partial class WorkflowController
		{
			public CheckControl Monitor;
			public ArchiveReader Context;
			public Context Subject;
			public ChangeNotifiable Listener;
			public ChangeNotifiable Starter;
			public IWidgetHost Closer;
			public Flag Message;
			public IValueSource Token;
			public Interop.Dispatcher Host;
			public Flag Flag;

			public WorkflowController()
			{
			}

			internal void OnStarted(object sender, EventArgs e)
			{
				// When Monitor's flag reads true, Context is validated against Subject and
				// Listener receives the current Header converted through DispatchUpdate. Otherwise
				// Header is first reset to Alias and that value is passed to uu. Both branches
				// notify Listener.
				if (Worker.ReadFlag<CheckControl>(Monitor, 'Ω', 962))
				{
					LedgerWriter.Validate(Context, Subject);
					ResponseHelpers.DispatchUpdate<Codec, ChangeNotifiable>(Listener, InterfaceHolder.ConvertToOfResult<Resource>(Context.Header, '\u034F', '͌'), 447, 403);
					return;
				}
				Context.Header = Context.Alias;
				Listener.uu((Codec)Context.Header);
			}

			internal void OnRetry(object sender, EventArgs e)
			{
				// Every exception from ProcessChoice is caught and dropped, so this event handler
				// never propagates a failure to its caller.
				try
				{
					CodeEmitter.ProcessChoice(Starter, Context, Closer, ControlHost.ResolveState(true, 901, 938), (ClientTable<Resource, Resource>)null, (Context2)Subject);
				}
				catch (Exception)
				{
				}
			}

			internal void ExecuteSteps(object state)
			{
				try
				{
					// The new name is derived from Starter's value joined with a decoded suffix.
					// It is computed before any branch so both paths assign the same value to
					// Header.
					Resource newName = RemoteConnection.JoinText<Resource, string>(NativeBridge2.ExtractHi<ChangeNotifiable>(Starter, 'Ȟ', 'Ȅ'), StringDecoder.LookupPrimary(8, null, 1138035171), '̤', 821);
					bool moveFile = MiscUtilities.ConvertToBool(ProtocolHelpers.SelectByFlag(Message, 102, 'l'), 'Ç', 207);
					// The first branch runs when the Message flag asks for a move, or when there
					// is no Host to notify. The else branch runs only when there is no move and
					// Host is set.
					if (moveFile || Host == null)
					{
						if (moveFile)
						{
							// The source path is built from Context.all plus the current Header,
							// and the target from Context.all plus newName. Header must therefore
							// still hold the old name here, which is why it is overwritten only
							// after the move.
							WebFetcher2.MoveFile(
								InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(Context.all, StringDecoder.LookupPrimary(1, null, 1138035152), 'ˢ', 755), Context.Header, 'ƕ', 387),
								InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(Context.all, StringDecoder.LookupPrimary(6, null, 1138035159), 'Ʌ', 596), newName, 'S', 69));
						}
						Context.Header = newName;
						LedgerWriter.arr.hf(Context);
						// Token is optional. When it is present its state is flushed after Header
						// is updated and hf has run.
						if (Token != null)
						{
							NativeBridge2.FlushState<IPresenter>(Token, 'Ϗ', 1017);
						}
					}
					else
					{
						Context.Header = newName;
						// Cancelling selects between AttachSecondary and AttachPrimary. Both
						// receive the same ResolveState(false, ...) form, with different number
						// arguments.
						if (MiscUtilities.ConvertToBool(Context.Cancelling, 'ŝ', 341))
						{
							CodeEmitter.AttachSecondary(Subject, Context, ControlHost.ResolveState(false, 873, 838));
						}
						else
						{
							CodeEmitter.AttachPrimary(Subject, Context, ControlHost.ResolveState(false, 338, 381));
						}
						// When Latches.go reports true for Subject, the shared
						// ClientRouter.shutdownFlag is set. This is a static value, so it affects
						// more than this controller.
						if (MiscUtilities.ConvertToBool(Latches.go(Subject), '͞', 854))
						{
							ClientRouter.shutdownFlag = ControlHost.ResolveState(true, 496, 479);
						}
						CodeEmitter.ScheduleDelayedAction(Subject);
						// Host only reaches SendStatus on this branch, after the delayed action is
						// scheduled, and it receives ArchivedCode.
						PageBuilder.SendStatus(Host, ErrorCodes.ArchivedCode);
					}
				}
				catch (Exception ex)
				{
					// The exception is handed to Converter2.q, then shown to the user as a
					// localized text from Subject, a decoded separator, and Converter2.g(ex). No
					// exception leaves this method.
					Converter2.q(ex);
					PageBuilder.ShowAbout((Context2)Subject, ((Context2)Subject).q().x(StringTable.Keys.ti) + StringDecoder.LookupPrimary(2, null, 1138035140) + Converter2.g(ex));
				}
				finally
				{
					// The finally block runs whether or not the steps succeeded, so the dialog in
					// Closer is closed with ll and Subject.pi() is called when Flag is set, even
					// after an error.
					if (Closer != null)
					{
						((DialogWindow)Closer).ll();
					}
					if ((bool)Flag)
					{
						Subject.pi();
					}
				}
			}

			internal void ReleaseLocks(object state)
			{
				// Shares the close-dialog-then-maybe-pi ending with OnFinished and CloseHandles,
				// differing only in the numbers passed to ProcessItem.
				if (Closer != null)
				{
					MainPage.ProcessItem<DialogWindow>(Closer, 217, 150);
				}
				if (MiscUtilities.ConvertToBool(Flag, '̃', 779))
				{
					Subject.pi();
				}
			}

			internal void CloseHandles(object state)
			{
				// Closer, when present, passes through ProcessItem twice in sequence with two
				// different number pairs before the Flag check.
				if (Closer != null)
				{
					MainPage.ProcessItem<DialogWindow>(Closer, 198, 137);
				}
				if (Closer != null)
				{
					MainPage.ProcessItem<DialogWindow>(Closer, 790, 857);
				}
				if ((bool)Flag)
				{
					Subject.pi();
				}
			}

			internal void OnFinished(object sender, EventArgs e)
			{
				if (Closer != null)
				{
					MainPage.ProcessItem<DialogWindow>(Closer, 763, 692);
				}
				if (MiscUtilities.ConvertToBool(Flag, 'Ŵ', 380))
				{
					Subject.pi();
				}
			}
		}

		internal sealed partial class ViewBinder
		{
			public Context Subject;

			public ViewBinder()
			{
			}

			internal void BindView()
			{
				// Builds progress information for Subject and hands it to Scheduler.Dispatch, so
				// the two calls depend on the same Subject.
				ConfigSource info = CodeEmitter.CreateProgressInfo(Subject);
				Scheduler.Dispatch<ConfigSource, Context>(Subject, info, 'ώ', 980);
			}
		}

		internal sealed partial class Disposer
		{
			public Interop.Dispatcher Host;
			public IWidgetHost Handler;
			public Flag Flag;
			public Context Closer;

			public Disposer()
			{
			}

			internal void DisposeHost(object state)
			{
				// Sends ConflictCode only when Host is set. A null Host makes this callback do
				// nothing.
				if (Host != null)
				{
					PageBuilder.SendStatus(Host, ErrorCodes.ConflictCode);
				}
			}

			internal void DisposeHandler(object state)
			{
				if (Handler != null)
				{
					MainPage.ProcessItem<DialogWindow>(Handler, 291, 364);
				}
				// Closer.dw(false) is called only when Flag converts to true. The dialog step
				// before it depends solely on Handler being non-null.
				if (MiscUtilities.ConvertToBool(Flag, '̛', 787))
				{
					Closer.dw(false);
				}
			}

			internal void OnDisposing(object sender, EventArgs e)
			{
				if (Handler != null)
				{
					MainPage.ProcessItem<DialogWindow>(Handler, 84, 27);
				}
				if (MiscUtilities.ConvertToBool(Flag, '¬', 164))
				{
					Closer.dw(false);
				}
			}
		}

		private sealed partial class Unsubscriber
		{
			public Interop.Dispatcher Host;
			public IWidgetHost Handler;

			public Unsubscriber()
			{
			}

			internal void UnsubscribeHost(object state)
			{
				// Sends LockedCode when Host is set, and does nothing otherwise.
				if (Host != null)
				{
					PageBuilder.SendStatus(Host, ErrorCodes.LockedCode);
				}
			}

			internal void UnsubscribeHandler(object state)
			{
				if (Handler != null)
				{
					MainPage.ProcessItem<DialogWindow>(Handler, 123, 52);
				}
				// Sends ExpiredCode to Host after the optional dialog step. Unlike
				// UnsubscribeHost, this call is not guarded by a null check.
				PageBuilder.SendStatus(Host, ErrorCodes.ExpiredCode);
			}

			internal void OnUnsubscribed(object sender, EventArgs e)
			{
				if (Handler != null)
				{
					MainPage.ProcessItem<DialogWindow>(Handler, 735, 656);
				}
			}
		}

		internal sealed partial class Navigator
		{
			public Context2 Target;
			public ArchiveReader Context;

			public Navigator()
			{
			}

			internal void Navigate()
			{
				// The shown text is a value looked up from Target's handle with a key, a decoded
				// separator, and Context.Header, joined in that order. It is shown on the owner
				// resolved from Target.
				PageBuilder.ShowAbout(ItemViewer.ItemComparer.ResolveOwner<Context2>(Target, 'Ē', 'Ť'), Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(Target, 70, 41), StringTable.Keys.qd, 351, 349) + StringDecoder.LookupPrimary(5, null, 1138035139) + Context.Header);
			}
		}

		private sealed partial class EventRegistrar
		{
			public Context2 Subject;
			public ArchiveReader Context;

			public EventRegistrar()
			{
			}

			internal void RegisterEvents()
			{
				Type lockTarget = typeof(CodeEmitter);
				bool lockTaken = false;
				try
				{
					// Takes the monitor on typeof(CodeEmitter), so this method serializes with any
					// other code locking that same type object. lockTaken records whether the lock
					// was actually entered, which the finally block relies on.
					SocketHelpers.EnterLock<object>(lockTarget, ref lockTaken, 907, 918);
					// About eighteen keyed entries are copied from Context into one ActionParams.
					// One entry uses a fixed decoded Resource instead of a Context field.
					ConfigSource result = CodeEmitter.CreateDefaultResult(Subject, StringTable2.LabelText);
					ActionParams parameters = new ActionParams();
					DnsHelper.ConnectPair<ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(7, 450917131, null, null), 42, '{'), Context.Channel, 'ʤ', 651);
					DnsHelper.ConnectPair<ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(StringTable.DecodeString(typeof(SessionController), null, 422491015, 4), 329, 'Ę'), Context.Header, 'ή', 897);
					DnsHelper.ConnectPair<ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(7, 450917121, null, null), 176, 'á'), Context.all, 'Ț', 565);
					DnsHelper.ConnectPair<ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(7, 'â', 15, 1054164708), 913, 'π'), new Resource(StringDecoder.LookupPrimary(2, null, 1138035177)), '/', 0);
					IoHelpers.SetItem<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(7, '_', 4, 1054164118), 655, '˞'), Context.Cancelling, 'Ϥ', 906);
					DnsHelper.ConnectPair<ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(StringDecoder2.DecodeString(1479466744, 4, typeof(RawSocketHttpClient)), 859, '̊'), Context.DefaultMode, 'ʹ', 859);
					IoHelpers.SetItem<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(1, 'Ö', 6, 1054164709), 330, 'ě'), Context.Caption, 'ț', 629);
					IoHelpers.SetItem<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(4, 1186527161, 31), 190, 'ï'), Context.IsBusy, 'ȷ', 601);
					DnsHelper.ConnectPair<ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(8, 1286139406, null), 279, 'ņ'), Context.Anchor2, 'ξ', 913);
					DnsHelper.ConnectPair<ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(1, null, 1138035607), 246, '§'), Context.any, '˱', 734);
					DnsHelper.ConnectPair<ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(StringHelper.DecodeCachedString(null, '&', 649111290, 0), 464, 'Ɓ'), Context.Code, '͠', 847);
					DnsHelper.ConnectPair<ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(0, '÷', 2, 1054164120), 674, '˳'), Context.Detail, '̓', 828);
					IoHelpers.SetItem<ActionParams, Resource>(parameters, EndpointParser.ConvertFromString<string>(StringDecoder2.DecodeString(1479466636, 0, typeof(DownloadDialog.ActionState)), 825, 'ͨ'), Context.IsVisible, 'σ', 941);
					parameters.d((Resource)StringHelper.DecodeCachedString(null, '«', 649110741, 0), Context.Footer);
					// Kind, Request and Phase are enum fields, so each is converted through
					// Converter2.k before being added with j.
					parameters.j((Resource)Dispatcher.StringTable.DecodeLabel(6, '\u0001', 13, 1054164139), (IResult)Converter2.k((Enum)Context.Kind));
					parameters.j((Resource)Dispatcher.StringTable.DecodeName(8, 450917353, null, null), (IResult)Converter2.k((Enum)Context.Request));
					parameters.j((Resource)NativeBridge.DecodeString(8, 1286139451, null), (IResult)Converter2.k((Enum)Context.Phase));
					parameters.i((Resource)NativeBridge.DecodeString(8, 1286139447, null), Context.IsExpanded);
					result.e(parameters);
					Subject.v(result);
				}
				finally
				{
					// Exit runs only if the lock was entered, because Monitor.Exit on a lock the
					// thread does not hold throws SynchronizationLockException. It also runs when
					// building the parameters throws, so the lock is always released.
					if (lockTaken)
					{
						System.Threading.Monitor.Exit(lockTarget);
					}
				}
			}
		}

		private sealed partial class Notifier
		{
			public ChangeNotifiable Before;
			public ChangeNotifiable Past;
			public IRequestSink Sender;
			public IWidgetHost Changed;

			public Notifier()
			{
			}

			internal void OnNotify(object sender, EventArgs e)
			{
				// Both values come through the same pipeline: the source's value joined with a
				// decoded key, read as a setting, and resolved. Before and Past differ only in
				// their decoded key and numbers.
				Resource before = WidgetInitializer.ResolveTarget<Resource>(SettingHelpers.GetSetting<Resource>(RemoteConnection.JoinText<Resource, string>(NativeBridge2.ExtractHi<ChangeNotifiable>(Before, 'Ȫ', 'Ȱ'), StringDecoder.LookupPrimary(5, null, 1138035182), '!', 48), 767, 'ʥ'), 237, 136);
				Resource past = WidgetInitializer.ResolveTarget<Resource>(SettingHelpers.GetSetting<Resource>(RemoteConnection.JoinText<Resource, string>(NativeBridge2.ExtractHi<ChangeNotifiable>(Past, 'ǅ', 'ǟ'), StringDecoder.LookupPrimary(0, null, 1138035179), 'Ú', 203), 1000, 'β'), 524, 617);
				// When Query reports true for the pair, a handler is registered on Sender and the
				// method returns without sending either message.
				if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(before, past, 71, 110), 'Ċ', 258))
				{
					PageHelpers.RegisterHandler<Resource, IRequestSink>(Sender, EndpointParser.ConvertFromString<string>(StringTable.DecodeString(typeof(ResponseHelpers), null, 422491546, 3), 958, 'ϯ'), '͵', 819);
					return;
				}
				// Otherwise Past is tested against the same decoded text that
				// WorkflowController.ExecuteSteps uses as its name suffix. The test picks which of
				// two messages Sender receives, and the first of them passes the event's sender
				// into the decode call.
				if ((bool)past.q((object)StringDecoder.LookupPrimary(8, null, 1138035171)))
				{
					Sender.sr((Resource)StringTable.DecodeString(typeof(RawSocketHttpClient.ConnectionStream.ar), sender, 422491528, 2));
					return;
				}
				Sender.sr((Resource)StringDecoder3.DecodeString(817422390, 7, typeof(ActionHelpers.MessageContext), 1L));
			}
		}
	}
}
