/*
 * Shows a short-lived popup window with the text of Data. Start waits 500 ms and then builds and
 * shows the popup only when the application is active or the instance is locked. Initialize builds
 * the layout, picks a close delay from State, shows the window and schedules Finish after that
 * delay. An unlocked instance owns a centred popup window that a click or the timer destroys.
 * Locked instances share the static MainPopup, whose content and handlers move to the latest
 * owner; it sits near the bottom-right corner, is only hidden on click and calls Beep once shown.
 * SyncRoot serialises building, showing and finishing.
 */
using System;

using Gtk;
using Gdk;
using App.Core;

namespace App.Ui
{
	public class MainWindow2
    {
        public class PopupWindow : Gtk.Window
        {
            public PopupWindow() : base(Gtk.WindowType.Popup)
            {
            }
        }

        /// <summary>
        /// Initialize maps these states to close delays: closed 3000 ms, opening 6000 ms, open
        /// 60000 ms.
        /// </summary>
        public static int StateClosed = 0;
        public static int StateOpening = 1;
        public static int StateOpen = 2;

        /// <summary>
        /// Chooses between the per-instance window (false) and the shared MainPopup (true) in every
        /// method below.
        /// </summary>
        internal bool IsLocked = false;
        public int State;
        public TextValue Data = null;

        private int index = 0;

        private int closeDelay;
        private AppContext2 context = null;

        private Gtk.Window window;
        /// <summary>
        /// Shared by all instances; popupOwner names the instance whose handlers are currently
        /// attached to it.
        /// </summary>
        public static MainWindow2.PopupWindow MainPopup = null;
        private static MainWindow2 popupOwner;
        private CustomTextView textView;
        public Gtk.Image Image;
        /// <summary>
        /// Set once in OnSizeAllocated so the width is narrowed at most one time.
        /// </summary>
        private Flag widthAdjusted;

        /// <summary>
        /// Set true in ShowWindow and reset to false when a locked image row is built.
        /// </summary>
        public Flag IsReady = (Flag)false;

        public double Speed = 5.0d;
        public double Factor = 10.0d;
        public double Scale = 1.0d;
        public int Width = 400;

        public object SyncRoot = new object();

        public MainWindow2()
        {
        }

        public void Start()
        {
            new Scheduler(TreeModelBuilder.CreateInstance(461, '\u01BE')).Schedule(() => { ShowIfActive(); }, 500L);
        }

        public void Initialize()
        {
            // Any failure while building or showing is logged, and then no close timer is
            // scheduled.
            try
            {
                this.BuildLayout();

                // A State outside the three constants leaves closeDelay unchanged, which is 0 on a
                // fresh instance, so Finish is scheduled with no delay.
                if (this.State == StateClosed)
                {
                    this.closeDelay = 3000;
                }
                else if (this.State == StateOpening)
                {
                    this.closeDelay = 6000;
                }
                else if (this.State == StateOpen)
                {
                    this.closeDelay = 60000;
                }

                this.ShowWindow();

                // Reached only when building and showing succeeded, so a failed popup never gets a
                // close timer.
                new Scheduler(TreeModelBuilder.CreateInstance(535, '\u0264')).Schedule(() => { CloseLater(); }, this.closeDelay);
            }
            catch (System.Exception e)
            {
                ErrorLogger.Log(e);
            }
        }

        public void SetIndex(int first, int second, int third)
        {
            index = first;
        }

        /// <summary>
        /// IsLocked, Image and the sizing fields keep their defaults here and have to be set before
        /// Start to use the locked mode.
        /// </summary>
        public static MainWindow2 Create(AppContext2 host, TextValue data, int state)
        {
            var created = new MainWindow2();
            created.context = host;
            created.Data = data;
            created.State = state;

            return created;
        }

        private Flag IsApplicationActive()
        {
            // The cast to MainWindow4 throws InvalidCastException for a context of any other type;
            // a null context skips straight to the global main window.
            if(this.context != null && WidgetException.IsWindowActive<Gtk.Window>(((MainWindow4)this.context).MainPane, 652, 715))
            {
                return (Flag)true;
            }

            if(App.Core.AppContext.MainWindow != null)
            {
                return (Flag)((Gtk.Window)App.Core.AppContext.MainWindow).IsActive;
            }

            return (Flag)false;
        }

        private void BuildLayout()
        {
            lock(this.SyncRoot)
            {
                MainWindow4 owner = (MainWindow4)this.context;

                if(!this.IsLocked)
                {
                    // Each unlocked instance gets a fresh popup-type window, so nothing has to be
                    // detached from an earlier owner.
                    this.window = new Gtk.Window(Gtk.WindowType.Popup);
                }
                else
                {
                    // The shared popup is created once; on later builds the previous owner's click
                    // and size handlers are removed so only the new owner reacts to events.
                    if(MainPopup == null)
                    {
                        MainPopup = new MainWindow2.PopupWindow();
                    }
                    else if(popupOwner != null)
                    {
                        // The handlers of the instance whose row is replaced go with it.
                        MainPopup.ButtonPressEvent -= new Gtk.ButtonPressEventHandler(popupOwner.OnButtonPress);
                        MainPopup.SizeAllocated -= new Gtk.SizeAllocatedHandler(popupOwner.OnSizeAllocated);
                    }
                    popupOwner = this;

                    // A Gtk.Bin holds only one child, so any previous content is handed to
                    // AddOrRemoveWidget before the new row or box is added below.
                    if(WidgetAccessException.GetBinChild<Gtk.Bin>(MainPopup, 486, 492) != null)
                    {
                        SearchBar.LayoutHelpers.AddOrRemoveWidget<Gtk.Container, Gtk.Widget>(MainPopup, WidgetAccessException.GetBinChild<Gtk.Bin>(MainPopup, 806, 812), 793, '\u0332');
                    }
                }

                this.textView = new CustomTextView((ContentModel)owner);

                // A click on the text itself closes or hides the popup just like a click on the
                // window.
                ParseException.AddButtonPressHandler<Gtk.Widget, Gtk.ButtonPressEventHandler>(this.textView, new Gtk.ButtonPressEventHandler(OnButtonPress), 985, 998);

                Gdk.Color background = new Gdk.Color();

                // The background colour of the text view depends on the mode; the colour names
                // come from the cached string table.
                if(this.IsLocked)
                {
                    RowEventHandler.StyleState.TryParseColor<string>(WidgetUtilities.ReadCachedString(null, 7, 752660855), ref background, 244, 205);
                }
                else
                {
                    RowEventHandler.StyleState.TryParseColor<string>(WidgetUtilities.ReadCachedString(null, 4, 752660852), ref background, 731, 738);
                }

                ImageTreeView.FlagState.WidgetHelper.SetWidgetBase<Gtk.Widget>(this.textView, Gtk.StateType.Normal, background, '\u039A', '\u0388');
                RowBinding.SetLeftMargin<Gtk.TextView>(this.textView, 10, ']', 24);
                RowBinding.SetRightMargin<Gtk.TextView>(this.textView, 10, 457, '\u01E4');
                // One tag carries the background and foreground colours for the inserted text, and
                // it must be in the buffer's tag table before InsertTagged uses it.
                Gtk.TextTag tag = new Gtk.TextTag(TreeModelBuilder.LookupString(null, 601967178, 3));

                if(this.IsLocked)
                {
                    EditorPanel.SetTextTagBackground<string, Gtk.TextTag>(tag, WidgetUtilities.ReadCachedString(null, 3, 752660851), 872, 786);
                }
                else
                {
                    EditorPanel.SetTextTagBackground<string, Gtk.TextTag>(tag, WidgetUtilities.ReadCachedString(null, 7, 752660855), 198, 188);
                }

                ImageView.ApplyTextForeground<string, Gtk.TextTag>(tag, WidgetUtilities.ReadCachedString(null, 2, 752660856), 181, '\u00EC');
                CheckButtonView.ClickBinding.RegisterTag<Gtk.TextTag, Gtk.TextTagTable>(SettingsPanel.GetTagTable<Gtk.TextBuffer>(WidgetBase.GetTextBuffer<Gtk.TextView>(this.textView, 75, 77), '\u0231', 595), tag, 469, '\u01F5');

                // The buffer is new, so inserting at its end iterator makes the tagged Data text
                // the whole content.
                Gtk.TextIter iter = CustomTextView.GetEndIter<Gtk.TextBuffer>(WidgetBase.GetTextBuffer<Gtk.TextView>(this.textView, 689, 695), 670, 656);
                GridTable.InsertTagged<Gtk.TextBuffer, string>(WidgetBase.GetTextBuffer<Gtk.TextView>(this.textView, 104, 110), ref iter, SettingsPanel.ReadText<TextValue>(this.Data, 135, 255), new Gtk.TextTag[] {tag}, 662, 710);

                // A homogeneous box with the text view packed to expand and fill, so the text
                // takes all of the box's space.
                Gtk.VBox box = new Gtk.VBox(true, 0);
                Layout.PackChild<Gtk.Widget, Gtk.Box>(box, this.textView, true, true, 0u, 668, 761);
                WidgetBase.ShowWidget<Gtk.Widget>(box, '\u0301', 835);
                ItemMenu.SetResizeMode<Gtk.Container>(this.textView, Gtk.ResizeMode.Parent, 859, 810);

                Gtk.Window target = this.IsLocked ? MainPopup : this.window;

                // The image row is used only when locked and an image is set; a locked instance
                // without an image adds its box to the shared popup directly.
                if(this.IsLocked && this.Image != null)
                {
                    target = MainPopup;
                    this.IsReady = (Flag)false;

                    // The row is 320 by 50, matching the locked window size below, with the image
                    // beside a 270 by 50 text box.
                    Gtk.HBox row = new Gtk.HBox(false, 0);
                    SettingsStore.WidgetHelpers.SetWidthRequest<Gtk.Widget>(row, 320, 376, 272);
                    PageEditorWindow.SetHeight<Gtk.Widget>(row, 50, '\u0115', '\u017D');

                    // The existing event mask is read and extended, so the popup keeps its other
                    // events and also receives button press and release.
                    WidgetBuilder.SetWidgetEvents<Gtk.Widget>(target, ContentProvider.GetWidgetEvents<Gtk.Widget>(target, '\u027B', 607) | Gdk.EventMask.ButtonPressMask | Gdk.EventMask.ButtonReleaseMask, '\u03C9', 997);

                    this.Image.ButtonPressEvent += new Gtk.ButtonPressEventHandler(OnButtonPress);
                    box.WidthRequest = 270;
                    box.HeightRequest = 50;

                    row.PackStart(this.Image, true, true, 0u);
                    row.PackStart(box, false, false, 0u);

                    row.ShowAll();
                    // The resolved family string with "8" appended forms the Pango font
                    // description for the smaller locked layout.
                    this.textView.ModifyFont(Pango.FontDescription.FromString(string.Concat(ImageTreeView.ResolveString(null, 1363255198, null, 2), 8)));

                    MainPopup.Add(row);
                }
                else
                {
                    target.Add(box);
                }

                target.ResizeMode = Gtk.ResizeMode.Parent;
                target.SkipTaskbarHint = true;
                // For the shared popup this attaches the current owner's handler; the previous
                // owner's was removed before the old content was cleared.
                target.ButtonPressEvent += new Gtk.ButtonPressEventHandler(OnButtonPress);

                if(this.IsLocked)
                {
                    // The locked size of 320 by 50 is the size ShowWindow assumes when it places
                    // the popup near the screen corner.
                    target.WidthRequest = 320;
                    target.HeightRequest = 50;
                }
                else
                {
                    target.WidthRequest = 600;
                }

                target.AllowShrink = true;
                // Attached in both modes, but OnSizeAllocated only acts for an unlocked instance.
                target.SizeAllocated += new Gtk.SizeAllocatedHandler(OnSizeAllocated);
            }
        }

        private void OnSizeAllocated(object sender, System.EventArgs args)
        {
            // Narrows the unlocked window once to the text width plus 20 when the text is under
            // 600 pixels wide; a 380-pixel text gives a 400-pixel window, and a 650-pixel text
            // keeps the 600 request.
            if ((bool)((Flag)!this.IsLocked && CustomTextView.NegateFlag(this.widthAdjusted, 265, 337) && (Flag)(this.textView.SizeRequest().Width < 600)))
            {
                this.widthAdjusted = (Flag)true;
                this.window.WidthRequest = this.textView.SizeRequest().Width + 20;
            }
        }

        /// <summary>
        /// ConnectBefore runs this handler ahead of the widgets' default button handlers.
        /// </summary>
        [GLib.ConnectBefore]
        private void OnButtonPress(object sender, Gtk.ButtonPressEventArgs args)
        {
            ImageTreeView.FlagState.GetButtonEvent<Gtk.ButtonPressEventArgs>(args, 98, 54);

            // An unlocked window is destroyed, while the shared popup is only hidden so later
            // locked instances can reuse it, and the main window is presented 100 ms later.
            if (!this.IsLocked)
            {
                this.window.Destroy();
            }
            else
            {
                HostContainer.HideWidget<Gtk.Widget>(MainPopup, 712, 685);
                new Scheduler(TreeModelBuilder.CreateInstance(55, 'D')).Schedule(() => { WidgetActions.PresentWindow<Gtk.Window>((Gtk.Window)App.Core.AppContext.MainWindow, 301, 305); }, 100L);
            }
        }

        public virtual void Finish()
        {
            lock(this.SyncRoot)
            {
                Flag shown = (Flag)this.IsLocked;

                // A locked instance never reaches Destroy, whatever IsReady holds, so the timer
                // only destroys unlocked windows.
                if(!(bool)(shown && this.IsReady))
                {
                    if(!this.IsLocked)
                    {
                        this.window.Destroy();
                    }
                }
            }
        }

        public void Reset()
        {
        }

        public void ShowWindow()
        {
            lock(this.SyncRoot)
            {
                Gtk.Window target = this.IsLocked ? MainPopup : this.window;

                if(target != null)
                {
                    if(this.IsLocked)
                    {
                        // Places the 320-wide popup 50 pixels from the right edge and 150 pixels
                        // from the bottom; on a 1920 by 1080 screen it moves to (1550, 930).
                        PageItem.EventForwarder.MoveWindow<Gtk.Window>(target, EditorHelpers.ScreenCallbackHolder.GetScreenWidth<Gdk.Screen>(EventForwarder.GetDefaultScreen(175, 207), '\u023F', 628) - 320 - 50, GridTable.ScreenHeight<Gdk.Screen>(EventForwarder.GetDefaultScreen(374, 278), '\u008E', 143) - 100 - 50, 467, 502);
                    }
                    else
                    {
                        ImageTreeView.FlagState.WidgetHelper.SetWindowPosition<Gtk.Window>(target, Gtk.WindowPosition.CenterAlways, 194, '\u00CF');
                    }

                    ImageTreeView.FlagState.SetWindowDecorated<Gtk.Window>(target, false, 420, 436);
                    this.IsReady = (Flag)true;

                    target.Show();

                    // NotifyShown runs 200 ms after Show, and only a locked instance beeps.
                    new Scheduler(new Factory()).Schedule(() => { NotifyShown(); }, 200L);
                }
            }
        }

        private void ShowIfActive()
        {
            Flag active = this.IsApplicationActive();

            // A locked instance is shown even while the application is inactive; an unlocked one
            // is dropped.
            if((bool)(active || (Flag)this.IsLocked))
            {
                this.Initialize();
            }
        }

        private void CloseLater()
        {
            this.Finish();
        }

        private void NotifyShown()
        {
            if (this.IsLocked)
            {
                EntryHelpers.Beep(880, 500, 541, '\u026A');
            }
        }
    }
}
