/*
 * Builds a small GTK window and supplies static helpers around it. CreateWindow constructs a
 * MainWindow and sets its title, decoration and position. It then fills a VBox with a title text
 * view, a progress bar and a second text view that shows the message with a tag, adds the box and
 * shows everything. Each generic helper defined in this file makes one GTK, Cairo, ChunkDecoder or
 * parsing call and never reads its trailing key and salt arguments. RadioItem and ListPanel each
 * store an int, and when their context is a MainWindow4 they register themselves with it under
 * that int.
 */
using System;
using App.Core;
using Gtk;

namespace App.Ui
{
    public class MainWindow : Gtk.Window
    {
        public void Setup()
        {
            // Passes this window to DestroyWidget as a Gtk.Object, along with two char arguments.
            PageItem.EventForwarder.DestroyWidget<Gtk.Object>(this, '̀', '͂');
        }

        /// <summary>
        /// The window is returned already shown. Every child is packed into the box, and the box is
        /// added to the window, before ShowAll runs, so one ShowAll call makes the whole tree
        /// visible.
        /// </summary>
        public static App.Ui.MainWindow CreateWindow(AppContext2 context, string title, string message, bool flag)
        {
            App.Ui.MainWindow window;
            window = new App.Ui.MainWindow(context);
            GridTable.SetTitle(window, title, 'Ř', 310);
            ImageTreeView.FlagState.SetWindowDecorated(window, false, 242, 226);
            ImageTreeView.FlagState.WidgetHelper.SetWindowPosition(window, Gtk.WindowPosition.Center, 490, 'ǧ');
            Gtk.VBox box;
            box = new Gtk.VBox();
            App.Ui.CustomTextView titleView;
            titleView = new App.Ui.CustomTextView(context);
            // The title text reaches the view only through ReadText, not directly.
            titleView.SetText(CheckButtonView.ReadText<string>(title, 161, 192));
            RoutedTable.AddToBox<Gtk.Widget, Gtk.Box>(box, titleView, 415, 426);
            App.Ui.LoadProgressBar progressBar;
            progressBar = new App.Ui.LoadProgressBar();
            // The bar first gets a fraction of 0.5, then a pulse, then a pulse step of 0.1, all
            // through helpers that take the bar as a Gtk.ProgressBar.
            ImageView.SetProgressFraction<Gtk.ProgressBar>(progressBar, 0.5, 'Ŷ', 354);
            WidgetActions.PulseProgress<Gtk.ProgressBar>(progressBar, '̌', 850);
            WidgetBuilder.SetPulseStep<Gtk.ProgressBar>(progressBar, 0.1, 793, 'ͪ');
            RoutedTable.AddToBox<Gtk.Widget, Gtk.Box>(box, progressBar, 761, 716);
            App.Ui.CustomTextView textView;
            textView = new App.Ui.CustomTextView(context);
            // The color starts as the default Gdk.Color struct and is passed by ref, so the parse
            // call can fill it in before it becomes the view's base color for the Normal state.
            var color = default(global::Gdk.Color);
            new Gdk.Rgb();
            RowEventHandler.StyleState.TryParseColor<string>(WidgetUtilities.ReadCachedString(null, 5, 752660853), ref color, 433, 392);
            ImageTreeView.FlagState.WidgetHelper.SetWidgetBase<Gtk.Widget>(textView, Gtk.StateType.Normal, color, 'ʰ', 'ʢ');
            Gtk.TextTag textTag;
            // The tag goes into the tag table of this freshly created view, so its name only has
            // to be unique within that one buffer. A later CreateWindow call makes a new view and
            // table, so reusing the same message cannot clash.
            textTag = new Gtk.TextTag(TreeModelBuilder.LookupString(message, 601967181, 4));
            EditorPanel.SetTextTagBackground<string, Gtk.TextTag>(textTag, WidgetUtilities.ReadCachedString(null, 6, 752660854), 299, 337);
            // Background and foreground are both given as color strings. The tag must be in the
            // buffer's tag table before InsertWithTags can use it, which is why the Add call comes
            // next.
            textTag.Foreground = WidgetUtilities.ReadCachedString(null, 4, 752660862);
            textView.Buffer.TagTable.Add(textTag);
            TextIter endIter;
            // The buffer is still empty here, so the end iterator is also the start. The whole
            // message therefore becomes the buffer's content with the tag applied from first to
            // last character.
            endIter = textView.Buffer.EndIter;
            // The iterator is passed by ref because an insert moves it past the new text.
            textView.Buffer.InsertWithTags(ref endIter, message, new Gtk.TextTag[]{textTag});
            ((Gtk.Box) box).PackStart(textView);
            // A Gtk.Window holds a single child, so the VBox is the container for all three
            // widgets.
            window.Add(box);
            window.ShowAll();
            return window;
        }

        /// <summary>
        /// The base Gtk.Window constructor takes a title string, here obtained from ResolveString.
        /// The context argument is not stored.
        /// </summary>
        public MainWindow(AppContext2 context) : base(ImageTreeView.ResolveString(null, 1363254247, null, 0))
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static void AddToScrolledWindow<T0, T1>(T0 scrolledWindow, T1 child, int key, short salt)
            where T0 : Gtk.ScrolledWindow where T1 : Gtk.Widget
        {
            // AddWithViewport wraps the child in a Gtk.Viewport, which lets a widget without its
            // own scrolling support sit inside the scrolled window.
            scrolledWindow.AddWithViewport(child);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetRowSpacing<T0>(T0 table, uint spacing, int key, short salt) where T0 : Gtk.Table
        {
            // RowSpacing applies the same gap between every pair of rows in the table.
            table.RowSpacing = spacing;
        }
    }

    public static class WidgetHelpers
    {
        [System.Security.SecuritySafeCritical]
        internal static void ConnectPair<T0, T1>(T0 first, T1 second, short salt, int key) where T0 : TextValue where T1 : TextValue
        {
            // Both arguments are upcast to TextValue before the call, so any TextValue subtypes
            // are accepted.
            ChunkDecoder.Connect((TextValue) first, (TextValue) second);
        }

        /// <summary>
        /// Holds mutable static int ids. Twenty-eight of them are distinct negative values counting
        /// down from -1111, and folder_plain is the only positive one.
        /// </summary>
        public static class drawable
        {
            public static int add;
            public static int cancel;
            public static int delete;
            public static int select;
            public static int check;

            public static int questionmark;
            public static int settings;
            public static int download;
            public static int play;
            public static int share;

            public static int clock;
            public static int pause;
            public static int refresh;
            public static int calendar;
            public static int favs;

            public static int save;
            public static int folder_plain;
            public static int ic_menu_search;
            public static int search;
            public static int stop;

            public static int search_light;
            public static int next;
            public static int minus;
            public static int phone;
            public static int information;

            public static int information2;
            public static int outlet;
            public static int message;
            public static int sort;

            /// <summary>
            /// Runs once, before the first access to any field, so readers never see the default
            /// zero.
            /// </summary>
            static drawable()
            {
                add = -1111;
                cancel = -1112;
                delete = -1113;
                select = -1114;
                check = -1115;
                questionmark = -1116;
                settings = -1117;
                download = -1118;
                play = -1119;
                share = -1120;
                clock = -1121;
                pause = -1122;
                refresh = -1123;
                calendar = -1124;
                favs = -1125;
                save = -1126;
                folder_plain = 2130837608;
                ic_menu_search = -1127;
                search = -1128;
                stop = -1129;
                search_light = -1130;
                next = -1131;
                minus = -1132;
                phone = -1133;
                information = -1134;
                information2 = -1135;
                outlet = -1136;
                message = -1137;
                sort = -1138;
            }
        }
    }

    public class RadioItem : Gtk.RadioButton
    {
        /// <summary>
        /// Public and not set anywhere in this class, so its content is up to callers.
        /// </summary>
        public object Payload;
        private int currentValue;
        public AppContext2 host;

        public int GetValue()
        {
            return currentValue;
        }

        /// <summary>
        /// A null host or a host of another type fails the is test, and then only the value is
        /// stored.
        /// </summary>
        public void SetValue(int n)
        {
            currentValue = n;
            if ((object) host is MainWindow4)
            {
                ((MainWindow4) (object) host).AddWidget(n, (Gtk.Widget) this);
            }
        }

        /// <summary>
        /// The base constructor joins the group and receives a label from GetSourceText. The body
        /// then overwrites Label with the item's explicit string conversion.
        /// </summary>
        public RadioItem(App.Ui.RadioItem group, TextValue item) : base((Gtk.RadioButton) group, EditorHelpers.EventHandlerHolder.GetSourceText<TextValue>(item, 'ʀ', 661))
        {
            base.Label = (string) item;
        }

        public TextValue GetButton()
        {
            return (TextValue) ItemMenu.GetButtonLabel<Gtk.Button>(this, 658, '˅');
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsFalsy(Flag value, char salt, int key)
        {
            // Relies on Flag converting to bool; true gives false and false gives true.
            return value ? false : true;
        }

        [System.Security.SecuritySafeCritical]
        internal static void AddFocusInHandler<T0, T1>(T1 widget, T0 handler, short key, char salt)
            where T0 : class where T1 : Gtk.Widget
        {
            // The handler is cast through object, so anything other than a Gtk.FocusInEventHandler
            // throws InvalidCastException at run time even though T0 accepts any class.
            widget.FocusInEvent += (Gtk.FocusInEventHandler) (object) handler;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetLabelWrap<T0>(T0 label, bool wrap, char key, char salt) where T0 : Gtk.Label
        {
            label.Wrap = wrap;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSourceColor<T0>(T0 context, double red, double green, double blue, short key, char salt)
            where T0 : Cairo.Context
        {
            // Cairo expects each color component in the range 0.0 to 1.0, so full red is 1, 0, 0.
            context.SetSourceRGB(red, green, blue);
        }

        [System.Security.SecuritySafeCritical]
        internal static void Combine<T0, T1>(T0 first, T1 second, short salt, short key) where T0 : TextValue
            where T1 : TextValue
        {
            ChunkDecoder.Link((TextValue) first, (TextValue) second);
        }

        [System.Security.SecuritySafeCritical]
        internal static void AddToggledHandler<T0, T1>(T0 renderer, T1 handler, short salt, int key)
            where T0 : Gtk.CellRendererToggle where T1 : class
        {
            // As with the focus helper, a handler that is not a Gtk.ToggledHandler fails the cast
            // and throws.
            renderer.Toggled += (Gtk.ToggledHandler) (object) handler;
        }
    }

    public class ListPanel : Gtk.VBox
    {
        private int selection;
        /// <summary>
        /// Set by the static constructor to 0, 1, 2, 4, 5 and 6. Only StateSix is readonly, so the
        /// others can be reassigned later.
        /// </summary>
        public static int StateNone;
        public static int StateOne;
        public static int StateTwo;
        public static int StateFour;
        public static int StateFive;
        public static readonly int StateSix;
        public AppContext2 Source;

        /// <summary>
        /// Works like RadioItem.SetValue: the value is always stored, and registration under n
        /// happens only when Source is a MainWindow4.
        /// </summary>
        public void SetSelection(int n)
        {
            selection = n;
            if ((object) Source is MainWindow4)
            {
                ((MainWindow4) (object) Source).AddWidget(n, (Gtk.Widget) this);
            }
        }

        public void Arrange(int first, int second, int third, int fourth)
        {
        }

        public void AddChild(Gtk.Widget child, App.Ui.ListPanel.Spacing spacing)
        {
            // The child is packed at the start of this box with expand and fill off and zero
            // padding, so it keeps its requested size.
            PageItem.EventForwarder.PackWidget<Gtk.Widget, Gtk.Box>(this, child, false, false, 0u, 658, 677);
        }

        public ListPanel(AppContext2 context)
        {
            Source = context;
        }

        static ListPanel()
        {
            StateNone = 0;
            StateOne = 1;
            StateTwo = 2;
            StateFour = 4;
            StateFive = 5;
            StateSix = 6;
        }

        public class Spacing
        {
            public Flag Anchor;
            public int X;
            public int Y;
            public float Scale;
            /// <summary>
            /// Mutable static markers with the values -1, -2 and -3.
            /// </summary>
            public static int Unset = -1;
            public static int Closed = -2;
            public static int Locked = -3;

            public void Measure(int first, int second)
            {
            }

            /// <summary>
            /// Both constructors set only X and Y. Anchor and Scale keep their defaults.
            /// </summary>
            public Spacing(int x, int y, float scale)
            {
                X = x;
                Y = y;
            }

            public Spacing(int x, int y)
            {
                X = x;
                Y = y;
            }

            public void Adjust(int n)
            {
            }
        }
    }

    public class Layout
    {
        /// <summary>
        /// Set only by the two-argument constructor. The parameterless one leaves text null and
        /// index zero.
        /// </summary>
        private TextValue text;
        private int index;

        public void Notify(int n, App.Ui.ImageHolder holder)
        {
        }

        public Layout(TextValue text, int index)
        {
            this.text = text;
            this.index = index;
        }

        public void Move(int first, int second)
        {
        }

        public void Draw(int first, int second, int third, Flag value)
        {
        }

        public void Apply(int n, TextValue item)
        {
        }

        public Layout()
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static void PackChild<T0, T1>(T1 box, T0 child, bool expand, bool fill, uint padding, int key, short salt)
            where T0 : Gtk.Widget where T1 : Gtk.Box
        {
            // The four packing arguments go straight to Box.PackStart.
            box.PackStart(child, expand, fill, padding);
        }

        [System.Security.SecuritySafeCritical]
        internal static GLib.SList GetGroup<T0>(T0 button, short salt, short key) where T0 : Gtk.RadioButton
        {
            return (GLib.SList) (object) button.Group;
        }

        /// <summary>
        /// The title is cast through object to string, so a non-string T1 throws
        /// InvalidCastException.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetMenuTitle<T0, T1>(T0 menu, T1 title, short salt, short key) where T0 : Gtk.Menu
            where T1 : class
        {
            ((Gtk.Menu) menu).Title = (string) (object) title;
        }

        /// <summary>
        /// Uses int.Parse with default integer styles, so "42" gives 42 and " -7 " gives -7 because
        /// surrounding whitespace is allowed. Null throws ArgumentNullException, non-numeric text
        /// throws FormatException, and values outside the int range throw OverflowException.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int ParseInt<T0>(T0 text, char salt, int key) where T0 : class
        {
            return int.Parse((string) (object) text);
        }
    }
}
