/*
 * Builds the application's dialog pages, starts message boxes on their own dispatchers, and posts
 * small parameter sets to a dispatcher's provider. Every page builder first checks OnGtkThread;
 * when that check fails, it re-queues itself with the same arguments and returns. Otherwise it
 * assembles a host window, adds a title, puts a configured label or view in a container, and binds
 * the response buttons, and ShowAll comes last. Button callbacks run later, so the values they
 * need are kept in small state objects or in lazily created static delegates in CachedDelegates.
 * The Send methods share one sequence: extract a provider, fill an ActionParams, add the params to
 * the provider, then post the provider. The static fields ActivePage and boundContext hold state
 * across calls: logging reads the first and BindHandle overwrites the second.
 */
using System;

namespace App.Pages {
    sealed partial class PageBuilder {
        /// <summary>
        /// Shared page that log output is written to; StartLogWriter and
        /// CachedDelegates.ShowHelpPage do nothing while it is null, and WriteLog calls Write on it
        /// without any null check.
        /// </summary>
        internal static Contracts.IRequestSink ActivePage;
        internal static Contracts.ScrollContainer PageLayout;

        /// <summary>
        /// Last handle passed to BindHandle; each call overwrites it, including with null, so it
        /// only ever reflects the most recent call.
        /// </summary>
        static App.Core.LanguageTag boundContext;

        internal PageBuilder() {
        }

        /// <summary>
        /// Copies owner and text into a DialogStarter before Start is called, so RunDialog reads
        /// the filled fields when the new dispatcher invokes it.
        /// </summary>
        internal static void LaunchDialog(Interop.Context2 owner, Resource text) {
            DialogStarter starter = new DialogStarter();
            starter.Owner = owner;
            starter.Target = text;
            // The dispatcher is created just for this call and is not kept, so nothing here can
            // stop or wait on the dialog it runs.
            new Interop.Dispatcher(Dispatch.CreateDefault('ͻ', 802)).Start(new Action(starter.RunDialog));
        }

        /// <summary>
        /// Builds a page showing text in a scrolling label with one primary button; RefreshState
        /// keeps the page so the button callback can pass that same page to MainPage.ProcessItem
        /// later.
        /// </summary>
        internal static void BuildMainPage(Resource title, Resource text, Contracts.Context context) {
            // When OnGtkThread is false, a closure with the same three arguments goes to
            // PostToGtkThread and this call returns without building anything; the rest of the
            // method runs only after that check passes.
            if (!OnGtkThread()) { PostToGtkThread(() => BuildMainPage(title, text, context)); return; }
            // A new state object per call, so two main pages open at once each refresh their own
            // window, not a shared one.
            RefreshState state = new RefreshState();
            Contracts.IWidgetHost.Assembler assembler = new Contracts.IWidgetHost.Assembler((Interop.Context2)context);
            // The page must be stored in state before the primary action is bound below, because
            // OnRefresh reads state.Page and does not check it for null.
            state.Page = assembler.Build();
            // Unlike the builders that take a Flag argument, this one passes a fixed state from
            // ControlHost.ResolveState(false, ...), so every main page gets the same setting.
            WidgetHelpers.SubmitItem<Contracts.DialogWindow>(state.Page, ControlHost.ResolveState(false, 476, 499), 677, 705);
            ItemViewer.AddItem<Contracts.DialogWindow, Resource>(state.Page, title, 913, '΄');

            // The label is created by casting the context to Interop.Context3, so the caller must
            // pass a context that supports that cast or an InvalidCastException is thrown here.
            Contracts.IRequestSink label = new Contracts.IRequestSink((Interop.Context3)context);
            HelperBase.RunOperations<Contracts.IRequestSink>(label, Interop.Placement.Start, '}', 35);
            PageHelpers.RegisterHandler<Resource, Contracts.IRequestSink>(label, text, '̎', 840);
            NativeBridge2.RecordValue<Contracts.IRequestSink>(label, Contracts.ConfigurationSettings.WordWrap, 'X', 'L');
            InterfaceHolder.FlushStream<Contracts.IRequestSink>(label, 11, 86, ' ');
            // This builder passes 5 for the four leading ConfigureItem values, where most other
            // label builders in this class pass 10.
            ItemViewer.ItemComparer.ConfigureItem<Contracts.IRequestSink>(label, 5, 5, 5, 5, 300, 'ď');

            // The label goes inside a ScrollContainer so that long text scrolls within the page
            // instead of growing the window.
            Contracts.ScrollContainer scroller = new Contracts.ScrollContainer((Interop.Context2)context);
            scroller.Add(label);

            state.Page.SetContent(scroller);
            // The button caption is looked up from the context's string table under ResourceIdXy,
            // and the callback is a fresh delegate bound to this call's state. ShowAll follows,
            // after content and action are attached.
            state.Page.SetPrimaryAction(((Interop.Context2)context).GetStrings().GetString(ResponseHelpers.ResourceIndex.ResourceIdXy), new Contracts.EventRouter.Action2(new Action<object>(state.OnRefresh)));

            ((Contracts.Context)state.Page).ShowAll();
        }

        /// <summary>
        /// Same flow as BuildMainPage, but the text goes into a ChangeNotifiable view, and the
        /// button calls ListRefreshState.OnListRefresh with this page.
        /// </summary>
        internal static void BuildDetailPage(Resource title, Resource text, Contracts.Context context) {
            if (!OnGtkThread()) { PostToGtkThread(() => BuildDetailPage(title, text, context)); return; }
            ListRefreshState state = new ListRefreshState();
            Contracts.IWidgetHost.Assembler assembler = new Contracts.IWidgetHost.Assembler((Interop.Context2)context);
            state.Page = assembler.Build();
            // No SubmitItem call here, so unlike BuildMainPage this page never gets the fixed
            // state value.
            ItemViewer.AddItem<Contracts.DialogWindow, Resource>(state.Page, title, 1, '\u0014');

            Contracts.ChangeNotifiable view = new Contracts.ChangeNotifiable((Interop.Context2)context);
            Dispatcher.StringTable.Toggle<Contracts.ChangeNotifiable>(view, true, 751, 745);
            // The text is first converted with ConvertToOfResult and the result is handed to the
            // view through DispatchUpdate; the raw Resource is not passed directly.
            ResponseHelpers.DispatchUpdate<Interop.Codec, Contracts.ChangeNotifiable>(view, InterfaceHolder.ConvertToOfResult<Resource>(text, 'ȑ', 'Ȓ'), 260, 296);
            // Horizontal and then vertical limits are applied to the view before it is wrapped, so
            // the container receives an already configured widget.
            ViewAdapter.Notify<Contracts.ChangeNotifiable>(view, Contracts.Limits.Horizontal, 306, 372);
            StringHelper.ApplyChange<Contracts.ChangeNotifiable>(view, Contracts.Limits.Vertical, 52, '3');
            InterfaceHolder.NotifyProgress<Contracts.ChangeNotifiable>(view, 20f, 42, 'z');
            ControlHost.ProcessItem<Contracts.ChangeNotifiable>(view, 10, 10, 10, 10, 'ŝ', 314);

            Contracts.ScrollContainer scroller = new Contracts.ScrollContainer((Interop.Context2)context);
            scroller.Add(view);

            state.Page.SetContent(scroller);
            // The primary caption comes from ResourceIdXy, the same key the other refresh-style
            // pages use; the delegate is bound to this call's ListRefreshState.
            state.Page.SetPrimaryAction(((Interop.Context2)context).GetStrings().GetString(ResponseHelpers.ResourceIndex.ResourceIdXy), new Contracts.EventRouter.Action2(new Action<object>(state.OnListRefresh)));

            ((Contracts.Context)state.Page).ShowAll();
        }

        /// <summary>
        /// Builds a panel whose label text comes from an event binding rather than a Resource,
        /// styled with the dialog body font looked up from the context.
        /// </summary>
        internal static void BuildPanel(Resource title, Interop.EventBinding binding, Contracts.Context context) {
            if (!OnGtkThread()) { PostToGtkThread(() => BuildPanel(title, binding, context)); return; }
            Interop.Holder holder = new Interop.Holder();
            // Fills holder with the value stored under StyleKeys.Dialog.Body.Font; this must run
            // before the label and scroller are created, because both are built from holder.Value.
            ViewAdapter.ReadPayload<Contracts.Context>(context, 229, 143).Lookup(Interop.StyleKeys.Dialog.Body.Font, holder, false);

            Contracts.IWidgetHost.Assembler assembler = new Contracts.IWidgetHost.Assembler((Interop.Context2)context);
            Contracts.IWidgetHost host = assembler.Build();
            ItemViewer.AddItem<Contracts.DialogWindow, Resource>(host, title, 825, '̬');

            // A new Context3 pairs the caller's context with the looked-up value, so the label is
            // created with that style instead of the context's own.
            Contracts.IRequestSink label = new Contracts.IRequestSink(new Interop.Context3((Interop.Context2)context, holder.Value));
            Dispatcher.ObjectComparer.Attach<Interop.EventBinding, Contracts.IRequestSink>(label, binding, 32, '[');
            InterfaceHolder.FlushStream<Contracts.IRequestSink>(label, 15, 858, '̬');
            ItemViewer.ItemComparer.ConfigureItem<Contracts.IRequestSink>(label, 10, 10, 10, 10, 519, 'Ȥ');

            // The scroller gets its own new Context3 from the same value rather than sharing the
            // label's instance.
            Contracts.ScrollContainer scroller = new Contracts.ScrollContainer((Interop.Context2)new Interop.Context3((Interop.Context2)context, holder.Value));
            RequestFactory.AttachWidget<Contracts.ScrollContainer, Gtk.Widget>(scroller, label, 703, 'ˠ');

            // The scroller is attached to the host through Dispatch.ApplyToWidget, not SetContent
            // as in BuildMainPage.
            Dispatch.ApplyToWidget<Gtk.Widget, Contracts.IWidgetHost>(host, scroller, 884, 869);
            // The handler is created on first use and cached in CachedDelegates.RefreshHandler, so
            // every panel shares one delegate pointing at the singleton Instance.
            host.SetPrimaryAction(((Interop.Context2)context).GetStrings().GetString(ResponseHelpers.ResourceIndex.ResourceIdXy), new Contracts.EventRouter.Action2(CachedDelegates.RefreshHandler ?? (CachedDelegates.RefreshHandler = new Action<object>(CachedDelegates.Instance.OnRefreshSignal))));

            ((Contracts.Context)host).ShowAll();
        }

        /// <summary>
        /// Like BuildPanel, but the caller supplies both button captions and callbacks and the
        /// Flag, and gets the built host back.
        /// </summary>
        internal static Contracts.IWidgetHost BuildButtonRow(Resource title, Interop.EventBinding binding, Contracts.Context context, Resource primaryLabel, Contracts.EventRouter.Action2 primaryAction, Resource secondaryLabel, Contracts.EventRouter.Action2 secondaryAction, Flag flag) {
            // On the wrong thread the call is wrapped and passed to BuildOnGtkThread, and that
            // call's return value is what the caller receives.
            if (!OnGtkThread()) return BuildOnGtkThread(() => BuildButtonRow(title, binding, context, primaryLabel, primaryAction, secondaryLabel, secondaryAction, flag));
            Interop.Holder holder = new Interop.Holder();
            // The font lookup comes first for the same reason as in BuildPanel: the label and
            // scroller below depend on holder.Value.
            ViewAdapter.ReadPayload<Contracts.Context>(context, 545, 587).Lookup(Interop.StyleKeys.Dialog.Body.Font, holder, false);

            Contracts.IWidgetHost.Assembler assembler = new Contracts.IWidgetHost.Assembler((Interop.Context2)context);
            Contracts.IWidgetHost host = assembler.Build();
            ItemViewer.AddItem<Contracts.DialogWindow, Resource>(host, title, 566, 'ȣ');
            // The caller's flag is applied here, where BuildMainPage uses a fixed value.
            WidgetHelpers.SubmitItem<Contracts.DialogWindow>(host, flag, 87, 51);

            Contracts.IRequestSink label = new Contracts.IRequestSink(new Interop.Context3((Interop.Context2)context, holder.Value));
            Dispatcher.ObjectComparer.Attach<Interop.EventBinding, Contracts.IRequestSink>(label, binding, 265, 'Ų');
            ItemViewer.ItemComparer.ConfigureItem<Contracts.IRequestSink>(label, 10, 10, 10, 10, 770, '̡');

            Contracts.ScrollContainer scroller = new Contracts.ScrollContainer((Interop.Context2)new Interop.Context3((Interop.Context2)context, holder.Value));
            scroller.Add(label);

            host.SetContent(scroller);
            // Both actions are taken from the caller as given. No caption is looked up in the
            // string table, so the caller controls the text of both buttons.
            host.SetPrimaryAction(primaryLabel, primaryAction);
            host.SetSecondaryAction(secondaryLabel, secondaryAction);

            ((Contracts.Context)host).ShowAll();
            // The host is returned after ShowAll, so the caller gets a window that is already
            // visible.
            return host;
        }

        /// <summary>
        /// Builds a host with a word-wrapped label from an event binding and three caller-supplied
        /// buttons, and returns it.
        /// </summary>
        internal static Contracts.IWidgetHost BuildListView(Resource title, Interop.EventBinding binding, Contracts.Context context, Resource firstLabel, Contracts.EventRouter.Action2 firstAction, Resource secondLabel, Contracts.EventRouter.Action2 secondAction, Resource thirdLabel, Contracts.EventRouter.Action2 thirdAction, Flag flag) {
            if (!OnGtkThread()) return BuildOnGtkThread(() => BuildListView(title, binding, context, firstLabel, firstAction, secondLabel, secondAction, thirdLabel, thirdAction, flag));
            Contracts.IWidgetHost.Assembler assembler = new Contracts.IWidgetHost.Assembler((Interop.Context2)context);
            Contracts.IWidgetHost host = assembler.Build();
            ItemViewer.AddItem<Contracts.DialogWindow, Resource>(host, title, 859, '͎');
            WidgetHelpers.SubmitItem<Contracts.DialogWindow>(host, flag, 12, 104);

            // Unlike the BuildPanel label, this one uses the context directly as Context3, so no
            // font value is looked up first.
            Contracts.IRequestSink label = new Contracts.IRequestSink((Interop.Context3)context);
            Dispatcher.ObjectComparer.Attach<Interop.EventBinding, Contracts.IRequestSink>(label, binding, 926, 'ϥ');
            NativeBridge2.RecordValue<Contracts.IRequestSink>(label, Contracts.ConfigurationSettings.WordWrap, 'Ĳ', 'Ħ');
            InterfaceHolder.FlushStream<Contracts.IRequestSink>(label, 20, 795, 'ͭ');
            ItemViewer.ItemComparer.ConfigureItem<Contracts.IRequestSink>(label, 10, 10, 10, 10, 394, 'Ʃ');

            Contracts.ScrollContainer scroller = new Contracts.ScrollContainer((Interop.Context2)context);
            RequestFactory.AttachWidget<Contracts.ScrollContainer, Gtk.Widget>(scroller, label, 421, 'Ǻ');
            host.SetContent(scroller);

            // The three buttons are registered with the primary, secondary and tertiary response
            // ids, so each caller callback is tied to a distinct response rather than to a
            // positional slot.
            host.AddAction(Contracts.DialogWindow.PrimaryResponse, firstLabel, firstAction);
            host.AddAction(Contracts.DialogWindow.SecondaryResponse, secondLabel, secondAction);
            host.AddAction(Contracts.DialogWindow.TertiaryResponse, thirdLabel, thirdAction);

            ((Contracts.Context)host).ShowAll();
            return host;
        }

        /// <summary>
        /// Builds a form host in which a Box2 holds a label, the caller's check control and a note
        /// label, with three response buttons; the host is returned.
        /// </summary>
        internal static Contracts.IWidgetHost BuildFormView(Resource title, Interop.EventBinding binding, Contracts.Context context, Resource firstLabel, Contracts.EventRouter.Action2 firstAction, Resource secondLabel, Contracts.EventRouter.Action2 secondAction, Resource thirdLabel, Contracts.EventRouter.Action2 thirdAction, Flag flag, Contracts.CheckControl check, Resource note) {
            if (!OnGtkThread()) return BuildOnGtkThread(() => BuildFormView(title, binding, context, firstLabel, firstAction, secondLabel, secondAction, thirdLabel, thirdAction, flag, check, note));
            Contracts.IWidgetHost.Assembler assembler = new Contracts.IWidgetHost.Assembler((Interop.Context2)context);
            Contracts.IWidgetHost host = assembler.Build();
            ItemViewer.AddItem<Contracts.DialogWindow, Resource>(host, title, 262, 'ē');
            WidgetHelpers.SubmitItem<Contracts.DialogWindow>(host, flag, 716, 680);

            // The box replaces the ScrollContainer used elsewhere, so the form content does not
            // scroll.
            Contracts.Box2 box = new Contracts.Box2((Interop.Context2)context);
            DnsHelper.ProcessEntry<Contracts.Box2>(box, CodeConstants.ValueR, 'ʠ', 'ʖ');

            Contracts.IRequestSink label = new Contracts.IRequestSink((Interop.Context3)context);
            Dispatcher.ObjectComparer.Attach<Interop.EventBinding, Contracts.IRequestSink>(label, binding, 997, 'Ξ');
            NativeBridge2.RecordValue<Contracts.IRequestSink>(label, Contracts.ConfigurationSettings.WordWrap, '̐', '̄');
            InterfaceHolder.FlushStream<Contracts.IRequestSink>(label, 20, 47, 'Y');
            ItemViewer.ItemComparer.ConfigureItem<Contracts.IRequestSink>(label, 10, 10, 10, 10, 315, 'Ę');

            // The label layout is Fill in the first direction and Fixed in the second, so the
            // label can stretch one way while the check and note keep fixed sizes.
            Contracts.Box2.Layout labelLayout = new Contracts.Box2.Layout(Contracts.Box2.Layout.Fill, Contracts.Box2.Layout.Fixed);
            ResponseHelpers.BindWidget<Contracts.Box2, Gtk.Widget, Contracts.Box2.Layout>(box, label, labelLayout, 232, 243);
            DispatchHelpers.ProcessItem<Contracts.IRequestSink>(label, CodeConstants.ValueSf, 963, 1006);

            Contracts.Box2.Layout checkLayout = new Contracts.Box2.Layout(Contracts.Box2.Layout.Fixed, Contracts.Box2.Layout.Fixed);
            // The check's column span is read from the label after the label is bound to the box,
            // so the value reflects the label as already placed.
            checkLayout.Set(Contracts.Box2.ColumnSpan, StringDecoder3.ReadInt<Contracts.IRequestSink>(label, 575, 628));
            checkLayout.Apply(Contracts.Box2.AlignStart);
            // The check control is supplied by the caller and is only placed and configured here;
            // this method never reads its state.
            ResponseHelpers.BindWidget<Contracts.Box2, Gtk.Widget, Contracts.Box2.Layout>(box, check, checkLayout, 356, 383);
            Dispatcher.Notify<Contracts.CheckControl>(check, CodeConstants.ValueBr, 482, 'Ǒ');

            Contracts.IRequestSink noteLabel = new Contracts.IRequestSink((Interop.Context3)context);
            PageHelpers.RegisterHandler<Resource, Contracts.IRequestSink>(noteLabel, note, '̽', 891);
            // The note is aligned to the end, and its row span is set to check.GetSize(), so its
            // height follows the check control.
            Contracts.Box2.Layout noteLayout = new Contracts.Box2.Layout(Contracts.Box2.Layout.Fixed, Contracts.Box2.Layout.Fixed);
            noteLayout.Apply(Contracts.Box2.AlignEnd);
            noteLayout.Set(Contracts.Box2.RowSpan, check.GetSize());
            box.Attach(noteLabel, noteLayout);
            // Padding of 5 on all four sides is set after all three children are attached.
            box.SetPadding(5, 5, 5, 5);

            host.SetContent(box);
            // The same three response ids as BuildListView, in the same order.
            host.AddAction(Contracts.DialogWindow.PrimaryResponse, firstLabel, firstAction);
            host.AddAction(Contracts.DialogWindow.SecondaryResponse, secondLabel, secondAction);
            host.AddAction(Contracts.DialogWindow.TertiaryResponse, thirdLabel, thirdAction);

            ((Contracts.Context)host).ShowAll();
            return host;
        }

        /// <summary>
        /// Builds a host with a scrolling, word-wrapped text label and a single caller-supplied
        /// button, and returns it.
        /// </summary>
        internal static Contracts.IWidgetHost BuildSimpleView(Resource title, Resource text, Contracts.Context context, Resource buttonLabel, Contracts.EventRouter.Action2 buttonAction, Flag flag) {
            if (!OnGtkThread()) return BuildOnGtkThread(() => BuildSimpleView(title, text, context, buttonLabel, buttonAction, flag));
            Contracts.IWidgetHost.Assembler assembler = new Contracts.IWidgetHost.Assembler((Interop.Context2)context);
            Contracts.IWidgetHost host = assembler.Build();
            ItemViewer.AddItem<Contracts.DialogWindow, Resource>(host, title, 166, '³');
            WidgetHelpers.SubmitItem<Contracts.DialogWindow>(host, flag, 176, 212);

            Contracts.IRequestSink label = new Contracts.IRequestSink((Interop.Context3)context);
            // The text goes to the label through RegisterHandler, as in BuildMainPage, not through
            // an event binding.
            PageHelpers.RegisterHandler<Resource, Contracts.IRequestSink>(label, text, '\u0380', 966);
            NativeBridge2.RecordValue<Contracts.IRequestSink>(label, Contracts.ConfigurationSettings.WordWrap, 'Ζ', '\u0382');
            InterfaceHolder.FlushStream<Contracts.IRequestSink>(label, 15, 149, 'ã');
            ItemViewer.ItemComparer.ConfigureItem<Contracts.IRequestSink>(label, 10, 10, 10, 10, 590, 'ɭ');

            Contracts.ScrollContainer scroller = new Contracts.ScrollContainer((Interop.Context2)context);

            scroller.Add(label);

            host.SetContent(scroller);

            // Only a primary action is set; with no secondary action this host has one button.
            host.SetPrimaryAction(buttonLabel, buttonAction);
            ((Contracts.Context)host).ShowAll();
            return host;
        }

        /// <summary>
        /// Same layout as BuildMainPage (start placement, wrapped text), except that the button
        /// runs the shared cached MenuRefreshHandler rather than a per-page state callback.
        /// </summary>
        internal static void BuildMenuView(Resource title, Resource text, Contracts.Context context) {
            if (!OnGtkThread()) { PostToGtkThread(() => BuildMenuView(title, text, context)); return; }
            Contracts.IWidgetHost.Assembler assembler = new Contracts.IWidgetHost.Assembler((Interop.Context2)context);
            Contracts.IWidgetHost host = assembler.Build();
            ItemViewer.AddItem<Contracts.DialogWindow, Resource>(host, title, 743, '˲');

            Contracts.IRequestSink label = new Contracts.IRequestSink((Interop.Context3)context);
            HelperBase.RunOperations<Contracts.IRequestSink>(label, Interop.Placement.Start, 'ȶ', 616);
            PageHelpers.RegisterHandler<Resource, Contracts.IRequestSink>(label, text, '͵', 819);
            NativeBridge2.RecordValue<Contracts.IRequestSink>(label, Contracts.ConfigurationSettings.WordWrap, '5', '!');
            InterfaceHolder.FlushStream<Contracts.IRequestSink>(label, 10, 214, '\u00A0');
            ItemViewer.ItemComparer.ConfigureItem<Contracts.IRequestSink>(label, 10, 10, 10, 10, 274, 'ı');

            Contracts.ScrollContainer scroller = new Contracts.ScrollContainer((Interop.Context2)context);
            RequestFactory.AttachWidget<Contracts.ScrollContainer, Gtk.Widget>(scroller, label, 846, '̑');

            host.SetContent(scroller);
            // MenuRefreshHandler is cached separately from RefreshHandler, so menu pages and
            // panels each share their own single delegate.
            host.SetPrimaryAction(((Interop.Context2)context).GetStrings().GetString(ResponseHelpers.ResourceIndex.ResourceIdXy), new Contracts.EventRouter.Action2(CachedDelegates.MenuRefreshHandler ?? (CachedDelegates.MenuRefreshHandler = new Action<object>(CachedDelegates.Instance.OnMenuRefreshSignal))));

            ((Contracts.Context)host).ShowAll();
        }

        /// <summary>
        /// Builds a two-button dialog whose view shows text wrapped in fixed decoded strings; the
        /// secondary button calls ClickContext.OnConfirm with this call's target and owner.
        /// </summary>
        internal static void BuildDialog(Resource title, Resource text, Contracts.Context owner, Resource target) {
            if (!OnGtkThread()) { PostToGtkThread(() => BuildDialog(title, text, owner, target)); return; }
            // The owner and target are stored in state first, and the rest of the method reads
            // state.Context, so the callback sees the same context the page was built from.
            ClickContext state = new ClickContext();
            state.Source = target;
            state.Context = owner;
            Contracts.IWidgetHost.Assembler assembler = new Contracts.IWidgetHost.Assembler((Interop.Context2)state.Context);
            Contracts.IWidgetHost host = assembler.Build();
            ItemViewer.AddItem<Contracts.DialogWindow, Resource>(host, title, 771, '̖');

            Contracts.Evaluable view = new Contracts.Evaluable((Interop.Context2)state.Context);
            Helpers.Apply<Contracts.Evaluable>(view, Contracts.Limits.Horizontal, 106, '`');
            // text is joined between two decoded strings, and the result goes to Invoke together
            // with two further decoded strings.
            Dispatcher.ObjectComparer.Invoke<string, string, Contracts.Evaluable, Resource>(view, RemoteConnection.JoinText<Resource, string>(StringHelper.JoinValues<string, Resource>(NativeBridge.DecodeString(1, 1286138144, null), text, 288, 'ħ'), StringTables.DecodeString(8, 59369760, 'T', 3), 'Ǽ', 493), StringTables.DecodeString(4, 59370477, 'Ð', 12), Dispatcher.StringTable.DecodeLabel(5, '\'', 12, 1054164637), 788, 786);

            Dispatch.ApplyToWidget<Gtk.Widget, Contracts.IWidgetHost>(host, view, 674, 691);
            // The primary caption is resolved through EndpointComparer.ResolveValue under
            // ResourceIdXx instead of GetStrings, and its callback is the shared cached
            // ConfirmHandler.
            host.SetPrimaryAction(Dispatcher.EndpointComparer.ResolveValue<Interop.Binding>(StateMachineHelpers.ResolveHandle<Interop.Context2>(state.Context, 282, 373), ResponseHelpers.ResourceIndex.ResourceIdXx, 726, 724), new Contracts.EventRouter.Action2(CachedDelegates.ConfirmHandler ?? (CachedDelegates.ConfirmHandler = new Action<object>(CachedDelegates.Instance.OnConfirmSignal))));
            // The secondary caption comes from GetStrings under ResourceIdYz; its delegate is per
            // call, bound to this dialog's ClickContext.
            host.SetSecondaryAction(((Interop.Context2)state.Context).GetStrings().GetString(ResponseHelpers.ResourceIndex.ResourceIdYz), new Contracts.EventRouter.Action2(new Action<object>(state.OnConfirm)));

            ((Contracts.Context)host).ShowAll();
        }

        /// <summary>
        /// Builds a page with an Evaluable view filled from text, whose button passes the page to
        /// MainPage.ProcessItem through ItemRefreshState.
        /// </summary>
        internal static void BuildSearchView(Resource title, Resource text, Contracts.Context context) {
            if (!OnGtkThread()) { PostToGtkThread(() => BuildSearchView(title, text, context)); return; }
            ItemRefreshState state = new ItemRefreshState();
            Contracts.IWidgetHost.Assembler assembler = new Contracts.IWidgetHost.Assembler((Interop.Context2)context);
            state.Page = assembler.Build();
            ItemViewer.AddItem<Contracts.DialogWindow, Resource>(state.Page, title, 873, 'ͼ');

            Contracts.Evaluable view = new Contracts.Evaluable((Interop.Context2)context);
            // The view is attached to the page before its content is set by Invoke below, the
            // reverse of the label builders, which configure first and then attach.
            Dispatch.ApplyToWidget<Gtk.Widget, Contracts.IWidgetHost>(state.Page, view, 541, 524);

            Dispatcher.ObjectComparer.Invoke<string, string, Contracts.Evaluable, Resource>(view, text, StringTables.DecodeString(0, 59370473, '^', 0), Dispatcher.StringTable.DecodeLabel(3, '?', 4, 1054164635), 169, 175);
            // The caption string source comes from StateMachineHelpers.ResolveHandle rather than a
            // direct GetStrings call, still under ResourceIdXy.
            state.Page.SetPrimaryAction(StateMachineHelpers.ResolveHandle<Interop.Context2>(context, 882, 797).GetString(ResponseHelpers.ResourceIndex.ResourceIdXy), new Contracts.EventRouter.Action2(new Action<object>(state.OnItemRefresh)));

            ((Contracts.Context)state.Page).ShowAll();
        }

        /// <summary>
        /// Builds a two-button host from text; the button bound via StringTables.Apply calls
        /// ActionContext.OnAccept with the stored target and owner.
        /// </summary>
        internal static void BuildEditView(Resource title, Resource text, Contracts.Context owner, Resource target) {
            if (!OnGtkThread()) { PostToGtkThread(() => BuildEditView(title, text, owner, target)); return; }
            ActionContext state = new ActionContext();
            state.Source = target;
            state.Context = owner;
            Contracts.IWidgetHost.Assembler assembler = new Contracts.IWidgetHost.Assembler((Interop.Context2)state.Context);
            Contracts.IWidgetHost host = assembler.Build();
            ItemViewer.AddItem<Contracts.DialogWindow, Resource>(host, title, 530, 'ȇ');

            // text goes to the host directly through SocketHelpers.Apply; no label or container is
            // created in this builder.
            SocketHelpers.Apply<Contracts.IWidgetHost, Resource>(host, text, 81, 116);

            // This button uses the ResourceIdYz caption and a per-call delegate to state.OnAccept.
            StringTables.Apply<Contracts.IWidgetHost, Contracts.EventRouter.Action2, Resource>(host, Dispatcher.EndpointComparer.ResolveValue<Interop.Binding>(StateMachineHelpers.ResolveHandle<Interop.Context2>(state.Context, 608, 527), ResponseHelpers.ResourceIndex.ResourceIdYz, 390, 388), new Contracts.EventRouter.Action2(new Action<object>(state.OnAccept)), 175, 248);
            // The primary button uses ResourceIdXx and the shared cached AcceptHandler.
            host.SetPrimaryAction(StateMachineHelpers.ResolveHandle<Interop.Context2>(state.Context, 887, 792).GetString(ResponseHelpers.ResourceIndex.ResourceIdXx), new Contracts.EventRouter.Action2(CachedDelegates.AcceptHandler ?? (CachedDelegates.AcceptHandler = new Action<object>(CachedDelegates.Instance.OnAcceptSignal))));

            ((Contracts.Context)host).ShowAll();
        }

        /// <summary>
        /// Posts one parameter set to the dispatcher holding a single decoded key mapped to the
        /// converted code; it does not call ViewAdapter.Dispatch as the other Send methods do.
        /// </summary>
        internal static void SendStatus(Interop.Dispatcher dispatcher, int code) {
            // The provider is taken from the same dispatcher it is posted back to at the end.
            Interop.IProvider provider = Scheduler.Extract<Interop.Dispatcher>(dispatcher, 708, 742);
            Interop.ActionParams parameters = new Interop.ActionParams();
            parameters.PutValue(EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(5, 1286139667, null), 884, '̥'), NativeBridge2.CastUj(code, 714, 713));
            // The parameters are added to the provider before Post, so the posted provider already
            // carries them.
            provider.Add(parameters);
            dispatcher.Post(provider);
        }

        /// <summary>
        /// Posts a parameter set with the code entry followed by one pair per name. values must
        /// have at least as many entries as names, or the loop throws IndexOutOfRangeException;
        /// extra values are ignored, and empty arrays post only the code entry.
        /// </summary>
        internal static void SendAll(Interop.Dispatcher dispatcher, int code, Resource[] names, Resource[] values) {
            Interop.IProvider provider = Scheduler.Extract<Interop.Dispatcher>(dispatcher, 776, 810);
            Interop.ActionParams parameters = new Interop.ActionParams();
            ViewAdapter.Dispatch<Interop.ActionParams, Resource, Interop.IResult>(parameters, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(7, 1286139665, null), 562, 'ɣ'), NativeBridge2.CastUj(code, 574, 573), 552, 517);
            int index = 0;
            // Pairs are added in array order; for names {a, b} and values {1, 2}, ConnectPair runs
            // for (a, 1) and then (b, 2).
            while (index < names.Length) {
                DnsHelper.ConnectPair<Interop.ActionParams, Resource, Resource>(parameters, names[index], values[index], 'ϧ', 968);
                index++;
            }
            provider.Add(parameters);
            dispatcher.Post(provider);
        }

        /// <summary>
        /// Posts the code entry plus a single name/value pair, added through Put rather than
        /// ConnectPair.
        /// </summary>
        internal static void SendPair(Interop.Dispatcher dispatcher, int code, Resource name, Resource value) {
            Interop.IProvider provider = Scheduler.Extract<Interop.Dispatcher>(dispatcher, 97, 67);
            Interop.ActionParams parameters = new Interop.ActionParams();
            ViewAdapter.Dispatch<Interop.ActionParams, Resource, Interop.IResult>(parameters, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(2, 1286139668, null), 147, 'Â'), NativeBridge2.CastUj(code, 205, 206), 465, 508);
            parameters.Put(name, value);
            provider.Add(parameters);
            dispatcher.Post(provider);
        }

        /// <summary>
        /// Like SendPair, except that the value is an int cast to Interop.IResult and stored with
        /// PutValue.
        /// </summary>
        internal static void SendIndexed(Interop.Dispatcher dispatcher, int code, Resource name, int value) {
            Interop.IProvider provider = Scheduler.Extract<Interop.Dispatcher>(dispatcher, 228, 198);
            Interop.ActionParams parameters = new Interop.ActionParams();
            // The key for the code entry comes from the same DecodeString arguments as in SendAll
            // and SendSubtitle.
            ViewAdapter.Dispatch<Interop.ActionParams, Resource, Interop.IResult>(parameters, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(7, 1286139665, null), 415, 'ǎ'), NativeBridge2.CastUj(code, 605, 606), 148, 185);
            parameters.PutValue(name, (Interop.IResult)value);
            provider.Add(parameters);
            dispatcher.Post(provider);
        }

        /// <summary>
        /// Posts a fixed code, CodeConstants.ValueA, with name under one decoded key and value
        /// under another; the caller passes no code.
        /// </summary>
        internal static void SendHeader(Resource name, Resource value, Interop.Dispatcher dispatcher) {
            Interop.IProvider provider = Scheduler.Extract<Interop.Dispatcher>(dispatcher, 463, 493);
            Interop.ActionParams parameters = new Interop.ActionParams();
            ViewAdapter.Dispatch<Interop.ActionParams, Resource, Interop.IResult>(parameters, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(2, 1286139668, null), 944, 'ϡ'), NativeBridge2.CastUj(CodeConstants.ValueA, 203, 200), 584, 613);
            DnsHelper.ConnectPair<Interop.ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(0, 1286138313, null), 469, 'Ƅ'), name, 'Ŧ', 329);
            // The value key is a decoded string typed as Resource and is stored with Put, while
            // the name goes through ConnectPair.
            parameters.Put((Resource)StringTable.DecodeString(typeof(Dispatcher.EndpointComparer), null, 422490332, 5), value);
            provider.Add(parameters);
            dispatcher.Post(provider);
        }

        /// <summary>
        /// Like SendHeader but with code CodeConstants.ValueI and a third entry holding extra under
        /// its own decoded key.
        /// </summary>
        internal static void SendFooter(Resource name, Resource value, Interop.Dispatcher dispatcher, Resource extra) {
            Interop.IProvider provider = Scheduler.Extract<Interop.Dispatcher>(dispatcher, 694, 660);
            Interop.ActionParams parameters = new Interop.ActionParams();
            ViewAdapter.Dispatch<Interop.ActionParams, Resource, Interop.IResult>(parameters, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(3, 1286139669, null), 95, '\u000E'), NativeBridge2.CastUj(CodeConstants.ValueI, 448, 451), 11, 38);
            DnsHelper.ConnectPair<Interop.ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(2, 1286138315, null), 185, 'è'), name, '˚', 757);
            parameters.Put(EndpointParser.ConvertFromString<string>(StringTable.DecodeString(typeof(INode), null, 422490334, 7), 576, 'ȑ'), value);
            parameters.Put((Resource)Dispatcher.StringTable.DecodeName(3, 450917135, null, null), extra);
            provider.Add(parameters);
            dispatcher.Post(provider);
        }

        /// <summary>
        /// Marked Conditional("WRITE_LOG"): C# drops every call to this method from code built
        /// without that symbol, and even when the symbol is defined the body is empty.
        /// </summary>
        [System.Diagnostics.Conditional("WRITE_LOG")]
        internal static void LogFrame(Resource category, Resource message) {
        }

        [System.Diagnostics.Conditional("WRITE_LOG")]
        internal static void LogRuntime(Resource message) {
        }

        /// <summary>
        /// Posts CodeConstants.ValueAwk with name and value under their own decoded keys, in the
        /// same sequence as SendHeader.
        /// </summary>
        internal static void SendTitle(Resource name, Resource value, Interop.Dispatcher dispatcher) {
            Interop.IProvider provider = Scheduler.Extract<Interop.Dispatcher>(dispatcher, 472, 506);
            Interop.ActionParams parameters = new Interop.ActionParams();
            ViewAdapter.Dispatch<Interop.ActionParams, Resource, Interop.IResult>(parameters, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(3, 1286139669, null), 561, 'ɠ'), NativeBridge2.CastUj(CodeConstants.ValueAwk, 491, 488), 765, 720);
            DnsHelper.ConnectPair<Interop.ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(5, 1286138316, null), 525, 'ɜ'), name, 'Ȳ', 541);
            parameters.Put((Resource)StringTable.DecodeString(typeof(SessionController.OwnerComparer), null, 422490331, 2), value);
            provider.Add(parameters);
            dispatcher.Post(provider);
        }

        /// <summary>
        /// Same sequence with CodeConstants.ValueB and a different pair of decoded keys.
        /// </summary>
        internal static void SendSubtitle(Resource name, Resource value, Interop.Dispatcher dispatcher) {
            Interop.IProvider provider = Scheduler.Extract<Interop.Dispatcher>(dispatcher, 869, 839);
            Interop.ActionParams parameters = new Interop.ActionParams();
            ViewAdapter.Dispatch<Interop.ActionParams, Resource, Interop.IResult>(parameters, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(7, 1286139665, null), 888, '̩'), NativeBridge2.CastUj(CodeConstants.ValueB, 615, 612), 57, 20);
            DnsHelper.ConnectPair<Interop.ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(7, 1286138318, null), 419, 'ǲ'), name, '̮', 769);
            parameters.Put((Resource)StringTable.DecodeString(typeof(ResourceLocator), null, 422490332, 5), value);
            provider.Add(parameters);
            dispatcher.Post(provider);
        }

        /// <summary>
        /// Same sequence with CodeConstants.ValueO.
        /// </summary>
        internal static void SendBody(Resource name, Resource value, Interop.Dispatcher dispatcher) {
            Interop.IProvider provider = Scheduler.Extract<Interop.Dispatcher>(dispatcher, 75, 105);
            Interop.ActionParams parameters = new Interop.ActionParams();
            ViewAdapter.Dispatch<Interop.ActionParams, Resource, Interop.IResult>(parameters, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(1, 1286139671, null), 247, '¦'), NativeBridge2.CastUj(CodeConstants.ValueO, 409, 410), 1020, 977);
            DnsHelper.ConnectPair<Interop.ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(0, 1286138313, null), 806, 'ͷ'), name, 'ʟ', 688);
            parameters.Put((Resource)StringTable.DecodeString(typeof(TextSource), null, 422490321, 8), value);
            provider.Add(parameters);
            dispatcher.Post(provider);
        }

        /// <summary>
        /// Same sequence with CodeConstants.ValueC.
        /// </summary>
        internal static void SendMenu(Resource name, Resource value, Interop.Dispatcher dispatcher) {
            Interop.IProvider provider = Scheduler.Extract<Interop.Dispatcher>(dispatcher, 66, 96);
            Interop.ActionParams parameters = new Interop.ActionParams();
            ViewAdapter.Dispatch<Interop.ActionParams, Resource, Interop.IResult>(parameters, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(5, 1286139667, null), 139, 'Ú'), NativeBridge2.CastUj(CodeConstants.ValueC, 124, 127), 432, 413);
            DnsHelper.ConnectPair<Interop.ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(1, 1286138312, null), 658, '˃'), name, '\u0380', 943);
            parameters.Put((Resource)StringTable.DecodeString(typeof(ClientRouter.ActionHandlers), null, 422490335, 6), value);
            provider.Add(parameters);
            dispatcher.Post(provider);
        }

        /// <summary>
        /// Forwards to DispatchHelpers.BuildWrapper with the given style; the wrapper it returns is
        /// not kept, so the caller has no handle to it.
        /// </summary>
        internal static void ApplyStyle(Resource text, Interop.Context2 context, int style) {
            DispatchHelpers.BuildWrapper<Resource, Interop.Context2>(context, text, style, '\u001D', 64);
        }

        /// <summary>
        /// Chooses one of three sizes from a counter read out of the context's viewport; every
        /// branch assigns result, so the initial Measure value is always replaced.
        /// </summary>
        internal static int ComputeCount(Contracts.Context context) {
            Interop.Counter counter = StateMachineHelpers.ReadToken<Interop.Viewport>(Dispatcher.EndpointComparer.GetValue<Contracts.Context>(context, 610, 638), 882, 805);
            int result = Dispatcher.RequestComparer.Measure('Ο', 'Ε');
            // When the two item counts agree, Large wins even if Current is below Total; for
            // example, counts 4 and 4 give Large.
            if (NodeWrapper.CountItems<Interop.Counter>(counter, 'κ', 974) == TransportException.CountItems<Interop.Counter>(counter, '\u0089', 'î')) {
                result = Interop.Sizes.Large();
            } else if (counter.Current() < counter.Total()) {
                result = Interop.Sizes.Medium();
            } else {
                result = Interop.Sizes.Small();
            }
            return result;
        }

        /// <summary>
        /// Same posting sequence as SendHeader, with code CodeConstants.ValueF.
        /// </summary>
        internal static void SendLabel(Resource name, Resource value, Interop.Dispatcher dispatcher) {
            Interop.IProvider provider = Scheduler.Extract<Interop.Dispatcher>(dispatcher, 218, 248);
            Interop.ActionParams parameters = new Interop.ActionParams();
            ViewAdapter.Dispatch<Interop.ActionParams, Resource, Interop.IResult>(parameters, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(3, 1286139669, null), 254, '¯'), NativeBridge2.CastUj(CodeConstants.ValueF, 329, 330), 998, 971);
            DnsHelper.ConnectPair<Interop.ActionParams, Resource, Resource>(parameters, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(6, 1286138319, null), 519, 'ɖ'), name, '˥', 714);
            parameters.Put((Resource)StringTable.DecodeString(typeof(CodeEmitter.ErrorReporter), null, 422490335, 6), value);
            provider.Add(parameters);
            dispatcher.Post(provider);
        }

        internal static void ReservedHook(Resource first, Resource second, Resource third, Interop.Dispatcher dispatcher) {
        }

        /// <summary>
        /// Runs a ReloadHandler, which shows an Info box at Start|Start, on a new dispatcher.
        /// </summary>
        internal static void ShowWarning(Interop.Context2 owner, Resource text) {
            ReloadHandler handler = new ReloadHandler();
            handler.Owner = owner;
            handler.Target = text;
            new Interop.Dispatcher(Dispatch.CreateDefault('Ë', 146)).Start(new Action(handler.RunReload));
        }

        /// <summary>
        /// Runs a SaveHandler on a new dispatcher; only owner and text are copied into the handler.
        /// </summary>
        internal static void ShowInfo(Interop.Context2 owner, Interop.Dispatcher dispatcher, Resource text) {
            SaveHandler handler = new SaveHandler();
            handler.Owner = owner;
            handler.Target = text;
            new Interop.Dispatcher(Dispatch.CreateDefault('ī', 370)).Start(new Action(handler.RunSave));
        }

        /// <summary>
        /// Runs an OpenHandler, the Warning kind, at Last|Start.
        /// </summary>
        internal static void ShowDetails(Interop.Context2 owner, Resource text) {
            OpenHandler handler = new OpenHandler();
            handler.Owner = owner;
            handler.Target = text;
            new Interop.Dispatcher(Dispatch.CreateDefault('È', 145)).Start(new Action(handler.RunOpen));
        }

        /// <summary>
        /// Runs a CloseHandler, the Info kind, at Last|Start.
        /// </summary>
        internal static void ShowHelp(Interop.Context2 owner, Resource text) {
            CloseHandler handler = new CloseHandler();
            handler.Owner = owner;
            handler.Target = text;
            new Interop.Dispatcher(Dispatch.CreateDefault('χ', 926)).Start(new Action(handler.RunClose));
        }

        /// <summary>
        /// Runs an ExitHandler, the Warning kind, at Middle|Start.
        /// </summary>
        internal static void ShowAbout(Interop.Context2 owner, Resource text) {
            ExitHandler handler = new ExitHandler();
            handler.Owner = owner;
            handler.Target = text;
            new Interop.Dispatcher(Dispatch.CreateDefault('ǽ', 420)).Start(new Action(handler.RunExit));
        }

        /// <summary>
        /// Runs a ToggleHandler, the Info kind, at Start|Start.
        /// </summary>
        internal static void ShowLegal(Interop.Context2 owner, Resource text) {
            ToggleHandler handler = new ToggleHandler();
            handler.Owner = owner;
            handler.Target = text;
            new Interop.Dispatcher(Dispatch.CreateDefault('˂', 667)).Start(new Action(handler.RunToggle));
        }

        /// <summary>
        /// Runs an ApplyHandler, the Warning kind, at Start|Start.
        /// </summary>
        internal static void ShowLicense(Interop.Context2 owner, Resource text) {
            ApplyHandler handler = new ApplyHandler();
            handler.Owner = owner;
            handler.Target = text;
            new Interop.Dispatcher(Dispatch.CreateDefault('¬', 245)).Start(new Action(handler.RunApply));
        }

        /// <summary>
        /// Runs a ResetHandler, the only Error kind in this class, at Start|Start.
        /// </summary>
        internal static void ShowVersion(Interop.Context2 owner, Resource text) {
            ResetHandler handler = new ResetHandler();
            handler.Owner = owner;
            handler.Target = text;
            new Interop.Dispatcher(Dispatch.CreateDefault('\u0017', 78)).Start(new Action(handler.RunReset));
        }

        /// <summary>
        /// Builds an Evaluable view of text wrapped in decoded strings, inside a scroller; its
        /// button calls ToolbarRefreshState.OnToolbarRefresh with this page.
        /// </summary>
        internal static void BuildSettingsView(Resource title, Resource text, Contracts.Context context) {
            if (!OnGtkThread()) { PostToGtkThread(() => BuildSettingsView(title, text, context)); return; }
            ToolbarRefreshState state = new ToolbarRefreshState();
            Contracts.IWidgetHost.Assembler assembler = new Contracts.IWidgetHost.Assembler((Interop.Context2)context);
            state.Page = assembler.Build();
            ItemViewer.AddItem<Contracts.DialogWindow, Resource>(state.Page, title, 768, '̕');

            Contracts.Evaluable view = new Contracts.Evaluable((Interop.Context2)context);
            Helpers.Apply<Contracts.Evaluable>(view, Contracts.Limits.Horizontal, 779, '́');
            // Same join-then-Invoke shape as BuildDialog, with different decoded pieces around
            // text.
            Dispatcher.ObjectComparer.Invoke<string, string, Contracts.Evaluable, Resource>(view, RemoteConnection.JoinText<Resource, string>(StringHelper.JoinValues<string, Resource>(StringTable.DecodeString(typeof(Bounds), null, 422490335, 1), text, 176, '·'), StringTables.DecodeString(3, 59369771, 'g', 1), '\u000E', 31), StringTables.DecodeString(6, 59370479, '\u0007', 6), Dispatcher.StringTable.DecodeLabel(8, 'Ó', 3, 1054164624), 650, 652);

            Contracts.ScrollContainer scroller = new Contracts.ScrollContainer((Interop.Context2)context);
            RequestFactory.AttachWidget<Contracts.ScrollContainer, Gtk.Widget>(scroller, view, 356, 'Ļ');
            state.Page.SetContent(scroller);
            state.Page.SetPrimaryAction(((Interop.Context2)context).GetStrings().GetString(ResponseHelpers.ResourceIndex.ResourceIdXy), new Contracts.EventRouter.Action2(new Action<object>(state.OnToolbarRefresh)));

            ((Contracts.Context)state.Page).ShowAll();
        }

        /// <summary>
        /// Builds a window from existing widget ids instead of assembling new ones: label, accept,
        /// close and check widgets are found by id and wired to an EventBinder.
        /// </summary>
        internal static void BuildGrid(Resource title, Resource text, Contracts.Context context, Resource key, Resource owner, int windowId, int labelId, int acceptId, int closeId, int checkId) {
            if (!OnGtkThread()) { PostToGtkThread(() => BuildGrid(title, text, context, key, owner, windowId, labelId, acceptId, closeId, checkId)); return; }
            EventBinder binder = new EventBinder();
            binder.Owner = owner;
            binder.Context = context;
            binder.Target = key;
            // The page is a DialogWindow built directly rather than through the assembler, so
            // ProcessHandler with windowId must run before any FindWidget lookup.
            binder.Page = new Contracts.DialogWindow((Interop.Context2)binder.Context);
            StringDecoder3.ProcessHandler<Contracts.Context>(binder.Page, windowId, 774, '̱');
            ItemViewer.AddItem<Contracts.DialogWindow, Resource>(binder.Page, title, 876, '\u0379');

            // Each lookup is cast through object to the expected control type; an id that names a
            // widget of another type throws InvalidCastException here.
            Contracts.IRequestSink label = (Contracts.IRequestSink)(object)MainWindow.FindWidget<Contracts.Context>(binder.Page, labelId, 'ʋ', 757);
            Contracts.ButtonControl acceptButton = (Contracts.ButtonControl)(object)MainWindow.FindWidget<Contracts.Context>(binder.Page, acceptId, 'Ƣ', 476);
            Contracts.ButtonControl closeButton = (Contracts.ButtonControl)(object)MainWindow.FindWidget<Contracts.Context>(binder.Page, closeId, 'ǁ', 447);
            // The check is kept in binder.Menu because OnActivated reads its IsActive state each
            // time it toggles.
            binder.Menu = (Contracts.CheckControl)(object)MainWindow.FindWidget<Contracts.Context>(binder.Page, checkId, '͌', 818);
            PageHelpers.RegisterHandler<Resource, Contracts.IRequestSink>(label, text, 'ɉ', 527);
            // Accept goes to OnClicked, close to OnLoaded and the check's toggle to OnActivated;
            // all three share one binder, so they see the same page, context and key.
            acceptButton.AddClicked(new Contracts.EventData.Handler(new EventHandler(binder.OnClicked)));
            closeButton.AddClicked(new Contracts.EventData.Handler(new EventHandler(binder.OnLoaded)));
            binder.Menu.AddToggled(new Contracts.EventData.Handler(new EventHandler(binder.OnActivated)));

            ((Contracts.Context)binder.Page).ShowAll();
        }

        /// <summary>
        /// Builds a modal, non-resizable page with a loading label; its buttons and close event
        /// drive NavigationState and the optional callback dispatcher.
        /// </summary>
        internal static void BuildAltView(Contracts.Context context, Resource source, Interop.Dispatcher callback) {
            if (!OnGtkThread()) { PostToGtkThread(() => BuildAltView(context, source, callback)); return; }
            // The state is filled before the FlagFive check, but when that flag is off the method
            // returns without building a page, and the state is dropped.
            NavigationState state = new NavigationState();
            state.Context = context;
            state.Source = source;
            state.Callback = callback;
            if (!ResourceTable.FlagFive) {
                return;
            }

            // The cached content may be null when the query fails; it is combined into the title
            // below either way.
            Resource cached = LoadFromCache(state.Context);
            Interop.Holder holder = new Interop.Holder();
            ViewAdapter.ReadPayload<Contracts.Context>(state.Context, 354, 264).Lookup(Interop.StyleKeys.Dialog.Body.Font, holder, false);

            Contracts.IWidgetHost.Assembler assembler = new Contracts.IWidgetHost.Assembler((Interop.Context2)state.Context);
            state.Page = assembler.Build();
            // The title is AlternateLabel joined with a decoded string, then combined with the
            // cached content.
            ItemViewer.AddItem<Contracts.DialogWindow, Resource>(state.Page, InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(ResourceTable.AlternateLabel, StringDecoder.LookupSecondary(8, 1186527640, 5), 'ͺ', 875), cached, 'ö', 224), 584, 'ɝ');

            Contracts.ScrollContainer scroller = new Contracts.ScrollContainer((Interop.Context2)state.Context);
            Contracts.IRequestSink label = new Contracts.IRequestSink((Interop.Context3)state.Context);
            // The label shows ResourceTable.LoadingText, not the caller's source.
            PageHelpers.RegisterHandler<Resource, Contracts.IRequestSink>(label, ResourceTable.LoadingText, 'Ȣ', 612);
            RequestFactory.AttachWidget<Contracts.ScrollContainer, Gtk.Widget>(scroller, label, 132, 'Û');
            // The scroller is added with 20 on each of the four sides through ApplyWidgetUpdate
            // rather than SetContent.
            DataLoadException.ApplyWidgetUpdate<Contracts.IWidgetHost, Gtk.Widget>(state.Page, scroller, 20, 20, 20, 20, 177, 229);

            // The ResourceIdNe action goes to state.OnOpened, which clears the source flag,
            // notifies the callback and passes the page on.
            PageHelpers.DispatchArguments<Contracts.EventRouter.Action2, Resource, Contracts.IWidgetHost>(state.Page, Dispatcher.EndpointComparer.ResolveValue<Interop.Binding>(StateMachineHelpers.ResolveHandle<Interop.Context2>(state.Context, 117, 26), ResponseHelpers.ResourceIndex.ResourceIdNe, 106, 104), new Contracts.EventRouter.Action2(new Action<object>(state.OnOpened)), ':', 35);
            // The ResourceIdNa action goes to state.OnOpening, which sets a flag, destroys the
            // page and shuts down the settings.
            state.Page.SetSecondaryAction(StateMachineHelpers.ResolveHandle<Interop.Context2>(state.Context, 226, 141).GetString(ResponseHelpers.ResourceIndex.ResourceIdNa), new Contracts.EventRouter.Action2(new Action<object>(state.OnOpening)));
            ((Contracts.DialogWindow)state.Page).AddClosed(new Contracts.EventRouter.Registration(CachedDelegates.ExitEventHandler ?? (CachedDelegates.ExitEventHandler = new EventHandler(CachedDelegates.Instance.OnTick))));
            ((Contracts.DialogWindow)state.Page).SetResizable((Flag)false);
            // Modal is set last, after the close handler and the non-resizable setting, just
            // before the page is shown.
            state.Page.SetModal(true);

            ((Contracts.Context)state.Page).ShowAll();
        }

        /// <summary>
        /// Queries the context's store for a key read from the context; returns the response
        /// content, or null when nothing comes back.
        /// </summary>
        internal static Resource LoadFromCache(Contracts.Context context) {
            Interop.Response response = null;
            try {
                // response stays null if Query throws, so the null check at the end covers both a
                // failed and an empty result.
                response = PageWindow.GetResult<Interop.Context2>(context, 477, 'Ǽ').Query(HelperBase.ReadItem<Interop.Key>(Dispatch.ExtractValue<Interop.IValueSource2>(MainPage.ReadValue<Contracts.Context>(context, 'á', 195), 699, 653), 595, 613), (object)Interop.Options.Default);
            } catch (Interop.ServiceException ex) {
                // Only Interop.ServiceException is reported and absorbed here; any other exception
                // passes on to the caller.
                Interop.Converter2.Report(ex);
            }
            return response == null ? null : response.Content;
        }

        /// <summary>
        /// When FlagThree is set, or the query fails, the store is skipped and a fixed state is
        /// returned. Otherwise the fetched content is appended to prefix to form the key, whose flag
        /// is read (true when none is stored).
        /// </summary>
        internal static Flag ResolveValue(Interop.Context2 context, Resource prefix) {
            // Skipping the store here also skips the context lookups below, so they are never
            // touched while FlagThree is set.
            if (ResourceTable.FlagThree) {
                return ControlHost.ResolveState(false, 94, 113);
            }
            Interop.Response response = null;
            try {
                // The key source is read through Latches.ReadSource rather than MainPage.ReadValue
                // as in LoadFromCache.
                response = Dispatcher.RequestComparer.Evaluate<Resource, Interop.Options, object>(PageWindow.GetResult<Interop.Context2>(context, 971, 'Ϫ'), HelperBase.ReadItem<Interop.Key>(Dispatch.ExtractValue<Interop.IValueSource2>(Latches.ReadSource<object>(context, 'Ł', 'ŋ'), 737, 727), 527, 569), (object)Interop.Options.Default, 127, '\u001B');
            } catch (Interop.ServiceException ex) {
                Interop.Converter2.Report(ex);
                // Returns the same fixed state as the FlagThree branch, so callers cannot tell a
                // failed query from a disabled store.
                return ControlHost.ResolveState(false, 94, 113);
            }
            // For example, prefix "user." and content "42" give the key "user.42"; the result of
            // Put on that key is returned.
            return Contracts.SettingsStore.Of(context).Put((string)(prefix + (response == null ? null : response.Content)), (Flag)true);
        }

        /// <summary>
        /// Like ResolveValue without a query: the key is used as given, and the FlagThree check
        /// again gives a fixed state.
        /// </summary>
        internal static Flag ResolveName(Interop.Context2 context, Resource key) {
            if (ResourceTable.FlagThree) {
                return ControlHost.ResolveState(false, 434, 413);
            }
            return ProtocolHelpers.WrapHandle<Interop.Context2>(context, '{', 50).Put((string)key, (Flag)true);
        }

        /// <summary>
        /// Stores false under key in the handle from the context, then commits; without Commit the
        /// change would stay in the handle.
        /// </summary>
        internal static void ShowNotice(Interop.Context2 context, Resource key) {
            Contracts.HandleSource.Handle handle = NativeBridge.ResolveHandle<Contracts.HandleSource>(ProtocolHelpers.WrapHandle<Interop.Context2>(context, '́', 776), 645, 748);
            handle.SetFlag(key, (Flag)false);
            handle.Commit();
        }

        /// <summary>
        /// Stores false under prefix followed by key, so prefix "p" and key "k" write to "pk".
        /// </summary>
        internal static void ShowMessage(Interop.Context2 context, Resource key, Resource prefix) {
            Contracts.HandleSource.Handle handle = NativeBridge.ResolveHandle<Contracts.HandleSource>(ProtocolHelpers.WrapHandle<Interop.Context2>(context, 'ʇ', 718), 43, 66);
            handle.SetFlag(prefix + key, (Flag)false);
            handle.Commit();
        }

        /// <summary>
        /// Same as ShowMessage but stores true; NavigationState.OnOpening calls it with the source
        /// as prefix.
        /// </summary>
        internal static void ShowError(Contracts.Context context, Resource key, Resource prefix) {
            Contracts.HandleSource.Handle handle = NativeBridge.ResolveHandle<Contracts.HandleSource>(ProtocolHelpers.WrapHandle<Interop.Context2>(context, '\r', 68), 49, 88);
            handle.SetFlag(prefix + key, (Flag)true);
            handle.Commit();
        }

        /// <summary>
        /// Conditional on WRITE_LOG like LogFrame; its body is empty.
        /// </summary>
        [System.Diagnostics.Conditional("WRITE_LOG")]
        internal static void LogNote(Resource category, Resource message) {
        }

        [System.Diagnostics.Conditional("WRITE_LOG")]
        internal static void LogDump(Resource category, Resource message) {
        }

        [System.Diagnostics.Conditional("WRITE_LOG")]
        internal static void LogStep(Resource category, Resource message) {
        }

        [System.Diagnostics.Conditional("WRITE_LOG")]
        internal static void LogMark(Resource category, Resource message) {
        }

        [System.Diagnostics.Conditional("WRITE_LOG")]
        internal static void LogTag(Resource category, Resource message) {
        }

        /// <summary>
        /// Does anything only when ActivePage is set: it then starts a background worker that runs
        /// CachedDelegates.ShowHelpPage.
        /// </summary>
        private static void StartLogWriter(Resource category, Resource message, int level) {
            if ((object)ActivePage != null) {
                // The worker's action is cached in HelpHandler, so repeated calls reuse one
                // delegate.
                Interop.Dispatcher2 worker = new Interop.Dispatcher2(new Interop.ActionWrapper(CachedDelegates.HelpHandler ?? (CachedDelegates.HelpHandler = new Action(CachedDelegates.Instance.ShowHelpPage))));
                HelperBase.SendText<string, Interop.Dispatcher2>(worker, StringHelper.DecodeCachedString(null, 'Ì', 649111100, 1), 910, 'ϩ');
                // The priority is set before Start, so the worker runs at background priority from
                // the beginning.
                worker.SetPriority(Interop.Dispatcher2.Background);
                worker.Start();
            }
        }

        /// <summary>
        /// Formats the timestamp from PageWindow.GetTimestamp with a decoded format string and
        /// returns it as a Resource.
        /// </summary>
        private static Resource FormatTimestamp() {
            Resource stamp = (Resource)PageWindow.GetTimestamp(486, 'ǐ').ToString(StringHelper.DecodeCachedString(null, 'Ö', 649111082, 1));
            return stamp;
        }

        /// <summary>
        /// Conditional on WRITE_LOG: it builds one line of prefix, timestamp, separator, category,
        /// separator and message, then writes it to ActivePage.
        /// </summary>
        [System.Diagnostics.Conditional("WRITE_LOG")]
        private static void WriteLog(Resource category, Resource message, int level) {
            // The buffer starts with a decoded prefix; the pieces are appended in the order in
            // which they appear in the finished line.
            Buffer2 line = new Buffer2(StringDecoder.LookupPrimary(4, null, 1138035183));
            Helpers.Lookup<string, Buffer2>(line, StringDecoder.LookupSecondary(2, 1186525497, 18), 113, 'M');
            Helpers.Lookup<string, Buffer2>(line, StringHelper.ToText<Resource>(FormatTimestamp(), 593, 'Ȓ'), 660, 'ʨ');
            Helpers.Lookup<string, Buffer2>(line, NativeBridge.DecodeString(5, 1286139262, null), 588, 'ɰ');
            Helpers.Lookup<string, Buffer2>(line, StringHelper.ToText<Resource>(category, 774, 'ͅ'), 408, 'Ƥ');
            line.Append(NativeBridge.DecodeString(3, 1286139256, null));
            line.Append((string)message);
            // ActivePage must be set whenever this runs, since there is no null check before
            // Write.
            ActivePage.Write((Resource)line.ToString());
        }

        /// <summary>
        /// Like SendAll but with Flag values set through IoHelpers.SetItem; values must be at least
        /// as long as names.
        /// </summary>
        internal static void SendOptions(Interop.Dispatcher dispatcher, int code, Resource[] names, Flag[] values) {
            Interop.IProvider provider = Scheduler.Extract<Interop.Dispatcher>(dispatcher, 339, 369);
            Interop.ActionParams parameters = new Interop.ActionParams();
            ViewAdapter.Dispatch<Interop.ActionParams, Resource, Interop.IResult>(parameters, EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(4, 1286139666, null), 268, 'ŝ'), NativeBridge2.CastUj(code, 764, 767), 694, 667);
            int index = 0;
            while (index < names.Length) {
                IoHelpers.SetItem<Interop.ActionParams, Resource>(parameters, names[index], values[index], '¶', 216);
                index++;
            }
            provider.Add(parameters);
            dispatcher.Post(provider);
        }

        /// <summary>
        /// Returns a new list on each call, holding five codec entries in a fixed order.
        /// </summary>
        internal static Interop.ItemList<Interop.Codec> CreateColumns() {
            Interop.ItemList<Interop.Codec> columns = new Interop.ItemList<Interop.Codec>();
            columns.Add(RequestHelpers.CastToTarget<string>(StringDecoder.LookupSecondary(7, 1186527628, 8), 985, 1002));
            columns.Add(RequestHelpers.CastToTarget<string>(StringTables.DecodeString(7, 59369778, '±', 15), 625, 578));
            columns.Add(RequestHelpers.CastToTarget<string>(StringTable.DecodeString(typeof(StringTable.layout), null, 422490353, 7), 745, 730));
            columns.Add(RequestHelpers.CastToTarget<string>(Dispatcher.StringTable.DecodeName(8, 450917043, null, null), 18, 33));
            columns.Add((Interop.Codec)StringDecoder3.DecodeString(817425881, 5, typeof(CodeEmitter.StepRunner), 6L));
            return columns;
        }

        /// <summary>
        /// Maps codes 0 to 4 to their own messages; any other code, such as -1 or 5, keeps the
        /// default decoded message.
        /// </summary>
        internal static Resource GetMessage(int code) {
            // The default is set first, so the if-chain only needs to handle the five known codes.
            Resource message = EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(1, 1286138304, null), 926, 'Ϗ');
            if (code == 0) {
                message = EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(0, 1286138305, null), 609, 'Ȱ');
            } else if (code == 1) {
                message = EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(1, 450917153, null, null), 341, 'Ą');
            } else if (code == 2) {
                message = EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(7, 450917137, null, null), 880, '̡');
            } else if (code == 3) {
                message = EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(6, 450917143, null, null), 720, 'ʁ');
            } else if (code == 4) {
                message = (Resource)Dispatcher.StringTable.DecodeName(0, 450917147, null, null);
            }
            return message;
        }

        /// <summary>
        /// Returns a code from 0 to 4 from tests run in order, where each later match overwrites
        /// result; if the second and fifth tests both match, the result is 4.
        /// </summary>
        internal static int ParseFlag(Resource value) {
            // The value is first passed through ComputeResult, and every test below runs on that
            // result, not on the caller's input.
            value = MainPage.ComputeResult<Resource>(value, 0, 2, 527, 521);
            int result = 0;
            if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(value, NativeBridge.DecodeString(7, 1286138310, null), 63, 22), '4', 60)) {
                // This test sets 0, the starting value, so the result is 0 both when it matches
                // and when nothing matches.
                result = 0;
            }
            // The second test uses the same DecodeName arguments that GetMessage uses for code 1.
            if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(value, Dispatcher.StringTable.DecodeName(1, 450917153, null, null), 468, 509), 'µ', 189)) {
                result = 1;
            }
            if (MiscUtilities.ConvertToBool(SocketHelpers.Query<object, Resource>(value, Dispatcher.StringTable.DecodeName(8, 450917150, null, null), 676, 653), 'Ɉ', 576)) {
                result = 2;
            }
            // The last two tests use Contains directly instead of SocketHelpers.Query.
            if ((bool)value.Contains((object)Dispatcher.StringTable.DecodeName(3, 450917138, null, null))) {
                result = 3;
            }
            if ((bool)value.Contains((object)Dispatcher.StringTable.DecodeName(6, 450917149, null, null))) {
                result = 4;
            }
            return result;
        }

        /// <summary>
        /// Records handle as the current bound value and, when it is non-null, writes its fetched
        /// item as the header and then closes it; hides the context when hide is set.
        /// </summary>
        internal static void BindHandle(Contracts.Context context, App.Core.LanguageTag handle, Flag hide) {
            boundContext = handle;
            if ((object)boundContext != null) {
                // The item is fetched before CloseResource runs on the same object, so the header
                // is read while the handle is still open.
                WriteHeader(context, DnsHelper.FetchItem<App.Core.LanguageTag>(handle, 719, 713));
                DataLoadException.CloseResource<App.Core.LanguageTag>(boundContext, 835, 832);
            }
            // Hiding does not depend on handle: a null handle with hide set still hides the
            // context.
            if ((bool)hide) {
                context.Hide();
            }
        }

        /// <summary>
        /// Returns BuildTitle's result unchanged.
        /// </summary>
        internal static Resource CreateTitleHandle(Interop.Context2 context) {
            return BuildTitle(context);
        }

        /// <summary>
        /// Stores value under a decoded label in the context's handle and commits it.
        /// </summary>
        internal static void WriteHeader(Interop.Context2 context, Resource value) {
            Contracts.HandleSource.Handle handle = NativeBridge.ResolveHandle<Contracts.HandleSource>(ProtocolHelpers.WrapHandle<Interop.Context2>(context, 'ż', 309), 698, 723);
            handle.SetValue((Resource)Dispatcher.StringTable.DecodeLabel(0, 'È', 6, 1054163573), value);
            handle.Commit();
        }

        /// <summary>
        /// Creates a session, fetches an item from it, and passes that item with a decoded label to
        /// Get on the wrapped context handle.
        /// </summary>
        internal static Resource BuildTitle(Interop.Context2 context) {
            Resource session = DnsHelper.FetchItem<App.Core.LanguageTag>(NetworkUtils.CreateSession(824, 807), 305, 311);
            return ProtocolHelpers.WrapHandle<Interop.Context2>(context, '\u0091', 216).Get(Dispatcher.StringTable.DecodeLabel(3, '\u0093', 4, 1054163574), session);
        }

        private sealed partial class DialogStarter {
            /// <summary>
            /// Holds what RunDialog needs when it runs on another dispatcher; both fields must be
            /// set before Start.
            /// </summary>
            public Interop.Context2 Owner;
            public Resource Target;
            public DialogStarter() {
            }
            /// <summary>
            /// Builds an Info list control from Owner and Target, centres it and runs it.
            /// </summary>
            internal void RunDialog() {
                Contracts.ListControl dialog = DispatchHelpers.BuildWrapper<Resource, Interop.Context2>(Owner, Target, Contracts.ListControl.Info, 'Ͽ', 930);
                // Middle | Middle is just Middle, so the same placement is used in both slots.
                dialog.SetPosition(Interop.Placement.Middle | Interop.Placement.Middle, 0, 0);
                dialog.Run();
            }
        }

        private sealed partial class RefreshState {
            /// <summary>
            /// Set by BuildMainPage before the button is bound; OnRefresh passes this page to
            /// MainPage.ProcessItem.
            /// </summary>
            public Contracts.IWidgetHost Page;
            public RefreshState() {
            }
            internal void OnRefresh(object sender) {
                MainPage.ProcessItem<Contracts.DialogWindow>(Page, 292, 363);
            }
        }

        internal sealed partial class ListRefreshState {
            /// <summary>
            /// Set by BuildDetailPage before OnListRefresh is bound.
            /// </summary>
            public Contracts.IWidgetHost Page;
            public ListRefreshState() {
            }
            internal void OnListRefresh(object sender) {
                MainPage.ProcessItem<Contracts.DialogWindow>(Page, 801, 878);
            }
        }

        [Serializable]
        internal sealed partial class CachedDelegates {
            /// <summary>
            /// Each static is created on first use by the ?? pattern in the builders and then
            /// reused, so all pages share these delegates.
            /// </summary>
            public static Action<object> RefreshHandler;
            public static Action<object> MenuRefreshHandler;
            public static Action<object> ConfirmHandler;
            public static Action<object> AcceptHandler;
            public static EventHandler ExitEventHandler;
            public static Action ShutdownHandler;
            public static Action HelpHandler;
            /// <summary>
            /// Every cached delegate is bound to this single instance.
            /// </summary>
            public static readonly CachedDelegates Instance = new CachedDelegates();
            public CachedDelegates() {
            }
            /// <summary>
            /// Empty body; BuildPanel's primary button reaches here and returns at once.
            /// </summary>
            internal void OnRefreshSignal(object sender) {
            }
            internal void OnMenuRefreshSignal(object sender) {
            }
            internal void OnConfirmSignal(object sender) {
            }
            internal void OnAcceptSignal(object sender) {
            }
            internal void OnTick(object sender, EventArgs e) {
            }
            /// <summary>
            /// Runs the cached ShutdownHandler only while ActivePage is set; that handler is bound
            /// to NoOp.
            /// </summary>
            internal void ShowHelpPage() {
                if ((object)PageBuilder.ActivePage != null) {
                    // Created on first call and reused afterwards, like the other cached
                    // delegates.
                    Action action = ShutdownHandler ?? (ShutdownHandler = new Action(Instance.NoOp));
                    DispatchHelpers.RunAction<Action>(action, 560, 'Ȑ');
                }
            }
            internal void NoOp() {
            }
        }

        private sealed partial class ClickContext {
            /// <summary>
            /// Keeps BuildDialog's target and owner for OnConfirm.
            /// </summary>
            public Resource Source;
            public Contracts.Context Context;
            public ClickContext() {
            }
        }

        internal sealed partial class ItemRefreshState {
            /// <summary>
            /// Set by BuildSearchView before OnItemRefresh is bound.
            /// </summary>
            public Contracts.IWidgetHost Page;
            public ItemRefreshState() {
            }
            internal void OnItemRefresh(object sender) {
                MainPage.ProcessItem<Contracts.DialogWindow>(Page, 957, 1010);
            }
        }

        internal sealed partial class ActionContext {
            /// <summary>
            /// Keeps BuildEditView's target and owner for OnAccept.
            /// </summary>
            public Resource Source;
            public Contracts.Context Context;
            public ActionContext() {
            }
        }

        internal sealed partial class ReloadHandler {
            /// <summary>
            /// Filled by ShowWarning before RunReload is started.
            /// </summary>
            public Interop.Context2 Owner;
            public Resource Target;
            public ReloadHandler() {
            }
            internal void RunReload() {
                Contracts.ListControl dialog = DispatchHelpers.BuildWrapper<Resource, Interop.Context2>(Owner, Target, Contracts.ListControl.Info, 'ĵ', 360);
                // Start | Start is just Start.
                dialog.SetPosition(Interop.Placement.Start | Interop.Placement.Start, 0, 0);
                dialog.Run();
            }
        }

        private sealed partial class SaveHandler {
            /// <summary>
            /// Filled by ShowInfo before RunSave is started.
            /// </summary>
            public Interop.Context2 Owner;
            public Resource Target;
            public SaveHandler() {
            }
            internal void RunSave() {
                Contracts.ListControl dialog = DispatchHelpers.BuildWrapper<Resource, Interop.Context2>(Owner, Target, Contracts.ListControl.Info, 'ϊ', 919);
                dialog.SetPosition(Interop.Placement.Start | Interop.Placement.Start, 0, 0);
                dialog.Run();
            }
        }

        internal sealed partial class OpenHandler {
            /// <summary>
            /// Filled by ShowDetails; RunOpen uses the Warning kind.
            /// </summary>
            public Interop.Context2 Owner;
            public Resource Target;
            public OpenHandler() {
            }
            internal void RunOpen() {
                Contracts.ListControl dialog = DispatchHelpers.BuildWrapper<Resource, Interop.Context2>(Owner, Target, Contracts.ListControl.Warning, 'ϑ', 908);
                // Last | Start is passed as the placement, with 0, 0 for the remaining arguments.
                dialog.SetPosition(Interop.Placement.Last | Interop.Placement.Start, 0, 0);
                dialog.Run();
            }
        }

        private sealed partial class CloseHandler {
            /// <summary>
            /// Filled by ShowHelp before RunClose is started.
            /// </summary>
            public Interop.Context2 Owner;
            public Resource Target;
            public CloseHandler() {
            }
            internal void RunClose() {
                Contracts.ListControl dialog = DispatchHelpers.BuildWrapper<Resource, Interop.Context2>(Owner, this.Target, Contracts.ListControl.Info, '͑', 780);
                dialog.SetPosition(Interop.Placement.Last | Interop.Placement.Start, 0, 0);
                dialog.Run();
            }
        }

        internal sealed partial class ExitHandler {
            /// <summary>
            /// Filled by ShowAbout; RunExit uses the Warning kind.
            /// </summary>
            public Interop.Context2 Owner;
            public Resource Target;
            public ExitHandler() {
            }
            internal void RunExit() {
                Contracts.ListControl dialog = DispatchHelpers.BuildWrapper<Resource, Interop.Context2>(Owner, Target, Contracts.ListControl.Warning, '̬', 881);
                // Middle | Start placement, as with the other handlers, with 0, 0.
                dialog.SetPosition(Interop.Placement.Middle | Interop.Placement.Start, 0, 0);
                dialog.Run();
            }
        }

        private sealed partial class ToggleHandler {
            /// <summary>
            /// Filled by ShowLegal before RunToggle is started.
            /// </summary>
            public Interop.Context2 Owner;
            public Resource Target;
            public ToggleHandler() {
            }
            internal void RunToggle() {
                Contracts.ListControl dialog = DispatchHelpers.BuildWrapper<Resource, Interop.Context2>(this.Owner, Target, Contracts.ListControl.Info, '΅', 984);
                dialog.SetPosition(Interop.Placement.Start | Interop.Placement.Start, 0, 0);
                dialog.Run();
            }
        }

        internal sealed partial class ApplyHandler {
            /// <summary>
            /// Filled by ShowLicense; RunApply uses the Warning kind.
            /// </summary>
            public Interop.Context2 Owner;
            public Resource Target;
            public ApplyHandler() {
            }
            internal void RunApply() {
                Contracts.ListControl dialog = DispatchHelpers.BuildWrapper<Resource, Interop.Context2>(Owner, Target, Contracts.ListControl.Warning, 'ȭ', 624);
                dialog.SetPosition(Interop.Placement.Start | Interop.Placement.Start, 0, 0);
                dialog.Run();
            }
        }

        internal sealed partial class ResetHandler {
            /// <summary>
            /// Filled by ShowVersion; RunReset uses the Error kind.
            /// </summary>
            public Interop.Context2 Owner;
            public Resource Target;
            public ResetHandler() {
            }
            internal void RunReset() {
                Contracts.ListControl dialog = DispatchHelpers.BuildWrapper<Resource, Interop.Context2>(this.Owner, Target, Contracts.ListControl.Error, 'Ş', 259);
                dialog.SetPosition(Interop.Placement.Start | Interop.Placement.Start, 0, 0);
                dialog.Run();
            }
        }

        private sealed partial class ToolbarRefreshState {
            /// <summary>
            /// Set by BuildSettingsView before OnToolbarRefresh is bound.
            /// </summary>
            public Contracts.IWidgetHost Page;
            public ToolbarRefreshState() {
            }
            internal void OnToolbarRefresh(object sender) {
                MainPage.ProcessItem<Contracts.DialogWindow>(this.Page, 290, 365);
            }
        }

        internal sealed partial class EventBinder {
            /// <summary>
            /// Shared by BuildGrid's three handlers; Target is the settings key and Menu the check
            /// control.
            /// </summary>
            public Resource Owner;
            public Contracts.Context Context;
            public Contracts.DialogWindow Page;
            public Resource Target;
            public Contracts.CheckControl Menu;
            public EventBinder() {
            }

            /// <summary>
            /// Close button handler; it passes the page to MainPage.ProcessItem.
            /// </summary>
            internal void OnLoaded(object sender, EventArgs e) {
                // Any exception from ProcessItem is caught and dropped, so the click handler never
                // lets it escape.
                try {
                    MainPage.ProcessItem<Contracts.DialogWindow>(Page, 389, 458);
                }
                catch (Exception) {
                }
            }
            /// <summary>
            /// Writes the check's current IsActive state under Target and commits it on every
            /// toggle.
            /// </summary>
            internal void OnActivated(object sender, EventArgs e) {
                Contracts.HandleSource.Handle handle = NativeBridge.ResolveHandle<Contracts.HandleSource>(ProtocolHelpers.WrapHandle<Interop.Context2>(Context, 'γ', 1018), 268, 357);
                handle.SetFlag(Target, (Flag)Menu.IsActive());
                handle.Commit();
            }
        }

        internal sealed partial class NavigationState {
            /// <summary>
            /// Carries BuildAltView's context, source, optional callback and page to the two button
            /// handlers.
            /// </summary>
            public Contracts.Context Context;
            public Resource Source;
            public Interop.Dispatcher Callback;
            public Contracts.IWidgetHost Page;
            public NavigationState() {
            }
            /// <summary>
            /// Clears the flag stored under Source, notifies Callback when there is one, then
            /// passes the page to MainPage.ProcessItem.
            /// </summary>
            internal void OnOpened(object sender) {
                PageBuilder.ShowNotice((Interop.Context2)this.Context, Source);

                // The callback dispatcher is optional; with null, only the flag and page steps
                // run.
                if ((object)this.Callback != null) {
                    PageBuilder.SendStatus(this.Callback, CodeConstants.ValueAwm);
                }

                MainPage.ProcessItem<Contracts.DialogWindow>(Page, 900, 971);
            }
            internal void OnOpening(object sender) {
                // Sets to true the flag stored under Source followed by a decoded string, destroys
                // the page, then calls the static Shutdown; the page is no longer usable
                // afterwards.
                PageBuilder.ShowError(this.Context, EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(5, null, 1138035182), 41, 'x'), Source);
                ((Contracts.DialogWindow)Page).Destroy();
                Contracts.ConfigurationSettings.Shutdown();
            }
        }
    }
}
