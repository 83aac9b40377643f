/*
 * Sets up the application's startup state by filling static flags, text resources, type references
 * and resource bindings on shared tables such as StringTable2, ResourceTable and CacheDefaults.
 * InitializeSettings does the work once per run: it returns early if IsReady is already set,
 * registers name mappings and the title language first, then assigns settings, binds resource
 * classes, logs messages and assigns texts, and sets IsReady only at the very end.
 * ApplyPlatformArguments separately installs a one-element argument list and applies it, but only
 * when the platform check reports a Windows platform.
 */
using System;
using Contracts;
using Interop;
namespace App.Pages {
	public partial class AppBootstrap {
		public static Flag IsEnabled;

		private static readonly Resource SharedKey;

		/// <summary>
		/// Guard for InitializeSettings; it becomes true only after every step of that method has
		/// finished, so a run that throws part way leaves it false and a later call repeats the
		/// whole sequence.
		/// </summary>
		public static Flag IsReady;

		public static void Configure(Context2 context) {
		}

		/// <summary>
		/// Replaces, rather than extends, the AppSettings.o argument array before calling
		/// ApplyArguments, so any earlier arguments are dropped.
		/// </summary>
		private static void ApplyPlatformArguments() {
			// Two separate platform lookups are compared against PlatformID.Win32NT and
			// PlatformID.Win32Windows; if neither matches, the method returns without touching
			// AppSettings.
			if (Latches.ix<OperatingSystem>(SocketHelpers.GetOperatingSystem(111, 20), 92, '3') == PlatformID.Win32NT
				|| Latches.ix<OperatingSystem>(SocketHelpers.GetOperatingSystem(562, 585), 705, 'ʮ') == PlatformID.Win32Windows) {
				AppSettings.o = new string[] { NativeBridge.DecodeString(2, 1286139162, null) };
				AppSettings.ApplyArguments();
			}
		}

		public static void InitializeSettings(Context2 context) {
			// Early exit keeps the global tables from being reassigned on a second call; for
			// example, a second call after a full run returns here and leaves everything set by
			// the first run unchanged.
			if (MiscUtilities.ConvertToBool(IsReady, 'Ό', 900)) {
				return;
			}

			// Runs before any flag below is written, so the mappings and the language tag built
			// from the page title already exist when the rest of the settings are applied.
			RegisterMappings(context);
			StringTable2.IsHidden = false;
			ResourceTable.FlagFourteen = true;
			StringTable2.EnableRounding = ControlHost.ResolveState(true, 689, 670);
			StringTable2.EnableFallbackLookup = ControlHost.ResolveState(true, 883, 860);
			StringTable2.IsCompressed = true;
			ResourceTable.TextSix = Dispatcher.StringTable.DecodeLabel(1, '±', 1, 1054164594);
			AppSettings.c = true;
			StringTable2.EnableLigature = ControlHost.ResolveState(true, 728, 759);
			StringTable2.IsFocused = true;
			StringTable2.EnableSpacing = ControlHost.ResolveState(false, 61, 18);
			StringTable2.IsBlocked = false;
			CacheDefaults.IsClosed = true;
			ResourceTable.ButtonLabels = ControlHost.ResolveState(false, 823, 792);
			ResourceTable.FlagFour = true;
			ResourceTable.FlagFive = true;
			StringTable2.EnableNumbering = ControlHost.ResolveState(true, 927, 944);
			StringTable2.MaxWaitMs = 1000L;
			StringTable2.EnableFooterRow = ControlHost.ResolveState(true, 979, 1020);
			StringTable2.IsExpanded = true;
			StringTable2.IsCollapsed = true;
			StringTable2.IsSelected = true;
			StringTable2.IsHovered = false;
			StringTable2.IsStopped = false;
			ResourceTable.FlagSeven = true;
			// Called after the first block of switches is set and before the resource classes are
			// bound below.
			CodeEmitter.w();

			// Six ApplyBinding calls follow, each pairing a generated resource class (raw,
			// drawable, xml and others) with two decoded strings that are converted through
			// EndpointParser.ConvertFromString.
			StringDecoder.ApplyBinding<Resource, Resource, Type>(typeof(StringTable.raw), EndpointParser.ConvertFromString<string>(StringDecoder3.DecodeString(817424725, 6, typeof(FileStore.Bolts), 3L), 871, '̶'), EndpointParser.ConvertFromString<string>(StringDecoder3.DecodeString(817424704, 7, typeof(Dispatcher.StringTable), 9L), 125, ','), ';', '\u0008');
			StringDecoder.ApplyBinding<Resource, Resource, Type>(typeof(StringTable.drawable), EndpointParser.ConvertFromString<string>(StringHelper.DecodeCachedString(null, 'F', 649111011, 5), 76, '\u001D'), EndpointParser.ConvertFromString<string>(StringHelper.DecodeCachedString(null, '\u0083', 649110998, 3), 106, ';'), 'Ϟ', 'ϭ');
			StringDecoder.ApplyBinding<Resource, Resource, Type>(typeof(k.cb.drawable), EndpointParser.ConvertFromString<string>(StringDecoder3.DecodeString(817424713, 5, typeof(CodeEmitter.ProfileLauncher), 11L), 945, 'Ϡ'), EndpointParser.ConvertFromString<string>(StringHelper.DecodeCachedString(null, '\u008C', 649110996, 1), 430, 'ǿ'), 'ñ', 'Â');
			StringDecoder.ApplyBinding<Resource, Resource, Type>(typeof(ResponseHelpers.drawable), EndpointParser.ConvertFromString<string>(StringHelper.DecodeCachedString(null, '\u0097', 649111000, 4), 622, 'ȿ'), EndpointParser.ConvertFromString<string>(StringHelper.DecodeCachedString(null, '%', 649110994, 7), 714, 'ʛ'), 'ǒ', 'ǡ');
			StringDecoder.ApplyBinding<Resource, Resource, Type>(typeof(StringTable.xml), EndpointParser.ConvertFromString<string>(StringDecoder3.DecodeString(817424801, 1, typeof(ResourceLocator), 10L), 86, '\u0007'), EndpointParser.ConvertFromString<string>(StringDecoder3.DecodeString(817424810, 4, typeof(StringTable.anim), 15L), 726, 'ʇ'), 'ɝ', 'ɮ');
			StringDecoder.ApplyBinding<Resource, Resource, Type>(typeof(StringHelper.Constants), EndpointParser.ConvertFromString<string>(StringHelper.DecodeCachedString(null, '¬', 649110965, 0), 282, 'ŋ'), EndpointParser.ConvertFromString<string>(StringDecoder3.DecodeString(817424808, 6, typeof(ServiceRegistry), 9L), 469, 'Ƅ'), 'K', 'x');

			StringHelper.ReportMessage<string>(StringDecoder3.DecodeString(817424787, 4, typeof(TabbedWindow), 14L), 433, 387);
			DnsHelper.LogMessage<string>(StringDecoder3.DecodeString(817424882, 3, typeof(ResourceIndex), 12L), 'ͯ', 798);
			DnsHelper.LogMessage<string>(StringDecoder3.DecodeString(817424853, 6, typeof(DataLoadException), 8L), '͆', 823);
			DnsHelper.LogMessage<string>(StringDecoder3.DecodeString(817424435, 5, typeof(av), 2L), 'ɣ', 530);
			DnsHelper.LogMessage<string>(StringDecoder3.DecodeString(817424405, 8, typeof(Dispatcher), 13L), 'ɖ', 551);
			DnsHelper.LogMessage<string>(StringDecoder3.DecodeString(817424484, 4, typeof(StringHelper.StateHolder), 6L), 'Ł', 304);
			StringHelper.RegisterType<Type, Resource>(typeof(ResponseHelpers.ResourceIndex), EndpointParser.ConvertFromString<string>(StringDecoder3.DecodeString(817424881, 0, typeof(ItemViewer.ItemComparer), 8L), 306, 'ţ'), 642, 'ʅ');
			DnsHelper.LogMessage<string>(StringHelper.DecodeCachedString(null, '\u000C', 649110951, 3), '˹', 648);
			DnsHelper.LogMessage<string>(StringHelper.DecodeCachedString(null, ')', 649110916, 4), '8', 73);
			DnsHelper.LogMessage<string>(StringHelper.DecodeCachedString(null, 'ò', 649110883, 0), '˴', 645);
			DnsHelper.LogMessage<string>(StringHelper.DecodeCachedString(null, 'Î', 649110858, 8), 'ɤ', 533);
			DnsHelper.LogMessage<string>(StringHelper.DecodeCachedString(null, 'å', 649110846, 3), '\u0379', 776);
			StringHelper.RegisterType<Type, Resource>(typeof(StringTable.Keys), EndpointParser.ConvertFromString<string>(StringHelper.DecodeCachedString(null, 'Ã', 649110947, 7), 42, '{'), 531, 'Ȕ');

			// The same raw resource ids are mirrored into ResponseHelpers.raw so lookups through
			// either class resolve to one value; RetryCount takes the eula id.
			ResourceTable.RetryCount = StringTable.raw.eula;
			ResponseHelpers.raw.mimetypes = StringTable.raw.mimetypes;
			ResponseHelpers.raw.mediareaderlicense = StringTable.raw.mediareaderlicense;
			ResponseHelpers.raw.sqlitenetplclicense = StringTable.raw.sqlitenetplclicense;
			ResponseHelpers.raw.sqlitenetwp8license = StringTable.raw.sqlitenetwp8license;

			// Image setup gets the context before Latches.ajr stores the wrapped handle that later
			// code can reach.
			ImageHelpers.Initialize(context);
			Latches.ajr = ProtocolHelpers.WrapHandle<Context2>(context, '|', 53);
			StringTable2.IsExecutable = true;
			// IsExecutable is set just above so that this resolved state reflects true.
			Flag state = ControlHost.ResolveState(StringTable2.IsExecutable, 784, 831);
			// If HasFlag reports the state as set, combined is that state as is; otherwise
			// combined is the AND of the state with the flag that Latches.of reads from the
			// context.
			Flag combined = PageWindow.HasFlag(state, 'ő', 289) ? state : ItemViewer.AndFlags(state, Latches.of(context), 'ŧ', 299);
			// AppSettings.n is the bool of the lookup feature; ApplyPlatformArguments calls
			// AppSettings.ApplyArguments, a different member.
			AppSettings.n = MiscUtilities.ConvertToBool(combined, 'Ì', 196);
			ResourceTable.ToggleFour = ControlHost.ResolveState(false, 361, 326);
			ResourceTable.ToggleEleven = ControlHost.ResolveState(false, 591, 608);
			ResourceTable.FlagOne = ControlHost.ResolveState(true, 690, 669);
			// The default category and the 1000 ms timeout on the next line sit beside the other
			// 1000 ms value, MaxWaitMs, assigned earlier.
			ResourceTable.PrimaryCategory = CodeConstants.Category.Default;
			StringTable2.TimeoutMs = 1000L;
			ResourceTable.PoolTwelve = EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(7, 'ö', 9, 1054164538), 580, 'ȕ');

			StringTable2.EnableLogging = ControlHost.ResolveState(true, 277, 314);
			// Each slot stores a type reference wrapped in IValueSource2. ClientRouter,
			// ControlHost and MainWindow are each used for two slots.
			StringTable2.HandlerTypeOne = new IValueSource2(typeof(ClientRouter));
			StringTable2.HandlerTypeTwo = new IValueSource2(typeof(ClientRouter));
			StringTable2.HandlerTypeThree = new IValueSource2(typeof(ControlHost));
			StringTable2.LeftTypeRef = new IValueSource2(typeof(NotebookHost));
			StringTable2.RightTypeRef = new IValueSource2(typeof(MainWindow));
			CacheDefaults.FilterSlot = new IValueSource2(typeof(MainWindow));
			CacheDefaults.CallbackSlot = new IValueSource2(typeof(ControlHost));
			StringTable2.HandlerTypeFour = new IValueSource2(typeof(MiscUtilities));
			StringTable2.DefaultTypeRef = new IValueSource2(typeof(PageWindow));
			CacheDefaults.ListenerSlot = new IValueSource2(typeof(ContentPage));

			StringTable2.IsPaused = true;
			StringTable2.EnableBackup = ControlHost.ResolveState(false, 202, 229);
			StringTable2.IsSunken = true;
			StringTable2.IsEnabled = false;
			StringTable2.EnableValidation = ControlHost.ResolveState(false, 771, 812);
			StringTable2.age = ControlHost.ResolveState(true, 40, 7);
			StringTable2.EnableProfiling = ControlHost.ResolveState(true, 371, 348);
			StringTable2.EnableTitle = ControlHost.ResolveState(true, 1010, 989);
			StringTable2.EnableRouting = ControlHost.ResolveState(true, 673, 654);
			StringTable2.EnableMetrics = ControlHost.ResolveState(false, 353, 334);
			StringTable2.EnableIndent = ControlHost.ResolveState(true, 382, 337);
			StringTable2.LockedMessage = StringDecoder2.DecodeString(1479466978, 2, typeof(Dispatcher));
			ResourceTable.PoolFifteen = EndpointParser.ConvertFromString<string>(StringDecoder2.DecodeString(1479466981, 5, typeof(CharMap)), 208, '\u0081');
			// FallbackText is built by joining a string value read from a new AppOptions context
			// with a decoded name, then converting the result; PoolEleven copies it on the next
			// line.
			StringTable2.FallbackText = EndpointParser.ConvertFromString<string>(StartupForm.JoinPair<string, string>(ItemViewer.GetStringValue<AppOptions>(ResourceLocator.CreateContext(960, 'ΐ'), 767, 762), Dispatcher.StringTable.DecodeName(6, 450917163, null, null), 'ͪ', '̿'), 267, 'Ś');
			ResourceTable.PoolEleven = StringTable2.FallbackText;
			StringTable2.ls = ControlHost.ResolveState(false, 995, 972);
			StringTable2.EnableEscape = ControlHost.ResolveState(false, 534, 569);
			StringTable2.lw = ControlHost.ResolveState(false, 108, 67);
			StringTable2.EnableRetry = ControlHost.ResolveState(true, 291, 268);
			StringTable2.EnableReload = ControlHost.ResolveState(true, 476, 499);
			StringTable2.EnablePrefetch = ControlHost.ResolveState(true, 27, 52);
			StringTable2.EnableVerbose = ControlHost.ResolveState(true, 656, 703);
			StringTable2.EnableStriping = ControlHost.ResolveState(false, 859, 884);
			StringTable2.EnableLookup = ControlHost.ResolveState(true, 526, 545);
			StringTable2.EnableRotation = ControlHost.ResolveState(true, 524, 547);
			// InitialCount takes whatever StateHolder.Current holds at this point, so it depends
			// on that value being set before this method runs.
			StringTable2.InitialCount = StringHelper.StateHolder.Current;
			StringTable2.EnableMasking = ControlHost.ResolveState(true, 28, 51);
			StringTable2.EnableCleanup = ControlHost.ResolveState(true, 349, 370);
			StringTable2.MaxDepth = 5;
			StringTable2.IsRemote = false;
			StringTable2.EnableTracing = ControlHost.ResolveState(false, 782, 801);
			StringTable2.EnableRefresh = ControlHost.ResolveState(true, 865, 846);
			StringTable2.EnableAudit = ControlHost.ResolveState(false, 71, 104);
			StringTable2.EnableShadow = ControlHost.ResolveState(true, 970, 997);
			StringTable2.EnableSearch = ControlHost.ResolveState(true, 265, 294);
			StringTable2.EnableTrim = (Flag)true;
			StringTable2.EnableFooter = (Flag)true;
			StringTable2.EnableBorder = (Flag)true;
			StringTable2.ahw = (Flag)true;
			CacheDefaults.IsReady = false;
			StringTable2.EnableChecksum = (Flag)false;
			StringTable2.EnableEncryption = (Flag)false;
			StringTable2.EnableMirror = (Flag)false;

			// The six download-state icons (pending, complete, failed) are stored in 32x32 and
			// 64x64 sizes, in that order.
			StringTable2.InitialTotal = StringTable.drawable.td_download_pending_32x32;
			StringTable2.InitialSize = StringTable.drawable.td_download_complete_32x32;
			StringTable2.InitialIndex = StringTable.drawable.td_download_failed_32x32;
			StringTable2.InitialDepth = StringTable.drawable.td_download_pending_64x64;
			StringTable2.StartIndex = StringTable.drawable.td_download_complete_64x64;
			StringTable2.StartCount = StringTable.drawable.td_download_failed_64x64;

			// The label texts alternate between two lookups, StringDecoder.LookupSecondary and
			// NativeBridge.DecodeString, and each result is cast to Resource.
			StringTable2.HeaderText = (Resource)StringDecoder.LookupSecondary(1, 1186525478, 10);
			StringTable2.FooterText = (Resource)StringDecoder.LookupSecondary(4, 1186525475, 5);
			StringTable2.LabelText = (Resource)StringDecoder.LookupSecondary(7, 1186525468, 24);
			StringTable2.PlaceholderText = (Resource)NativeBridge.DecodeString(0, 1286139159, null);
			StringTable2.ErrorText = (Resource)StringDecoder.LookupSecondary(3, 1186525545, 14);
			StringTable2.SuccessText = (Resource)NativeBridge.DecodeString(8, 1286139177, null);
			StringTable2.WarningText = (Resource)StringDecoder.LookupSecondary(2, 1186525626, 20);
			StringTable2.InfoText = (Resource)NativeBridge.DecodeString(8, 1286139365, null);
			StringTable2.DebugText = (Resource)StringDecoder.LookupSecondary(0, 1186525581, 4);
			StringTable2.NoticeText = (Resource)NativeBridge.DecodeString(8, 1286139326, null);
			StringTable2.HintText = (Resource)StringDecoder.LookupSecondary(2, 1186525648, 6);
			StringTable2.CaptionText = (Resource)NativeBridge.DecodeString(4, 1286138950, null);
			StringTable2.TooltipText = (Resource)StringDecoder.LookupSecondary(7, 1186525212, 24);
			StringTable2.ReasonText = (Resource)NativeBridge.DecodeString(5, 1286138895, null);
			CacheDefaults.ContextHandle = (Resource)StringDecoder.LookupSecondary(1, 1186525466, 24);
			StringTable2.DetailText = (Resource)NativeBridge.DecodeString(0, 1286139094, null);
			StringTable2.SummaryText = (Resource)StringDecoder.LookupSecondary(3, 1186525280, 1);
			StringTable2.RemarkText = (Resource)NativeBridge.DecodeString(3, 1286139038, null);
			ResourceTable.AlternateLabel = (Resource)StringDecoder.LookupSecondary(2, 1186525354, 9);
			ResourceTable.ValueLabel = (Resource)NativeBridge.DecodeString(5, 1286139054, null);
			ConfigurationSettings.o = (string)(ConfigurationSettings.o + ResourceTable.AlternateLabel);
			ResourceTable.CaptionText = (Resource)NativeBridge.DecodeString(7, 1286139733, null);
			ResourceTable.AlternateLabel = (Resource)StringDecoder.LookupSecondary(2, 1186525354, 26);
			ResourceTable.JoinText = ResourceTable.FooterText + StringDecoder.LookupSecondary(2, 1186525333, 3);
			ResourceTable.HelpText = ResourceTable.FooterText + StringDecoder.LookupSecondary(5, 1186525422, 11);
			ResourceTable.ExtraText = ResourceTable.FooterText + StringDecoder.LookupSecondary(3, 1186525391, 9);
			ResourceTable.RegionText = ResourceTable.FooterText + StringDecoder.LookupSecondary(7, 1186525986, 18);
			ResourceTable.QuestionText = ResourceTable.FooterText + StringDecoder.LookupSecondary(3, 1186526077, 11);
			// Runs after all labels and texts above are in place, so the load step sees the
			// finished values.
			ResourceTable.LoadValue(context);

			// Set last so the early return at the top of the method fires only after a complete
			// run.
			IsReady = (Flag)true;
		}

		/// <summary>
		/// Called only from InitializeSettings, before any settings are assigned.
		/// </summary>
		private static void RegisterMappings(Context2 context) {
			// Four name pairs are registered through AppSettings.i.b; the second pair passes the
			// same decoded name as both arguments.
			AppSettings.i.b(Dispatcher.StringTable.DecodeName(5, 450917157, null, null), Dispatcher.StringTable.DecodeName(2, 450917154, null, null));
			AppSettings.i.b(Dispatcher.StringTable.DecodeName(7, 450917148, null, null), Dispatcher.StringTable.DecodeName(7, 450917148, null, null));
			AppSettings.i.b(Dispatcher.StringTable.DecodeName(7, 450917137, null, null), Dispatcher.StringTable.DecodeName(5, 450917139, null, null));
			AppSettings.i.b(Dispatcher.StringTable.DecodeName(8, 450917145, null, null), Dispatcher.StringTable.DecodeName(1, 450917136, null, null));

			ResourceTable.PoolFourteen = IoHelpers.CreateDefault();
			// The title handle is created first and then the title is built from the same context;
			// the handle's text then becomes the LanguageTag passed to LanguageTag.k.
			Resource title = PageBuilder.CreateTitleHandle(context);
			PageBuilder.BuildTitle(context);
			App.Core.LanguageTag.k(new App.Core.LanguageTag(StringHelper.ToText<Resource>(title, 856, '̛')));
		}
	}
}
