/*
 * Sets the window title when the page is built, then hides a fixed set of settings pages by name.
 * The same hiding runs again after every Reload, which can also remove a speed entry from a
 * settings combo box. CanHandle skips the base check while StringTable2.IsBlocked is set, and
 * Refresh builds the subtitle from two resources. The static members below are thin wrappers that
 * cast their generic argument and forward to a single instance call.
 */
using System;
using Atk;

namespace App.Pages {
    public partial class MainWindow : Latches {
        /// <summary>
        /// The cast of MainWidget to Gtk.Window throws if that widget is not a window; the title is
        /// set only after the base constructor has run.
        /// </summary>
        public MainWindow(Interop.ConfigSource s) : base(s) {
            ((Gtk.Window)((Contracts.Context)this).MainWidget).Title = (string)Dispatcher.EndpointComparer.ResolveValue<Interop.Binding>(NativeBridge2.Resolve<Interop.Context2>(this, 'Ǜ', 484), ResponseHelpers.ResourceIndex.ResourceIdYi, 629, 631);
            this.HideUnusedSettings();
        }
        /// <summary>
        /// Called from the constructor and again after base.Reload, so the same five pages are
        /// re-hidden each time.
        /// </summary>
        private void HideUnusedSettings() {
            HideSettings(new string[]{StringHelper.DecodeCachedString(null, '`', 649110775, 5), StringDecoder.LookupPrimary(7, null, 1138035132), NativeBridge.DecodeString(1, 1286139772, null), StringDecoder2.DecodeString(1479466880, 6, typeof(FolderView.TextNotifier)), StringDecoder2.DecodeString(1479466880, 6, typeof(FolderView.StatusTracer))});
        }
        /// <summary>
        /// A name with no matching page is skipped; Hidden is set before the widget check, so a
        /// page without a widget is still marked hidden.
        /// </summary>
        private void HideSettings(string[] e) {
            foreach (var f in e) {
                var g = HelperBase.ExecuteQuery<string, Contracts.SettingsPageBase>(this, f, 620, 574);
                if ((object)g == null)
                    continue;
                g.Hidden = true;
                if ((object)g.Widget == null)
                    continue;
                Utility.SetWidgetVisible<Gtk.Widget>(g.Widget, false, 478, 409);
            }
        }
        /// <summary>
        /// While IsBlocked is set, e is flushed and a fixed state is returned without asking the
        /// base class.
        /// </summary>
        public override Flag CanHandle(Contracts.IRefreshable e) {
            if (StringTable2.IsBlocked) {
                ViewAdapter.Flush<Contracts.IRefreshable>(e, 935, 905);
                return ControlHost.ResolveState(true, 235, 196);
            }
            return base.CanHandle(e);
        }
        /// <summary>
        /// Acts only when the page's control is a SpeedSelector; it searches the combo's ListStore
        /// for the row matching the text form of f, so f = 2 looks for the row converted from 2.
        /// </summary>
        private void RemoveSpeedOption(string e, int f) {
            var g = HelperBase.ExecuteQuery<string, Contracts.SettingsPageBase>(this, e, 485, 439);
            if (g.Control is Contracts.SpeedSelector) {
                var h = (Gtk.ListStore)(object)ControlHelpers.GetModel<Gtk.ComboBox>((Contracts.SpeedSelector)(object)g.Control, 635, 542);
                var j = default(Gtk.TreeIter);
                var i = ControlHost.ResolveState(Dispatch.FindIterFromString<Gtk.ListStore, string>(h, ref j, MiscUtilities.ToText<object>((object)f, '7', 'i'), 338, 355), 946, 925);
                // Only the single row that the search pointed j at is removed.
                if ((bool)i)
                    h.Remove(ref j);
            }
        }
        /// <summary>
        /// Order matters: base.Reload runs first, then hiding, then the speed option 2 is removed
        /// unless IsHidden is set.
        /// </summary>
        public override void Reload(string e) {
            base.Reload(e);
            this.HideUnusedSettings();
            if (!StringTable2.IsHidden)
                RemoveSpeedOption(NativeBridge.DecodeString(3, 1286139748, null), 2);
        }
        /// <summary>
        /// The argument e is not read; the subtitle depends only on the two converted resources.
        /// </summary>
        internal override void Refresh(int e) {
            Resource first = EndpointParser.ConvertFromString<string>(StringHelper.DecodeCachedString(null, '\u001F', 649110944, 4), 921, 'ψ');
            Resource second = EndpointParser.ConvertFromString<string>(StringDecoder3.DecodeString(817424784, 7, typeof(ServiceRegistry), 1L), 469, 'Ƅ');
            ((Contracts.SettingsPageBase)this).SetSubtitle(Latches.ComposeText((Interop.Context2)this, first, second));
        }
        /// <summary>
        /// In this and the following wrappers, the extra int, char and short parameters are not
        /// read.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static System.Net.NetworkInformation.NetworkInterface[] GetNetworkInterfaces(int x, char y) {
            return System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
        }
        [System.Security.SecuritySafeCritical]
        internal static void Attach<T0, T1>(T1 source, T0 item, int g, short h) where T0 : Resource where T1 : Interop.ConfigSource {
            source.Add((Resource)item);
        }
        [System.Security.SecuritySafeCritical]
        internal static void Start<T0>(T0 control, short cj, short ti) where T0 : Contracts.ListControl {
            ((Contracts.ListControl)control).Start();
        }
        [System.Security.SecuritySafeCritical]
        internal static bool IsReady<T0>(T0 channel, short c, short x) where T0 : Interop.Channel {
            return ((Interop.Channel)channel).IsReady();
        }
        [System.Security.SecuritySafeCritical]
        internal static Gtk.Widget FindWidget<T0>(T0 context, int index, char ibus, short ax) where T0 : Contracts.Context {
            // The `as` cast yields null when the child at index is not a Gtk.Widget.
            Atk.Implementor io = ((Contracts.Context)context).GetChild(index);
            return (object)io as Gtk.Widget;
        }
        [System.Security.SecuritySafeCritical]
        internal static void Reset<T0>(T0 context, int hq, int uh) where T0 : Contracts.Context {
            ((Contracts.Context)context).ResetView();
        }
        [System.Security.SecuritySafeCritical]
        internal static void Register<T0, T1, T2, T3, T4>(T1 dialog, T0 name, T2 type, T4 label, T3 value, int flags, int rx, short k) where T0 : class where T1 : Contracts.Dialog2 where T2 : System.Type where T4 : class {
            ((Contracts.Dialog2)dialog).Register((string)(object)name, (System.Type)type, (string)(object)label, (object)value, flags);
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetValue<T0>(T0 context, bool enabled, int vc, int id) where T0 : Contracts.Context {
            ((Contracts.Context)context).SetEnabled(enabled);
        }
        [System.Security.SecuritySafeCritical]
        internal static void ApplyLayout<T0>(T0 reader, long offset, int yeu, int iol) where T0 : Interop.IReader2 {
            // Moves the reader to offset; other parameters are ignored.
            reader.Seek(offset);
        }
        [System.Security.SecuritySafeCritical]
        internal static Interop.Channel Resolve<T0>(T0 provider, char ic, char ix) where T0 : Interop.ChannelProvider {
            // Returns null when the provider's channel is not an Interop.Channel.
            Interop.ChannelBase result = ((Interop.ChannelProvider)provider).GetChannel();
            return (object)result as Interop.Channel;
        }
    }
}
