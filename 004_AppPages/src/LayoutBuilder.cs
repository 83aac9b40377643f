/*
 * Builds a GTK form page and a numbered picker dialog. BuildForm packs a two-row ColumnBox into
 * the context's content box. Its top cell holds a four-row table: three value rows, each with a
 * button row beside it, and a note row. Its bottom cell holds two command buttons. RunPageSession
 * shows a single-choice list numbered 1 to StringTable2.MaxDepth, stores the pick in Latches as a
 * one-based value and passes it to ApplyDrawableChoice, which sets the button's drawable.
 * BindFirth and BindSecond each enqueue an empty action.
 */
using System;
using Contracts;
using Gtk;
using Interop;

namespace App.Pages
{
public partial class LayoutBuilder
{
	public LayoutBuilder()
	{
	}
    /// <summary>
    /// The body never reads the reserved parameters. Each row takes its value id and button id from
    /// the matching parameters, and the first two rows also pass an extra id to their button row.
    /// </summary>
    public static void BuildForm(Context context, int reserved1, int firstValue, int firstButton, int secondValue, int secondButton, int reserved2, int reserved3, int thirdValue, int thirdButton, int leftCommand, int rightCommand, int firstExtra, int secondExtra, int reserved4, int reserved5, int reserved6, int reserved7, int noteText, int reserved8)
    {
		ColumnBox columnBox = new ColumnBox(2, 1, false);
		context.ContentBox.PackStart((Gtk.Widget)columnBox, true, true, 0);
		// Four rows in one column: rows 0 to 2 hold the value rows and row 3 holds the note.
		Gtk.Table table = new Gtk.Table(4, 1, false);
		columnBox.Attach((Gtk.Widget)table, 0, 1, 0, 1, Gtk.AttachOptions.Expand | Gtk.AttachOptions.Fill, Gtk.AttachOptions.Expand, 0, 0);
		Gtk.HBox hBox = new Gtk.HBox();
		ChangeNotifiable notifiable = new ChangeNotifiable(context);
		StringTables.FlushBuffer(notifiable, 311, 368);
		Worker.Apply(notifiable, InterfaceHolder.ConvertToOfResult(Dispatcher.EndpointComparer.ResolveValue(StateMachineHelpers.ResolveHandle<Context2>(context, 172, 195), StringTable.Keys.FirstTitle, 1020, 1022), '\u00BC', '\u00BF'), 618, 553);
		StringHelper.ForwardCall(notifiable, firstValue, '\u0333', '\u033C');
		// The value widget expands and fills, while the button row is packed with expand and fill
		// off so it keeps its natural width. Both get 10 pixels of padding.
		hBox.PackStart((Gtk.Widget)notifiable, true, true, 10);
		ButtonRow buttonRow = new ButtonRow(context);
		DnsHelper.ProcessItems(buttonRow, firstButton, 489, 458);
		DnsHelper.ProcessItems(buttonRow, firstExtra, 846, 874);
		hBox.PackStart((Gtk.Widget)buttonRow, false, false, 10);
		table.Attach((Gtk.Widget)hBox, 0, 1, 0, 1, Gtk.AttachOptions.Expand | Gtk.AttachOptions.Fill, Gtk.AttachOptions.Expand, 0, 0);
		Gtk.HBox hBox2 = new Gtk.HBox();
		ChangeNotifiable notifiable2 = new ChangeNotifiable(context);
		StringTables.FlushBuffer(notifiable2, 1014, 945);
		Worker.Apply(notifiable2, InterfaceHolder.ConvertToOfResult(Dispatcher.EndpointComparer.ResolveValue(StateMachineHelpers.ResolveHandle<Context2>(context, 687, 704), StringTable.Keys.SecondTitle, 471, 469), '\u0107', '\u0104'), 1019, 952);
		StringHelper.ForwardCall(notifiable2, secondValue, '\r', '\u0002');
		hBox2.PackStart((Gtk.Widget)notifiable2, true, true, 10);
		ButtonRow buttonRow2 = new ButtonRow(context);
		DnsHelper.ProcessItems(buttonRow2, secondButton, 688, 659);
		DnsHelper.ProcessItems(buttonRow2, secondExtra, 525, 553);
		hBox2.PackStart((Gtk.Widget)buttonRow2, false, false, 10);
		table.Attach((Gtk.Widget)hBox2, 0, 1, 1, 2, Gtk.AttachOptions.Expand | Gtk.AttachOptions.Fill, Gtk.AttachOptions.Expand, 0, 0);
		Gtk.HBox hBox3 = new Gtk.HBox();
		// The third row uses an IRequestSink instead of a ChangeNotifiable, and its button row
		// gets no extra id.
		IRequestSink requestSink = new IRequestSink(context);
		DispatchHelpers.ProcessItem(requestSink, thirdValue, 133, 168);
		PageHelpers.RegisterHandler(requestSink, EndpointParser.ConvertFromString(StringTables.DecodeString(4, 59369923, '\u00E6', 9), 930, '\u03F3'), '2', 116);
		hBox3.PackStart((Gtk.Widget)requestSink, true, true, 10);
		ButtonRow buttonRow3 = new ButtonRow(context);
		DnsHelper.ProcessItems(buttonRow3, thirdButton, 167, 132);
		hBox3.PackStart((Gtk.Widget)buttonRow3, false, false, 10);
		table.Attach((Gtk.Widget)hBox3, 0, 1, 2, 3, Gtk.AttachOptions.Expand | Gtk.AttachOptions.Fill, Gtk.AttachOptions.Expand, 0, 0);
		Gtk.HBox hBox4 = new Gtk.HBox();
		IRequestSink requestSink2 = new IRequestSink(context);
		// The note row is centred, takes its text from noteText and is packed without padding.
		requestSink2.Justification = Gtk.Justification.Center;
		requestSink2.SetContentId(noteText);
		hBox4.PackStart((Gtk.Widget)requestSink2, true, true, 0);
		table.Attach((Gtk.Widget)hBox4, 0, 1, 3, 4, Gtk.AttachOptions.Expand | Gtk.AttachOptions.Fill, Gtk.AttachOptions.Expand, 0, 0);
		// The table is homogeneous, so the two command buttons get equal widths, each with 50
		// pixels of horizontal padding.
		Gtk.Table table2 = new Gtk.Table(1, 2, true);
		ButtonControl button = new ButtonControl(context);
		button.SetLabel(StringDecoder.LookupSecondary(3, 1186527536, 13));
		button.SetCommandId(leftCommand);
		table2.Attach((Gtk.Widget)button, 0, 1, 0, 1, Gtk.AttachOptions.Expand | Gtk.AttachOptions.Fill, Gtk.AttachOptions.Expand, 50, 0);
		ButtonControl button2 = new ButtonControl(context);
		button2.SetLabel(StringDecoder.LookupPrimary(6, null, 1138035420));
		button2.SetCommandId(rightCommand);
		table2.Attach((Gtk.Widget)button2, 1, 2, 0, 1, Gtk.AttachOptions.Expand | Gtk.AttachOptions.Fill, Gtk.AttachOptions.Expand, 50, 0);
		// This goes in the second row of columnBox, below the form table.
		columnBox.Attach((Gtk.Widget)table2, 0, 1, 1, 2);
    }
    public static void RunPageSession(Context2 context, ButtonControl button)
    {
		// One entry per number from 1 to MaxDepth inclusive. If MaxDepth is below 1, the list is
		// empty.
		ItemList<Resource> items = new ItemList<Resource>();
		for (int i = 1; i <= StringTable2.MaxDepth; i++)
		{
			items.Add(EndpointParser.ConvertFromString(MiscUtilities.ToText((object)i, '\u0394', '\u03CA'), 1010, '\u03A3'));
		}
		Codec[] entries = Resource.ToArray(items);
		IWidgetHost.Assembler assembler = new IWidgetHost.Assembler(context);
		assembler.SetTitle(StringDecoder3.DecodeString(817425890, 6, typeof(StringHelper.StateHolder), 7L));
		// The stored selection is one-based and the list index is zero-based, so 1 is subtracted.
		// For example, a stored 3 preselects index 2.
		assembler.SetSingleChoiceItems(entries, Latches.GetSelected(context) - 1, new EventRouter.Action2(new System.Action<object>(delegate(object sender)
		{
			IReadable readable = (IReadable)sender;
			// The handler acts only when the toggle is active. It then converts the zero-based
			// index back to one-based, stores it, applies it to the button and dismisses the
			// dialog.
			if (WidgetHelpers.IsToggleActive(readable, 160, 246))
			{
				int index = NativeBridge2.ReadCount(readable, 304, 303);
				Latches.SetSelected(context, index + 1);
				ApplyDrawableChoice(context, button, index + 1);
				((DialogWindow)(object)readable.Host).Dismiss();
			}
		})));
		((Context)assembler.Create()).Show();
    }
    /// <summary>
    /// Choices 1 to 7 go through DnsHelper.ProcessItems, and choices 8 to 10 set the image
    /// directly. The checks are independent, but at most one can match. Any other value, such as 0
    /// or 11, leaves the button unchanged.
    /// </summary>
    public static void ApplyDrawableChoice(Context2 context, ButtonControl button, int choice)
    {
		if (choice == 1)
		{
			DnsHelper.ProcessItems(button, StringTable.drawable.num1, 824, 796);
		}
		if (choice == 2)
		{
			DnsHelper.ProcessItems(button, StringTable.drawable.num2, 360, 332);
		}
		if (choice == 3)
		{
			DnsHelper.ProcessItems(button, StringTable.drawable.num3, 919, 947);
		}
		if (choice == 4)
		{
			DnsHelper.ProcessItems(button, StringTable.drawable.num4, 908, 936);
		}
		if (choice == 5)
		{
			DnsHelper.ProcessItems(button, StringTable.drawable.num5, 780, 808);
		}
		if (choice == 6)
		{
			DnsHelper.ProcessItems(button, StringTable.drawable.num6, 881, 853);
		}
		if (choice == 7)
		{
			DnsHelper.ProcessItems(button, StringTable.drawable.num7, 984, 1020);
		}
		if (choice == 8)
		{
			button.SetImage(StringTable.drawable.num8);
		}
		if (choice == 9)
		{
			button.SetImage(StringTable.drawable.num9);
		}
		if (choice == 10)
		{
			button.SetImage(StringTable.drawable.num10);
		}
    }
    /// <summary>
    /// The enqueued lambda has an empty body.
    /// </summary>
    internal static void BindFirth()
    {
		DispatchHelpers.Enqueue<System.Action>(() => { }, 624, '\u0250');
    }
    /// <summary>
    /// Same as BindFirth, but with different arguments to Enqueue.
    /// </summary>
    internal static void BindSecond()
    {
		DispatchHelpers.Enqueue<System.Action>(() => { }, 259, '\u0123');
    }
}
}
