/*
 * A settings page that reacts to changed entries, keeps two entry summaries current, and exposes
 * static typed accessors over one shared preferences handle. o sets context to the page, caches
 * the handle in the static preferences field, then wires the options entry and fills the adapter
 * and count summaries. g dispatches on the changed key and ends by refreshing both summaries; y
 * handles a returned result and refreshes the count. Getters read through GetPreferences, while
 * most setters resolve their editor straight from the static field, so those need the field to be
 * set already. BuildSections describes the page as titled sections built from SettingSpec records,
 * and ShowAdapterDialog stores the ids of the chosen adapters as one joined string.
 */
using System;
using System.Collections.Generic;
using Contracts;
using Interop;

namespace App.Pages
{
	public partial class Latches : SettingsPageBase
	{
		/// <summary>
		/// Shared by every instance and every static accessor. Once set, GetPreferences returns it
		/// instead of wrapping a new handle. It is assigned in o and by the getters that test it
		/// for null first. The setters that read it directly expect it to be set already.
		/// </summary>
		internal static HandleSource preferences;
		/// <summary>
		/// Set to this at the start of o, before base.o runs. It is the context for the mode checks
		/// in g and for the click handler.
		/// </summary>
		internal Context context;
		/// <summary>
		/// Computed from the launch extras in o and passed straight to Refresh.
		/// </summary>
		private int pageIndex;

		/// <summary>
		/// Reacts to one changed entry. The key is tested against each name in order, and only the
		/// first matching branch runs. Whether or not anything matched, the count and adapter
		/// summaries are refreshed at the end. Several branches act only for particular stored
		/// modes: a mode of 2 or 3 picks which prompt to show, and any other value shows none.
		/// </summary>
		public override void g(HandleSource source, Resource key)
		{
			if ((bool)key.q(StringDecoder.LookupSecondary(2, 1186527563, 18)) || (bool)key.q(Dispatcher.StringTable.DecodeLabel(4, '\\', 2, 1054164244))) {
				// Either of the two names above leads here. ScheduleRefresh runs when
				// IsNormalizeEnabled is true, and ApplyHandler runs otherwise.
				if ((bool)IsNormalizeEnabled(context))
					CodeEmitter.ScheduleRefresh(context);
				else
					CodeEmitter.ApplyHandler(context);
			} else if ((bool)key.q(NativeBridge.DecodeString(8, 1286139759, null))) {
				// Only name mode 3 reaches ShowPrompt. Force is false, so the prompt still appears
				// only when ResolveName reports the key.
				if (GetNameMode(context) == 3)
					ShowPrompt(context, (string)Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(context, 977, 958), StringTable.Keys.rr, 362, 360), (string)StringTable2.ReadNameValue(context), StringDecoder.LookupSecondary(1, 1186527670, 27), (Flag)false);
			} else if ((bool)key.q(StringDecoder.LookupPrimary(2, null, 1138035129))) {
				// Service modes 2 and 3 each show their own prompt, with a different title
				// resource, message builder and key. Other values do nothing.
				int mode = GetServiceMode(context);
				if (mode == 2)
					ShowPrompt(context, (string)Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(context, 971, 932), StringTable.Keys.kc, 559, 557), (string)StringTable2.BuildTypeLabel(context), Dispatcher.StringTable.DecodeName(4, 450916996, null, null), (Flag)false);
				else if (mode == 3)
					ShowPrompt(context, (string)Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(context, 18, 125), StringTable.Keys.ke, 115, 113), (string)StringTable2.BuildServiceLabel(context), StringTables.DecodeString(3, 59369843, 'W', 13), (Flag)false);
			} else if ((bool)key.q(StringHelper.DecodeCachedString(null, '\u00AD', 649109989, 4)) && StringTable2.IsSunken) {
				// Reached only when the key matches and StringTable2.IsSunken holds. The dialog
				// then opens only for network mode 3, with a freshly scanned adapter list.
				if (GetNetworkMode(context) == 3)
					ShowAdapterDialog(this, AdapterScanner.GetAdapters());
			} else if ((bool)key.q(StringDecoder2.DecodeString(1479466880, 6, typeof(ResourceLoader.ResultNotifier)))) {
				// Works like the service branch: socket modes 2 and 3 select different prompts,
				// and anything else is ignored.
				int mode = GetSocketMode(context);
				if (mode == 2)
					ShowPrompt(context, (string)Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(context, 718, 673), StringTable.Keys.yc, 43, 41), (string)StringTable2.BuildSocketLabel(context), NativeBridge.DecodeString(5, 1286138347, null), (Flag)false);
				else if (mode == 3)
					ShowPrompt(context, (string)Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(context, 91, 52), StringTable.Keys.ye, 74, 72), (string)StringTable2.BuildAdapterLabel(context), StringDecoder2.DecodeString(1479466107, 0, typeof(CodeEmitter.Finisher)), (Flag)false);
			} else if ((bool)key.q(StringHelper.DecodeCachedString(null, '1', 649110768, 2))) {
				// OnStarted is invoked only when StringTable2.IsHovered is set and the cast of
				// LedgerWriter.Host yields an instance.
				if (StringTable2.IsHovered) {
					LedgerWriter host = (LedgerWriter)(object)LedgerWriter.Host;
					if (host != null)
						host.OnStarted();
				}
			} else if ((bool)key.q(StringHelper.DecodeCachedString(null, '\u0016', 649109976, 6))) {
				// Passes the current retry flag to ApplyToggle, which does nothing here unless a
				// subclass overrides it.
				ApplyToggle(IsRetryEnabled(this));
			} else if ((bool)key.q(Dispatcher.StringTable.DecodeName(6, 450917091, null, null))) {
				// Clamps a stored limit that exceeds StringTable2.MaxRetryCount. With a maximum of
				// 5 and a stored 8, the value 5 is written back. Values at or below the maximum
				// are left alone.
				if (GetRetryLimit(this) > StringTable2.MaxRetryCount)
					SetRetryLimit(this, StringTable2.MaxRetryCount);
			} else if ((bool)key.q(StringTable.DecodeString(typeof(BrowserView.ProgressRunner), null, 422490341, 3)) || (bool)key.q(StringDecoder2.DecodeString(1479465990, 7, typeof(Dispatcher.StringTable)))) {
				// Either of two names triggers Contracts.Converter.wg.
				Contracts.Converter.wg();
			} else if ((bool)key.q(StringTables.DecodeString(5, 59369807, '\u008F', 4))) {
				// Copies the stored lookup setting into AppSettings.n so the two agree after the
				// change.
				AppSettings.n = (bool)IsLookupEnabled(this);
			}

			// Both summaries are refreshed after every call, including when no branch matched.
			UpdateCountSummary();
			UpdateAdapterSummary();
		}

		/// <summary>
		/// Empty hook that g calls with the retry flag; subclasses may override it.
		/// </summary>
		public virtual void ApplyToggle(Flag value)
		{
		}

		/// <summary>
		/// Builds the prompt view only when ResolveName returns true for key or force is set;
		/// otherwise it returns null and nothing is built. Every call in g passes force as false,
		/// so the ResolveName result alone decides.
		/// </summary>
		internal object ShowPrompt(Context context, string title, string message, string key, Flag force)
		{
			Flag hidden = PageBuilder.ResolveName((Context2)context, (Resource)key);
			if (!((bool)hidden || (bool)force))
				return null;

			// The lambda ignores its argument and captures context and key, so the notice it shows
			// refers to the same key the prompt was built for.
			var handler = new EventRouter.Action2(new Action<object>(_ => PageBuilder.ShowNotice((Context2)context, (Resource)key)));
			// The message is wrapped in an EventBinding and the title cast to Resource. The button
			// text comes from the ResourceIdNm resource, and the final flag is true.
			return PageBuilder.BuildSimpleView((Resource)title, (Resource)new EventBinding(message), context, ((Context2)context).q().x(ResponseHelpers.ResourceIndex.ResourceIdNm), handler, (Flag)true);
		}

		/// <summary>
		/// Runs the base step first, then refreshes the count summary so it shows the currently
		/// stored number.
		/// </summary>
		public override void h()
		{
			base.h();
			UpdateCountSummary();
		}

		/// <summary>
		/// Like every GetToggle getter in this form, passes a decoded key and a literal default,
		/// false here, to l on the handle from GetPreferences.
		/// </summary>
		internal static Flag GetToggle01(Context2 context)
		{
			return GetPreferences(context).l(StringHelper.DecodeCachedString(null, '\u0083', 649109938, 3), (Flag)false);
		}

		/// <summary>
		/// Same pattern as GetToggle01, with true as the default.
		/// </summary>
		internal static Flag GetToggle02(Context2 context)
		{
			return GetPreferences(context).l(StringDecoder.LookupSecondary(5, 1186527620, 4), (Flag)true);
		}

		/// <summary>
		/// Hands the source to the base page; all setup happens later in o.
		/// </summary>
		internal Latches(ConfigSource source) : base(source)
		{
		}

		/// <summary>
		/// Adds nothing to the base behaviour.
		/// </summary>
		public override void c(int value)
		{
			base.c(value);
		}

		/// <summary>
		/// Initialises the page in a fixed order. context is set before base.o, and pageIndex is
		/// read from the extras before Refresh. The static preferences handle is cached before the
		/// options entry and the summaries are filled, so the summaries are filled last and show
		/// stored values.
		/// </summary>
		public override void o(ActionParams parameters)
		{
			context = this;
			base.o(parameters);
			// result is an empty ConfigSource handed to StringTables.Dispatch together with
			// ErrorCodes.BetaCode.
			var result = new ConfigSource();
			// Extras are fetched from the payload read off this page, and pageIndex is derived
			// from one entry of them.
			ActionParams extras = Dispatch.FetchOperation<ConfigSource>(NativeBridge2.ReadPayload<Context>(this, 390, 'Ǧ'), 'q', 40);
			pageIndex = Dispatcher.ComputeIndex<IResult>(ImageHelpers.ResolveAs<Resource, ActionParams>(extras, (Resource)StringDecoder3.DecodeString(817424449, 6, typeof(CodeEmitter.DismissHandler), 8L), 985, 945), 625, 617);
			StringTables.Dispatch<Context, ConfigSource>(this, ErrorCodes.BetaCode, result, 745, 641);
			// Refresh is an empty virtual here, so the index only matters to an override.
			Refresh(pageIndex);
			// OnBeforeLoad is empty and runs only when StringTable2.EnableTrace is true.
			if (StringTable2.EnableTrace)
				OnBeforeLoad();
			// From here on, GetPreferences returns this cached handle. The setters that read the
			// static field directly now have a handle to resolve their editor from.
			preferences = GetPreferences((Context2)context);
			// ClientRouter.isPlaying is set to true every time o runs.
			ClientRouter.isPlaying = (Flag)true;
			OnLoadRows();
			SetupOptionsPreference();
			UpdateAdapterSummary();
			UpdateCountSummary();
		}

		/// <summary>
		/// Returns the cached handle when the field is set. Otherwise it returns the result of
		/// WrapHandle for context without storing it, so each later call wraps again until
		/// something assigns the field.
		/// </summary>
		private static HandleSource GetPreferences(Context2 context)
		{
			if (preferences != null)
				return preferences;
			return ProtocolHelpers.WrapHandle<Context2>(context, 'ϗ', 926);
		}

		/// <summary>
		/// Looks up the options entry. If the entry is absent, nothing else happens, and no click
		/// handler is registered either.
		/// </summary>
		internal void SetupOptionsPreference()
		{
			ITextTarget preference = HelperBase.ExecuteQuery<string, SettingsPageBase>(this, StringDecoder.LookupSecondary(4, 1186527736, 18), 563, 609);
			if (preference == null)
				return;

			// The summary shows the text built from an AppOptions made from the stored options
			// text, or a decoded default when GetOptionsText gives null.
			string text = (string)GetOptionsText(this);
			if (text != null) {
				var options = new AppOptions(text);
				WidgetHelpers.SendText<string, ITextTarget>(preference, ItemViewer.GetStringValue<AppOptions>(options, 880, 885), 'ľ', 313);
			} else {
				WidgetHelpers.SendText<string, ITextTarget>(preference, StringDecoder.LookupPrimary(7, null, 1138035180), 'ǃ', 452);
			}

			// dw is called only when preference.y is a ButtonControl; a null or other value is
			// skipped.
			if (preference.y != null && preference.y is ButtonControl)
				((ButtonControl)preference.y).dw(StringDecoder2.DecodeString(1479466025, 1, typeof(CodeEmitter.ResultWriter)));

			// OnPreferenceClicked is registered last, after the summary has been sent.
			preference.em(new ITextTarget.ControlHandlerInfo(new EventHandler(OnPreferenceClicked)));
		}

		/// <summary>
		/// Sets the adapter entry's summary. It shows the yk text unless network mode is 3 and a
		/// selection is stored. Otherwise it lists the descriptions of adapters whose ids appear in
		/// the selection, or a fallback text when none match. Nothing happens unless
		/// StringTable2.IsSunken is true, or when the entry is absent.
		/// </summary>
		internal void UpdateAdapterSummary()
		{
			if (!StringTable2.IsSunken)
				return;

			// Adapters are scanned before the entry lookup, so the scan runs even when the entry
			// turns out to be missing.
			ItemList<AdapterScanner.AdapterInfo> adapters = AdapterScanner.GetAdapters();
			ITextTarget preference = HelperBase.ExecuteQuery<string, SettingsPageBase>(this, StringHelper.DecodeCachedString(null, '«', 649109993, 8), 73, 27);
			if (preference == null)
				return;

			string selection = (string)GetAdapterSelection(this);
			// Any network mode other than 3, or no stored selection, shows the StringTable.Keys.yk
			// text and stops.
			if (GetNetworkMode(this) != 3 || selection == null) {
				preference.ee((string)base.q().x(StringTable.Keys.yk));
				return;
			}

			Resource names = null;
			// When the normalized selection matches the compared value, no ids are split and names
			// stays null, so the ResourceIdXt text is shown.
			if (!WidgetInitializer.TextMatches<string, string>(RemoteConnection.NormalizeText<string>(selection, 320, 371), StringDecoder.LookupPrimary(4, null, 1138035183), 63, 40)) {
				// RemoveEmptyEntries drops empty pieces, so doubled or trailing separators do not
				// produce empty ids.
				string[] ids = Dispatcher.StringTable.SplitStrings<string>(selection, new string[] { Dispatcher.StringTable.DecodeName(2, 450917329, null, null) }, StringSplitOptions.RemoveEmptyEntries, '\u000E', 80);
				// Adapter order decides the output order, since adapters form the outer loop and
				// ids the inner one. With stored ids B then A and adapters A then B, the summary
				// lists A before B. An id stored twice adds that adapter's description twice, and
				// ids with no matching adapter add nothing.
				foreach (AdapterScanner.AdapterInfo adapter in adapters) {
					foreach (string id in ids) {
						if (!WidgetInitializer.TextMatches<string, string>(adapter.Id, id, 924, 907))
							continue;
						// The first match becomes names. Each later match is appended after a
						// decoded separator, then its description.
						if (names != null) {
							names = RemoteConnection.JoinText<Resource, string>(names, Dispatcher.StringTable.DecodeName(8, 450917339, null, null), 'ƞ', 399);
							names = RemoteConnection.JoinText<Resource, string>(names, adapter.Description, '¼', 173);
						} else {
							names = (Resource)adapter.Description;
						}
					}
				}
			}

			// A list of matches is prefixed by the ResourceIdYn text and a decoded joiner. With no
			// matches, the ResourceIdXt text is used instead.
			if (names != null)
				preference.ee((string)(base.q().x(ResponseHelpers.ResourceIndex.ResourceIdYn) + StringDecoder.LookupPrimary(0, null, 1138035142) + names));
			else
				preference.ee((string)NativeBridge2.Resolve<Context2>(this, 'ĵ', 266).x(ResponseHelpers.ResourceIndex.ResourceIdXt));
		}

		/// <summary>
		/// Handles a returned result. Only a resultCode equal to CodeConstants.ValueCd is read, and
		/// on every path the count summary is refreshed exactly once.
		/// </summary>
		public override void y(int requestCode, int resultCode, ConfigSource data)
		{
			base.y(requestCode, resultCode, data);
			if (resultCode == CodeConstants.ValueCd) {
				ActionParams extras = Dispatch.FetchOperation<ConfigSource>(data, 'ʺ', 739);
				// With no extras, the summary is refreshed here and the method returns, skipping
				// the final refresh below.
				if (extras == null) {
					UpdateCountSummary();
					return;
				}

				Resource value = Dispatcher.RequestComparer.SelectItem<ActionParams, Resource>(extras, (Resource)StringHelper.DecodeCachedString(null, '¬', 649110725, 6), 'ı', 266);
				// The value is stored only when it is non-null and the flag chosen from its
				// setting is true. Otherwise nothing is written, and the entry keeps its previous
				// summary.
				if (value != null && (bool)ProtocolHelpers.SelectByFlag(SettingHelpers.GetSetting<Resource>(value, 113, '+').q(StringDecoder.LookupPrimary(4, null, 1138035183)), 761, '˳')) {
					var options = new AppOptions(value);
					// The raw value is stored, while the entry's summary is set from the
					// AppOptions built from it.
					SetOptionsText(this, value);
					// The entry is looked up through oo here rather than ExecuteQuery, and a
					// missing entry is skipped.
					ITextTarget preference = oo(StringDecoder.LookupSecondary(5, 1186527737, 17));
					if (preference != null)
						preference.ee(options.g());
				}
			}
			UpdateCountSummary();
		}

		/// <summary>
		/// Shows the GetNumber20 value between a decoded prefix and suffix. The context passed is
		/// null, so the number comes from the cached preferences field when it is set.
		/// </summary>
		internal void UpdateCountSummary()
		{
			ITextTarget preference = HelperBase.ExecuteQuery<string, SettingsPageBase>(this, Dispatcher.StringTable.DecodeLabel(0, 'à', 5, 1054164240), 967, 917);
			if (preference != null)
				preference.ee(string.Concat(Dispatcher.StringTable.DecodeName(5, 450917074, null, null), GetNumber20(null), StringTables.DecodeString(6, 59370039, 'À', 6)));
		}

		/// <summary>
		/// Empty; o calls it after the preferences handle is cached.
		/// </summary>
		internal void OnLoadRows()
		{
		}

		internal static Flag GetToggle03(Context2 context)
		{
			return GetPreferences(context).l(StringDecoder.LookupSecondary(4, 1186527718, 21), (Flag)false);
		}

		internal static Flag GetToggle04(Context2 context)
		{
			// Getters built on Worker.Resolve take their fallback from a StringTable2 member
			// instead of a literal flag.
			return Worker.Resolve<HandleSource, string>(GetPreferences(context), Dispatcher.StringTable.DecodeLabel(8, '!', 14, 1054164420), StringTable2.age, 'ϫ', '\u0380');
		}

		internal static int GetNumber01(Context2 context)
		{
			// Number getters pass a decoded key and a decoded default to v on the handle, then
			// convert the result to int with IResult.v.
			return IResult.v(GetPreferences(context).v(StringTable.DecodeString(typeof(StatusCodes.WorkState), null, 422490260, 3), (Resource)StringDecoder.LookupSecondary(4, 1186525475, 0)));
		}

		internal static Flag GetToggle05(Context2 context)
		{
			// Same pattern as the other GetToggle getters, with true as the default.
			return GetPreferences(context).l(StringDecoder2.DecodeString(1479466022, 3, typeof(PageWindow)), (Flag)true);
		}

		internal static Flag GetToggle06(Context2 context)
		{
			return GetPreferences(context).l(StringDecoder3.DecodeString(817425418, 5, typeof(FolderView), 6L), (Flag)true);
		}

		internal static Flag IsRotationEnabled(Context2 context)
		{
			// The default comes from StringTable2.EnableRotation. The two char arguments differ
			// from getter to getter and are passed through unchanged.
			return Worker.Resolve<HandleSource, string>(GetPreferences(context), NativeBridge.DecodeString(0, 1286138260, null), StringTable2.EnableRotation, 'Z', '1');
		}

		internal static Flag GetToggle07(Context2 context)
		{
			return GetPreferences(context).l(StringTables.DecodeString(4, 59369637, ')', 1), (Flag)true);
		}

		/// <summary>
		/// Returns false without touching preferences unless StringTable2.IsPressed is set. Only
		/// then is the stored flag read, with StringTable2.EnableProfiling as the default.
		/// </summary>
		internal static Flag IsProfilingEnabled(Context2 context)
		{
			if (!StringTable2.IsPressed)
				return (Flag)false;
			return GetPreferences(context).l(NativeBridge.DecodeString(8, 1286139765, null), StringTable2.EnableProfiling);
		}

		internal static Flag GetToggle08(Context2 context)
		{
			return GetPreferences(context).l(Dispatcher.StringTable.DecodeName(8, 450917067, null, null), (Flag)false);
		}

		internal static Flag GetToggle09(Context2 context)
		{
			return GetPreferences(context).l(StringHelper.DecodeCachedString(null, 'Z', 649109927, 7), (Flag)false);
		}

		internal static Flag GetToggle10(Context2 context)
		{
			return GetPreferences(context).l(StringDecoder.LookupSecondary(8, 1186527707, 28), (Flag)true);
		}

		internal static Flag GetToggle11(Context2 context)
		{
			return GetPreferences(context).l(Dispatcher.StringTable.DecodeLabel(6, 'Ü', 15, 1054164453), (Flag)false);
		}

		internal static Flag IsFallbackModeEnabled(Context2 context)
		{
			return Worker.Resolve<HandleSource, string>(GetPreferences(context), StringTable.DecodeString(typeof(StringTable.style), null, 422490245, 5), StringTable2.EnableFallbackMode, 'Υ', 'ώ');
		}

		internal static Flag IsFrameEnabled(Context2 context)
		{
			return Worker.Resolve<HandleSource, string>(GetPreferences(context), StringDecoder2.DecodeString(1479466034, 3, typeof(WebFetcher2.FetchAction)), StringTable2.EnableFrame, 'ŗ', 'ļ');
		}

		internal static Flag IsCaptionRowEnabled(Context2 context)
		{
			return Worker.Resolve<HandleSource, string>(GetPreferences(context), StringDecoder3.DecodeString(817425533, 7, typeof(PageBuilder.OpenHandler), 3L), StringTable2.EnableCaptionRow, '˱', 'ʚ');
		}

		internal static Flag IsAnimationEnabled(Context2 context)
		{
			return Worker.Resolve<HandleSource, string>(GetPreferences(context), NativeBridge.DecodeString(2, 1286138301, null), StringTable2.EnableAnimation, 'Ư', 'Ǆ');
		}

		internal static Flag IsHeaderRowEnabled(Context2 context)
		{
			return Worker.Resolve<HandleSource, string>(GetPreferences(context), StringTables.DecodeString(4, 59369652, '-', 12), StringTable2.EnableHeaderRow, 'ȍ', 'ɦ');
		}

		internal static Flag IsSmoothingEnabled(Context2 context)
		{
			return Worker.Resolve<HandleSource, string>(GetPreferences(context), StringDecoder.LookupPrimary(6, null, 1138035388), StringTable2.EnableSmoothing, 'ȣ', 'Ɉ');
		}

		internal static Flag GetToggle12(Context2 context)
		{
			return GetPreferences(context).l(Dispatcher.StringTable.DecodeName(0, 450916664, null, null), (Flag)false);
		}

		internal static Flag GetToggle13(Context2 context)
		{
			return GetPreferences(context).l(StringHelper.DecodeCachedString(null, 'r', 649109932, 3), (Flag)false);
		}

		internal static Flag IsRetryEnabled(Context2 context)
		{
			// The default comes from StringTable2.IsRetryable rather than a literal. g passes this
			// value to ApplyToggle.
			return GetPreferences(context).l(StringHelper.DecodeCachedString(null, 'C', 649109974, 8), (Flag)StringTable2.IsRetryable);
		}

		internal static Flag IsRoundingEnabled(Context2 context)
		{
			return Worker.Resolve<HandleSource, string>(GetPreferences(context), Dispatcher.StringTable.DecodeLabel(5, 'ò', 0, 1054164456), StringTable2.EnableRounding, 'ǎ', 'ƥ');
		}

		internal static Flag GetToggle14(Context2 context)
		{
			return GetPreferences(context).l(StringTable.DecodeString(typeof(hp), null, 422490253, 1), (Flag)false);
		}

		internal static int GetNumber02(Context2 context)
		{
			// Same form as GetNumber01, with its own key and decoded default.
			return IResult.v(GetPreferences(context).v(StringDecoder2.DecodeString(1479466206, 2, typeof(CodeEmitter.ContentLoader)), (Resource)Dispatcher.StringTable.DecodeName(4, 450916647, null, null)));
		}

		/// <summary>
		/// Stores the number as decimal text, so 42 is written as the characters 4 and 2. The
		/// editor is resolved from the static field, so preferences must already be cached.
		/// </summary>
		internal static void SetNumber03(Context2 context, int value)
		{
			HandleSource.Handle editor = NativeBridge.ResolveHandle<HandleSource>(preferences, 22, 127);
			// One value is written through r, and qh follows straight after, so each setter call
			// finishes its own write.
			editor.r((Resource)StringHelper.DecodeCachedString(null, 'Ã', 649109914, 7), (Resource)value.ToString());
			editor.qh();
		}

		internal static int GetNumber03(Context2 context)
		{
			// Looked up through LookupItem with StringTable2.HeaderText as the fallback, then
			// converted with IResult.v.
			return IResult.v(HelperBase.LookupItem<string, HandleSource, Resource>(GetPreferences(context), StringHelper.DecodeCachedString(null, '\'', 649109912, 5), StringTable2.HeaderText, '\u0007', 77));
		}

		internal static int GetNumber04(Context2 context)
		{
			return IResult.v(GetPreferences(context).v(StringTables.DecodeString(6, 59369604, '\u0014', 5), (Resource)StringDecoder.LookupSecondary(0, 1186525479, 12)));
		}

		/// <summary>
		/// Uses the same decode call for its key as SetRetryLimit, so values that setter writes are
		/// read back here. The fallback is StringTable2.FooterText, and g compares the result with
		/// StringTable2.MaxRetryCount.
		/// </summary>
		internal static int GetRetryLimit(Context2 context)
		{
			return IResult.v(HelperBase.LookupItem<string, HandleSource, Resource>(GetPreferences(context), Dispatcher.StringTable.DecodeName(2, 450917095, null, null), StringTable2.FooterText, '\u001A', 80));
		}

		/// <summary>
		/// Stores value as text under the retry key. g calls it when the stored limit exceeds the
		/// maximum.
		/// </summary>
		internal static void SetRetryLimit(Context2 context, int value)
		{
			HandleSource.Handle editor = NativeBridge.ResolveHandle<HandleSource>(preferences, 988, 949);
			editor.r((Resource)Dispatcher.StringTable.DecodeName(2, 450917095, null, null), (Resource)value.ToString());
			editor.qh();
		}

		public static int GetNumber05(Context2 context)
		{
			return IResult.v(HelperBase.LookupItem<string, HandleSource, Resource>(GetPreferences(context), StringHelper.DecodeCachedString(null, 'Ö', 649109897, 5), StringTable2.TitleText, '\u0094', 222));
		}

		internal static int GetNumber06(Context2 context)
		{
			return IResult.v(GetPreferences(context).v(StringDecoder.LookupSecondary(2, 1186527693, 26), (Resource)StringDecoder.LookupSecondary(2, 1186525477, 3)));
		}

		internal static int GetNumber07(Context2 context)
		{
			return IResult.v(GetPreferences(context).v(Dispatcher.StringTable.DecodeLabel(5, '^', 5, 1054164364), (Resource)StringTables.DecodeString(2, 59369616, '×', 9)));
		}

		internal static int GetNumber08(Context2 context)
		{
			// Fallback is StringTable2.EmptyText, used through LookupItem like the other
			// text-backed number getters.
			return IResult.v(HelperBase.LookupItem<string, HandleSource, Resource>(GetPreferences(context), StringTable.DecodeString(typeof(Dispatcher), null, 422490341, 3), StringTable2.EmptyText, 'Ɨ', 477));
		}

		internal static int GetNumber09(Context2 context)
		{
			return IResult.v(GetPreferences(context).v(StringDecoder2.DecodeString(1479466216, 5, typeof(BrowserView.ProgressRunner)), (Resource)StringDecoder.LookupSecondary(7, 1186525472, 26)));
		}

		internal static Flag IsTracingEnabled(Context2 context)
		{
			return Worker.Resolve<HandleSource, string>(GetPreferences(context), StringDecoder3.DecodeString(817425494, 7, typeof(IoHelpers), 14L), StringTable2.EnableTracing, '́', 'ͪ');
		}

		internal static Flag IsMirrorEnabled(Context2 context)
		{
			return Worker.Resolve<HandleSource, string>(GetPreferences(context), NativeBridge.DecodeString(1, 1286138286, null), StringTable2.EnableMirror, 'Ξ', 'ϵ');
		}

		internal static int GetNumber10(Context2 context)
		{
			return IResult.v(GetPreferences(context).v(StringTables.DecodeString(0, 59369622, 'ú', 15), (Resource)StringDecoder.LookupSecondary(5, 1186525474, 5)));
		}

		internal static int GetNumber11(Context2 context)
		{
			return IResult.v(GetPreferences(context).v(StringDecoder2.DecodeString(1479465991, 6, typeof(ClientRouter.ActionHandlers)), (Resource)StringDecoder.LookupSecondary(3, 1186525476, 22)));
		}

		internal static int GetNumber12(Context2 context)
		{
			return IResult.v(GetPreferences(context).v(Dispatcher.StringTable.DecodeName(6, 450916637, null, null), (Resource)StringTables.DecodeString(1, 59369619, '\'', 5)));
		}

		/// <summary>
		/// Writes the raw options value. GetOptionsText reads it back with the same key call, and
		/// SetupOptionsPreference and y use it.
		/// </summary>
		internal static void SetOptionsText(Context2 context, Resource value)
		{
			// Unlike the mode setters, this one resolves its editor through GetPreferences, so it
			// does not depend on the field being cached.
			HandleSource.Handle editor = NativeBridge.ResolveHandle<HandleSource>(GetPreferences(context), 248, 145);
			editor.r((Resource)NativeBridge.DecodeString(3, 1286137936, null), value);
			editor.qh();
		}

		internal static Resource GetOptionsText(Context2 context)
		{
			// Falls back to StringTable2.FallbackText. SetupOptionsPreference shows its decoded
			// default only when this returns null.
			return HelperBase.LookupItem<string, HandleSource, Resource>(GetPreferences(context), NativeBridge.DecodeString(3, 1286137936, null), StringTable2.FallbackText, 'â', 168);
		}

		internal static void SetText02(Context2 context, Resource value)
		{
			// Like SetOptionsText, resolves its editor through GetPreferences rather than the
			// static field.
			HandleSource.Handle editor = NativeBridge.ResolveHandle<HandleSource>(GetPreferences(context), 406, 511);
			editor.r((Resource)StringDecoder.LookupPrimary(0, null, 1138035337), value);
			editor.qh();
		}

		internal static Resource GetText02(Context2 context)
		{
			return HelperBase.LookupItem<string, HandleSource, Resource>(GetPreferences(context), StringDecoder.LookupPrimary(6, null, 1138035343), null, 'Ħ', 364);
		}

		internal static void SetText03(Context2 context, Resource value)
		{
			HandleSource.Handle editor = NativeBridge.ResolveHandle<HandleSource>(GetPreferences(context), 140, 229);
			editor.r((Resource)StringHelper.DecodeCachedString(null, 'n', 649109860, 0), value);
			editor.qh();
		}

		internal static Resource GetText03(Context2 context)
		{
			// The decoded default is passed to v as a Resource, and the result is returned without
			// conversion.
			return GetPreferences(context).v(StringHelper.DecodeCachedString(null, 'Ó', 649109868, 8), (Resource)StringDecoder.LookupPrimary(2, null, 1138035177));
		}

		internal static int GetNumber13(Context2 context)
		{
			return IResult.v(GetPreferences(context).v(NativeBridge.DecodeString(8, 1286137933, null), (Resource)StringDecoder.LookupSecondary(1, 1186527295, 7)));
		}

		internal static Flag IsVerboseEnabled(Context2 context)
		{
			// The key is StringTable2.MarkerText cast to string, not a decoded name, and
			// StringTable2.EnableVerbose is the default.
			return GetPreferences(context).l((string)StringTable2.MarkerText, StringTable2.EnableVerbose);
		}

		/// <summary>
		/// Empty virtual hook; o calls it with pageIndex.
		/// </summary>
		internal virtual void Refresh(int index)
		{
		}

		/// <summary>
		/// Empty; o calls it only when StringTable2.EnableTrace is set.
		/// </summary>
		internal void OnBeforeLoad()
		{
		}

		/// <summary>
		/// This group takes a Context and casts it to Context2 before reading through
		/// GetPreferences.
		/// </summary>
		internal static Flag GetToggle15(Context context)
		{
			return GetPreferences((Context2)context).l(StringHelper.DecodeCachedString(null, '"', 649109942, 7), (Flag)false);
		}

		internal static Flag GetToggle16(Context context)
		{
			return GetPreferences((Context2)context).l(StringDecoder.LookupSecondary(7, 1186527622, 17), (Flag)true);
		}

		internal static Flag GetToggle17(Context context)
		{
			return GetPreferences((Context2)context).l(StringDecoder.LookupSecondary(2, 1186527712, 18), (Flag)false);
		}

		internal static Flag GetToggle18(Context context)
		{
			return GetPreferences((Context2)context).l(StringDecoder3.DecodeString(817425418, 5, typeof(Dispatcher.EndpointComparer), 7L), (Flag)true);
		}

		/// <summary>
		/// Writes a flag through i instead of r, then calls qh. The editor again comes from the
		/// static field.
		/// </summary>
		internal static void SetToggle19(Context context, Flag value)
		{
			HandleSource.Handle editor = NativeBridge.ResolveHandle<HandleSource>(preferences, 259, 362);
			editor.i((Resource)StringDecoder3.DecodeString(817425416, 7, typeof(StringTable.drawable), 14L), value);
			editor.qh();
		}

		internal static Flag GetToggle20(Context context)
		{
			return GetPreferences((Context2)context).l(StringDecoder3.DecodeString(817425472, 6, typeof(RawSocketHttpClient.ConnectionStream.ar), 13L), (Flag)true);
		}

		internal static Flag GetToggle21(Context context)
		{
			return GetPreferences((Context2)context).l(StringTables.DecodeString(2, 59369635, 'ò', 9), (Flag)true);
		}

		internal static Flag GetToggle22(Context context)
		{
			return GetPreferences((Context2)context).l(StringTable.DecodeString(typeof(LedgerWriter.ActionCache), null, 422490241, 1), (Flag)true);
		}

		internal static int GetNumber14(Context context)
		{
			return IResult.v(GetPreferences((Context2)context).v(StringDecoder2.DecodeString(1479466205, 1, typeof(ControlHost)), (Resource)Dispatcher.StringTable.DecodeName(1, 450916642, null, null)));
		}

		internal static int GetNumber15(Context context)
		{
			return IResult.v(GetPreferences((Context2)context).v(StringDecoder.LookupSecondary(7, 1186527688, 22), (Resource)StringDecoder.LookupSecondary(0, 1186525479, 25)));
		}

		internal static int GetNumber16(Context context)
		{
			int value;
			// The lookup runs inside a lock on typeof(Latches), so it is serialized with any other
			// code that locks the same type object. StringHelper.ResolveKey turns the looked-up
			// item into the int.
			lock (typeof(Latches)) {
				value = StringHelper.ResolveKey<Resource>(HelperBase.LookupItem<string, HandleSource, Resource>(GetPreferences((Context2)context), Dispatcher.StringTable.DecodeLabel(1, '÷', 5, 1054164360), (Resource)StringDecoder.LookupSecondary(6, 1186525473, 0), 'ū', 289), 'ɸ', 568);
			}
			return value;
		}

		internal static int GetNumber17(Context context)
		{
			return IResult.v(GetPreferences((Context2)context).v(StringTables.DecodeString(7, 59369617, 'h', 5), (Resource)StringDecoder.LookupSecondary(5, 1186525474, 8)));
		}

		internal static int GetNumber18(Context context)
		{
			return IResult.v(GetPreferences((Context2)context).v(Dispatcher.StringTable.DecodeName(7, 450916636, null, null), (Resource)StringTables.DecodeString(4, 59369622, '%', 8)));
		}

		internal static Resource GetText04(Context context)
		{
			return HelperBase.LookupItem<string, HandleSource, Resource>(GetPreferences((Context2)context), StringTable.DecodeString(typeof(SessionController.SortHandler), null, 422490298, 7), StringTable2.DefaultLabel, 'δ', 1022);
		}

		internal static void SetText04(Context2 context, Resource value)
		{
			HandleSource.Handle editor = NativeBridge.ResolveHandle<HandleSource>(preferences, 877, 772);
			editor.r((Resource)StringTable.DecodeString(typeof(CodeEmitter.ChannelFlusher), null, 422490296, 5), value);
			editor.qh();
		}

		/// <summary>
		/// 3 is the network mode that g and UpdateAdapterSummary test for.
		/// StringTable2.ClosingLabel is the fallback.
		/// </summary>
		internal static int GetNetworkMode(Context2 context)
		{
			return IResult.v(HelperBase.LookupItem<string, HandleSource, Resource>(GetPreferences(context), StringHelper.DecodeCachedString(null, '\u0005', 649109987, 2), StringTable2.ClosingLabel, 'Ŭ', 294));
		}

		internal static void SetNetworkMode(Context2 context, int value)
		{
			HandleSource.Handle editor = NativeBridge.ResolveHandle<HandleSource>(preferences, 146, 251);
			editor.r((Resource)StringHelper.DecodeCachedString(null, '\u0092', 649109985, 0), (Resource)value.ToString());
			editor.qh();
		}

		/// <summary>
		/// Holds the adapter ids joined by a separator, as written from ShowAdapterDialog.
		/// UpdateAdapterSummary and the dialog both split it again.
		/// </summary>
		internal static Resource GetAdapterSelection(Context2 context)
		{
			return GetPreferences(context).v(StringTables.DecodeString(6, 59369701, 'á', 10), (Resource)StringDecoder.LookupPrimary(7, null, 1138035180));
		}

		/// <summary>
		/// Called from both dialog handlers in ShowAdapterDialog with the rebuilt selection. It
		/// resolves its editor from the static field.
		/// </summary>
		internal static void SetAdapterSelection(Context2 context, Resource value)
		{
			HandleSource.Handle editor = NativeBridge.ResolveHandle<HandleSource>(preferences, 819, 858);
			editor.r((Resource)StringTables.DecodeString(6, 59369701, '\u0004', 12), value);
			editor.qh();
		}

		internal static Resource GetText05(Context context)
		{
			return GetPreferences((Context2)context).v(Dispatcher.StringTable.DecodeName(8, 450916632, null, null), (Resource)StringDecoder.LookupPrimary(8, null, 1138035161));
		}

		internal static void SetText05(Context context, Resource value)
		{
			HandleSource.Handle editor = NativeBridge.ResolveHandle<HandleSource>(preferences, 206, 167);
			editor.r((Resource)Dispatcher.StringTable.DecodeName(7, 450916631, null, null), value);
			editor.qh();
		}

		internal static Resource GetText06(Context context)
		{
			return GetPreferences((Context2)context).v(StringDecoder.LookupSecondary(1, 1186527287, 24), (Resource)StringDecoder.LookupPrimary(4, null, 1138035157));
		}

		internal static void SetText06(Context context, Resource value)
		{
			HandleSource.Handle editor = NativeBridge.ResolveHandle<HandleSource>(preferences, 79, 38);
			editor.r((Resource)StringDecoder.LookupSecondary(3, 1186527285, 5), value);
			editor.qh();
		}

		internal static int GetNumber19(Context2 context)
		{
			return IResult.v(HelperBase.LookupItem<string, HandleSource, Resource>(GetPreferences(context), StringTable.DecodeString(typeof(StringTable.anim), null, 422491984, 0), StringTable2.TertiaryHandle, '˲', 696));
		}

		internal static Flag IsHeadersEnabled(Context context)
		{
			return Worker.Resolve<HandleSource, string>(GetPreferences((Context2)context), StringDecoder2.DecodeString(1479466209, 0, typeof(Worker)), StringTable2.EnableHeaders, '̯', '\u0344');
		}

		internal static Flag IsLookupEnabled(Context2 context)
		{
			return Worker.Resolve<HandleSource, string>(GetPreferences(context), StringTables.DecodeString(5, 59369807, 'H', 0), StringTable2.EnableLookup, 'ț', 'ɰ');
		}

		internal static Flag IsRefreshEnabled(Context2 context)
		{
			return Worker.Resolve<HandleSource, string>(GetPreferences(context), NativeBridge.DecodeString(0, 1286137967, null), StringTable2.EnableRefresh, 'Ƃ', 'ǩ');
		}

		/// <summary>
		/// Caches a wrapped handle in the static field when none is set, then reads through
		/// GetPreferences, which now returns that cached handle. The getters down to GetToggle23
		/// follow the same pattern, so calling any of them lets the static-field setters resolve an
		/// editor.
		/// </summary>
		internal static Flag IsNormalizeEnabled(Context2 context)
		{
			if (preferences == null)
				preferences = ProtocolHelpers.WrapHandle<Context2>(context, 'ĩ', 352);
			return GetPreferences(context).l(StringDecoder.LookupSecondary(0, 1186527561, 31), StringTable2.EnableNormalize);
		}

		internal static long GetNumber20(Context2 context)
		{
			return IResult.v(HelperBase.LookupItem<string, HandleSource, Resource>(GetPreferences(context), Dispatcher.StringTable.DecodeLabel(8, 'k', 3, 1054164248), StringTable2.PrimaryHandle, 'ƛ', 465));
		}

		internal static long GetNumber21(Context2 context)
		{
			return IResult.v(HelperBase.LookupItem<string, HandleSource, Resource>(GetPreferences(context), Dispatcher.StringTable.DecodeName(5, 450916613, null, null), StringTable2.SecondaryHandle, '͙', 787));
		}

		internal static Flag IsDedupEnabled(Context2 context)
		{
			if (preferences == null)
				preferences = ProtocolHelpers.WrapHandle<Context2>(context, 'č', 324);
			return GetPreferences(context).l(StringDecoder.LookupPrimary(6, null, 1138035355), StringTable2.EnableDedup);
		}

		internal static Flag IsGutterEnabled(Context2 context)
		{
			if (preferences == null)
				preferences = ProtocolHelpers.WrapHandle<Context2>(context, 'Ŧ', 303);
			return GetPreferences(context).l(Dispatcher.StringTable.DecodeName(4, 450916718, null, null), StringTable2.EnableGutter);
		}

		internal static Flag IsRulingEnabled(Context2 context)
		{
			if (preferences == null)
				preferences = ProtocolHelpers.WrapHandle<Context2>(context, 'w', 62);
			return GetPreferences(context).l(StringHelper.DecodeCachedString(null, 'µ', 649109847, 0), StringTable2.EnableRuling);
		}

		internal static Flag IsBandingEnabled(Context2 context)
		{
			if (preferences == null)
				preferences = ProtocolHelpers.WrapHandle<Context2>(context, '\u000E', 71);
			return GetPreferences(context).l(StringDecoder.LookupSecondary(5, 1186527261, 8), StringTable2.EnableBanding);
		}

		internal static Flag IsChecksumEnabled(Context2 context)
		{
			if (preferences == null)
				preferences = ProtocolHelpers.WrapHandle<Context2>(context, 'Ȳ', 635);
			return GetPreferences(context).l(Dispatcher.StringTable.DecodeLabel(4, '\u001E', 2, 1054164381), StringTable2.EnableChecksum);
		}

		internal static Flag GetToggle23(Context2 context)
		{
			if (preferences == null)
				preferences = ProtocolHelpers.WrapHandle<Context2>(context, '͉', 768);
			return GetPreferences(context).l(StringTable.DecodeString(typeof(DownloadHandler.ResultWriter), null, 422491977, 0), (Flag)true);
		}

		/// <summary>
		/// g acts only on name mode 3.
		/// </summary>
		internal static int GetNameMode(Context2 context)
		{
			return IResult.v(HelperBase.LookupItem<string, HandleSource, Resource>(GetPreferences(context), NativeBridge.DecodeString(5, 1286139746, null), StringTable2.SubtitleLabel, 'Ő', 282));
		}

		/// <summary>
		/// Uses the same key call as GetNameMode, so a value written here is read back there.
		/// </summary>
		internal static void SetNameMode(Context2 context, int value)
		{
			HandleSource.Handle editor = NativeBridge.ResolveHandle<HandleSource>(preferences, 471, 446);
			editor.r((Resource)NativeBridge.DecodeString(5, 1286139746, null), (Resource)value.ToString());
			editor.qh();
		}

		/// <summary>
		/// g shows a prompt for service mode 2 or 3.
		/// </summary>
		internal static int GetServiceMode(Context2 context)
		{
			return IResult.v(HelperBase.LookupItem<string, HandleSource, Resource>(GetPreferences(context), StringDecoder.LookupPrimary(2, null, 1138035129), StringTable2.TitleLabel, 'ͥ', 815));
		}

		internal static void SetServiceMode(Context2 context, int value)
		{
			HandleSource.Handle editor = NativeBridge.ResolveHandle<HandleSource>(preferences, 502, 415);
			editor.r((Resource)StringDecoder.LookupPrimary(0, null, 1138035131), (Resource)value.ToString());
			editor.qh();
		}

		/// <summary>
		/// g shows a prompt for socket mode 2 or 3.
		/// </summary>
		internal static int GetSocketMode(Context2 context)
		{
			return IResult.v(HelperBase.LookupItem<string, HandleSource, Resource>(GetPreferences(context), StringDecoder2.DecodeString(1479466885, 3, typeof(DownloadHandler)), StringTable2.BodyLabel, 'ˍ', 647));
		}

		internal static void SetSocketMode(Context2 context, int value)
		{
			HandleSource.Handle editor = NativeBridge.ResolveHandle<HandleSource>(preferences, 403, 506);
			editor.r((Resource)StringDecoder2.DecodeString(1479466886, 0, typeof(NativeBridge2.MethodComparer)), (Resource)value.ToString());
			editor.qh();
		}

		internal static Flag GetToggle24(Context2 context)
		{
			ProtocolHelpers.WrapHandle<Context2>(context, 'ă', 330);
			return GetPreferences(context).l(Dispatcher.StringTable.DecodeName(6, 450916677, null, null), (Flag)false);
		}

		internal Latches()
		{
		}

		internal static Flag IsHyphenEnabled(Context2 context)
		{
			ProtocolHelpers.WrapHandle<Context2>(context, 'ƒ', 475);
			return GetPreferences(context).l(StringDecoder.LookupSecondary(5, 1186527354, 28), StringTable2.EnableHyphen);
		}

		internal static Flag IsJustifyEnabled(Context2 context)
		{
			ProtocolHelpers.WrapHandle<Context2>(context, '͋', 770);
			return GetPreferences(context).l(Dispatcher.StringTable.DecodeLabel(1, '»', 8, 1054164407), StringTable2.EnableJustify);
		}

		internal static void SetToggle25(Context context, Flag value)
		{
			HandleSource.Handle editor = NativeBridge.ResolveHandle<HandleSource>(preferences, 724, 701);
			editor.i((Resource)Dispatcher.StringTable.DecodeLabel(2, '®', 12, 1054164404), value);
			editor.qh();
		}

		internal static Flag IsEscapeEnabled(Context2 context)
		{
			ProtocolHelpers.WrapHandle<Context2>(context, 'D', 13);
			return GetPreferences(context).l(StringDecoder2.DecodeString(1479466231, 4, typeof(ViewAdapter)), StringTable2.EnableEscape);
		}

		internal static Flag GetToggle26(Context2 context)
		{
			ProtocolHelpers.WrapHandle<Context2>(context, 'ɚ', 531);
			return GetPreferences(context).l(StringDecoder3.DecodeString(817425598, 7, typeof(ResourceLoader.RequestQueue), 9L), StringTable2.lr);
		}

		internal static Flag GetToggle27(Context2 context)
		{
			ProtocolHelpers.WrapHandle<Context2>(context, 'ƾ', 503);
			return GetPreferences(context).l(NativeBridge.DecodeString(2, 1286137879, null), StringTable2.lk);
		}

		internal static Flag IsFilterEnabled(Context2 context)
		{
			ProtocolHelpers.WrapHandle<Context2>(context, 'ʙ', 720);
			return GetPreferences(context).l(StringTables.DecodeString(2, 59369727, 'a', 0), StringTable2.EnableFilter);
		}

		internal static int GetNumber22(Context2 context)
		{
			ProtocolHelpers.WrapHandle<Context2>(context, 'ǿ', 438);
			return IResult.v(GetPreferences(context).v(StringDecoder.LookupPrimary(0, null, 1138035315), StringTable2.RouteText));
		}

		internal static Flag GetToggle28(Context2 context)
		{
			ProtocolHelpers.WrapHandle<Context2>(context, '̉', 832);
			return GetPreferences(context).l(Dispatcher.StringTable.DecodeName(7, 450916779, null, null), StringTable2.lw);
		}

		internal static Flag IsHaloEnabled(Context2 context)
		{
			ProtocolHelpers.WrapHandle<Context2>(context, 'ˮ', 679);
			return GetPreferences(context).l(StringHelper.DecodeCachedString(null, '´', 649109822, 1), StringTable2.EnableHalo);
		}

		internal static void SetToggle29(Context context, Flag value)
		{
			HandleSource.Handle editor = NativeBridge.ResolveHandle<HandleSource>(preferences, 70, 47);
			editor.i((Resource)StringHelper.DecodeCachedString(null, '\u0017', 649109815, 8), value);
			editor.qh();
		}

		internal static Flag GetToggle30(Context2 context)
		{
			ProtocolHelpers.WrapHandle<Context2>(context, '˹', 688);
			return GetPreferences(context).l(Dispatcher.StringTable.DecodeLabel(0, 'å', 15, 1054163532), StringTable2.le);
		}

		internal static void SetToggle31(Context context, Flag value)
		{
			HandleSource.Handle editor = NativeBridge.ResolveHandle<HandleSource>(preferences, 142, 231);
			editor.i((Resource)StringHelper.DecodeCachedString(null, '¾', 649110775, 5), value);
			editor.qh();
		}

		/// <summary>
		/// Returns false at once unless StringTable2.IsHovered is set. Only then is the stored flag
		/// read, with false as the default.
		/// </summary>
		internal static Flag GetToggle32(Context2 context)
		{
			if (!StringTable2.IsHovered)
				return (Flag)false;
			ProtocolHelpers.WrapHandle<Context2>(context, '¢', 235);
			return GetPreferences(context).l(StringHelper.DecodeCachedString(null, '½', 649110770, 0), (Flag)false);
		}

		/// <summary>
		/// Turns a title or summary into display text. Text that passes the MatchesName test is
		/// looked up with LookupTarget against packageName, and any other non-null text is used as
		/// it is. A null result is passed to AppSettings.f with an Exception and a message naming
		/// text and packageName. The null is still returned afterwards.
		/// </summary>
		private static string ResolveText(Resource text, Resource packageName, Context2 context)
		{
			Resource result = null;
			if (text != null && Helpers.MatchesName<string, Resource>(text, StringTable.DecodeString(typeof(ConnectionFactory), null, 422490220, 5), 'Ȩ', 'ɻ'))
				result = RequestFactory.LookupTarget<string, Binding, Resource>(StateMachineHelpers.ResolveHandle<Context2>(context, 488, 391), (string)text, packageName, 465, 444);
			else if (text != null)
				result = text;

			if (result == null) {
				var error = new Exception(Dispatcher.StringTable.DecodeName(0, 450916747, null, null));
				string message = StringHelper.JoinValues<string, Resource>(Dispatcher.StringTable.DecodeName(4, 450916833, null, null), text, 172, '«') + StringHelper.DecodeCachedString(null, 'Ï', 649109786, 0) + packageName;
				AppSettings.f(error, message);
			}
			return (string)result;
		}

		/// <summary>
		/// Adds a section under the resolved title. BuildSections passes the list first and adds
		/// that section's entries to it afterwards.
		/// </summary>
		private static void AddSection(Accessor<string, List<ITextTarget>> sections, Resource title, List<ITextTarget> entries, Resource packageName, Context2 context)
		{
			sections.b(ResolveText(title, packageName, context), entries);
		}

		/// <summary>
		/// Title and Summary go through ResolveText. Key, DefaultValue, Entries and EntryValues are
		/// only cast to string, and packageName and className are passed along with them.
		/// </summary>
		private static ITextTarget CreateEntry(SettingSpec spec, Resource packageName, Resource className, Context2 context)
		{
			return new ITextTarget(spec.Kind, (string)spec.Key, ResolveText(spec.Title, packageName, context), ResolveText(spec.Summary, packageName, context), (string)spec.DefaultValue, (string)spec.Entries, (string)spec.EntryValues, (string)packageName, (string)className);
		}

		/// <summary>
		/// Ignores all three arguments and returns a new empty map.
		/// </summary>
		public static Accessor<string, List<ITextTarget>> CreateEmptySections(Context2 context, Resource packageName, Resource className)
		{
			return new Accessor<string, List<ITextTarget>>();
		}

		/// <summary>
		/// Builds a map from section title to its entries. Five sections are always added. Three
		/// more depend on StringTable2.IsRemote, IStatusReporter.j and ResourceTable.FlagFourteen,
		/// and single entries depend on IsGlossy, IsExecutable, IsHovered and IsPressed. Each
		/// section gets a fresh list, so entries go only into the most recently started section.
		/// </summary>
		public static Accessor<string, List<ITextTarget>> BuildSections(Context2 context, Resource packageName, Resource className)
		{
			var sections = new Accessor<string, List<ITextTarget>>();

			var entries = new List<ITextTarget>();
			AddSection(sections, (Resource)StringDecoder.LookupPrimary(2, null, 1138035280), entries, packageName, context);
			// List entries carry Entries and EntryValues for their choices plus a DefaultValue;
			// Toggle entries carry only a DefaultValue.
			entries.Add(CreateEntry(new SettingSpec {
				Kind = cc.gv.List,
				DefaultValue = (Resource)StringDecoder.LookupSecondary(3, 1186525476, 6),
				Entries = (Resource)StringDecoder.LookupPrimary(2, null, 1138035253),
				EntryValues = (Resource)StringDecoder2.DecodeString(1479465733, 5, typeof(ActionHelpers.MessageContext)),
				Key = (Resource)StringHelper.DecodeCachedString(null, 'N', 649109912, 5),
				Summary = (Resource)NativeBridge.DecodeString(2, 1286138059, null),
				Title = (Resource)Dispatcher.StringTable.DecodeLabel(7, '\u0001', 5, 1054163618),
			}, packageName, className, context));
			entries.Add(CreateEntry(new SettingSpec {
				Kind = cc.gv.List,
				DefaultValue = (Resource)StringDecoder.LookupSecondary(8, 1186525487, 20),
				Entries = (Resource)Dispatcher.StringTable.DecodeLabel(2, 'T', 3, 1054163779),
				EntryValues = (Resource)StringDecoder.LookupPrimary(2, null, 1138036125),
				Key = (Resource)Dispatcher.StringTable.DecodeName(8, 450917101, null, null),
				Summary = (Resource)StringHelper.DecodeCachedString(null, 'Ë', 649109688, 5),
				Title = (Resource)NativeBridge.DecodeString(0, 1286138095, null),
			}, packageName, className, context));
			entries.Add(CreateEntry(new SettingSpec {
				Kind = cc.gv.List,
				DefaultValue = (Resource)Dispatcher.StringTable.DecodeName(7, 450916644, null, null),
				Entries = (Resource)NativeBridge.DecodeString(4, 1286138006, null),
				EntryValues = (Resource)Dispatcher.StringTable.DecodeLabel(5, 'ð', 11, 1054163807),
				Key = (Resource)StringDecoder2.DecodeString(1479466203, 7, typeof(StringTable.array)),
				Summary = (Resource)StringDecoder2.DecodeString(1479465962, 8, typeof(FolderView.StatusTracer)),
				Title = (Resource)StringHelper.DecodeCachedString(null, 'C', 649109662, 0),
			}, packageName, className, context));
			entries.Add(CreateEntry(new SettingSpec {
				Kind = cc.gv.Toggle,
				DefaultValue = (Resource)StringDecoder2.DecodeString(1479465862, 4, typeof(TabbedWindow)),
				Key = (Resource)NativeBridge.DecodeString(6, 1286137961, null),
				Summary = (Resource)NativeBridge.DecodeString(7, 1286138032, null),
				Title = (Resource)Dispatcher.StringTable.DecodeLabel(4, '\u0088', 0, 1054163824),
			}, packageName, className, context));

			// A new list starts the next section, and the previous list is not touched again.
			entries = new List<ITextTarget>();
			AddSection(sections, (Resource)Dispatcher.StringTable.DecodeName(3, 450916507, null, null), entries, packageName, context);
			entries.Add(CreateEntry(new SettingSpec {
				Kind = cc.gv.List,
				DefaultValue = (Resource)StringDecoder.LookupSecondary(7, 1186525472, 26),
				Entries = (Resource)Dispatcher.StringTable.DecodeName(0, 450916607, null, null),
				EntryValues = (Resource)StringDecoder3.DecodeString(817426200, 8, typeof(StringTables), 12L),
				Key = (Resource)NativeBridge.DecodeString(3, 1286139748, null),
				Summary = (Resource)StringTables.DecodeString(3, 59369554, 'D', 10),
				Title = (Resource)StringTables.DecodeString(7, 59369558, '\u008D', 6),
			}, packageName, className, context));
			entries.Add(CreateEntry(new SettingSpec {
				Kind = cc.gv.List,
				DefaultValue = (Resource)StringDecoder.LookupSecondary(0, 1186525479, 7),
				Entries = (Resource)StringTable.DecodeString(typeof(ActionHelpers.ToggleContext), null, 422492127, 4),
				EntryValues = (Resource)Dispatcher.StringTable.DecodeName(5, 450916577, null, null),
				Key = (Resource)StringDecoder.LookupPrimary(5, null, 1138035134),
				Summary = (Resource)StringDecoder.LookupSecondary(8, 1186528182, 24),
				Title = (Resource)StringTables.DecodeString(0, 59369566, 'F', 3),
			}, packageName, className, context));
			entries.Add(CreateEntry(new SettingSpec {
				Kind = cc.gv.List,
				DefaultValue = (Resource)StringDecoder.LookupSecondary(8, 1186525487, 2),
				Entries = (Resource)StringTables.DecodeString(4, 59371451, '\u0096', 10),
				EntryValues = (Resource)StringTable.DecodeString(typeof(NodeWrapper), null, 422492157, 4),
				Key = (Resource)StringHelper.DecodeCachedString(null, 'ê', 649109991, 6),
				Summary = (Resource)StringDecoder3.DecodeString(817426190, 2, typeof(StringHelper), 4L),
				Title = (Resource)StringDecoder.LookupSecondary(6, 1186528155, 17),
			}, packageName, className, context));
			entries.Add(CreateEntry(new SettingSpec {
				Kind = cc.gv.List,
				DefaultValue = (Resource)StringDecoder.LookupSecondary(3, 1186525476, 5),
				Entries = (Resource)StringDecoder.LookupSecondary(3, 1186528244, 12),
				EntryValues = (Resource)StringTables.DecodeString(8, 59371498, 'H', 12),
				Key = (Resource)StringDecoder2.DecodeString(1479466882, 4, typeof(SessionController.SearchStarter)),
				Summary = (Resource)Dispatcher.StringTable.DecodeName(4, 450916545, null, null),
				Title = (Resource)Dispatcher.StringTable.DecodeName(7, 450916546, null, null),
			}, packageName, className, context));

			entries = new List<ITextTarget>();
			AddSection(sections, (Resource)Dispatcher.StringTable.DecodeLabel(1, '5', 14, 1054163913), entries, packageName, context);
			// This toggle is added only when StringTable2.IsGlossy is true, so the section ends
			// with four or five entries.
			if (StringTable2.IsGlossy) {
				entries.Add(CreateEntry(new SettingSpec {
					Kind = cc.gv.Toggle,
					DefaultValue = (Resource)StringDecoder2.DecodeString(1479465861, 7, typeof(CodeEmitter.ResultWriter)),
					Key = (Resource)StringHelper.DecodeCachedString(null, '¼', 649109979, 5),
					Summary = (Resource)StringDecoder3.DecodeString(817426423, 4, typeof(Counters), 0L),
					Title = (Resource)StringDecoder.LookupSecondary(1, 1186527793, 9),
				}, packageName, className, context));
			}
			entries.Add(CreateEntry(new SettingSpec {
				Kind = cc.gv.List,
				DefaultValue = (Resource)StringDecoder.LookupSecondary(7, 1186525472, 24),
				Entries = (Resource)StringDecoder.LookupSecondary(7, 1186527765, 31),
				EntryValues = (Resource)StringTables.DecodeString(0, 59371311, '¢', 2),
				Key = (Resource)StringTables.DecodeString(0, 59369622, 'ú', 12),
				Summary = (Resource)Dispatcher.StringTable.DecodeName(0, 450918224, null, null),
				Title = (Resource)StringDecoder3.DecodeString(817426028, 2, typeof(CodeConstants.Level), 9L),
			}, packageName, className, context));
			entries.Add(CreateEntry(new SettingSpec {
				Kind = cc.gv.List,
				DefaultValue = (Resource)StringDecoder.LookupSecondary(3, 1186525476, 1),
				Entries = (Resource)StringDecoder3.DecodeString(817425998, 8, typeof(ValueReader), 6L),
				EntryValues = (Resource)StringDecoder.LookupSecondary(2, 1186527910, 0),
				Key = (Resource)StringDecoder.LookupSecondary(7, 1186527688, 14),
				Summary = (Resource)StringTable.DecodeString(typeof(SessionController.NameComparer), null, 422491687, 2),
				Title = (Resource)Dispatcher.StringTable.DecodeName(7, 450918288, null, null),
			}, packageName, className, context));
			entries.Add(CreateEntry(new SettingSpec {
				Kind = cc.gv.List,
				DefaultValue = (Resource)StringDecoder.LookupSecondary(6, 1186525473, 21),
				Entries = (Resource)Dispatcher.StringTable.DecodeName(2, 450918395, null, null),
				EntryValues = (Resource)StringDecoder3.DecodeString(817426083, 6, typeof(RemoteConnection), 8L),
				Key = (Resource)StringDecoder2.DecodeString(1479466220, 1, typeof(NativeBridge)),
				Summary = (Resource)StringTables.DecodeString(4, 59371179, '¡', 3),
				Title = (Resource)StringTable.DecodeString(typeof(ConnectionState), null, 422491847, 2),
			}, packageName, className, context));
			entries.Add(CreateEntry(new SettingSpec {
				Kind = cc.gv.List,
				DefaultValue = (Resource)StringTables.DecodeString(7, 59369621, '®', 7),
				Entries = (Resource)StringTable.DecodeString(typeof(FileStore), null, 422491875, 7),
				EntryValues = (Resource)Dispatcher.StringTable.DecodeName(1, 450918340, null, null),
				Key = (Resource)Dispatcher.StringTable.DecodeLabel(5, 'a', 9, 1054164364),
				Summary = (Resource)StringDecoder.LookupSecondary(2, 1186527973, 21),
				Title = (Resource)StringTables.DecodeString(5, 59371212, 'c', 9),
			}, packageName, className, context));

			entries = new List<ITextTarget>();
			AddSection(sections, (Resource)StringDecoder2.DecodeString(1479465502, 8, typeof(StringTable2)), entries, packageName, context);
			// The Action entry sets no DefaultValue, Entries or EntryValues, so CreateEntry
			// receives them as null.
			entries.Add(CreateEntry(new SettingSpec {
				Kind = cc.gv.Action,
				Key = (Resource)StringDecoder.LookupSecondary(0, 1186527740, 9),
				Summary = (Resource)StringDecoder2.DecodeString(1479465529, 4, typeof(NetworkUtils)),
				Title = (Resource)StringHelper.DecodeCachedString(null, 'Ý', 649110394, 2),
			}, packageName, className, context));
			entries.Add(CreateEntry(new SettingSpec {
				Kind = cc.gv.Toggle,
				DefaultValue = (Resource)StringDecoder2.DecodeString(1479465862, 4, typeof(PageBuilder.OpenHandler)),
				Key = (Resource)StringDecoder.LookupSecondary(2, 1186527357, 28),
				Summary = (Resource)NativeBridge.DecodeString(5, 1286138816, null),
				Title = (Resource)Dispatcher.StringTable.DecodeLabel(1, '¢', 1, 1054162981),
			}, packageName, className, context));
			entries.Add(CreateEntry(new SettingSpec {
				Kind = cc.gv.Toggle,
				DefaultValue = (Resource)NativeBridge.DecodeString(6, 1286138462, null),
				Dependency = Dispatcher.StringTable.DecodeLabel(7, '²', 12, 1054163156),
				Key = (Resource)Dispatcher.StringTable.DecodeLabel(4, '\u008F', 8, 1054164402),
				Summary = (Resource)Dispatcher.StringTable.DecodeName(8, 450918002, null, null),
				Title = (Resource)StringDecoder3.DecodeString(817422636, 0, typeof(CodeEmitter.StatusPublisher), 3L),
			}, packageName, className, context));

			// The whole section, title included, exists only when StringTable2.IsRemote is true.
			if (StringTable2.IsRemote) {
				entries = new List<ITextTarget>();
				AddSection(sections, (Resource)Dispatcher.StringTable.DecodeLabel(4, '1', 6, 1054163183), entries, packageName, context);
				entries.Add(CreateEntry(new SettingSpec {
					Kind = cc.gv.Toggle,
					DefaultValue = (Resource)NativeBridge.DecodeString(5, 1286138461, null),
					Key = (Resource)StringDecoder3.DecodeString(817425488, 1, typeof(ResourceTable), 14L),
					Summary = (Resource)StringDecoder.LookupPrimary(1, null, 1138035811),
					Title = (Resource)StringDecoder2.DecodeString(1479465315, 5, typeof(StringDecoder3)),
				}, packageName, className, context));
				entries.Add(CreateEntry(new SettingSpec {
					Kind = cc.gv.List,
					DefaultValue = (Resource)StringTables.DecodeString(2, 59369616, '¥', 1),
					Dependency = StringDecoder3.DecodeString(817425490, 3, typeof(StringHelper), 2L),
					Entries = (Resource)StringDecoder3.DecodeString(817422707, 6, typeof(ItemViewer.ItemComparer), 7L),
					EntryValues = (Resource)StringDecoder.LookupSecondary(4, 1186528590, 15),
					Key = (Resource)StringTable.DecodeString(typeof(ServiceRegistry), null, 422490336, 6),
					Summary = (Resource)StringTable.DecodeString(typeof(SessionController.SearchTask), null, 422491517, 4),
					Title = (Resource)Dispatcher.StringTable.DecodeName(7, 450917974, null, null),
				}, packageName, className, context));
				entries.Add(CreateEntry(new SettingSpec {
					Kind = cc.gv.List,
					DefaultValue = (Resource)StringDecoder.LookupSecondary(5, 1186526415, 1),
					Dependency = StringDecoder3.DecodeString(817425490, 3, typeof(PageBuilder.EventBinder), 1L),
					Entries = (Resource)StringHelper.DecodeCachedString(null, 'f', 649110348, 2),
					EntryValues = (Resource)NativeBridge.DecodeString(8, 1286138456, null),
					Key = (Resource)StringDecoder2.DecodeString(1479465990, 7, typeof(NodeWrapper)),
					Summary = (Resource)StringDecoder.LookupPrimary(0, null, 1138035780),
					Title = (Resource)StringDecoder2.DecodeString(1479465219, 1, typeof(CodeEmitter.Finisher)),
				}, packageName, className, context));
			}

			// This section is added only when IStatusReporter.j is true. Its fourth toggle
			// additionally needs StringTable2.IsExecutable.
			if (IStatusReporter.j) {
				entries = new List<ITextTarget>();
				AddSection(sections, (Resource)StringDecoder.LookupSecondary(3, 1186528682, 20), entries, packageName, context);
				entries.Add(CreateEntry(new SettingSpec {
					Kind = cc.gv.Toggle,
					DefaultValue = (Resource)StringDecoder2.DecodeString(1479465866, 8, typeof(SocketHelpers)),
					Key = (Resource)StringTable.DecodeString(typeof(FileStore.kw), null, 422490245, 5),
					Summary = (Resource)StringTables.DecodeString(1, 59371123, '\u009A', 5),
					Title = (Resource)StringTable.DecodeString(typeof(NativeBridge2.MethodComparer), null, 422491411, 4),
				}, packageName, className, context));
				entries.Add(CreateEntry(new SettingSpec {
					Kind = cc.gv.Toggle,
					DefaultValue = (Resource)StringDecoder2.DecodeString(1479465861, 7, typeof(DataLoadException)),
					Dependency = StringTable.DecodeString(typeof(ResourceLoader.PendingRequest), null, 422490245, 5),
					Key = (Resource)StringDecoder3.DecodeString(817425532, 6, typeof(PageBuilder.CachedDelegates), 10L),
					Summary = (Resource)StringHelper.DecodeCachedString(null, 'Å', 649110314, 7),
					Title = (Resource)NativeBridge.DecodeString(2, 1286138478, null),
				}, packageName, className, context));
				entries.Add(CreateEntry(new SettingSpec {
					Kind = cc.gv.Toggle,
					DefaultValue = (Resource)StringDecoder2.DecodeString(1479465861, 7, typeof(Counters)),
					Dependency = StringTable.DecodeString(typeof(SessionController.SearchTask), null, 422490247, 7),
					Key = (Resource)StringTables.DecodeString(3, 59369651, '\u0014', 3),
					Summary = (Resource)StringTable.DecodeString(typeof(ActionHelpers.MessageContext), null, 422491406, 0),
					Title = (Resource)Dispatcher.StringTable.DecodeName(3, 450918070, null, null),
				}, packageName, className, context));
				if (StringTable2.IsExecutable) {
					entries.Add(CreateEntry(new SettingSpec {
						Kind = cc.gv.Toggle,
						DefaultValue = (Resource)StringDecoder2.DecodeString(1479465858, 0, typeof(ResourceLoader.ResultNotifier)),
						Key = (Resource)StringTables.DecodeString(3, 59369801, '\u0012', 14),
						Summary = (Resource)Dispatcher.StringTable.DecodeLabel(5, '¯', 14, 1054163074),
						Title = (Resource)StringDecoder.LookupPrimary(1, null, 1138035775),
					}, packageName, className, context));
				}
			}

			// Always-present section with one list entry and two toggles, plus one more toggle
			// each when IsHovered or IsPressed is set.
			entries = new List<ITextTarget>();
			AddSection(sections, (Resource)StringDecoder3.DecodeString(817422672, 5, typeof(StringTable.drawable), 3L), entries, packageName, context);
			entries.Add(CreateEntry(new SettingSpec {
				Kind = cc.gv.List,
				DefaultValue = (Resource)StringDecoder.LookupSecondary(4, 1186527290, 0),
				Entries = (Resource)StringDecoder3.DecodeString(817422783, 8, typeof(PageBuilder.ReloadHandler), 10L),
				EntryValues = (Resource)StringDecoder.LookupSecondary(7, 1186528653, 8),
				Key = (Resource)NativeBridge.DecodeString(0, 1286137925, null),
				Summary = (Resource)StringTable.DecodeString(typeof(BrowserView.DelegateCache), null, 422491609, 8),
				Title = (Resource)Dispatcher.StringTable.DecodeName(3, 450918037, null, null),
			}, packageName, className, context));
			entries.Add(CreateEntry(new SettingSpec {
				Kind = cc.gv.Toggle,
				DefaultValue = (Resource)NativeBridge.DecodeString(7, 1286138463, null),
				Key = (Resource)Dispatcher.StringTable.DecodeLabel(4, 'Æ', 2, 1054163528),
				Summary = (Resource)StringDecoder3.DecodeString(817422743, 2, typeof(StringTable), 5L),
				Title = (Resource)StringDecoder.LookupSecondary(8, 1186528739, 16),
			}, packageName, className, context));
			entries.Add(CreateEntry(new SettingSpec {
				Kind = cc.gv.Toggle,
				DefaultValue = (Resource)StringDecoder2.DecodeString(1479465860, 6, typeof(NetworkUtils)),
				Key = (Resource)StringDecoder3.DecodeString(817425694, 2, typeof(CodeEmitter.ContentLoader), 15L),
				Summary = (Resource)StringTables.DecodeString(4, 59371083, '°', 2),
				Title = (Resource)StringTable.DecodeString(typeof(sl), null, 422491640, 0),
			}, packageName, className, context));
			if (StringTable2.IsHovered) {
				entries.Add(CreateEntry(new SettingSpec {
					Kind = cc.gv.Toggle,
					DefaultValue = (Resource)NativeBridge.DecodeString(6, 1286138462, null),
					Key = (Resource)StringHelper.DecodeCachedString(null, '\u0003', 649110771, 1),
					Summary = (Resource)NativeBridge.DecodeString(5, 1286138379, null),
					Title = (Resource)Dispatcher.StringTable.DecodeLabel(3, 'Á', 13, 1054163112),
				}, packageName, className, context));
			}
			if (StringTable2.IsPressed) {
				entries.Add(CreateEntry(new SettingSpec {
					Kind = cc.gv.Toggle,
					DefaultValue = (Resource)StringDecoder2.DecodeString(1479465863, 5, typeof(FileStore.Bolts)),
					Key = (Resource)NativeBridge.DecodeString(3, 1286139774, null),
					Summary = (Resource)StringDecoder3.DecodeString(817422847, 7, typeof(WebFetcher2.FetchAction), 5L),
					Title = (Resource)StringDecoder.LookupSecondary(7, 1186528719, 7),
				}, packageName, className, context));
			}

			// Single-entry section added only when ResourceTable.FlagFourteen is true.
			if (ResourceTable.FlagFourteen) {
				entries = new List<ITextTarget>();
				AddSection(sections, (Resource)StringDecoder3.DecodeString(817422815, 5, typeof(FolderView), 2L), entries, packageName, context);
				entries.Add(CreateEntry(new SettingSpec {
					Kind = cc.gv.Toggle,
					DefaultValue = (Resource)StringDecoder2.DecodeString(1479465857, 3, typeof(RequestHandler)),
					Key = (Resource)Dispatcher.StringTable.DecodeLabel(5, 'Í', 10, 1054164456),
					Summary = (Resource)StringDecoder.LookupSecondary(6, 1186528302, 17),
					Title = (Resource)StringTables.DecodeString(2, 59370924, '¼', 12),
				}, packageName, className, context));
			}

			// Depending on the flags, the map holds between five and eight sections.
			return sections;
		}

		/// <summary>
		/// Shows a multi-choice list of adapters, with rows checked for ids found in the stored
		/// selection. The choice callback rebuilds the selection string from the checked rows. Both
		/// the j handler and the cg registration store it and refresh a Latches page's adapter
		/// summary. All three lambdas capture the same local selection variable, so the handlers
		/// store the value the callback last built.
		/// </summary>
		internal static void ShowAdapterDialog(Context2 context, ItemList<AdapterScanner.AdapterInfo> adapters)
		{
			var labels = new ItemList<Resource>();
			for (int i = 0; i < adapters.Count; i++) {
				// Each label joins the adapter's Description and Address with decoded pieces.
				// Labels keep adapter order, so row i refers to adapter i.
				Resource label = (Resource)StringDecoder3.ConcatStrings<string, string, string, string>(adapters.v(i).Description, StringDecoder.LookupPrimary(6, null, 1138034796), adapters.v(i).Address, StringDecoder.LookupSecondary(1, 1186526806, 3), 144, 'ñ');
				labels.u(label);
			}

			Codec[] items = Resource.r(labels);
			var builder = new IWidgetHost.Assembler(context);
			builder.tt(StringDecoder3.DecodeString(817422788, 0, typeof(StartupForm.UnhandledHandlers), 3L));

			// selected is indexed in parallel with adapters, which relies on items having one row
			// per adapter.
			var selected = new Flag[items.Length];
			string selection = (string)GetAdapterSelection(context);
			// A null selection, or one that normalizes to the compared value, leaves every row
			// unchecked.
			if (selection != null && !WidgetInitializer.TextMatches<string, string>(RemoteConnection.NormalizeText<string>(selection, 135, 180), StringDecoder.LookupPrimary(4, null, 1138035183), 1023, 1000)) {
				string[] ids = Dispatcher.StringTable.SplitStrings<string>(selection, new string[] { Dispatcher.StringTable.DecodeName(1, 450917330, null, null) }, StringSplitOptions.RemoveEmptyEntries, 'ȸ', 614);
				for (int i = 0; i < selected.Length; i++) {
					foreach (string id in ids) {
						// A row is checked when any stored id matches its adapter Id. A duplicated
						// id just sets the same row again.
						if (WidgetInitializer.TextMatches<string, string>(id, adapters.v(i).Id, 438, 417))
							selected[i] = (Flag)true;
					}
				}
			}

			builder.m(items, selected, new EventRouter.gc(new Action<object>(_ => {
				// The selection is rebuilt from its starting value on each call, so rows no longer
				// checked drop out.
				selection = StringDecoder.LookupPrimary(2, null, 1138035177);
				for (int i = 0; i < selected.Length; i++) {
					if (!(bool)selected[i])
						continue;
					// Before each id, a separator is appended unless selection still matches the
					// compared value. With rows 0 and 2 checked, id 0 is appended first; then, if
					// the comparison fails, the separator and id 2 follow.
					if (!WidgetInitializer.TextMatches<string, string>(selection, StringDecoder.LookupPrimary(6, null, 1138035181), 267, 284))
						selection = StartupForm.JoinPair<string, string>(selection, Dispatcher.StringTable.DecodeName(6, 450917333, null, null), 'ŕ', 'Ā');
					selection = StartupForm.JoinPair<string, string>(selection, adapters.v(i).Id, 'ɭ', 'ȸ');
				}
			})));

			IWidgetHost dialog = builder.va();
			// Stores the current selection and, when the context is a Latches page, refreshes its
			// adapter summary.
			dialog.j(DialogWindow.w, context.q().x(ResponseHelpers.ResourceIndex.ResourceIdXy), new EventRouter.Action2(new Action<object>(_ => {
				SetAdapterSelection(context, (Resource)selection);
				if (context is Latches)
					((Latches)context).UpdateAdapterSummary();
			})));
			((DialogWindow)dialog).cg(new EventRouter.Registration(new EventHandler((sender, args) => {
				SetAdapterSelection(context, (Resource)selection);
				if (context is Latches)
					((Latches)context).UpdateAdapterSummary();
			})));
			((Context)dialog).cb();
		}

		internal static void SetText07(Context2 context, Resource value)
		{
			// Resolves its editor through GetPreferences, like SetOptionsText.
			HandleSource.Handle editor = NativeBridge.ResolveHandle<HandleSource>(GetPreferences(context), 649, 736);
			editor.r((Resource)StringHelper.DecodeCachedString(null, 'ç', 649110262, 7), value);
			editor.qh();
		}

		internal static Resource GetText07(Context2 context)
		{
			return HelperBase.LookupItem<string, HandleSource, Resource>(GetPreferences(context), StringHelper.DecodeCachedString(null, '`', 649110258, 3), null, 'ý', 183);
		}

		/// <summary>
		/// Click handler registered in SetupOptionsPreference. It uses the context field set in o
		/// and passes a null string.
		/// </summary>
		private void OnPreferenceClicked(object sender, EventArgs e)
		{
			CodeEmitter.r((Context2)context, (string)null);
		}

		public partial class SettingSpec
		{
			/// <summary>
			/// Decides the entry's form; BuildSections uses List, Toggle and Action.
			/// </summary>
			public cc.gv Kind;
			/// <summary>
			/// Starting value of the entry; left unset for the Action entry.
			/// </summary>
			public Resource DefaultValue;
			/// <summary>
			/// Choice labels, set only on List entries.
			/// </summary>
			public Resource Entries;
			/// <summary>
			/// Values for the choices, set alongside Entries on List entries.
			/// </summary>
			public Resource EntryValues;
			/// <summary>
			/// Name the entry is stored under, cast to string by CreateEntry.
			/// </summary>
			public Resource Key;
			/// <summary>
			/// Passed through ResolveText by CreateEntry, so it may be a lookup name or literal
			/// text.
			/// </summary>
			public Resource Summary;
			/// <summary>
			/// Resolved through ResolveText like Summary; it also serves as the section title form
			/// in AddSection.
			/// </summary>
			public Resource Title;
			/// <summary>
			/// Plain string, unlike the Resource members. It is set on some toggle and list entries
			/// in BuildSections.
			/// </summary>
			internal string Dependency;

			public SettingSpec()
			{
			}
		}
	}
}
