/*
 * The settings page registers a fixed list of settings when it loads, and attaches a change
 * handler to each one. When a handler fires, it maps its setting to a numeric id through an
 * ordered chain of checks. It then builds a ConfigSource from the page's Store and a value source,
 * places the id in a fresh ActionParams, and hands the result to Store. Load must run before any
 * handler fires, because the handlers read Page.Store.
 */
using System;
using Contracts;
using Interop;

namespace App.Pages
{
	internal sealed partial class SettingsPage : SettingsPageBase
	{
		internal Context Store;

		internal SettingsPage(ConfigSource source) : base(source) { }

        public override void Load(ActionParams parameters)
		{
			// Store is set first, before base.Load and before AddNotices attaches handlers, so
			// every handler created later sees a non-null Store.
			Store = this;
			base.Load(parameters);
            StringTables.Dispatch<Context, ConfigSource>(this, ErrorCodes.BetaCode, new ConfigSource(), 645, 749);
			// Reset has an empty body, so this call currently has no effect.
			Reset();

			FileBrowserWindow.IsActive = ControlHost.ResolveState(true, 136, 167); ClientRouter.isPlaying = (Flag)true;
            AddNotices();
		}

		internal void AddNotices()
		{
			// Ten settings are registered in this order. The first seven pass through
			// ConvertFromString, and the last three are cast straight to Resource.
			AddSetting(EndpointParser.ConvertFromString<string>(StringTable.DecodeString(typeof(CharMap), null, 422490580, 5), 727, 'ʆ'));
			AddSetting(EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(6, 450917281, null, null), 100, '5'));
			AddSetting(EndpointParser.ConvertFromString<string>(StringDecoder3.DecodeString(817424902, 1, typeof(SettingsPage.SettingChangeHandler), 7L), 435, 'Ǣ'));
			AddSetting(EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(1, 1186527007, 25), 731, 'ʊ'));
			AddSetting(EndpointParser.ConvertFromString<string>(StringTables.DecodeString(6, 59370303, '\u001A', 6), 729, 'ʈ'));
			AddSetting(EndpointParser.ConvertFromString<string>(StringTable.DecodeString(typeof(hh), null, 422490567, 4), 155, 'Ê'));
			AddSetting(EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(2, 450917270, null, null), 157, 'Ì'));
			AddSetting((Resource)StringDecoder3.DecodeString(817425022, 5, typeof(Helpers), 0L));
			AddSetting((Resource)StringDecoder.LookupSecondary(1, 1186526989, 31));
			AddSetting((Resource)StringTables.DecodeString(2, 59370255, '1', 8));
		}

		internal void AddSetting(Resource setting)
		{
			// Each handler captures both the page and its own setting, so when the event fires it
			// knows which setting changed.
			SettingsPage.SettingChangeHandler handler = new SettingsPage.SettingChangeHandler { Page = this, Setting = setting };
			ITextTarget target = HelperBase.ExecuteQuery<string, SettingsPageBase>(this, StringHelper.ToText<Resource>(handler.Setting, 278, 'ŕ'), 483, 433);
			// If the query finds no target, the null-conditional skips the call, and that setting
			// silently gets no change handler.
			target?.em(new ITextTarget.ControlHandlerInfo(new System.EventHandler(handler.OnChanged)));
		}

		/// <summary>
		/// The setting argument is ignored, so every setting receives the same shared value source.
		/// </summary>
		private IValueSource2 GetValueSource(Resource setting) { return StringTable2.OtherTypeRef; }

		internal int GetSettingId(Resource setting)
		{
			// The checks run in order and the first match wins, so a setting that matches several
			// tests takes the earliest id. The first seven tests go through Query and
			// ConvertToBool, and the last three cast the result of q to bool.
			if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(setting, StringTable.DecodeString(typeof(SessionManager), null, 422490582, 7), 413, 436), 'y', 113))
				return StringTable.xml.settings_speedopt;
			if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(setting, Dispatcher.StringTable.DecodeName(5, 450917282, null, null), 732, 757), '\u0016', 30))
				return StringTable.xml.settings_autoretry;
			if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(setting, StringDecoder3.DecodeString(817424902, 1, typeof(ProtocolHelpers), 1L), 440, 401), 'Ϟ', 982))
				return StringTable.xml.settings_webbrowser;
			if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(setting, StringDecoder.LookupSecondary(3, 1186527005, 1), 844, 869), 'ô', 252))
				return StringTable.xml.settings_download;
			if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(setting, StringTables.DecodeString(3, 59370298, '?', 4), 993, 968), '½', 181))
				return StringTable.xml.settings_thumbnails;
			if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(setting, StringTable.DecodeString(typeof(SessionController.DetailHandler), null, 422490566, 5), 226, 203), '̹', 817))
				return StringTable.xml.settings_searchwebpages;
			if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(setting, Dispatcher.StringTable.DecodeName(2, 450917270, null, null), 137, 160), '͐', 856))
				return StringTable.xml.settings_notifications;
			if ((bool)setting.q((object)StringDecoder3.DecodeString(817425020, 7, typeof(global::Dispatcher), 1L)))
				return StringTable.xml.settings_file;
			if ((bool)setting.q((object)StringDecoder.LookupSecondary(5, 1186526985, 11)))
				return StringTable.xml.settings_service;
			if ((bool)setting.q((object)StringTables.DecodeString(3, 59370254, 'N', 13)))
				return StringTable.xml.settings_advanced;
			// Returns 0 when no test matches. OnChanged still dispatches that 0 as the id.
			return 0;
		}

		internal void Reset()
		{
		}

		internal sealed partial class SettingChangeHandler
		{
			public SettingsPage Page;
			public Resource Setting;

			internal void OnChanged(object sender, System.EventArgs e)
			{
				// The id is recomputed on every event rather than cached, so it reflects the
				// setting's state at the moment of the change.
				int id = Page.GetSettingId(Setting);
				IValueSource2 valueSource = Page.GetValueSource(Setting);
				// This reads Page.Store, which is only assigned in Load, so the handler depends on
				// Load having already run.
				ConfigSource config = new ConfigSource(StringDecoder3.AcquireValue<Context>(Page.Store, 878, 805), valueSource);
				ActionParams parameters = new ActionParams();
				ViewAdapter.Dispatch<ActionParams, Resource, IResult>(parameters, EndpointParser.ConvertFromString<string>(StringDecoder3.DecodeString(817424454, 1, typeof(AdapterScanner.AdapterInfo), 5L), 560, 'ɡ'), NativeBridge2.CastUj(id, 969, 970), 365, 320);
				// The parameters are filled by the dispatch above before being passed to config,
				// and config is then passed to Store last.
				config.e(parameters);
                Page.Store.dd(config);
			}
		}
	}
}
