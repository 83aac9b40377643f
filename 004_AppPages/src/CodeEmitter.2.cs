namespace App.Pages
{
	using System;
	using Contracts;
	using Interop;

	internal sealed partial class CodeEmitter
	{
		/// <summary>
		/// Returns a free numbered variant of fileName inside directory, or fileName unchanged when
		/// none is found or an error occurs; errors are reported, never thrown.
		/// </summary>
		internal static Resource ResolveWithLogging(Resource directory, Resource fileName, ClientTable<Resource, ArchiveReader> activeDownloads)
		{
			Resource result = fileName;
			try
			{
				int dotIndex = NativeBridge.LookupIndex<Resource, string>(fileName, StringDecoder.LookupPrimary(3, null, 1138034708), 858, 891);
				// With no extension separator found, the split point falls back to a count of the
				// whole name, so the extension part is empty and the number is appended at the
				// end.
				if (dotIndex < 0)
				{
					dotIndex = ItemViewer.GetCount<Resource>(fileName, 'ʹ', 657);
				}
				// A trailing separator is trimmed from the directory before joining, so the path
				// does not gain a doubled separator.
				if (MiscUtilities.ConvertToBool(TransportException.LookupItem<Resource, string>(directory, StringDecoder.LookupPrimary(1, null, 1138035152), 696, '˿'), '?', 55))
				{
					directory = MainPage.ComputeResult<Resource>(directory, 0, ItemViewer.GetCount<Resource>(directory, 'Ë', 227) - 1, 383, 377);
				}
				Resource baseName = MainPage.ComputeResult<Resource>(fileName, 0, dotIndex, 360, 366);
				Resource extension = NetworkUtils.FetchItem<Resource>(fileName, dotIndex, '˲', 753);
				// Numbers run from 1 to 999 and are left-padded to three digits, so 7 becomes
				// "007"; if all 999 names are taken, result stays the original fileName.
				for (int number = 1; number < 1000; number++)
				{
					Resource padded = TreeNodeOps.ClampNode(EndpointParser.ConvertFromString<string>(MiscUtilities.ToText<object>((object)number, 'ɦ', 'ȸ'), 304, 'š'), 3, '0');
					Resource candidate = InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(baseName, StringDecoder.LookupPrimary(8, null, 1138034786), '̍', 796), padded, '̙', 783), StringDecoder.LookupSecondary(0, 1186526807, 8), 'ŋ', 346), extension, 'ȿ', 553);
					// A candidate is skipped when it already exists in the directory; the check
					// below also skips names still held by an active download that has not been
					// written yet.
					if (ControlHelpers.CheckValid<AppOptions>(new AppOptions(InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(directory, StringDecoder.LookupPrimary(3, null, 1138035154), 'Ȃ', 531), candidate, 'ʈ', 670)), 'Ʒ', 'Ǐ'))
					{
						continue;
					}
					// activeDownloads may be null, in which case only the existence check above
					// decides.
					if ((object)activeDownloads != null && activeDownloads.ContainsKey(InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(directory, StringDecoder.LookupPrimary(1, null, 1138035152), 'ȩ', 568), candidate, 'ͥ', 883)))
					{
						continue;
					}
					result = candidate;
					break;
				}
			}
			catch (Exception ex)
			{
				string directoryText = Dispatcher.StringTable.DecodeName(0, 450917126, null, null);
				if ((object)directory == null)
				{
					directoryText = StringTable.DecodeString(typeof(NetworkUtils), null, 422492011, 4);
				}
				else if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(directory, StringDecoder.LookupPrimary(8, null, 1138035171), 310, 287), '˲', 762))
				{
					directoryText = StringDecoder2.DecodeString(1479465431, 8, typeof(DownloadDialog.DialogWidget));
				}
				string fileText = StringTable.DecodeString(typeof(ErrorCodes), null, 422490613, 7);
				if ((object)fileName == null)
				{
					fileText = StringTable.DecodeString(typeof(ResourceLocator), null, 422492008, 7);
				}
				else if ((bool)fileName.Matches((object)StringDecoder.LookupPrimary(1, null, 1138035178)))
				{
					fileText = StringDecoder2.DecodeString(1479465437, 2, typeof(BrowserView.ResultNotifier));
				}
				string message = string.Concat(StringDecoder3.DecodeString(817422579, 0, typeof(DispatchHelpers), 3L), directoryText, StringHelper.DecodeCachedString(null, '\u000E', 649109784, 2), fileText);
				AppSettings.ReportError(ex, message);
			}
			return result;
		}

		internal static void InvokeWhenReady(Context2 context, ArchiveReader reader, Interop.Dispatcher dispatcher, Flag active)
		{
			Navigator navigator = new Navigator();
			navigator.Target = context;
			navigator.Context = reader;
			// The navigation is posted to the dispatcher first and the worker starts straight
			// after, so the two may run in either order.
			Helpers.Post<Action, Interop.Dispatcher>(dispatcher, new Action(navigator.Navigate), 105, 'U');
			StartWorker(navigator.Target, navigator.Context, active);
		}

		internal static void AttachPrimary(Context context, ArchiveReader reader, Flag active)
		{
			StartWorker((Context2)context, reader, active);
		}

		internal static void AttachSecondary(Context context, ArchiveReader reader, Flag active)
		{
			StartWorker((Context2)context, reader, active);
		}

		/// <summary>
		/// Runs RegisterEvents on a new background-priority worker with the active flag stored on
		/// the reader first.
		/// </summary>
		internal static void StartWorker(Context2 context, ArchiveReader reader, Flag active)
		{
			EventRegistrar registrar = new EventRegistrar();
			registrar.Subject = context;
			registrar.Context = reader;
			registrar.Context.IsActive = active;
			Dispatcher2 worker = new Dispatcher2(new ActionWrapper(new Action(registrar.RegisterEvents)));
			NativeBridge2.NotifyItem<Dispatcher2>(worker, Dispatcher2.BackgroundPriority, 244, '\u0094');
			worker.Start();
		}

		internal static void DrainQueue(AdapterScanner scanner, ArchiveReader reader)
		{
			RandomSource random = new RandomSource();
			EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(4, null, 1138035183), 354, 'ĳ');
			// The loop is bounded by StringTable2.Mode, so when every attempt fails the method
			// returns without signalling failure to the caller.
			for (int attempt = 0; attempt < StringTable2.Mode; attempt++)
			{
				scanner.Send();
				// Backoff grows as 1000 ms times 2 to the attempt, plus a random 0 to 1000 ms
				// jitter (the bound 1001 is exclusive); attempt 0 waits 1000 to 2000 ms, attempt 3
				// waits 8000 to 9000 ms.
				int delay = (1 << attempt) * 1000 + InteropUtilities.ComputeCount<RandomSource>(random, 1001, '͢', 798);
				int status = scanner.GetStatus();
				EndpointParser.ConvertFromString<string>(scanner.GetStatusText(), 481, 'ư');
				if (status == AdapterScanner.FirstCode)
				{
					break;
				}
				// A 403 reads the response body before deciding whether to pause, so the body is
				// consumed on every 403 attempt.
				if (status == 403)
				{
					Flag retry = ControlHost.ResolveState(true, 299, 260);
					new Resource(WebFetcher2.ReadToEnd(scanner.GetResponse()), Dispatcher.StringTable.DecodeLabel(7, 's', 8, 1054164639));
					if (!MiscUtilities.ConvertToBool(retry, 'x', 112))
					{
						continue;
					}
				}
				// The sleep runs after a failed status, so a success breaks out without waiting;
				// with a 403 whose retry flag is false, the continue above skips this sleep and
				// retries at once.
				Dispatcher2.Sleep((long)delay);
			}
		}

		internal static void RunJob(ArchiveReader reader, Context context, Interop.Dispatcher dispatcher)
		{
			IFlushable progress = ControlHost.CreateWindowView<string, string, Context2>(context, NativeBridge.DecodeString(4, 1286138575, null), StringDecoder.LookupSecondary(7, 1186528444, 7), true, 548, 611);
			new AsyncJob() { owner = progress, session = context, source = reader, timeout = dispatcher }.Begin();
		}

		internal static void BuildLayout(ArchiveReader reader, Context context, Interop.Dispatcher dispatcher, Resource title)
		{
			Notifier notifier = new Notifier();
			IWidgetHost.Assembler assembler = new IWidgetHost.Assembler((Context2)context);
			notifier.Changed = assembler.Create();
			Box2 box = new Box2((Context2)context);
			notifier.Before = new ChangeNotifiable((Context2)context);
			notifier.Past = new ChangeNotifiable((Context2)context);
			Worker.Apply<ChangeNotifiable, Codec>(notifier.Past, InterfaceHolder.ConvertToOfResult<Resource>(Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(context, 18, 125), StringTable.Keys.DescriptionLabel, 834, 832), 'ǳ', 'ǰ'), 245, 182);
			notifier.Sender = new IRequestSink((Context3)context);
			Box2.Layout titleLayout = new Box2.Layout(Box2.Layout.MatchParent, Box2.Layout.WrapContent);
			titleLayout.AddRule(Box2.AlignParentTop);
			ResponseHelpers.BindWidget<Box2, Gtk.Widget, Box2.Layout>(box, notifier.Before, titleLayout, 747, 752);
			Box2.Layout descriptionLayout = new Box2.Layout(Box2.Layout.MatchParent, Box2.Layout.WrapContent);
			// Each block is placed below the one before it, so the layout stacks as title,
			// description, then sender.
			descriptionLayout.AddRelativeRule(Box2.Below, RemoteConnection.GetStatusCode<ChangeNotifiable>(notifier.Before, 433, 509));
			ResponseHelpers.BindWidget<Box2, Gtk.Widget, Box2.Layout>(box, notifier.Past, descriptionLayout, 334, 341);
			Box2.Layout senderLayout = new Box2.Layout(Box2.Layout.MatchParent, Box2.Layout.WrapContent);
			senderLayout.AddRelativeRule(Box2.Below, RemoteConnection.GetStatusCode<ChangeNotifiable>(notifier.Past, 432, 508));
			HelperBase.RunOperations<IRequestSink>(notifier.Sender, ScrollMode.Vertical, 'Ʉ', 538);
			ResponseHelpers.BindWidget<Box2, Gtk.Widget, Box2.Layout>(box, notifier.Sender, senderLayout, 386, 409);
			SocketHelpers.Process<Box2>(box, 5, 5, 5, 5, 331, 311);
			global::App.Pages.Dispatch.ApplyToWidget<Gtk.Widget, IWidgetHost>(notifier.Changed, box, 410, 395);
			ItemViewer.AddItem<DialogWindow, Resource>(notifier.Changed, EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(1, null, 1138036566), 439, 'Ǧ'), 789, '̀');
			ResponseHelpers.DispatchUpdate<Codec, ChangeNotifiable>(notifier.Before, InterfaceHolder.ConvertToOfResult<Resource>(title, 'ȍ', 'Ȏ'), 480, 460);
			StringTables.FlushBuffer<ChangeNotifiable>(notifier.Before, 482, 421);
			NotebookHost.NotifyChange<ChangeNotifiable>(notifier.Before, TextWrap.Word, 424, 'ǅ');
			StringTables.FlushBuffer<ChangeNotifiable>(notifier.Past, 381, 314);
			Flag hasDescription = ControlHost.ResolveState((object)reader.Description != null, 837, 874);
			// The description is shown read-only only when it is non-null and not the empty or
			// placeholder value; otherwise the field stays editable and reports edits.
			Flag showDescription = PageWindow.HasFlag(hasDescription, '}', 13) ? hasDescription : hasDescription & !reader.Description.Matches((object)StringDecoder.LookupPrimary(6, null, 1138035181));
			if ((bool)showDescription)
			{
				notifier.Past.SetEditable(false);
				notifier.Past.AddHook(new EventHook(new EventHandler(notifier.OnNotify)));
				notifier.Past.SetContent((Codec)reader.Description.AsText());
			}
			else
			{
				notifier.Past.AddHook(new EventHook(new EventHandler(notifier.OnContentChanged)));
			}
			notifier.Changed.SetButton(DialogWindow.PositiveButton, ((Context2)context).GetStrings().Get(ResponseHelpers.ResourceIndex.ResourceIdXy), new EventRouter.Action2(new Action<object>(notifier.OnCloseRequested)));
			((DialogWindow)notifier.Changed).AddDismissHandler(new EventRouter.Registration(new EventHandler(notifier.OnPageHidden)));
			// The dialog cannot be dismissed by cancel, so it only closes through its button or
			// the dismiss handler.
			notifier.Changed.SetCancelable(false);
			((Context)notifier.Changed).Show();
		}

		internal static void WireHandler(Context context, IValueSource source, int position)
		{
			CloseOnClickHandler handler = new CloseOnClickHandler();
			ArchiveReader reader = (ArchiveReader)((Accessor<Resource, object>)(PropertyBag)EndpointParser.ComputeResult<ICalculator>(source, position, 425, 505)).Get(EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(1, 'B', position, 1054164683), 157, 'Ì'));
			handler.Button = PageBuilder.BuildSimpleView(Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(context, 817, 862), StringTable.Keys.DetailsTitle, 805, 807), reader.Format(), context, EndpointParser.ConvertFromString<string>(StringDecoder2.DecodeString(1479465825, 2, typeof(WebFetcher2)), 993, 'ΰ'), (EventRouter.Action2)null, ControlHost.ResolveState(true, 886, 857));
			EventRouter.Action2 onClick = new EventRouter.Action2(new Action<object>(handler.OnButtonClicked));
			handler.Button.AddHandler((Resource)StringDecoder2.DecodeString(1479465825, 2, typeof(ContentLoader)), onClick);
		}

		internal static void BindGroup(Context context, IValueSource source, int position)
		{
			RefreshClickHandler handler = new RefreshClickHandler();
			ArchiveReader reader = (ArchiveReader)((Accessor<Resource, object>)(PropertyBag)EndpointParser.ComputeResult<ICalculator>(source, position, 688, 736)).Get(EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(3, 'y', 9, 1054164681), 590, 'ȟ'));
			handler.RefreshButton = PageBuilder.BuildSimpleView(Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(context, 928, 975), StringTable.Keys.DetailsTitle, 456, 458), reader.BuildReport(), context, EndpointParser.ConvertFromString<string>(StringDecoder2.DecodeString(1479465826, 1, typeof(PageBuilder.ExitHandler)), 996, 'ε'), (EventRouter.Action2)null, ControlHost.ResolveState(true, 751, 704));
			EventRouter.Action2 onClick = new EventRouter.Action2(new Action<object>(handler.OnRefreshClicked));
			handler.RefreshButton.AddHandler((Resource)StringDecoder2.DecodeString(1479465831, 4, typeof(AdapterScanner)), onClick);
		}

		internal void HandleEvent(Context2 context, Downloader downloader, Resource detail)
		{
		}

		internal static void ScheduleRefresh(Context2 context)
		{
			AlarmScheduler scheduler = (AlarmScheduler)TreeNodeOps.ResolveItem<Resource, Context2>(context, EndpointParser.ConvertFromString<string>(Context2.AlarmService, 726, 'ʇ'), 'ɉ', 'Ȓ');
			// UpdateCurrent reuses a matching handle, which lets ApplyHandler rebuild an equal
			// handle later in order to cancel it.
			ResultHandle handle = ContentPage.BuildHandle<ConfigSource, Context2>(context, 0, CreateTimerSource(context), ResultHandle.UpdateCurrent, 565, 591);
			// An earlier handle is passed to the scheduler before the repeating alarm is set, so a
			// reschedule does not leave two timers running.
			PageWindow.Process<ResultHandle, AlarmScheduler>(scheduler, handle, 252, 'ü');
			long minutes = Latches.GetIntervalMinutes(context);
			// The interval is converted from minutes to milliseconds; 15 minutes gives 900000 ms,
			// and the first run falls one interval after now.
			long interval = 60000L * minutes;
			scheduler.SetRepeating((object)AlarmScheduler.GetWakeupType(), SystemClock.CurrentMillis() + interval, interval, handle);
		}

		internal static ConfigSource CreateTimerSource(Context2 context)
		{
			return new ConfigSource(context, StringTable2.HandlerTypeFour);
		}

		internal static void ApplyHandler(Context2 context)
		{
			AlarmScheduler scheduler = (AlarmScheduler)TreeNodeOps.ResolveItem<Resource, Context2>(context, EndpointParser.ConvertFromString<string>(Context2.AlarmService, 645, '˔'), '\u0380', 'ϛ');
			// Cancellation builds a fresh handle with request code 0 and UpdateCurrent; it only
			// matches the scheduled one if its ConfigSource compares equal to the one from
			// CreateTimerSource.
			ResultHandle handle = ResultHandle.Create(context, 0, new ConfigSource(context, ItemViewer.ItemComparer.FindOwner(66, '\u001C')), ResultHandle.UpdateCurrent);
			scheduler.Cancel(handle);
		}

		internal Flag GetDefaultResult(Context2 context, Interop.Dispatcher dispatcher, ArchiveReader reader, Flag active)
		{
			return ControlHost.ResolveState(true, 385, 430);
		}

		internal void RegisterDefault(Context context)
		{
			Scheduler.Dispatch<ConfigSource, Context>(context, new ConfigSource(SystemSettings.Actions.Network.Wireless), 'ǣ', 505);
		}

		/// <summary>
		/// Allowed schemes are checked first, each guarded by its own enable flag; any other
		/// address shows a message to the user and returns false.
		/// </summary>
		internal static Flag EvaluateState(Context2 context, Resource address)
		{
			Flag enabled = StringTable2.EnableStrict;
			// When the enable flag already reads as set, it is used directly and the address test
			// is skipped for this scheme.
			Flag matched = PageWindow.HasFlag(enabled, 'Ϻ', 906) ? enabled : ItemViewer.AndFlags(enabled, ControlHost.ResolveState(Helpers.MatchesName<string, Resource>(WidgetInitializer.ResolveTarget<Resource>(address, 518, 611), NativeBridge.DecodeString(4, 1286138621, null), 'Ǜ', 'ƈ'), 568, 535), 'Ά', 970);
			if (MiscUtilities.ConvertToBool(matched, '\u0344', 844))
			{
				return ControlHost.ResolveState(true, 212, 251);
			}
			enabled = StringTable2.EnableRetry;
			matched = PageWindow.HasFlag(enabled, '8', 72) ? enabled : ItemViewer.AndFlags(enabled, ControlHost.ResolveState(Helpers.MatchesName<string, Resource>(WidgetInitializer.ResolveTarget<Resource>(address, 915, 1014), StringDecoder2.DecodeString(1479465431, 0, typeof(PageBuilder.NavigationState)), '͒', '́'), 86, 121), 'Ǝ', 450);
			if (MiscUtilities.ConvertToBool(matched, '͖', 862))
			{
				return ControlHost.ResolveState(true, 565, 538);
			}
			enabled = StringTable2.EnableLenient;
			matched = PageWindow.HasFlag(enabled, '̡', 849) ? enabled : ItemViewer.AndFlags(enabled, ControlHost.ResolveState(Helpers.MatchesName<string, Resource>(WidgetInitializer.ResolveTarget<Resource>(address, 999, 898), Dispatcher.StringTable.DecodeLabel(5, 'Ù', 2, 1054163267), 'ƺ', 'ǩ'), 683, 644), 'ƥ', 489);
			if (MiscUtilities.ConvertToBool(matched, 'Ǵ', 508))
			{
				return ControlHost.ResolveState(true, 979, 1020);
			}
			enabled = StringTable2.EnableHashing;
			matched = PageWindow.HasFlag(enabled, '\u0381', 1009) ? enabled : ItemViewer.AndFlags(enabled, ControlHost.ResolveState(Helpers.MatchesName<string, Resource>(WidgetInitializer.ResolveTarget<Resource>(address, 192, 165), StringHelper.DecodeCachedString(null, 'ó', 649110225, 4), 'ʙ', 'ˊ'), 924, 947), 'ş', 275);
			if (MiscUtilities.ConvertToBool(matched, 'Χ', 943))
			{
				return (Flag)true;
			}
			// Known but refused schemes each get their own explanatory message before returning
			// false.
			if (address.AsText().StartsWith(Dispatcher.StringTable.DecodeLabel(6, '\u0004', 11, 1054163264)))
			{
				PageBuilder.ShowLegal(context, context.GetStrings().Get(StringTable.Keys.BlockedSchemeMessage));
				return (Flag)false;
			}
			if (address.AsText().StartsWith(StringHelper.DecodeCachedString(null, '\u00AD', 649110224, 5)))
			{
				PageBuilder.ShowLegal(context, context.GetStrings().Get(StringTable.Keys.UnsupportedSchemeMessage));
				return (Flag)false;
			}
			if (address.AsText().StartsWith(StringDecoder2.DecodeString(1479465427, 4, typeof(AppBootstrap))))
			{
				PageBuilder.ShowLegal(context, context.GetStrings().Get(StringTable.Keys.LocalFileMessage));
				return (Flag)false;
			}
			// Any address not matched above is echoed back inside a help message.
			PageBuilder.ShowHelp(context, context.GetStrings().Get(StringTable.Keys.UnknownAddressMessage) + address + StringTable.DecodeString(typeof(SharedBuffers), null, 422490701, 3));
			return (Flag)false;
		}

		/// <summary>
		/// Every item gets the state opposite to current, so the current item stands out against
		/// the rest.
		/// </summary>
		internal static void UpdateItems(ArchiveReader reader, Flag selected, IStyle[] items, IStyle current, IRequestSink sink)
		{
			// items must hold at least StringTable2.MaxDepth entries or indexing throws.
			for (int index = 0; index < StringTable2.MaxDepth; index++)
			{
				if (MiscUtilities.ConvertToBool(selected, 'ȣ', 555))
				{
					ItemViewer.SendMessage<IStyle>(items[index], EventData.Normal, 'î', '\u0088');
				}
				else
				{
					ItemViewer.SendMessage<IStyle>(items[index], EventData.Highlighted, 'H', '.');
				}
			}
			if (MiscUtilities.ConvertToBool(selected, '#', 43))
			{
				current.SetState(EventData.Highlighted);
			}
			else
			{
				current.SetState(EventData.Normal);
			}
		}
	}
}
