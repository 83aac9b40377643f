using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using App.Core;

// The Android widgets on Gtk# 2: View (EventData), TextView (IRequestSink), EditText
// (ChangeNotifiable), Button (ButtonControl, ButtonRow), CheckBox
// (CheckControl), the rows of a choice dialog (IReadable), Spinner (SpeedSelector), ScrollView
// (ScrollContainer), RelativeLayout (Box2), LinearLayout (IBufferSink), TableLayout (ColumnBox),
// ProgressBar (IStyle), ImageView (IHandler), Toast (ListControl), Menu and MenuItem
// (IRefreshable, Argument). Every widget is a Gtk widget; the numbers the callers pass are those
// of Android (visibility 0 visible, 4 invisible, 8 gone; Gravity bits; LayoutParams -1 fill,
// -2 wrap).
namespace Contracts
{
	/// <summary>
	/// The Android View: its constants, its listener types, and the view id and visibility that
	/// every widget here shares. A widget's id (setId) also registers the widget with the window
	/// of its context, where GetChild (findViewById) finds it.
	/// </summary>
	public partial class EventData
	{
		/// <summary>Gravity.CENTER.</summary>
		public static int Centered = 0x11;

		/// <summary>The states of a progress bar (IStyle.SetState).</summary>
		public static int Normal = 0;
		public static int Highlighted = 1;

		/// <summary>View.GONE.</summary>
		public static int n = 8;

		/// <summary>View.VISIBLE.</summary>
		public static int i = 0;

		/// <summary>View.NO_ID: the id of a widget that was given none.</summary>
		public static int NoId = -1;

		/// <summary>A click (View.OnClickListener).</summary>
		public delegate void Handler(object sender, EventArgs e);

		/// <summary>A check box changed (CompoundButton.OnCheckedChangeListener).</summary>
		public delegate void CheckedHandler(object sender, EventArgs e);

		/// <summary>A click on a button of a list row (View.OnClickListener).</summary>
		public delegate void gw(object sender, EventArgs e);

		private sealed class IdBox
		{
			public int Id;
		}

		private static readonly ConditionalWeakTable<Gtk.Widget, IdBox> ids = new ConditionalWeakTable<Gtk.Widget, IdBox>();

		/// <summary>The id of a widget (getId); NoId when it has none.</summary>
		internal static int GetId(Gtk.Widget widget)
		{
			IdBox box;
			if (widget != null && ids.TryGetValue(widget, out box))
			{
				return box.Id;
			}
			return NoId;
		}

		/// <summary>
		/// Gives a widget an id (setId) and registers it under that id with the window of the
		/// context (a window, or a context that wraps one).
		/// </summary>
		internal static void SetId(Gtk.Widget widget, int id, Interop.Context2 context)
		{
			if (widget == null)
			{
				return;
			}
			ids.GetValue(widget, key => new IdBox()).Id = id;
			Context window = WindowOf(context);
			if (window != null && id != NoId)
			{
				window.AddChild(id, widget);
			}
		}

		/// <summary>The window of a context: itself when it is one, else the window it wraps, else null.</summary>
		internal static Context WindowOf(Interop.Context2 context)
		{
			Context window = context as Context;
			if (window != null)
			{
				return window;
			}
			Interop.Context3 wrapper = context as Interop.Context3;
			return wrapper != null ? wrapper.GetWindowContext() : null;
		}

		/// <summary>
		/// Shows the widget for View.VISIBLE (0) and hides it for INVISIBLE (4) or GONE (8). A
		/// hidden widget stays hidden when its window is shown with ShowAll.
		/// </summary>
		internal static void SetVisibility(Gtk.Widget widget, int visibility)
		{
			if (visibility == i)
			{
				widget.NoShowAll = false;
				widget.ShowAll();
			}
			else
			{
				widget.NoShowAll = true;
				widget.Hide();
			}
		}

		/// <summary>The visibility of a widget as View constants.</summary>
		internal static int GetVisibility(Gtk.Widget widget)
		{
			return widget.Visible || !widget.NoShowAll ? i : n;
		}

		/// <summary>The horizontal alignment (0 left, 0.5 centre, 1 right) of a Gravity value.</summary>
		internal static float HorizontalOf(int gravity)
		{
			int horizontal = gravity & 0x07;
			if (horizontal == 0x01)
			{
				return 0.5f;
			}
			if (horizontal == 0x05)
			{
				return 1f;
			}
			return 0f;
		}

		/// <summary>The vertical alignment (0 top, 0.5 centre, 1 bottom) of a Gravity value.</summary>
		internal static float VerticalOf(int gravity)
		{
			int vertical = gravity & 0x70;
			if (vertical == 0x10)
			{
				return 0.5f;
			}
			if (vertical == 0x50)
			{
				return 1f;
			}
			return 0f;
		}

		/// <summary>
		/// Sets the text size of a widget from an Android size in sp; 14 sp is the normal size of
		/// the desktop font (10 points).
		/// </summary>
		internal static void SetTextSize(Gtk.Widget widget, float size)
		{
			if (size <= 0f)
			{
				return;
			}
			Pango.FontDescription font = widget.Style != null && widget.Style.FontDescription != null ? widget.Style.FontDescription.Copy() : new Pango.FontDescription();
			font.Size = (int)Math.Round(size * 10d / 14d * Pango.Scale.PangoScale);
			widget.ModifyFont(font);
		}

		/// <summary>The wrap mode of Pango for a Gtk.WrapMode value.</summary>
		internal static Pango.WrapMode PangoWrapOf(int mode)
		{
			if (mode == (int)Gtk.WrapMode.Char)
			{
				return Pango.WrapMode.Char;
			}
			if (mode == (int)Gtk.WrapMode.WordChar)
			{
				return Pango.WrapMode.WordChar;
			}
			return Pango.WrapMode.Word;
		}

		/// <summary>The text of a text value of any kind (Resource, Codec, string); null stays null.</summary>
		internal static string TextOf(object text)
		{
			return text == null ? null : Convert.ToString(text);
		}
	}

	/// <summary>Sets how a text view wraps its lines: a Gtk.WrapMode value (None keeps one line).</summary>
	public partial interface IOperationTarget
	{
		void se(int mode);
	}

	/// <summary>
	/// The Android TextView used as a label or a log view: a selectable Gtk.Label, left and top
	/// aligned until a gravity is given.
	/// </summary>
	public partial class IRequestSink : Gtk.Label, IOperationTarget
	{
		private readonly Interop.Context2 owner;

		public IRequestSink(Interop.Context2 context)
		{
			owner = context;
			Xalign = 0f;
			Yalign = 0f;
		}

		/// <summary>How the lines of the text line up with each other; the label follows it.</summary>
		public Gtk.Justification Justification
		{
			get
			{
				return Justify;
			}
			set
			{
				Justify = value;
				Xalign = value == Gtk.Justification.Center ? 0.5f : value == Gtk.Justification.Right ? 1f : 0f;
			}
		}

		/// <summary>The text of a string resource id (setText(int)).</summary>
		public void SetContentId(int resourceId)
		{
			SetText(owner != null ? owner.GetResources().GetText(resourceId) : Interop.Binding.Shared.GetText(resourceId));
		}

		/// <summary>setText: may be called from any thread.</summary>
		public void SetText(Resource text)
		{
			string value = EventData.TextOf(text) ?? string.Empty;
			EventRouter.RunOnGtkThread(() => Text = value);
		}

		public void SetText(Interop.Codec text)
		{
			SetText((Resource)EventData.TextOf(text));
		}

		/// <summary>setText(text, bufferType): the buffer type changes nothing for a label.</summary>
		public void SetText(Interop.Codec text, IBindingTarget type)
		{
			SetText(text);
		}

		public void sr(Resource text)
		{
			SetText(text);
		}

		/// <summary>The text (getText).</summary>
		public Interop.EventBinding GetText()
		{
			return new Interop.EventBinding(Text ?? string.Empty);
		}

		/// <summary>
		/// Adds a line at the end of the text (a log view); may be called from any thread.
		/// </summary>
		public void Write(Resource line)
		{
			string value = EventData.TextOf(line) ?? string.Empty;
			EventRouter.RunOnGtkThread(() => Text = string.IsNullOrEmpty(Text) ? value : Text + "\n" + value);
		}

		/// <summary>The text size in sp (setTextSize).</summary>
		public void so(int size)
		{
			EventData.SetTextSize(this, size);
		}

		public void SetTextSize(float size)
		{
			EventData.SetTextSize(this, size);
		}

		/// <summary>Whether the text can be selected and copied (setTextIsSelectable).</summary>
		public void sp(bool selectable)
		{
			Selectable = selectable;
		}

		/// <summary>The wrap mode (Gtk.WrapMode value): None keeps one line, the others wrap.</summary>
		public void se(int mode)
		{
			LineWrap = mode != (int)Gtk.WrapMode.None;
			LineWrapMode = EventData.PangoWrapOf(mode);
		}

		/// <summary>Where the text sits in the label (setGravity): Gravity bits.</summary>
		public void SetGravity(int gravity)
		{
			Xalign = EventData.HorizontalOf(gravity);
			Yalign = EventData.VerticalOf(gravity);
			Justify = Xalign == 0.5f ? Gtk.Justification.Center : Xalign == 1f ? Gtk.Justification.Right : Gtk.Justification.Left;
		}

		/// <summary>Space around the text in pixels (setPadding); a label pads both sides alike, so left and top are used.</summary>
		public void SetPadding(int left, int top, int right, int bottom)
		{
			SetPadding(Math.Max(left, right), Math.Max(top, bottom));
		}

		public int GetId()
		{
			return EventData.GetId(this);
		}

		public void SetId(int id)
		{
			EventData.SetId(this, id, owner);
		}

		public void SetVisibility(int visibility)
		{
			EventData.SetVisibility(this, visibility);
		}

		/// <summary>TextView.BufferType: how a text is kept.</summary>
		public partial class IBindingTarget
		{
			public static readonly IBindingTarget Default = new IBindingTarget("NORMAL");
			public static readonly IBindingTarget Spannable = new IBindingTarget("SPANNABLE");
			public static readonly IBindingTarget Editable = new IBindingTarget("EDITABLE");

			public readonly string Name;

			private IBindingTarget(string name)
			{
				Name = name;
			}

			public override string ToString()
			{
				return Name;
			}
		}
	}

	/// <summary>
	/// The Android EditText: a one-line Gtk.Entry, which turns into a wrapped, scrollable
	/// Gtk.TextView when the text needs more than one line (multi-line mode, read-only content, or
	/// a loaded page). Text listeners are told of every change, with this widget as sender.
	/// </summary>
	public partial class ChangeNotifiable : Gtk.EventBox
	{
		private readonly Interop.Context2 owner;

		private readonly Gtk.Entry entry = new Gtk.Entry();

		private Gtk.TextView textView;

		private Gtk.ScrolledWindow textScroller;

		private bool multiLine;

		private bool editable = true;

		private float xalign;

		private event EventHandler TextChanged;

		public ChangeNotifiable(Interop.Context2 context)
		{
			owner = context;
			entry.Changed += OnEditorChanged;
			Add(entry);
		}

		/// <summary>The widget that edits the text: the entry, or the text view in multi-line mode.</summary>
		private Gtk.Widget Editor
		{
			get
			{
				return multiLine ? (Gtk.Widget)textView : entry;
			}
		}

		/// <summary>
		/// One line (an entry) or several (a wrapped text view in a scroller); the text is kept.
		/// </summary>
		public void SetMultiLine(bool value)
		{
			if (value == multiLine)
			{
				return;
			}
			string text = GetTextValue();
			if (value)
			{
				if (textView == null)
				{
					textView = new Gtk.TextView();
					textView.WrapMode = Gtk.WrapMode.Word;
					textView.Buffer.Changed += OnEditorChanged;
					textScroller = new Gtk.ScrolledWindow();
					textScroller.SetPolicy(Gtk.PolicyType.Automatic, Gtk.PolicyType.Automatic);
					textScroller.ShadowType = Gtk.ShadowType.In;
					textScroller.Add(textView);
					textScroller.HeightRequest = 80;
				}
				Remove(entry);
				Add(textScroller);
			}
			else
			{
				Remove(textScroller);
				Add(entry);
			}
			multiLine = value;
			ApplyEditable();
			ApplyAlignment();
			SetTextValue(text);
			Child.ShowAll();
		}

		/// <summary>One line only (setSingleLine): false allows several lines.</summary>
		public void SetSingleLine(bool value)
		{
			SetMultiLine(!value);
		}

		public void SetSingleLine()
		{
			SetMultiLine(false);
		}

		private string GetTextValue()
		{
			return multiLine ? textView.Buffer.Text : entry.Text;
		}

		private void SetTextValue(string text)
		{
			if (multiLine)
			{
				textView.Buffer.Text = text ?? string.Empty;
			}
			else
			{
				entry.Text = text ?? string.Empty;
			}
		}

		private void OnEditorChanged(object sender, EventArgs args)
		{
			EventHandler handlers = TextChanged;
			if (handlers != null)
			{
				handlers(this, EventArgs.Empty);
			}
		}

		/// <summary>setText: may be called from any thread. Text with a line break turns on multi-line mode.</summary>
		public void SetText(Interop.Codec text)
		{
			string value = EventData.TextOf(text) ?? string.Empty;
			EventRouter.RunOnGtkThread(() =>
			{
				if (value.IndexOf('\n') >= 0)
				{
					SetMultiLine(true);
				}
				SetTextValue(value);
			});
		}

		public void SetText(Resource text)
		{
			SetText((Interop.Codec)text);
		}

		public void uu(Interop.Codec text)
		{
			SetText(text);
		}

		/// <summary>The text (getText), as an ItemKey.</summary>
		public object uh()
		{
			return (ItemKey)GetTextValue();
		}

		public ItemKey GetText()
		{
			return (ItemKey)GetTextValue();
		}

		/// <summary>The hint shown while the field is empty (setHint): the entry's tooltip.</summary>
		public void SetHint(Interop.Codec hint)
		{
			string text = EventData.TextOf(hint);
			entry.TooltipText = text;
			if (textView != null)
			{
				textView.TooltipText = text;
			}
		}

		/// <summary>The text size in sp.</summary>
		public void uy(float size)
		{
			EventData.SetTextSize(entry, size);
			if (textView != null)
			{
				EventData.SetTextSize(textView, size);
			}
		}

		public void SetTextSize(float size)
		{
			uy(size);
		}

		public void uf(int visibility)
		{
			EventData.SetVisibility(this, visibility);
		}

		public void SetVisibility(int visibility)
		{
			EventData.SetVisibility(this, visibility);
		}

		/// <summary>Where the text sits (setGravity): Gravity bits.</summary>
		public void SetAlignment(int gravity)
		{
			xalign = EventData.HorizontalOf(gravity);
			ApplyAlignment();
		}

		public void SetGravity(int gravity)
		{
			SetAlignment(gravity);
		}

		private void ApplyAlignment()
		{
			entry.Alignment = xalign;
			if (textView != null)
			{
				textView.Justification = xalign == 0.5f ? Gtk.Justification.Center : xalign == 1f ? Gtk.Justification.Right : Gtk.Justification.Left;
			}
		}

		public void RequestFocus()
		{
			Editor.GrabFocus();
		}

		/// <summary>Whether the user can change the text; read-only text can still be selected.</summary>
		public void SetEditable(bool value)
		{
			editable = value;
			ApplyEditable();
		}

		private void ApplyEditable()
		{
			entry.IsEditable = editable;
			if (textView != null)
			{
				textView.Editable = editable;
				textView.CursorVisible = editable;
			}
		}

		/// <summary>The wrap mode of the multi-line text (Gtk.WrapMode value); it turns on multi-line mode.</summary>
		public void SetWrapMode(int mode)
		{
			SetMultiLine(true);
			textView.WrapMode = (Gtk.WrapMode)mode;
		}

		/// <summary>
		/// How the text scrolls (Limits.Horizontal or Limits.Vertical); either turns on
		/// multi-line mode: a text that scrolls sideways keeps its lines, one that scrolls
		/// downwards wraps them.
		/// </summary>
		public void SetScrollDirection(int direction)
		{
			SetMultiLine(true);
			textView.WrapMode = direction == Limits.Horizontal ? Gtk.WrapMode.None : Gtk.WrapMode.Word;
		}

		/// <summary>Space around the text in pixels (setPadding).</summary>
		public void SetPadding(int left, int top, int right, int bottom)
		{
			BorderWidth = (uint)Math.Max(0, Math.Max(Math.Max(left, right), Math.Max(top, bottom)));
		}

		/// <summary>A text listener (addTextChangedListener).</summary>
		public void AddTextChangedHandler(TextChangedHandler handler)
		{
			if (handler != null)
			{
				TextChanged += new EventHandler(handler);
			}
		}

		public void AddHook(EventHook hook)
		{
			if (hook != null)
			{
				TextChanged += new EventHandler(hook);
			}
		}

		/// <summary>A longer text, shown on several lines.</summary>
		public void SetContent(Interop.Codec text)
		{
			string value = EventData.TextOf(text) ?? string.Empty;
			EventRouter.RunOnGtkThread(() =>
			{
				SetMultiLine(true);
				SetTextValue(value);
			});
		}

		/// <summary>
		/// Shows a page given as HTML: the text of the page, without its markup, on several lines.
		/// </summary>
		public void LoadContent(Interop.Codec html)
		{
			SetContent((Interop.Codec)Evaluable.TextOfHtml(EventData.TextOf(html)));
		}

		/// <summary>Opens a location: the field shows it.</summary>
		public void Open(Interop.Codec location)
		{
			SetText(location);
		}

		public int GetId()
		{
			return EventData.GetId(this);
		}

		public void SetId(int id)
		{
			EventData.SetId(this, id, owner);
		}
	}

	/// <summary>
	/// The Android Button on App.Ui.ValueButton: a text and an optional picture; its id is its
	/// command id.
	/// </summary>
	public partial class ButtonControl : App.Ui.ValueButton
	{
		private readonly Interop.Context2 owner;

		public ButtonControl(Interop.Context2 context) : base(context)
		{
			owner = context;
		}

		public void SetLabel(string text)
		{
			ApplyText(text);
		}

		/// <summary>setText.</summary>
		public void dw(string text)
		{
			ApplyText(text);
		}

		/// <summary>The id of the button (setId): the command it stands for.</summary>
		public void SetCommandId(int id)
		{
			Index = id;
			EventData.SetId(this, id, owner);
		}

		public void SetId(int id)
		{
			SetCommandId(id);
		}

		public int GetId()
		{
			return EventData.GetId(this);
		}

		/// <summary>
		/// The picture of a drawable id (setImageResource), pinned to the top left like
		/// ValueButton's; an id without a picture file leaves the button as it is.
		/// </summary>
		public new void SetImage(int drawableId)
		{
			string path = Interop.Binding.Current.GetPath(drawableId);
			if (path == null || !System.IO.File.Exists(path))
			{
				return;
			}
			Image = new Gtk.Image(new Gdk.Pixbuf(path));
			Xalign = 0f;
			Yalign = 0f;
		}

		public void SetImageResource(int drawableId)
		{
			SetImage(drawableId);
		}

		public void dv(int visibility)
		{
			EventData.SetVisibility(this, visibility);
		}

		public void SetVisibility(int visibility)
		{
			EventData.SetVisibility(this, visibility);
		}

		/// <summary>A click listener (setOnClickListener); the sender is the button.</summary>
		public void AddClicked(EventData.Handler handler)
		{
			if (handler != null)
			{
				Clicked += (sender, args) => handler(this, args);
			}
		}

		public void SetOnClickListener(EventData.gw listener)
		{
			if (listener != null)
			{
				Clicked += (sender, args) => listener(this, args);
			}
		}
	}

	/// <summary>
	/// An image button of a form row: a ButtonControl whose picture and id are set by the form.
	/// </summary>
	public partial class ButtonRow : ButtonControl
	{
		public ButtonRow(Interop.Context2 context) : base(context)
		{
		}
	}

	/// <summary>The Android CheckBox on App.Ui.CheckButtonView.</summary>
	public partial class CheckControl : App.Ui.CheckButtonView
	{
		private readonly Interop.Context2 owner;

		public CheckControl(Interop.Context2 context) : base(context)
		{
			owner = context;
		}

		/// <summary>The id of the check box (getId), the anchor of layout rules.</summary>
		public int GetSize()
		{
			return EventData.GetId(this);
		}

		public int GetId()
		{
			return EventData.GetId(this);
		}

		public void SetId(int id)
		{
			State = id;
			EventData.SetId(this, id, owner);
		}

		public void SetText(Resource text)
		{
			Label = EventData.TextOf(text) ?? string.Empty;
		}

		public bool IsChecked()
		{
			return Active;
		}

		public void SetChecked(bool value)
		{
			Active = value;
		}

		/// <summary>A click listener: runs when the box is ticked or unticked; the sender is the box.</summary>
		public void AddToggled(EventData.Handler handler)
		{
			if (handler != null)
			{
				Toggled += (sender, args) => handler(this, args);
			}
		}

		/// <summary>A checked-change listener (setOnCheckedChangeListener); the sender is the box.</summary>
		public void AddCheckedHandler(EventData.CheckedHandler handler)
		{
			if (handler != null)
			{
				Toggled += (sender, args) => handler(this, args);
			}
		}

		public void SetVisibility(int visibility)
		{
			EventData.SetVisibility(this, visibility);
		}
	}

	/// <summary>
	/// A row of a single-choice dialog (App.Ui.RadioItem): ut is its position in the list, Host
	/// and Parent are the dialog it belongs to.
	/// </summary>
	public partial class IReadable : App.Ui.RadioItem
	{
		/// <summary>The dialog of the row.</summary>
		public object Host;

		public IReadable(IReadable group, Resource text) : base(group, text)
		{
		}

		/// <summary>The dialog of the row (not the Gtk container the row sits in).</summary>
		public new object Parent;

		/// <summary>The position of the row in its list.</summary>
		public int ut()
		{
			return GetValue();
		}
	}

	/// <summary>The Android Spinner on App.Ui.CustomComboBox: a text list in a ListStore model.</summary>
	public partial class SpeedSelector : App.Ui.CustomComboBox
	{
		public SpeedSelector(Interop.Context2 context) : base(context, new string[0])
		{
		}

		/// <summary>The position of the chosen row (getSelectedItemPosition); -1 when none.</summary>
		public int ss()
		{
			return Active;
		}

		/// <summary>Replaces the rows with the given texts.</summary>
		public void SetItems(IList<string> items)
		{
			Gtk.ListStore store = (Gtk.ListStore)Model;
			store.Clear();
			if (items == null)
			{
				return;
			}
			foreach (string item in items)
			{
				AppendText(item ?? string.Empty);
			}
		}
	}

	/// <summary>
	/// The Android ScrollView: scrolls its one child. A child that cannot scroll by itself (a
	/// label, a box) goes into a viewport. Up to 600 by 400 pixels it is as large as its child,
	/// then it scrolls.
	/// </summary>
	public partial class ScrollContainer : Gtk.ScrolledWindow
	{
		private readonly Interop.Context2 owner;

		public ScrollContainer(Interop.Context2 context)
		{
			owner = context;
			SetPolicy(Gtk.PolicyType.Automatic, Gtk.PolicyType.Automatic);
			ShadowType = Gtk.ShadowType.None;
		}

		public new void Add(Gtk.Widget child)
		{
			if (child is Gtk.TextView || child is Gtk.TreeView || child is Gtk.Viewport || child is Gtk.Layout)
			{
				base.Add(child);
			}
			else
			{
				AddWithViewport(child);
				((Gtk.Viewport)Child).ShadowType = Gtk.ShadowType.None;
			}
		}

		/// <summary>addView.</summary>
		public void ae(Gtk.Widget child)
		{
			Add(child);
		}

		protected override void OnSizeRequested(ref Gtk.Requisition requisition)
		{
			base.OnSizeRequested(ref requisition);
			Gtk.Widget inner = Child is Gtk.Viewport ? ((Gtk.Viewport)Child).Child : Child;
			if (inner != null && (WidthRequest < 0 || HeightRequest < 0))
			{
				Gtk.Requisition wanted = inner.SizeRequest();
				if (WidthRequest < 0)
				{
					requisition.Width = Math.Max(requisition.Width, Math.Min(wanted.Width + 8, 600));
				}
				if (HeightRequest < 0)
				{
					requisition.Height = Math.Max(requisition.Height, Math.Min(wanted.Height + 8, 400));
				}
			}
		}

		public int GetId()
		{
			return EventData.GetId(this);
		}

		public void SetId(int id)
		{
			EventData.SetId(this, id, owner);
		}
	}

	/// <summary>
	/// The Android RelativeLayout on App.Ui.GridTable: a table of two columns (more when a
	/// horizontal box puts its children side by side) whose children are placed by their rules. Below (ColumnSpan) puts a child in the row under its anchor,
	/// AlignBaseline (RowSpan) in the row of its anchor, AlignTop (AlignParentTop) in the first
	/// row; AlignEnd puts it in the right column, AlignStart in the left one. A child with no row
	/// rule goes under the children there are; a child with no column rule and a width of Fill
	/// takes both columns.
	/// </summary>
	public partial class Box2 : App.Ui.GridTable
	{
		/// <summary>The rule verbs (RelativeLayout constants).</summary>
		public static int Below = 3;
		public static int AlignBaseline = 4;
		public static int RowSpan = 6;
		public static int AlignStart = 9;
		public static int r = 9;
		public static int AlignTop = 10;
		public static int AlignParentTop = 10;
		public static int AlignEnd = 11;
		public static int t = 14;
		public static int ColumnSpan = 3;

		private readonly Interop.Context2 owner;

		/// <summary>The cell of each placed child, by widget.</summary>
		private readonly Dictionary<Gtk.Widget, int> rows = new Dictionary<Gtk.Widget, int>();

		private int rowCount;

		private int orientation = IBufferSink.Vertical;

		private uint nextColumn;

		public Box2(Interop.Context2 context) : base(1, 2, false)
		{
			owner = context;
			BorderWidth = 0;
			ColumnSpacing = 6;
			RowSpacing = 4;
		}

		/// <summary>Adds a child with its rules (addView).</summary>
		public void d(Gtk.Widget child, Layout layout)
		{
			Attach(child, layout);
		}

		public void Attach(Gtk.Widget child, Layout layout)
		{
			if (child == null)
			{
				return;
			}
			layout = layout ?? new Layout(Layout.WrapContent, Layout.WrapContent);
			int row = rowCount;
			int anchorRow;
			bool placed = layout.Has(AlignTop) || layout.Has(Below) || layout.Has(AlignBaseline) || layout.Has(RowSpan) || layout.Has(AlignStart) || layout.Has(AlignEnd);
			if (!placed && orientation == IBufferSink.Horizontal)
			{
				// A horizontal box puts the children without rules side by side in the first row.
				uint column = nextColumn++;
				if (column + 1 > NColumns)
				{
					Resize(Math.Max(1u, NRows), column + 1);
				}
				rowCount = Math.Max(rowCount, 1);
				base.Attach(child, column, column + 1, 0, 1, Gtk.AttachOptions.Fill | (layout.Width == Layout.MatchParent ? Gtk.AttachOptions.Expand : 0), Gtk.AttachOptions.Fill, 0, 0);
				rows[child] = 0;
				child.ShowAll();
				return;
			}
			if (layout.Has(AlignTop))
			{
				row = 0;
			}
			else if (layout.Has(Below) && FindRow(layout.AnchorOf(Below), out anchorRow))
			{
				row = anchorRow + 1;
			}
			else if ((layout.Has(AlignBaseline) && FindRow(layout.AnchorOf(AlignBaseline), out anchorRow)) || (layout.Has(RowSpan) && FindRow(layout.AnchorOf(RowSpan), out anchorRow)))
			{
				row = anchorRow;
			}
			uint columns = Math.Max(2u, NColumns);
			uint left = 0;
			uint right = columns;
			if (layout.Has(AlignEnd))
			{
				left = columns - 1;
			}
			else if (layout.Has(AlignStart) || layout.Has(AlignBaseline) || layout.Has(RowSpan))
			{
				right = columns - 1;
			}
			if (row + 1 > rowCount)
			{
				rowCount = row + 1;
				Resize((uint)rowCount, columns);
			}
			Gtk.AttachOptions horizontal = layout.Width == Layout.MatchParent ? Gtk.AttachOptions.Expand | Gtk.AttachOptions.Fill : Gtk.AttachOptions.Fill;
			Gtk.Widget cell = child;
			if (layout.Has(AlignEnd))
			{
				// A child at the end sits against the right edge.
				Gtk.Alignment end = new Gtk.Alignment(1f, 0.5f, 0f, 0f);
				end.Add(child);
				cell = end;
			}
			base.Attach(cell, left, right, (uint)row, (uint)(row + 1), horizontal, Gtk.AttachOptions.Fill, 0, 0);
			rows[child] = row;
			cell.ShowAll();
		}

		private bool FindRow(int anchorId, out int row)
		{
			foreach (KeyValuePair<Gtk.Widget, int> entry in rows)
			{
				if (EventData.GetId(entry.Key) == anchorId)
				{
					row = entry.Value;
					return true;
				}
			}
			row = -1;
			return false;
		}

		/// <summary>Space inside the box, in pixels; the table pads all sides alike with the largest.</summary>
		public void SetPadding(int left, int top, int right, int bottom)
		{
			BorderWidth = (uint)Math.Max(0, Math.Max(Math.Max(left, right), Math.Max(top, bottom)));
		}

		public void x(int left, int top, int right, int bottom)
		{
			SetPadding(left, top, right, bottom);
		}

		/// <summary>
		/// The direction of the children without rules (LinearLayout.setOrientation): vertical
		/// (IBufferSink.Vertical, the default) stacks them, horizontal puts them side by side.
		/// </summary>
		public void SetOrientation(int value)
		{
			orientation = value;
		}

		/// <summary>Where the children sit in the box (setGravity): Gravity bits; centred gravity puts the box in the middle of its space.</summary>
		public void SetGravity(int gravity)
		{
			Homogeneous = (gravity & 0x07) == 0x01;
		}

		public int GetId()
		{
			return EventData.GetId(this);
		}

		public void SetId(int id)
		{
			EventData.SetId(this, id, owner);
		}

		/// <summary>RelativeLayout.LayoutParams: a size and the rules of a child.</summary>
		public partial class Layout
		{
			/// <summary>Sizes: fill the parent (-1) or wrap the content (-2).</summary>
			public static int Fill = -1;
			public static int MatchParent = -1;
			public static int j = -1;
			public static int Fixed = -2;
			public static int Wrap = -2;
			public static int WrapContent = -2;
			public static int c = -2;

			public readonly int Width;
			public readonly int Height;

			/// <summary>The rules, verb to anchor id (0 for a rule without an anchor).</summary>
			private readonly Dictionary<int, int> rules = new Dictionary<int, int>();

			public Layout(int width, int height)
			{
				Width = width;
				Height = height;
			}

			internal bool Has(int verb)
			{
				return rules.ContainsKey(verb);
			}

			internal int AnchorOf(int verb)
			{
				int anchor;
				return rules.TryGetValue(verb, out anchor) ? anchor : 0;
			}

			/// <summary>A rule without an anchor (addRule(verb)).</summary>
			public void AddRule(int verb)
			{
				rules[verb] = 0;
			}

			/// <summary>A rule relative to the child with the anchor id (addRule(verb, anchor)).</summary>
			public void AddRule(int verb, int anchorId)
			{
				rules[verb] = anchorId;
			}

			public void AddRelativeRule(int verb, int anchorId)
			{
				AddRule(verb, anchorId);
			}

			public void rq(int verb)
			{
				AddRule(verb);
			}

			public void Set(int verb, int anchorId)
			{
				AddRule(verb, anchorId);
			}

			public void Apply(int verb)
			{
				AddRule(verb);
			}
		}
	}

	/// <summary>
	/// The Android LinearLayout on App.Ui.ListPanel: children one under the other.
	/// </summary>
	public partial class IBufferSink : App.Ui.ListPanel
	{
		/// <summary>LinearLayout.HORIZONTAL and VERTICAL.</summary>
		public static int Horizontal = 0;
		public static int Vertical = 1;

		private readonly Interop.Context2 owner;

		private int orientation = Vertical;

		public IBufferSink(Interop.Context2 context) : base(context)
		{
			owner = context;
		}

		/// <summary>
		/// The direction of the children (setOrientation). The panel is a vertical box; in a
		/// horizontal panel the children added with AddView go side by side into one row.
		/// </summary>
		public void SetOrientation(int value)
		{
			orientation = value;
		}

		public int GetOrientation()
		{
			return orientation;
		}

		/// <summary>Adds a child with its size (addView(child, params)); a weight above 0 lets it take free space.</summary>
		public void AddView(Gtk.Widget child, ge layout)
		{
			if (child == null)
			{
				return;
			}
			if (layout != null)
			{
				layout.ApplyTo(child);
			}
			bool expand = layout != null && layout.Weight > 0f;
			if (orientation == Horizontal)
			{
				Gtk.HBox line = Children.Length > 0 ? Children[Children.Length - 1] as Gtk.HBox : null;
				if (line == null)
				{
					line = new Gtk.HBox(false, 2);
					PackStart(line, false, false, 0);
				}
				line.PackStart(child, expand, expand, 0);
			}
			else
			{
				PackStart(child, expand, expand, 0);
			}
			child.ShowAll();
		}

		public int GetId()
		{
			return EventData.GetId(this);
		}

		public void SetId(int id)
		{
			EventData.SetId(this, id, owner);
		}

		/// <summary>
		/// LinearLayout.LayoutParams on App.Ui.ListPanel.Spacing: a width and a height (Fill -1, Wrap
		/// -2, or pixels) and a weight.
		/// </summary>
		public partial class ge : App.Ui.ListPanel.Spacing
		{
			/// <summary>MATCH_PARENT.</summary>
			public static int e = -1;

			public readonly int Width;
			public readonly int Height;
			public readonly float Weight;

			public ge(int width, int height) : base(width, height)
			{
				Width = width;
				Height = height;
			}

			public ge(int width, int height, float weight) : base(width, height, weight)
			{
				Width = width;
				Height = height;
				Weight = weight;
			}

			/// <summary>Gives a widget the pixel sizes of these params (fill and wrap leave it to the box).</summary>
			internal void ApplyTo(Gtk.Widget widget)
			{
				widget.SetSizeRequest(Width > 0 ? Width : -1, Height > 0 ? Height : -1);
			}
		}

		/// <summary>A width and height in pixels (ViewGroup.LayoutParams).</summary>
		public partial class Size : ge
		{
			public Size(int width, int height) : base(width, height)
			{
			}
		}

		/// <summary>A width and height in pixels (ViewGroup.LayoutParams).</summary>
		public partial class Extent : ge
		{
			public Extent(int width, int height) : base(width, height)
			{
			}
		}
	}

	/// <summary>
	/// The Android ProgressBar on App.Ui.LoadProgressBar: a part of a download. Indeterminate
	/// bars pulse; a weight gives the bar that share of BarWidth pixels.
	/// </summary>
	public partial class IStyle : App.Ui.LoadProgressBar
	{
		/// <summary>The width, in pixels, that the weights of the bars of a row share.</summary>
		public static int BarWidth = 240;

		private uint pulseTimer;

		private int state = EventData.Normal;

		public IStyle()
		{
			Destroyed += (sender, args) => StopPulse();
		}

		/// <summary>Normal or Highlighted: a highlighted bar is drawn in the selection colour.</summary>
		public void SetState(int value)
		{
			state = value;
			EventRouter.RunOnGtkThread(() =>
			{
				if (value == EventData.Highlighted)
				{
					ModifyBg(Gtk.StateType.Prelight, Style.Background(Gtk.StateType.Selected));
				}
				else
				{
					ModifyBg(Gtk.StateType.Prelight);
				}
			});
		}

		public int GetState()
		{
			return state;
		}

		/// <summary>Indeterminate (setIndeterminate): the bar pulses until set back to false.</summary>
		public void wf(bool indeterminate)
		{
			EventRouter.RunOnGtkThread(() =>
			{
				if (indeterminate && pulseTimer == 0)
				{
					pulseTimer = GLib.Timeout.Add(150, () =>
					{
						Pulse();
						return true;
					});
				}
				else if (!indeterminate)
				{
					StopPulse();
				}
			});
		}

		private void StopPulse()
		{
			if (pulseTimer != 0)
			{
				GLib.Source.Remove(pulseTimer);
				pulseTimer = 0;
			}
		}

		/// <summary>The progress in percent (setProgress), 0 to 100.</summary>
		public void wr(int percent)
		{
			double fraction = Math.Max(0, Math.Min(100, percent)) / 100d;
			EventRouter.RunOnGtkThread(() =>
			{
				StopPulse();
				Fraction = fraction;
			});
		}

		public void SetProgress(int percent)
		{
			wr(percent);
		}

		public void wm(int visibility)
		{
			EventRouter.RunOnGtkThread(() => EventData.SetVisibility(this, visibility));
		}

		/// <summary>The size of the bar (setLayoutParams).</summary>
		public void wg(IBufferSink.ge layout)
		{
			if (layout == null)
			{
				return;
			}
			int width = layout.Weight > 0f ? Math.Max(4, (int)Math.Round(layout.Weight * BarWidth)) : layout.Width > 0 ? layout.Width : -1;
			int height = layout.Height > 0 ? layout.Height : -1;
			EventRouter.RunOnGtkThread(() => SetSizeRequest(width, height));
		}

		public void SetLayoutParams(IBufferSink.ge layout)
		{
			wg(layout);
		}
	}

	/// <summary>The Android ImageView on App.Ui.ImageView2.</summary>
	public partial class IHandler : App.Ui.ImageView2
	{
		public IHandler(Interop.Context2 context) : base(context)
		{
		}

		/// <summary>The key of the picture the view waits for (setTag), or null.</summary>
		public Resource Tag;

		/// <summary>Shows a picture (setImageBitmap); null clears it. May be called from any thread.</summary>
		public void SetImageBitmap(Converter image)
		{
			EventRouter.RunOnGtkThread(() => Pixbuf = image == null ? null : image.ToPixbuf());
		}

		public void SetImage(Converter image)
		{
			SetImageBitmap(image);
		}

		public void ai(Converter image)
		{
			SetImageBitmap(image);
		}

		/// <summary>Sets the key of the picture the view waits for (setTag).</summary>
		public void SetTag(Resource key)
		{
			Tag = key;
		}

		/// <summary>
		/// The key of the picture the view waits for (getTag); an empty text when none was set, so
		/// that no loaded picture is taken for it.
		/// </summary>
		public Resource vs()
		{
			return Tag ?? (Resource)string.Empty;
		}
	}

	/// <summary>A text watcher (TextWatcher.afterTextChanged); the sender is the text field.</summary>
	public delegate void TextChangedHandler(object sender, EventArgs e);

	/// <summary>A text watcher of a read-only text (TextWatcher); the sender is the text field.</summary>
	public delegate void EventHook(object sender, EventArgs e);

	/// <summary>A table of rows and columns (TableLayout) on App.Ui.GridTable.</summary>
	public partial class ColumnBox : App.Ui.GridTable
	{
		public ColumnBox(int rows, int columns, bool homogeneous) : base(rows, columns, homogeneous)
		{
		}
	}

	/// <summary>The slots of a tool pane: what the tool pane's controller does with them.</summary>
	public partial interface IContainerSource
	{
		/// <summary>The container view that takes the slots.</summary>
		IContainerSource GetContainer();

		/// <summary>Loads the slots into the container.</summary>
		void Load(object slots);

		void yj(bool value);

		void ym(bool value);
	}

	/// <summary>A holder of a state text.</summary>
	public partial interface IStateHolder
	{
		void SetState(string state);

		string hs();
	}

	/// <summary>
	/// The Android Toast on App.Ui.MainWindow2: a timed pop-up notice, shown only while the
	/// program has the focus (MainWindow2's rule). Info shows it 3 s, Warning and Error 6 s.
	/// </summary>
	public partial class ListControl : App.Ui.MainWindow2
	{
		/// <summary>The kinds of notice (the duration argument of makeText), as MainWindow2 states.</summary>
		public static int Info = 0;
		public static int Warning = 1;
		public static int Error = 1;

		/// <summary>The Gravity and offsets given with SetPosition.</summary>
		public int Gravity = 0x11;
		public int OffsetX;
		public int OffsetY;

		public ListControl()
		{
		}

		/// <summary>A notice with the text (Toast.makeText).</summary>
		public static ListControl MakeText(Interop.Context2 context, Resource text, int kind)
		{
			ListControl notice = new ListControl();
			notice.Data = text ?? (Resource)string.Empty;
			notice.State = kind;
			return notice;
		}

		/// <summary>
		/// Where the notice goes (setGravity): kept on the notice; MainWindow2 keeps the first
		/// number as its index and centres its pop-up.
		/// </summary>
		public void SetPosition(int gravity, int x, int y)
		{
			Gravity = gravity;
			OffsetX = x;
			OffsetY = y;
			SetIndex(gravity, x, y);
		}

		/// <summary>Shows the notice (show); may be called from any thread.</summary>
		public void Run()
		{
			Start();
		}
	}

	/// <summary>
	/// The Android Menu: the options menu of a window or the context menu of a row. Items keep the
	/// order given (the order argument, then the order of adding).
	/// </summary>
	public partial class IRefreshable : Gtk.Menu
	{
		private readonly List<Argument> items = new List<Argument>();

		public IRefreshable()
		{
		}

		/// <summary>The items, in menu order.</summary>
		public IList<Argument> Items
		{
			get
			{
				return items.AsReadOnly();
			}
		}

		/// <summary>Adds an item (Menu.add(groupId, itemId, order, title)).</summary>
		public Argument AddItem(int groupId, int itemId, int order, Interop.Codec title)
		{
			Argument item = new Argument(groupId, itemId, order, EventData.TextOf(title));
			int position = items.Count;
			while (position > 0 && items[position - 1].Order > order)
			{
				position--;
			}
			items.Insert(position, item);
			Insert(item, position);
			item.Show();
			return item;
		}

		public Argument u(int groupId, int itemId, int order, Interop.Codec title)
		{
			return AddItem(groupId, itemId, order, title);
		}

		public Argument Add(int groupId, int itemId, int order, Interop.Codec title)
		{
			return AddItem(groupId, itemId, order, title);
		}

		/// <summary>The item with the id, or null (findItem).</summary>
		public Argument FindItem(int itemId)
		{
			foreach (Argument item in items)
			{
				if (item.ItemId == itemId)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>Removes every item (clear).</summary>
		public void Clear()
		{
			foreach (Argument item in items)
			{
				Remove(item);
				item.Destroy();
			}
			items.Clear();
		}

		public int Size()
		{
			return items.Count;
		}
	}

	/// <summary>The Android MenuItem: a menu item with an id, a group, an order and an optional icon.</summary>
	public partial class Argument : Gtk.ImageMenuItem
	{
		public readonly int GroupId;
		public readonly int ItemId;
		public readonly int Order;

		/// <summary>The context menu information of the row the menu was opened on (getMenuInfo), or null.</summary>
		public kl.Accessor MenuInfo;

		public Argument(int groupId, int itemId, int order, string title) : base(title ?? string.Empty)
		{
			// The title is plain text: an underscore in it is shown, not taken as a mnemonic.
			((Gtk.Label)Child).UseUnderline = false;
			GroupId = groupId;
			ItemId = itemId;
			Order = order;
		}

		/// <summary>The id of the item (getItemId).</summary>
		public int tt()
		{
			return ItemId;
		}

		public int GetItemId()
		{
			return ItemId;
		}

		public kl.Accessor GetMenuInfo()
		{
			return MenuInfo;
		}

		/// <summary>The icon of a drawable id (setIcon); an id without a picture file leaves the item without icon.</summary>
		public void SetIcon(int drawableId)
		{
			string path = Interop.Binding.Current.GetPath(drawableId);
			if (path != null && System.IO.File.Exists(path))
			{
				Image = new Gtk.Image(new Gdk.Pixbuf(path, 16, 16));
			}
		}
	}
}
