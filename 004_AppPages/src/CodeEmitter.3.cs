/*
 * Turns the state of an ArchiveReader and its Items into progress values and per-item display
 * updates. BindItems walks the items in step with the styles array and, for each item whose chain
 * of flag checks converts to true, pushes a ratio, a message and either a queued marker or a
 * percent into its style; the other styles are reset. ComputePercentages builds a table of start
 * and end percent records, keyed by slot, from the items and then the Backlog, with CreateRecord
 * packing each one, while ComputePercentage returns a single percent. The other helpers map
 * reader.Mode or a latch value onto flags and phases, wire dialog handlers, and show or publish a
 * count capped at StringTable2.MaxDepth.
 */
using System;
using Contracts;
using Interop;

namespace App.Pages {
  internal sealed partial class CodeEmitter {
    /// <summary>
    /// styles is indexed with the same index as reader.Items, so it needs at least as many entries
    /// as the loop visits. The loop ends at the end of Items or after StringTable2.MaxDepth items,
    /// whichever comes first.
    /// </summary>
    internal static void BindItems(ArchiveReader reader, IStyle[] styles, IRequestSink sink) {
      int index;
      Flag present, resuming, succeeded, active;
      float ratio;
      // The handler is registered once, in the loop initializer, before any item is visited.
      for (PageHelpers.RegisterHandler<Resource, IRequestSink>(sink, reader.Descriptor, 'Ț', 604), index = 0; index < reader.Items.Length; ) {
        // Each step below short-circuits: the next item flag is read and combined only when
        // HasFlag returns false for the flag built so far.
        present = ControlHost.ResolveState((object)reader.Items[index] != null, 831, 784);
        resuming = present;
        if (!PageWindow.HasFlag(present, 'ɞ', 558))
          resuming = ItemViewer.AndFlags(present, reader.Items[index].Resuming, 'β', 1022);
        succeeded = resuming;
        if (!PageWindow.HasFlag(resuming, 'ʼ', 716))
          succeeded = ItemViewer.AndFlags(resuming, ProtocolHelpers.SelectByFlag(reader.Items[index].Succeeded, 247, 'ý'), '̅', 841);
        active = succeeded;
        if (!PageWindow.HasFlag(succeeded, '\u0007', 119))
          active = ItemViewer.AndFlags(succeeded, ProtocolHelpers.SelectByFlag(reader.Items[index].Seeking, 442, 'ư'), 'Ɖ', 453);
        // Only when the combined flag converts to true does the item get progress updates;
        // otherwise the else branch clears its style.
        if (MiscUtilities.ConvertToBool(active, 'Ϋ', 931)) {
          // The ratio is skipped when Position is zero, which avoids dividing by zero. For
          // example, EndOffset 600, Mark 200 and Position 1000 give (600 - 200) / 1000 = 0.4.
          if (reader.Position != 0L) {
            ratio = (float)(reader.Items[index].EndOffset - reader.Items[index].Mark) / (float)reader.Position;
            sl.p<IStyle, IBufferSink.ge>(styles[index], new IBufferSink.ge(0, IBufferSink.ge.e, ratio), 'ę', 342);
          }
          ItemViewer.SendMessage<IStyle>(styles[index], EventData.i, 'ȑ', 'ɷ');
          // In Idle mode the style gets a fixed 100. Otherwise a queued or stalled item gets
          // wf(true), and any other item gets wf(false) plus its own ComputePercent value.
          if (reader.Mode == ErrorCodes.ItemState.Idle) StringDecoder3.WriteItem<IStyle>(styles[index], 100, 'ː', 735);
          else {
            Flag queued = reader.Items[index].Queued;
            // Stalled is merged in only when Queued alone does not pass IsTrue.
            if (!ViewAdapter.IsTrue(queued, 958, 943))
              queued = TreeNodeOps.MergeFlags(queued, reader.Items[index].Stalled, 868, 872);
            if ((bool)queued)
              styles[index].wf(true);
            else {
              styles[index].wf(false);
              styles[index].wr(reader.Items[index].ComputePercent());
            }
          }
        } else {
          // Resets the style with a zero ratio, matching the zero start used above.
          styles[index].wm(EventData.n);
          styles[index].wg(new IBufferSink.ge(0, IBufferSink.ge.e, 0f));
        }
        index++;
        // Stops at MaxDepth even when Items is longer.
        if (index >= StringTable2.MaxDepth) break;
      }
    }
    /// <summary>
    /// Builds an EventState that holds the reader, a new control and a ChangeNotifiable record. It
    /// attaches the record to the control, feeds it the reader's Channel, and registers SaveItem,
    /// OnControlDestroyed and OnItemChanged before calling pu(false) and cb().
    /// </summary>
    public static void WireEvents(ArchiveReader reader, Context context, DownloadHandler handler) {
      EventState state;
      state = new EventState();
      state.Request = reader;
      state.Control = new IWidgetHost.Assembler((Context2)context).va();
      state.Record = new ChangeNotifiable((Context2)context);
      new Box2((Context2)context);
      global::App.Pages.Dispatch.ApplyToWidget<Gtk.Widget, IWidgetHost>(state.Control, state.Record, 807, 822);
      ItemViewer.AddItem<DialogWindow, Resource>(state.Control, Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(context, 606, 561), StringTable.Keys.fj, 638, 636), 277, 'Ā');
      ResponseHelpers.DispatchUpdate<Codec, ChangeNotifiable>(state.Record, InterfaceHolder.ConvertToOfResult<Resource>(state.Request.Channel, 'ɧ', 'ɤ'), 73, 101);
      Dispatcher.Apply<ChangeNotifiable>(state.Record, true, 693, '˩');
      ControlHost.FlushBuffer<ChangeNotifiable>(state.Record, EventData.i, '˄', 'ʵ');
      // The delegates capture state, so when they fire they see the same reader and record set up
      // above.
      state.Control.j(DialogWindow.w, Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(context, 636, 531), ResponseHelpers.ResourceIndex.ResourceIdXy, 1013, 1015), new EventRouter.Action2(new System.Action<object>(state.SaveItem)));
      state.Control.j(DialogWindow.f, ((Context2)context).q().x(ResponseHelpers.ResourceIndex.ResourceIdTr), new EventRouter.Action2(new System.Action<object>(state.OnControlDestroyed)));
      ((DialogWindow)state.Control).cg(new EventRouter.Registration(new System.EventHandler(state.OnItemChanged)));
      state.Control.pu(false);
      ((Context)state.Control).cb();
    }

    /// <summary>
    /// Returns null for a null reader. The Extra2, Idle and useCounter cases each return one record
    /// at key 0; in any other mode, records are built per item and then per Backlog entry.
    /// </summary>
    internal static ClientTable<int, PropertyBag> ComputePercentages(ArchiveReader reader, Flag useCounter) {
      ClientTable<int, PropertyBag> table;
      ClientTable<int, int> starts;
      int percent;
      PropertyBag record;
      Downloader item;
      int start, end;
      AdapterScanner.InterfaceCategory category;
      Flag retrieved;
      Cursor<Bounds> cursor;
      Bounds bounds;
      int slot;
      if (reader == null) return null;
      table = new ClientTable<int, PropertyBag>();
      if (MiscUtilities.ConvertToBool(reader.Extra2, 'z', 114)) {
        // Extra2 switches the single bar to Delay over Position; a zero Position (size unknown)
        // gives 0.
        percent = reader.Position == 0L ? 0 : (int)((double)reader.Delay / (double)reader.Position * 100d);
        // Only the Extra2 record is built with a true highlight flag.
        record = CreateRecord(0, percent, AdapterScanner.InterfaceCategory.Cellular, ControlHost.ResolveState(true, 118, 89));
        table.u(0, record);
        return table;
      }
      if (reader.Mode == ErrorCodes.ItemState.Idle) {
        // Idle mode gives one full 0 to 100 segment.
        record = CreateRecord(0, 100, AdapterScanner.InterfaceCategory.Cellular, ControlHost.ResolveState(false, 199, 232));
        table.u(0, record);
        return table;
      }
      // With useCounter set, one segment covers Counter over Position. For example, 250 of 1000
      // gives 25; a zero Position (size unknown) gives 0.
      if (MiscUtilities.ConvertToBool(ProtocolHelpers.SelectByFlag(useCounter, 405, 'Ɵ'), '\u0015', 29)) {
        percent = reader.Position == 0L ? 0 : (int)((double)reader.Counter / (double)reader.Position * 100d);
        record = CreateRecord(0, percent, AdapterScanner.InterfaceCategory.Cellular, ControlHost.ResolveState(false, 673, 654));
        table.u(0, record);
        return table;
      }
      // starts maps a start percent to the slot that claimed it. Both loops share it, so a Backlog
      // range cannot reuse a start that an item already took.
      starts = new ClientTable<int, int>();
      if (reader.Items != null) {
        for (slot = 0; slot < reader.Items.Length; slot++) {
          item = reader.Items[slot];
          if ((object)item == null) continue;
          // With a zero Position every item is skipped, so the item loop adds no records.
          if (reader.Position == 0L) continue;
          // For example, Mark 250, BytesDone 250 and Position 1000 give start 25 and end 50. The
          // int casts truncate toward zero.
          start = (int)((float)item.Mark / (float)reader.Position * 100f);
          end = (int)((float)(item.Mark + item.BytesDone) / (float)reader.Position * 100f);
          // Only the first part that starts at a given percent is kept. Overlapping starts would
          // otherwise stack on the same map cell. Records are keyed by slot, so the starts already
          // drawn are kept apart.
          if (starts.d(start)) continue;
          starts.u(start, slot);
          // category stays Cellular unless the retrieved chain converts to true, in which case the
          // item's own GetStatusKind is used.
          category = AdapterScanner.InterfaceCategory.Cellular;
          retrieved = item.Retrieved;
          if (!PageWindow.HasFlag(retrieved, 'Ϻ', 906))
            retrieved = ItemViewer.AndFlags(retrieved, ProtocolHelpers.SelectByFlag(item.GetSucceeded(), 35, ')'), 'Ń', 271);
          if (!PageWindow.HasFlag(retrieved, 'ȋ', 635))
            retrieved = ItemViewer.AndFlags(retrieved, ProtocolHelpers.SelectByFlag(item.Seeking, 448, 'Ǌ'), '˔', 664);
          if (MiscUtilities.ConvertToBool(retrieved, 'Ϋ', 931))
            category = item.GetStatusKind();
          record = CreateRecord(start, end, category, ControlHost.ResolveState(false, 881, 862));
          table.u(slot, record);
        }
      }
      // Backlog slots count again from 0 to Depth - 1, so their keys share a range with the item
      // records in table.
      if ((object)reader.Backlog != null) {
        cursor = reader.Backlog.i();
        for (slot = 0; slot < reader.Depth; slot++) {
          bounds = null;
          // The cursor moves at most once per slot. Once it runs out, the remaining slots get no
          // record.
          if (cursor.o())
            bounds = cursor.c();
          if (bounds == null) continue;
          if (reader.Position == 0L) continue;
          // Bottom serves as the offset and Right as the length. For example, Bottom 500, Right
          // 100 and Position 1000 give 50 to 60.
          start = (int)((float)bounds.Bottom / (float)reader.Position * 100f);
          end = (int)((float)(bounds.Bottom + bounds.Right) / (float)reader.Position * 100f);
          // Ranges whose start and end truncate to the same percent are dropped, because they
          // would have zero width.
          if (start == end) continue;
          if (starts.d(start)) continue;
          starts.u(start, slot);
          record = CreateRecord(start, end, AdapterScanner.InterfaceCategory.Cellular, (Flag)false);
          table.u(slot, record);
        }
      }
      return table;
    }
    /// <summary>
    /// Stores start, end, category and the highlight flag under four keys in a new PropertyBag,
    /// which is then returned.
    /// </summary>
    public static PropertyBag CreateRecord(int start, int end, AdapterScanner.InterfaceCategory category, Flag highlighted) {
      PropertyBag record;
      record = new PropertyBag();
      ((Accessor<Resource, object>)record).b(EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(6, 1286138615, null), 119, '&'), (object)start);
      ((Accessor<Resource, object>)record).b(EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(3, null, 1138036536), 825, 'ͨ'), (object)end);
      ((Accessor<Resource, object>)record).b(EndpointParser.ConvertFromString<string>(StringHelper.DecodeCachedString(null, '\u0008', 649110232, 5), 374, 'ħ'), (object)category);
      ((Accessor<Resource, object>)record).b((Resource)Dispatcher.StringTable.DecodeLabel(7, '¤', 15, 1054163272), (object)highlighted);
      return record;
    }
    /// <summary>
    /// A null reader gives 0, but a zero Position gives 100, unlike ComputePercentages. The checks
    /// run in the order Extra2, Nested (the Bounds count over Position), Idle, useCounter; if none
    /// applies, the result stays 0.
    /// </summary>
    internal static int ComputePercentage(ArchiveReader reader, Flag useCounter) {
      int percent;
      percent = 0;
      if (reader == null) return 0;
      if (reader.Position == 0L) return 100;
      if (MiscUtilities.ConvertToBool(reader.Extra2, 'Ƴ', 443))
        percent = (int)((double)reader.Delay / (double)reader.Position * 100d);
      else if (reader.Mode == ErrorCodes.ItemState.Nested)
        percent = (int)((double)NetworkUtils.ReadCount<BoxedValue>(reader.Bounds, '¡', '·') / (double)reader.Position * 100d);
      else if (reader.Mode == ErrorCodes.ItemState.Idle)
        percent = 100;
      else if (MiscUtilities.ConvertToBool(ProtocolHelpers.SelectByFlag(useCounter, 491, 'ǡ'), 'ț', 531))
        percent = (int)((double)reader.Counter / (double)reader.Position * 100d);
      return percent;
    }
    /// <summary>
    /// value is the measured length capped at MaxDepth, or MaxDepth itself when ResolveName's
    /// result converts to false.
    /// </summary>
    internal static void PublishStatus(Context2 context, Flag publish) {
      int value;
      if (MiscUtilities.ConvertToBool(PageBuilder.ResolveName(context, ResourceTable.PoolTwelve), 'ʱ', 697)) {
        value = NativeBridge.MeasureLength<HandleFactory>(ViewAdapter.CreateHandle('ʦ', 729), 396, 445);
        if (value >= StringTable2.MaxDepth)
          value = StringTable2.MaxDepth;
      } else value = StringTable2.MaxDepth;
      // Only when publish converts to true is value stored through Latches.l and copied into
      // HeaderText; the notice is shown either way.
      if (MiscUtilities.ConvertToBool(publish, 'ƫ', 419)) {
        Latches.l(context, value);
        // string.Concat gives the decimal text of the int, so 5 becomes "5".
        StringTable2.HeaderText = new Resource(string.Concat((object)value));
      }
      PageBuilder.ShowNotice(context, ResourceTable.PoolTwelve);
    }
    /// <summary>
    /// Constructs the Downloader while holding a lock on reader. lockTaken makes the finally
    /// release the lock only when EnterLock actually set it.
    /// </summary>
    internal Downloader CreateSession(Resource source, Resource destination, Context2 context,
      long startOffset, long endOffset, long bytesDone, int slot, int blockSize, long mark, ArchiveReader reader) {
      ArchiveReader lockTarget;
      bool lockTaken;
      Downloader session;
      lockTarget = reader;
      lockTaken = false;
      try {
        SocketHelpers.EnterLock<object>(lockTarget, ref lockTaken, 391, 410);
        session = new Downloader(source, destination, context, startOffset, endOffset, bytesDone, slot, blockSize, mark, reader);
      } finally {
        if (lockTaken)
          TransportException.ReleaseLock<object>(lockTarget, '(', 83);
      }
      return session;
    }
    /// <summary>
    /// True for Opened, Queued, Fading and Resolved; false for any other mode and for a null
    /// reader.
    /// </summary>
    internal static Flag IsAltKind(ArchiveReader reader) {
      if (reader == null) return ControlHost.ResolveState(false, 661, 698);
      if (reader.Mode != ErrorCodes.ItemState.Opened)
        if (reader.Mode != ErrorCodes.ItemState.Queued)
          if (reader.Mode != ErrorCodes.ItemState.Fading)
            return ControlHost.ResolveState(reader.Mode == ErrorCodes.ItemState.Resolved, 661, 698);
          else return ControlHost.ResolveState(true, 661, 698);
        else return ControlHost.ResolveState(true, 661, 698);
      else return ControlHost.ResolveState(true, 661, 698);
    }
    /// <summary>
    /// True for Opened, Resolved, Full and Fading; false for any other mode and for a null reader.
    /// </summary>
    internal static Flag IsAltRole(ArchiveReader reader) {
      if (reader == null) return ControlHost.ResolveState(false, 816, 799);
      if (reader.Mode != ErrorCodes.ItemState.Opened)
        if (reader.Mode != ErrorCodes.ItemState.Resolved)
          if (reader.Mode != ErrorCodes.ItemState.Full)
            return ControlHost.ResolveState(reader.Mode == ErrorCodes.ItemState.Fading, 816, 799);
          else return ControlHost.ResolveState(true, 816, 799);
        else return ControlHost.ResolveState(true, 816, 799);
      else return ControlHost.ResolveState(true, 816, 799);
    }
    internal static void ReleaseView(Context view, ConfigSource source) {
      Latches.cx(view);
    }
    /// <summary>
    /// Sets Caption first, then resets the reader with a true flag and the given cursor, and only
    /// then advances it to Ready.
    /// </summary>
    internal static void InitializeReport(ArchiveReader reader, Flag caption, ArchiveReader.Cursor2 cursor) {
      reader.Caption = caption;
      reader.Reset(ControlHost.ResolveState(true, 166, 137), cursor);
      reader.Advance(ErrorCodes.ItemState.Ready, (Flag)true);
    }
    /// <summary>
    /// The ConnectHandler keeps the context and the title, so OnConnect has them when the action
    /// fires. The mb key is resolved for the first argument and read again through x for the
    /// fourth.
    /// </summary>
    internal static void BindTitle(Context context, string title) {
      ConnectHandler handler;
      EventRouter.Action2 action;
      handler = new ConnectHandler();
      handler.Session = context;
      handler.Url = title;
      action = new EventRouter.Action2(new System.Action<object>(handler.OnConnect));
      PageBuilder.BuildSimpleView(Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(handler.Session, 814, 833), StringTable.Keys.mb, 751, 749), StringTable2.ReadByteValue(handler.Session), handler.Session, StateMachineHelpers.ResolveHandle<Context2>(handler.Session, 302, 321).x(StringTable.Keys.mb), action, (Flag)true);
    }
    internal static void SubscribeEvents(Context context) {
      DismissHandler handler;
      handler = new DismissHandler();
      EventRouter.Action2 action = null;
      // action is still null at this point, so the view is built without a callback. The close
      // handler is attached afterwards through x, so handler.Dialog is already set before
      // OnDialogClosed can run.
      handler.Dialog = PageBuilder.BuildSimpleView(Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(context, 531, 636), ResponseHelpers.ResourceIndex.ResourceIdY, 155, 153), Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(context, 481, 398), StringTable.Keys.mv, 441, 443), context, Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(context, 101, 10), ResponseHelpers.ResourceIndex.ResourceIdXy, 437, 439), action, ControlHost.ResolveState(true, 393, 422));
      action = new EventRouter.Action2(new System.Action<object>(handler.OnDialogClosed));
      handler.Dialog.x((Resource)StringDecoder2.DecodeString(1479465827, 0, typeof(PageBuilder.ActionContext)), action);
    }
    /// <summary>
    /// Latch values 1, 2 and 3 map to Queued, Active and Finished; any other value leaves Phase
    /// unchanged. Latches.oy is called once per check, so it can be called up to three times.
    /// </summary>
    internal static void ApplyStatus(Context2 context, ArchiveReader reader) {
      if (Latches.oy(context) == 1) {
        reader.Phase = ArchiveReader.RetryPolicy.Queued;
        return;
      }
      if (Latches.oy(context) == 2) {
        reader.Phase = ArchiveReader.RetryPolicy.Active;
        return;
      }
      if (Latches.oy(context) == 3) {
        reader.Phase = ArchiveReader.RetryPolicy.Finished;
        return;
      }
    }
  }
}
