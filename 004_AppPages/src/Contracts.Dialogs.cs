using System;
using System.Collections.Generic;
using App.Core;

// The Android dialog classes on Gtk# 2: Dialog (DialogWindow), AlertDialog and its Builder
// (IWidgetHost, IWidgetHost.Assembler) and the listener types of DialogInterface (EventRouter).
namespace Contracts
{
	/// <summary>
	/// The Android Dialog: a window of its own (the Shell of the Context it is) that is modal and
	/// transient for the window of its owner, closes with Escape while it is cancelable, and tells
	/// its dismiss listeners when it goes away, however that happens (a button, Escape, the window
	/// close button or a call of Dismiss). A plain DialogWindow gets its content from a layout id
	/// (dg) like any other window.
	/// </summary>
	public partial class DialogWindow : Context
	{
		/// <summary>The buttons of a dialog (DialogInterface.BUTTON_*), as the which argument of SetButton, j and AddAction.</summary>
		public static int PositiveButton = -1;
		public static int NegativeButton = -2;
		public static int NeutralButton = -3;
		public static int w = -1;
		public static int f = -2;
		public static int PrimaryResponse = -1;
		public static int SecondaryResponse = -2;
		public static int TertiaryResponse = -3;

		private bool cancelable = true;

		/// <summary>The listener given by the Set* methods (setOnDismissListener); null when none.</summary>
		private EventRouter.Registration dismissListener;

		/// <summary>The listeners given by the Add* methods, in the order added.</summary>
		private readonly List<EventRouter.Registration> addedListeners = new List<EventRouter.Registration>();

		private Gtk.Label messageLabel;

		public DialogWindow(Interop.Context2 owner) : base(owner)
		{
			Shell.Modal = true;
			Shell.TypeHint = Gdk.WindowTypeHint.Dialog;
			Shell.SkipTaskbarHint = true;
			Shell.SetDefaultSize(480, -1);
			if (Shell.TransientFor == null && App.Core.AppContext.MainWindow != null && !ReferenceEquals(App.Core.AppContext.MainWindow, Shell))
			{
				// An owner that is not a window (the application context) leaves the dialog
				// above the main window of the program.
				Shell.TransientFor = App.Core.AppContext.MainWindow;
			}
			Shell.WindowPosition = Shell.TransientFor != null ? Gtk.WindowPosition.CenterOnParent : Gtk.WindowPosition.Center;
		}

		/// <summary>True while Escape and the window's close button cancel the dialog.</summary>
		public bool IsCancelable
		{
			get
			{
				return cancelable;
			}
		}

		/// <summary>
		/// Whether Escape and the window's close button cancel the dialog (setCancelable).
		/// </summary>
		public virtual void SetCancelable(Flag value)
		{
			cancelable = (bool)value;
			Shell.Deletable = cancelable;
		}

		/// <summary>Whether the user can resize the dialog.</summary>
		public void SetResizable(Flag value)
		{
			Shell.Resizable = (bool)value;
		}

		/// <summary>The title of the dialog (setTitle).</summary>
		public void SetTitle(Resource title)
		{
			Shell.Title = title == null ? string.Empty : (string)title;
		}

		/// <summary>
		/// The message of the dialog (setMessage): a wrapped label at the top of the message area;
		/// a later call replaces the text.
		/// </summary>
		public void SetMessage(Resource message)
		{
			if (messageLabel == null)
			{
				messageLabel = new Gtk.Label();
				messageLabel.LineWrap = true;
				messageLabel.Selectable = true;
				messageLabel.Xalign = 0f;
				messageLabel.Xpad = 10;
				messageLabel.Ypad = 10;
				Gtk.Box area = MessageArea();
				area.PackStart(messageLabel, false, false, 0);
				area.ReorderChild(messageLabel, 0);
			}
			messageLabel.Text = message == null ? string.Empty : (string)message;
			messageLabel.Show();
		}

		/// <summary>
		/// The box the message goes into: the content box of the window. The alert dialog puts it
		/// above its own content instead.
		/// </summary>
		protected virtual Gtk.Box MessageArea()
		{
			return Content;
		}

		/// <summary>Sets the dismiss listener (setOnDismissListener), replacing the one set before.</summary>
		public void SetDismissHandler(EventRouter.Registration listener)
		{
			dismissListener = listener;
		}

		public void cg(EventRouter.Registration listener)
		{
			dismissListener = listener;
		}

		public void SetClosedHandler(EventRouter.Registration listener)
		{
			dismissListener = listener;
		}

		/// <summary>Adds a dismiss listener beside the ones there are.</summary>
		public void AddDismissHandler(EventRouter.Registration listener)
		{
			if (listener != null)
			{
				addedListeners.Add(listener);
			}
		}

		public void AddClosed(EventRouter.Registration listener)
		{
			AddDismissHandler(listener);
		}

		/// <summary>
		/// Closes the dialog (dismiss): its listeners run and its window goes away. It may be called
		/// from any thread; the work runs on the GTK main thread.
		/// </summary>
		public new void Dismiss()
		{
			EventRouter.RunOnGtkThread(Finish);
		}

		public void ll()
		{
			Dismiss();
		}

		public void Destroy()
		{
			Dismiss();
		}

		/// <summary>
		/// Cancels the dialog (cancel): the same as Dismiss, for the cancel paths (Escape and the
		/// window's close button while the dialog is cancelable).
		/// </summary>
		public void Cancel()
		{
			Dismiss();
		}

		/// <summary>Escape cancels the dialog only while it is cancelable.</summary>
		public override void OnBackPressed()
		{
			if (cancelable)
			{
				Finish();
			}
		}

		/// <summary>A dialog has no options menu.</summary>
		public override Flag y(IRefreshable menu)
		{
			return (Flag)false;
		}

		/// <summary>Runs the dismiss listeners, the one set first, then the added ones.</summary>
		protected override void OnFinish()
		{
			base.OnFinish();
			List<EventRouter.Registration> listeners = new List<EventRouter.Registration>();
			if (dismissListener != null)
			{
				listeners.Add(dismissListener);
			}
			listeners.AddRange(addedListeners);
			foreach (EventRouter.Registration listener in listeners)
			{
				try
				{
					listener(this, EventArgs.Empty);
				}
				catch (Exception error)
				{
					LogWriterHost.ReportFailure(error, "dialog dismiss listener");
				}
			}
		}
	}

	/// <summary>
	/// The Android AlertDialog, made by its Assembler. It is built on App.Ui.ConfigWindow: the
	/// ConfigWindow keeps the three button slots (positive, negative, neutral; a click runs the
	/// action, then closes the dialog), the multi-choice rows whose ticks are written back into
	/// the caller's array, and the cancelable flag. The ConfigWindow's content box is moved into
	/// this dialog's own window (the Shell of the Context), so there is one window, with the
	/// message and content on top, then the choice rows, then the button row; the ConfigWindow's
	/// own window is never shown and goes away with the dialog.
	/// </summary>
	public partial class IWidgetHost : DialogWindow
	{
		private readonly App.Ui.ConfigWindow engine;

		/// <summary>The message, the content views and the single-choice rows, top to bottom.</summary>
		private readonly Gtk.VBox body = new Gtk.VBox(false, 0);

		/// <summary>The action of each button slot (0 positive, 1 negative, 2 neutral).</summary>
		private readonly EventRouter.Action2[] actions = new EventRouter.Action2[3];

		/// <summary>Whether the slot's click handler has been given to the ConfigWindow (once per slot).</summary>
		private readonly bool[] bound = new bool[3];

		private bool engineClosed;

		private IReadable[] choiceRows;

		private EventRouter.Action2 choiceAction;

		public IWidgetHost(Interop.Context2 owner) : this(owner, CreateEngine(owner, null, null, null, null))
		{
		}

		internal IWidgetHost(Interop.Context2 owner, App.Ui.ConfigWindow engine) : base(owner)
		{
			this.engine = engine;
			engine.IsPending = true;
			engine.Indicator = (Flag)IsCancelable;
			if (engine.MainPane.Title != null)
			{
				Shell.Title = engine.MainPane.Title;
			}
			Gtk.Box box = (Gtk.Box)engine.MainPane.Child;
			engine.MainPane.Remove(box);
			// The ConfigWindow packs its button row at the start and its content at the end; an
			// alert dialog shows the buttons at the bottom, under the content.
			box.SetChildPacking(engine.infoTable, false, false, 5, Gtk.PackType.End);
			box.SetChildPacking(engine.contentTable, true, true, 0, Gtk.PackType.Start);
			box.PackStart(body, true, true, 0);
			box.ReorderChild(body, 0);
			Content.PackStart(box, true, true, 0);
			engine.MainPane.Destroyed += OnEngineDestroyed;
		}

		/// <summary>
		/// The ConfigWindow behind a dialog: caption and, when items are given, the multi-choice
		/// rows (WindowBuilder.BuildRows).
		/// </summary>
		internal static App.Ui.ConfigWindow CreateEngine(Interop.Context2 owner, string title, Interop.Codec[] items, Flag[] states, EventRouter.gc listener)
		{
			App.Ui.ConfigWindow.WindowBuilder builder = new App.Ui.ConfigWindow.WindowBuilder(owner);
			builder.SetCaption(title ?? string.Empty);
			if (items != null && states != null)
			{
				TextValue[] texts = new TextValue[items.Length];
				for (int index = 0; index < items.Length; index++)
				{
					texts[index] = (TextValue)Convert.ToString((object)items[index]);
				}
				builder.BuildRows(texts, states, new App.Ui.EditorHelpers.ScreenCallbackHolder(sender =>
				{
					if (listener != null)
					{
						listener(sender);
					}
				}));
			}
			return builder.Create();
		}

		protected override Gtk.Box MessageArea()
		{
			return body;
		}

		public override void SetCancelable(Flag value)
		{
			base.SetCancelable(value);
			engine.Indicator = (Flag)IsCancelable;
		}

		public void pu(bool value)
		{
			SetCancelable(value);
		}

		public void SetModal(bool modal)
		{
			Shell.Modal = modal;
		}

		/// <summary>setMessage of an AlertDialog.</summary>
		public void pp(Resource message)
		{
			SetMessage(message);
		}

		/// <summary>
		/// The content view (setView): packed into the dialog under the message. A second view goes
		/// under the first.
		/// </summary>
		public new void SetContent(Gtk.Widget view)
		{
			if (view == null)
			{
				return;
			}
			body.PackStart(view, true, true, 0);
			view.ShowAll();
		}

		public void pm(Gtk.Widget view)
		{
			SetContent(view);
		}

		/// <summary>The content view with space around it, in pixels (setView(view, left, top, right, bottom)).</summary>
		public void f(Gtk.Widget view, int left, int top, int right, int bottom)
		{
			if (view == null)
			{
				return;
			}
			Gtk.Alignment frame = new Gtk.Alignment(0f, 0f, 1f, 1f);
			frame.SetPadding((uint)Math.Max(0, top), (uint)Math.Max(0, bottom), (uint)Math.Max(0, left), (uint)Math.Max(0, right));
			frame.Add(view);
			SetContent(frame);
		}

		/// <summary>
		/// Sets a button (setButton(which, text, listener)): which is PositiveButton, NegativeButton
		/// or NeutralButton (or the Primary/Secondary/Tertiary responses, the same numbers). Setting
		/// a button again replaces its text and action. A click runs the action on the GTK thread
		/// with this dialog as sender, then closes the dialog; a null action only closes it.
		/// </summary>
		public void SetButton(int which, Resource text, EventRouter.Action2 action)
		{
			int slot = which == NegativeButton ? 1 : which == NeutralButton ? 2 : which == PositiveButton ? 0 : Math.Max(0, Math.Min(2, which));
			actions[slot] = action;
			if (!bound[slot])
			{
				bound[slot] = true;
				int clicked = slot;
				engine.SetRowHandlers(slot, text, new App.Ui.EditorHelpers.ButtonCallbackHolder(sender => OnButtonClicked(clicked)));
			}
			else
			{
				// A null callback only sets the text; the slot keeps its one click handler, which
				// reads the new action.
				engine.SetRowHandlers(slot, text, null);
			}
			LayoutButtons();
		}

		public void j(int which, Resource text, EventRouter.Action2 action)
		{
			SetButton(which, text, action);
		}

		public void AddAction(int which, Resource text, EventRouter.Action2 action)
		{
			SetButton(which, text, action);
		}

		public void SetPositiveButton(Resource text, EventRouter.Action2 action)
		{
			SetButton(PositiveButton, text, action);
		}

		public void SetNegativeButton(Resource text, EventRouter.Action2 action)
		{
			SetButton(NegativeButton, text, action);
		}

		public void SetPrimaryAction(Resource text, EventRouter.Action2 action)
		{
			SetButton(PositiveButton, text, action);
		}

		public void SetSecondaryAction(Resource text, EventRouter.Action2 action)
		{
			SetButton(NegativeButton, text, action);
		}

		/// <summary>setButton(text, listener): the positive button.</summary>
		public void x(Resource text, EventRouter.Action2 action)
		{
			SetButton(PositiveButton, text, action);
		}

		/// <summary>setButton2(text, listener): the negative button.</summary>
		public void i(Resource text, EventRouter.Action2 action)
		{
			SetButton(NegativeButton, text, action);
		}

		/// <summary>
		/// setButton(text, listener) on a dialog that is already built: gives the positive button
		/// its text and action (a dialog built with a null action gets its action this way).
		/// </summary>
		public void AddHandler(Resource text, EventRouter.Action2 action)
		{
			SetButton(PositiveButton, text, action);
		}

		private void OnButtonClicked(int slot)
		{
			EventRouter.Action2 action = actions[slot];
			if (action != null)
			{
				action(this);
			}
		}

		/// <summary>
		/// Lays the filled button slots out in one row (ConfigWindow.ShowContents), replacing the
		/// row laid out before. IsPending keeps the ConfigWindow from showing its own window.
		/// </summary>
		private void LayoutButtons()
		{
			App.Ui.GridTable oldRow = engine.rowTable;
			if (oldRow != null)
			{
				foreach (Gtk.Widget child in oldRow.Children)
				{
					oldRow.Remove(child);
				}
				engine.infoTable.Remove(oldRow);
				oldRow.Destroy();
				engine.rowTable = null;
			}
			engine.IsPending = true;
			engine.ShowContents();
			engine.infoTable.ShowAll();
		}

		/// <summary>
		/// The single-choice rows (setSingleChoiceItems): one radio row per item, the row at
		/// checkedIndex ticked (none for -1). A click on a row calls the action with the row (an
		/// IReadable whose Host and Parent are this dialog) as sender; rows that lose their tick
		/// are reported too, so the action tests whether its row is active. The dialog stays open
		/// until the action dismisses it.
		/// </summary>
		internal void SetChoiceItems(Interop.Codec[] items, int checkedIndex, EventRouter.Action2 action)
		{
			choiceAction = action;
			Gtk.VBox list = new Gtk.VBox(false, 2);
			choiceRows = new IReadable[items == null ? 0 : items.Length];
			for (int index = 0; index < choiceRows.Length; index++)
			{
				IReadable row = new IReadable(index == 0 ? null : choiceRows[0], (TextValue)Convert.ToString((object)items[index]));
				row.Host = this;
				row.Parent = this;
				row.SetValue(index);
				if (index == checkedIndex)
				{
					row.Active = true;
				}
				choiceRows[index] = row;
				list.PackStart(row, false, false, 0);
			}
			if (checkedIndex < 0 || checkedIndex >= choiceRows.Length)
			{
				// A radio group always has an active row; a hidden extra row holds the tick while
				// nothing is chosen.
				if (choiceRows.Length > 0)
				{
					IReadable none = new IReadable(choiceRows[0], (TextValue)string.Empty);
					none.NoShowAll = true;
					none.Active = true;
					list.PackStart(none, false, false, 0);
				}
			}
			foreach (IReadable row in choiceRows)
			{
				row.Clicked += OnChoiceClicked;
			}
			Gtk.ScrolledWindow scroller = new Gtk.ScrolledWindow();
			scroller.SetPolicy(Gtk.PolicyType.Never, Gtk.PolicyType.Automatic);
			scroller.ShadowType = Gtk.ShadowType.None;
			scroller.AddWithViewport(list);
			scroller.HeightRequest = Math.Min(400, 30 * Math.Max(1, choiceRows.Length) + 10);
			SetContent(scroller);
		}

		private void OnChoiceClicked(object sender, EventArgs args)
		{
			if (choiceAction != null)
			{
				choiceAction(sender);
			}
		}

		/// <summary>
		/// The ConfigWindow closed its window after a button click: the dialog is dismissed.
		/// </summary>
		private void OnEngineDestroyed(object sender, EventArgs args)
		{
			engineClosed = true;
			if (!IsFinished)
			{
				Finish();
			}
		}

		/// <summary>
		/// The ConfigWindow's hidden window goes away with the dialog, once the click that may be
		/// running has returned.
		/// </summary>
		protected override void OnFinish()
		{
			base.OnFinish();
			if (!engineClosed)
			{
				GLib.Idle.Add(() =>
				{
					if (!engineClosed)
					{
						engineClosed = true;
						engine.MainPane.Destroy();
					}
					return false;
				});
			}
		}

		/// <summary>
		/// The Android AlertDialog.Builder: title and choice list are collected, then Build (or
		/// Assemble, Create, va) makes the dialog. Buttons, message and content are set on the
		/// dialog it returns.
		/// </summary>
		public partial class Assembler
		{
			private readonly Interop.Context2 context;

			private string title;

			private Interop.Codec[] singleItems;

			private int checkedIndex = -1;

			private EventRouter.Action2 singleAction;

			private Interop.Codec[] multiItems;

			private Flag[] multiStates;

			private EventRouter.gc multiAction;

			public Assembler(Interop.Context2 context)
			{
				this.context = context;
			}

			public Assembler SetTitle(Resource text)
			{
				title = text == null ? null : (string)text;
				return this;
			}

			public Assembler tt(Resource text)
			{
				return SetTitle(text);
			}

			/// <summary>
			/// A single-choice list (setSingleChoiceItems); checkedIndex -1 ticks no row.
			/// </summary>
			public Assembler SetSingleChoiceItems(Interop.Codec[] items, int checkedIndex, EventRouter.Action2 action)
			{
				singleItems = items;
				this.checkedIndex = checkedIndex;
				singleAction = action;
				return this;
			}

			public Assembler SetItems(Interop.Codec[] items, int checkedIndex, EventRouter.Action2 action)
			{
				return SetSingleChoiceItems(items, checkedIndex, action);
			}

			/// <summary>
			/// A multi-choice list (setMultiChoiceItems): a check row per item, ticked from
			/// checkedStates; every tick is written back into checkedStates before the listener
			/// runs, so the listener reads the current choice from the array it passed.
			/// </summary>
			public Assembler m(Interop.Codec[] items, Flag[] checkedStates, EventRouter.gc listener)
			{
				multiItems = items;
				multiStates = checkedStates;
				multiAction = listener;
				return this;
			}

			public IWidgetHost Build()
			{
				IWidgetHost host = new IWidgetHost(context, CreateEngine(context, title, multiItems, multiStates, multiAction));
				if (singleItems != null)
				{
					host.SetChoiceItems(singleItems, checkedIndex, singleAction);
				}
				return host;
			}

			public IWidgetHost Assemble()
			{
				return Build();
			}

			public IWidgetHost Create()
			{
				return Build();
			}

			public IWidgetHost va()
			{
				return Build();
			}
		}
	}

	/// <summary>
	/// The listener types of the Android DialogInterface.
	/// </summary>
	public partial class EventRouter
	{
		/// <summary>A click on a button or on a row of a choice list (OnClickListener); the sender is the dialog or the clicked row.</summary>
		public delegate void Action2(object sender);

		/// <summary>A tick on a row of a multi-choice list (OnMultiChoiceClickListener); the sender is the check box.</summary>
		public delegate void gc(object sender);

		/// <summary>The dialog went away (OnDismissListener); the sender is the dialog.</summary>
		public delegate void Registration(object sender, EventArgs e);

		/// <summary>
		/// Runs the work now when the calling thread is the GTK main thread inside the main loop,
		/// otherwise posts it to the main loop.
		/// </summary>
		internal static void RunOnGtkThread(Action work)
		{
			if (GLib.MainContext.Depth > 0)
			{
				work();
			}
			else
			{
				WorkerThread.InvokeOnMainThread(work);
			}
		}
	}
}
