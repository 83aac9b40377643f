/*
 * Builds a modal dialog that offers a group of radio choices, a column of check boxes and up to
 * three action buttons, and passes clicks on to callbacks from the caller. A nested builder first
 * collects choices and rows through BuildButtons, BuildRows and SetCaption. Create then moves its
 * widgets, selection and caption into a new window and lays them out in that window's content
 * table. The window owns a three-slot button array, filled by SetRowHandlers, BindConfirm or
 * BindCancel. ShowContents must run after those calls so that the filled slots are laid out in one
 * row, and HookScrolling can make enabling the first button wait for the user to scroll a text
 * view.
 */
using System;

namespace App.Ui
{
/// <summary>
/// Slot 0 of buttons is confirm, slot 1 is cancel and slot 2 is an extra action; each of the three
/// click handlers runs its callback, when one is set, and then calls ActivateSecond.
/// </summary>
public class ConfigWindow: DialogWindow
{
    /// <summary>
    /// Holds widgets and callbacks between the Build calls and Create. Create copies only what was
    /// built, so if BuildButtons was never called, radioItems stays null and the window gets no
    /// radio table.
    /// </summary>
    public class WindowBuilder
    {
        private RadioItem[] radioItems;
        private CheckButtonView[] checkButtons;
        /// <summary>
        /// The caller's array itself is kept, so the writes that OnCheckClicked makes to its
        /// elements are visible to the caller.
        /// </summary>
        private Core.Flag[] states;
        /// <summary>
        /// Starts as an empty list and is replaced by the group of item 0 as soon as that item
        /// exists.
        /// </summary>
        private GLib.SList radioGroup;
        private ImageTreeView theme;
        private string caption;
        private Core.AppContext2 context;
        private EditorHelpers.ButtonCallbackHolder radioCallback;
        private EditorHelpers.ScreenCallbackHolder checkCallback;
        /// <summary>
        /// Stays -1 until BuildButtons runs; a value that matches no index leaves the group as GTK
        /// starts it, with item 0 active.
        /// </summary>
        private int selectedIndex = -1;

        public WindowBuilder(Core.AppContext2 context)
        {
            this.context = context;
        }

        /// <summary>
        /// Stand-in for the missing decoder: a stable token built from the two arguments that pick
        /// the entry (the decoders present index their table by such a pair), never the hidden
        /// text.
        /// </summary>
        internal static string LookupString(int id, int offset, int length)
        {
            // Example: id 5 and length 3 give 5 ^ 3 = 6 and the token LookupString_6; offset plays
            // no part in the result.
            return string.Join("_", "LookupString", id ^ length);
        }

        /// <summary>
        /// Creates one check button per item and sets each button's starting state from the
        /// matching entry of states. States must therefore be at least as long as items, or the
        /// loop throws IndexOutOfRangeException.
        /// </summary>
        public void BuildRows(Core.TextValue[] items, Core.Flag[] states, EditorHelpers.ScreenCallbackHolder callback)
        {
            theme = new ImageTreeView(context);
            checkButtons = new CheckButtonView[items.Length];
            // The tag holds the same array that the loop fills, so the theme view sees each button
            // once it is stored.
            theme.tag = checkButtons;
            this.states = states;
            checkCallback = callback;
            for (int index = 0; index < checkButtons.Length; index++)
            {
                // At index 0 the array slot is still null, so the first button gets null here and
                // every later button gets the first button.
                CheckButtonView button = new CheckButtonView(checkButtons[0], items[index]);
                if (WidgetBase.CastToBool(states[index], 498, 'ǘ'))
                {
                    button.SetActive(true);
                }
                else
                {
                    button.SetActive(false);
                }
                // Every check button shares OnCheckClicked, which re-reads all the buttons rather
                // than only the sender.
                SettingsStore.SettingsSnapshot.AddClickedHandler<System.EventHandler, Gtk.Button>(button, new System.EventHandler(OnCheckClicked), 'Ȱ', 524);
                button.ApplyState(index);
                checkButtons[index] = button;
            }
        }

        /// <summary>
        /// Radio items are chained into one GTK group through item 0; with an empty items array
        /// nothing is built and radioGroup stays the empty list.
        /// </summary>
        public void BuildButtons(Core.TextValue[] items, int selected, EditorHelpers.ButtonCallbackHolder callback)
        {
            radioItems = new RadioItem[items.Length];
            radioGroup = new GLib.SList(System.IntPtr.Zero);
            selectedIndex = selected;
            radioCallback = callback;
            for (int index = 0; index < radioItems.Length; index++)
            {
                RadioItem item;
                if (index == 0)
                {
                    item = new RadioItem(null, items[index]);
                    // The group is read from item 0 right after that item is made; later items
                    // join the group by passing item 0 to their constructor.
                    radioGroup = App.Ui.Layout.GetGroup<Gtk.RadioButton>(item, 1010, 914);
                }
                else
                {
                    item = new RadioItem(radioItems[0], items[index]);
                }
                ImageView2.ConfigureWidget<Gtk.Widget>(item, true, 322, 344);
                RowEventHandler.SetWidgetName<string, Gtk.Widget>(item, EditorHelpers.EventHandlerHolder.GetSourceText<Core.TextValue>(items[index], 'ò', 231), 1023, 970);
                RoutedTable.SetDrawIndicator<Gtk.ToggleButton>(item, true, 871, 850);
                WidgetBuilder.SetUseUnderline<Gtk.Button>(item, true, 793, '\u036A');
                // Example: selected 2 with four items turns item 2 on, which turns item 0 off in
                // the shared group.
                if (selected == index)
                {
                    EventForwarder.SetToggleActive<Gtk.ToggleButton>(item, true, 392, 'ǰ');
                }
                item.SetValue(index);
                radioItems[index] = item;
            }
            // The click handlers are attached once every item is built and the selection is set:
            // making the selected item active turns item 0 off, which must not invoke
            // radioCallback.
            foreach (RadioItem item in radioItems)
            {
                item.Clicked += new System.EventHandler(OnRadioClicked);
            }
        }

        public void SetParentContext(Core.TextValue value)
        {
        }

        private void OnRadioClicked(object sender, System.EventArgs args)
        {
            // Passes the clicked RadioItem itself as sender; this method keeps no selection index
            // of its own.
            radioCallback.Callback.Invoke(sender);
        }

        private void OnCheckClicked(object sender, System.EventArgs args)
        {
            // Copies every button's active state back into states before invoking the callback, so
            // on each click the callback sees the whole set as it currently stands.
            for (int index = 0; index < checkButtons.Length; index++)
            {
                states[index] = EntryHelpers.PickValue(checkButtons[index].IsActive(), 666, 'ʰ');
            }
            checkCallback.Callback.Invoke(sender);
        }

        public void SetCaption(string text)
        {
            caption = text;
        }

        /// <summary>
        /// Moves the built state into a new window and makes that window the Payload of each radio
        /// item and the Tag of each check button, so code that holds one of these widgets can reach
        /// its window.
        /// </summary>
        public ConfigWindow Create()
        {
            ConfigWindow window = new ConfigWindow();
            window.theme = theme;
            window.Presenter = context;
            EventForwarder.SetWindowModal<Gtk.Window>(window.MainPane, true, 337, 'Ħ');
            GridTable.SetTitle<string, Gtk.Window>(window.MainPane, caption, '\u000E', 96);
            window.radioItems = radioItems;
            // radioItems is null when BuildButtons was never called, and then no radio table is
            // added.
            if (radioItems != null)
            {
                // One row per item in a single column: item i spans rows i to i+1, so three items
                // sit at rows 0–1, 1–2 and 2–3.
                GridTable radioTable = new GridTable(radioItems.Length, 1, false);
                for (int index = 0; index < radioItems.Length; index++)
                {
                    RadioItem item = radioItems[index];
                    item.Payload = window;
                    WidgetHelpers2.WidgetBuilder.AttachWidget<Gtk.Table, Gtk.Widget>(radioTable, item, 0u, 1u, (uint)index, (uint)(index + 1), Gtk.AttachOptions.Fill, Gtk.AttachOptions.Expand, 0u, 0u, '\u0317', 803);
                }
                RowBinding.AttachWidget<Gtk.Table, Gtk.Widget>(window.contentTable, radioTable, 0u, 1u, 0u, 1u, '¬', 143);
            }
            window.selectedIndex = selectedIndex;
            window.radioGroup = radioGroup;
            window.checkButtons = checkButtons;
            if (checkButtons != null)
            {
                GridTable checkTable = new GridTable(checkButtons.Length, 1, false);
                for (int index = 0; index < checkButtons.Length; index++)
                {
                    CheckButtonView button = checkButtons[index];
                    RowEventHandler.SetWidgetName<string, Gtk.Widget>(button, SettingsStore.WidgetHelpers.DecodeEntry(null, 5, 1417214710), 969, 1020);
                    button.Tag = window;
                    WidgetHelpers2.WidgetBuilder.AttachWidget<Gtk.Table, Gtk.Widget>(checkTable, button, 0u, 1u, (uint)index, (uint)(index + 1), Gtk.AttachOptions.Fill, Gtk.AttachOptions.Expand, 0u, 0u, '¼', 136);
                }
                window.contentTable.Attach(checkTable, 0u, 1u, 0u, 1u);
            }
            // Only a MainWindow4 context supplies a parent window; with any other context the
            // dialog has no transient parent.
            if ((object)context is MainWindow4)
            {
                window.MainPane.TransientFor = (Gtk.Window)((MainWindow4)(object)context).GetWindow();
            }
            return window;
        }

        [System.Security.SecuritySafeCritical]
        internal static Gtk.TreeViewColumn[] GetColumns<T0>(T0 view, short key, int salt) where T0: Gtk.TreeView
        {
            return view.Columns;
        }

        [System.Security.SecuritySafeCritical]
        internal static byte[] ToByteArray<T0>(T0 stream, short key, short salt) where T0: System.IO.MemoryStream
        {
            return stream.ToArray();
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetActiveText<T0>(T0 comboBox, char key, int salt) where T0: Gtk.ComboBox
        {
            return comboBox.ActiveText;
        }

        [System.Security.SecuritySafeCritical]
        internal static Gdk.Pixbuf GetPixbuf<T0>(T0 image, short key, short salt) where T0: Gtk.Image
        {
            return image.Pixbuf;
        }
    }
    private bool enabled;
    public ValueButton[] buttons;
    private RadioItem[] radioItems;
    public GridTable table;
    public GridTable buttonGrid;
    public GridTable contentTable;
    public GridTable infoTable;
    public GridTable rowTable;
    private CheckButtonView[] checkButtons;
    public ImageTreeView theme;
    private GLib.SList radioGroup;
    private Gtk.VBox box;
    private EditorHelpers.ButtonCallbackHolder confirmCallback;
    private EditorHelpers.ButtonCallbackHolder cancelCallback;
    private EditorHelpers.ButtonCallbackHolder extraCallback;
    /// <summary>
    /// Copied from the builder by Create.
    /// </summary>
    private int selectedIndex = -1;
    public ImageTreeView GetTheme()
    {
        return theme;
    }
    public void SetEnabled2(bool value)
    {
        enabled = value;
    }
    public void ReceiveContext(Core.TextValue value)
    {
    }
    public void AddWidget(Gtk.Widget widget)
    {
        RowBinding.AttachWidget<Gtk.Table, Gtk.Widget>(contentTable, widget, 0u, 1u, 0u, 1u, ';', 861);
    }
    public void AttachWidget(Gtk.Widget widget, int left, int right, int top, int bottom)
    {
        RowBinding.AttachWidget<Gtk.Table, Gtk.Widget>(contentTable, widget, 0u, 1u, 0u, 1u, 'ó', 208);
    }
    /// <summary>
    /// Calls the base with a null context, and Create sets Presenter afterwards. ValueButtons built
    /// by SetRowHandlers or the Bind methods take whatever Presenter holds at that moment.
    /// </summary>
    public ConfigWindow() : 
            base((Core.AppContext2)null)
    {
        MainPane = new MainWindow3(this);
        ImageTreeView.FlagState.WidgetHelper.SetWindowPosition<Gtk.Window>(MainPane, Gtk.WindowPosition.Center, 85, 'X');
        // Three slots, matching the indexes in SetRowHandlers: 0 confirm, 1 cancel, 2 extra. Empty
        // slots stay null and ShowContents skips them.
        buttons = new ValueButton[3];
        ImageView2.AttachDeleteHandler<Gtk.Widget, Gtk.DeleteEventHandler>(MainPane, new Gtk.DeleteEventHandler(OnDelete), 'ʖ', '˵');
        SettingsStore.ConnectKeyPress<Gtk.KeyPressEventHandler, Gtk.Widget>(MainPane, new Gtk.KeyPressEventHandler(OnKeyPress), 'ǟ', 417);
        box = new Gtk.VBox();
        infoTable = new GridTable(1, 1, false);
        PageItem.EventForwarder.PackWidget<Gtk.Widget, Gtk.Box>(box, infoTable, false, false, 10u, 170, 132);
        contentTable = new GridTable(1, 1, false);
        // contentTable goes at the end of the box and takes any spare space; infoTable, which
        // later holds the button row, is added through PackWidget before it.
        box.PackEnd(contentTable, true, true, 10u);
        MainPane.Add(box);
    }
    public override void ShowContents()
    {
        if (WidgetBase.CastToBool(CustomTextView.NegateFlag(Indicator, 579, 539), 415, 'Ƶ'))
        {
            ImageTreeView.FlagState.SetWindowDecorated<Gtk.Window>(MainPane, false, 351, 335);
        }
        // Counts the filled slots first so that the row table has exactly that many columns.
        int count = 0;
        for (int index = 0; index < buttons.Length; index++)
        {
            if (buttons[index] != null)
            {
                count++;
            }
        }
        if (count > 0)
        {
            // Example: buttons A, null, C give a count of 2; A lands in column 0 and C in column
            // 1, with no gap left for the empty slot.
            rowTable = new GridTable(1, count, true);
            int column = 0;
            for (uint index = 0; index < buttons.Length; index++)
            {
                if (buttons[index] != null)
                {
                    WidgetHelpers2.WidgetBuilder.AttachWidget<Gtk.Table, Gtk.Widget>(rowTable, buttons[index], (uint)column, (uint)(1 + column), 0u, 1u, Gtk.AttachOptions.Expand | Gtk.AttachOptions.Fill, Gtk.AttachOptions.Expand, 50u, 0u, 'ͻ', 847);
                    column++;
                }
            }
            infoTable.Attach(rowTable, 0u, 1u, 0u, 1u);
        }
        // ShowAll on the child makes the tables attached above visible along with everything else
        // in the box.
        if (((Gtk.Bin)MainPane).Child != null)
        {
            ((Gtk.Bin)MainPane).Child.ShowAll();
        }
        base.ShowContents();
    }
    /// <summary>
    /// Only the first child of contentTable is checked. If it is not a ScrollHost, the confirm
    /// button is made sensitive at once; otherwise scrolling enables it later.
    /// </summary>
    public void HookScrolling(bool enable)
    {
        if (!enable)
        {
            return;
        }
        if (!(EditorHelpers.EventHandlerHolder.GetChildren<Gtk.Container>(contentTable, 'Ⱦ', 'ȏ')[0] is ScrollHost))
        {
            if (buttons[0] != null)
            {
                ((Gtk.Widget)buttons[0]).Sensitive = true;
            }
            return;
        }
        ScrollHost scroll = (ScrollHost)EditorHelpers.EventHandlerHolder.GetChildren<Gtk.Container>(contentTable, 'ʄ', 'ʵ')[0];
        CustomTextView textView = null;
        // The text view may sit directly inside the scroll host or one level down inside a
        // Viewport; any other layout leaves textView null, and no handlers are attached.
        if (WidgetAccessException.GetBinChild<Gtk.Bin>(scroll, 751, 741) is CustomTextView)
        {
            textView = (CustomTextView)WidgetAccessException.GetBinChild<Gtk.Bin>(scroll, 618, 608);
        }
        else if (WidgetAccessException.GetBinChild<Gtk.Bin>(scroll, 592, 602) is Gtk.Viewport)
        {
            Gtk.Viewport viewport = (Gtk.Viewport)WidgetAccessException.GetBinChild<Gtk.Bin>(scroll, 43, 33);
            if (WidgetAccessException.GetBinChild<Gtk.Bin>(viewport, 126, 116) is CustomTextView)
            {
                textView = (CustomTextView)WidgetAccessException.GetBinChild<Gtk.Bin>(viewport, 254, 244);
            }
        }
        if (textView == null)
        {
            return;
        }
        ((Gtk.Widget)scroll).ScrollEvent += new Gtk.ScrollEventHandler(OnScrolled);
        scroll.VScrollbar.ButtonPressEvent += new Gtk.ButtonPressEventHandler(OnScrollbarButtonPress);
    }
    private void OnScrollbarButtonPress(object sender, Gtk.ButtonPressEventArgs args)
    {
    }
    /// <summary>
    /// ConnectBefore makes GLib run this handler before the widget's default scroll handling, so it
    /// sees the event even when that handling would stop it.
    /// </summary>
    [GLib.ConnectBeforeAttribute]
    private void OnScrolled(object sender, Gtk.ScrollEventArgs args)
    {
        ScrollHost host = (ScrollHost)(sender);
        // Enabling goes through ViewHelpers.Invoke with EnableFirstButton as the delegate rather
        // than a direct call.
        ViewHelpers.Invoke<System.Action>(new System.Action(EnableFirstButton), 145, 'Ç');
    }
    [GLib.ConnectBeforeAttribute]
    private void OnKeyPress(object sender, Gtk.KeyPressEventArgs args)
    {
        Gdk.Key key = SettingsStore.WidgetHelpers.GetKey<Gdk.EventKey>(WidgetException.GetKeyEvent<Gtk.KeyPressEventArgs>(args, 732, 731), 197, 183);
        // Escape closes the window only when Indicator is true; every other key, and Escape while
        // Indicator is false, does nothing here.
        if (key == Gdk.Key.Escape && (bool)Indicator)
        {
            MainPane.Destroy();
        }
    }
    public void OnShown(object sender, System.EventArgs args)
    {
    }
    /// <summary>
    /// Creates the slot's button on first use and sets its text on every call. A null callback
    /// updates only the text and leaves any earlier handler in place. An index outside 0..2 throws
    /// IndexOutOfRangeException at the first array access.
    /// </summary>
    public void SetRowHandlers(int index, Core.TextValue text, EditorHelpers.ButtonCallbackHolder callback)
    {
        if (buttons[index] == null)
        {
            buttons[index] = new ValueButton(Presenter);
        }
        buttons[index].ApplyText(SettingsPanel.ReadText<Core.TextValue>(text, 237, 149));
        if (callback == null)
        {
            return;
        }
        if (index == 0)
        {
            confirmCallback = callback;
            SettingsStore.SettingsSnapshot.AddClickedHandler<System.EventHandler, Gtk.Button>(buttons[index], new System.EventHandler(OnConfirmClicked), 'ʯ', 659);
        }
        else if (index == 1)
        {
            cancelCallback = callback;
            SettingsStore.SettingsSnapshot.AddClickedHandler<System.EventHandler, Gtk.Button>(buttons[index], new System.EventHandler(OnCancelClicked), 'ć', 315);
        }
        else if (index == 2)
        {
            extraCallback = callback;
            // Removing before adding keeps a single OnExtraClicked subscription however often slot
            // 2 is bound, because delegates to the same method on the same instance compare equal,
            // so -= finds the earlier one.
            buttons[index].Clicked -= new System.EventHandler(OnExtraClicked);
            buttons[index].Clicked += new System.EventHandler(OnExtraClicked);
        }
    }
    /// <summary>
    /// ActivateSecond runs after the callback whether or not a callback was set; OnCancelClicked
    /// and OnExtraClicked follow the same order.
    /// </summary>
    private void OnConfirmClicked(object sender, System.EventArgs args)
    {
        if (confirmCallback != null)
        {
            confirmCallback.Callback.Invoke(sender);
        }
        ActivateSecond();
    }
    private void OnCancelClicked(object sender, System.EventArgs args)
    {
        if (cancelCallback != null)
        {
            cancelCallback.Callback.Invoke(sender);
        }
        ActivateSecond();
    }
    private void OnExtraClicked(object sender, System.EventArgs args)
    {
        if (extraCallback != null)
        {
            extraCallback.Callback.Invoke(sender);
        }
        ActivateSecond();
    }
    private void OnButtonClicked(object sender, System.EventArgs args)
    {
    }
    /// <summary>
    /// Stores callback before the null check, so passing null clears confirmCallback while any
    /// handler attached earlier stays in place; a click then only reaches ActivateSecond.
    /// </summary>
    public void BindConfirm(Core.TextValue text, EditorHelpers.ButtonCallbackHolder callback)
    {
        confirmCallback = callback;
        if (buttons[0] == null)
        {
            buttons[0] = new ValueButton(Presenter);
        }
        buttons[0].ApplyText(SettingsPanel.ReadText<Core.TextValue>(text, 587, 563));
        if (callback == null)
        {
            return;
        }
        SettingsStore.SettingsSnapshot.AddClickedHandler<System.EventHandler, Gtk.Button>(buttons[0], new System.EventHandler(OnConfirmClicked), '\u034E', 882);
        buttons[0].Clicked += new System.EventHandler(OnButtonClicked);
    }
    public void BindCancel(Core.TextValue text, EditorHelpers.ButtonCallbackHolder callback)
    {
        // Behaves like BindConfirm but for slot 1 and cancelCallback, with the same effect when
        // callback is null.
        cancelCallback = callback;
        if (buttons[1] == null)
        {
            buttons[1] = new ValueButton(Presenter);
        }
        buttons[1].ApplyText(SettingsPanel.ReadText<Core.TextValue>(text, 899, 1019));
        if (callback == null)
        {
            return;
        }
        SettingsStore.SettingsSnapshot.AddClickedHandler<System.EventHandler, Gtk.Button>(buttons[1], new System.EventHandler(OnCancelClicked), 'ʲ', 654);
        buttons[1].Clicked += new System.EventHandler(OnButtonClicked);
    }
    /// <summary>
    /// Without a confirm button there is nothing to enable, as in HookScrolling.
    /// </summary>
    private void EnableFirstButton()
    {
        if (buttons[0] != null)
        {
            WidgetHelpers2.ApplyWidgetState<Gtk.Widget>(buttons[0], true, 'ɋ', 614);
        }
    }
    /// <summary>
    /// Closing the window through the window manager destroys MainPane via DestroyWidget.
    /// </summary>
    private void OnDelete(object sender, Gtk.DeleteEventArgs args)
    {
        PageItem.EventForwarder.DestroyWidget<Gtk.Object>(MainPane, 'ȷ', 'ɵ');
    }
    [System.Security.SecuritySafeCritical]
    internal static void SetWrapMode<T0>(T0 view, Gtk.WrapMode mode, char key, int salt) where T0: Gtk.TextView
    {
        view.WrapMode = mode;
    }
}
}
