/*
 * Starts a read job: Execute2 sets the run flags, starts the worker, may size and pre-fill the
 * target through ReadChunk and TransferData, and then builds either one segment or one segment per
 * item. TransferData steps Delay up to Position in blocks of MediumBlockBytes. Each block is
 * either passed to Send or marked by writing one marker byte at the new offset. Validate checks
 * the `all` value and its credentials, and on failure sets a label and moves the state to Timeout
 * through Advance. The methods share state through fields such as Position, Delay, Extra2 and
 * sessionLock, so ReadChunk must set Position before TransferData runs.
 */
using System;
using App.Pages.u;
using Interop;

namespace App.Pages
{
    internal sealed partial class ArchiveReader
    {
        internal void Execute2()
        {
            Flag ready = Latches.ce(Session);
            // Filter is true when the latch reports ready or the cursor kind is Parallel. Near the
            // end, it is one of the two conditions for building one segment per item.
            if ((bool)ready || Kind == Cursor2.Parallel)
            {
                Filter = (Flag)true;
            }
            else
            {
                Filter = (Flag)false;
            }

            // These flags are reset before StartWorker runs. Cancelled stays true until the first
            // BuildSegment call below clears it.
            flushed = false;
            Filter2 = (Flag)false;
            Cancelled = (Flag)true;
            closed = false;
            StartWorker();

            if (!(bool)Cancelling)
            {
                try
                {
                    if (!(bool)StringTable2.EnableColor)
                    {
                        new RequestFactory(RemoteConnection.JoinText<ItemKey, string>(Channel, StringDecoder.LookupPrimary(4, null, 1138035183), 'Ƃ', 403));
                    }

                    // The total length is resolved only when Caption is set, Depth is 1, or a
                    // positive Position is already known.
                    if ((bool)Caption || Depth == 1 || Position > 0L)
                    {
                        SetTotalLength(ResolveOffset());
                    }

                    if (Position == Dispatcher.ObjectComparer.Subtract(770, 880))
                    {
                        Caption = (Flag)true;
                        Depth = 1;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while sizing ends the run: it is reported, the label joins
                    // Header with the wrapped exception, and the state moves to Timeout before
                    // returning.
                    NativeBridge.ReportException<Exception>(ex, 681, '˞');
                    SetLabel(InterfaceHolder.CombineOperands<ItemKey, ItemKey>(RemoteConnection.JoinText<ItemKey, string>(Header, StringTables.DecodeString(5, 59369751, '\u000C', 8), '\u009F', 142), Dispatcher.RequestComparer.WrapError<Exception>(ex, 261, 265), 'ȫ', 573));
                    Advance(ErrorCodes.ItemState.Timeout, (Flag)true);
                    return;
                }

                // Guard is raised only when Position is at least MaxFileBytes and also differs
                // from the computed value on the right.
                if (Position >= StringTable2.MaxFileBytes && Position != Dispatcher.ObjectComparer.Subtract(434, 448))
                {
                    Guard = (Flag)true;
                }

                // Pre-filling runs only for compact, guarded, non-parallel jobs whose Depth is not
                // 1 and whose Caption is not set. If ReadChunk returns false, Filter2 is set and
                // the method returns before any segment is built.
                if ((bool)StringTable2.EnableWrapAll && IsCompact && (bool)Guard && !(bool)Caption && Depth != 1 && Kind != Cursor2.Parallel)
                {
                    if (!(bool)ReadChunk())
                    {
                        Filter2 = (Flag)true;
                        return;
                    }

                    Finish(true);
                }
            }
            else
            {
                // When Cancelling is set, the total length comes from the existing node's
                // credentials, and only when credentials.b() is true.
                Credentials credentials = new Credentials(FindNode());
                if (credentials.b())
                {
                    SetTotalLength(credentials.h());
                }
            }

            // A non-positive Position is treated as a failure unless the job is cancelling, Depth
            // is 1 or Filter is set. In that case the label ends with the position value and the
            // state moves to Timeout.
            if (Position <= 0L && !(bool)Cancelling && Depth != 1 && !(bool)Filter)
            {
                SetLabel((ItemKey)(Session.q().x(StringTable.Keys.mh) + StringDecoder.LookupPrimary(4, null, 1138035138) + Position));
                Advance(ErrorCodes.ItemState.Timeout, (Flag)true);
                return;
            }

            Deadline = Interop.Counter2.o();
            if (Items != null && (bool)Filter)
            {
                // With Filter set and Items present, each item index gets its own segment; for
                // example, three items give BuildSegment calls for indexes 0, 1 and 2. Guard2 then
                // records that this path was taken.
                for (int index = 0; index < Items.Length; index++)
                {
                    BuildSegment(index, -1, -1, -1L, -1L);
                    Cancelled = (Flag)false;
                }

                Guard2 = (Flag)true;
                return;
            }

            // Otherwise a single segment with index 0 is built.
            BuildSegment(0, -1, -1, -1L, -1L);
            Cancelled = (Flag)false;
        }

        internal void Release()
        {
            // Every exception from the fetch or the error logging is swallowed, so Release never
            // throws to its caller.
            try
            {
                WebFetcher2.FetchResult(FindNode());
                if ((bool)StringTable2.EnableNesting)
                {
                    CodeEmitter.LogErrors(Session, this);
                }
            }
            catch (Exception)
            {
            }
        }

        internal Flag ReadChunk()
        {
            // When Position is unknown, it is taken from the Timestamp of the worker that
            // CreateRequest returns, but only if that timestamp is positive.
            if (Position <= 0L)
            {
                Worker worker = CodeEmitter.CreateRequest(Session, Channel, 15000, Footer, (Flag)false);
                if (worker != null && worker.Timestamp > 0L)
                {
                    Position = worker.Timestamp;
                }
            }

            if (Position > 0L)
            {
                Flag result = TransferData();
                Extra2 = (Flag)false;
                return result;
            }

            // Returns true without transferring anything when no positive Position could be found.
            return (Flag)true;
        }

        private Flag TransferData()
        {
            DnsHelper.ReadLong('ĉ', 294);
            long blockSize = StringTable2.MediumBlockBytes;
            long step = 0L;
            Flag result = (Flag)false;
            try
            {
                // Delay starts as the value read from valid credentials, or 0. If it already
                // reaches Position, the method returns true and nothing is written.
                Credentials credentials = new Credentials(FindNode());
                if (ControlHelpers.CheckValid<Credentials>(credentials, '͠', '̘'))
                {
                    Delay = SettingHelpers.ReadLong<Credentials>(credentials, 'ǲ', 479);
                }
                else
                {
                    Delay = 0L;
                }

                if (Delay >= Position)
                {
                    return (Flag)true;
                }

                Extra2 = (Flag)true;
                // From here the walk restarts at 0, not at the value that was just read.
                Delay = 0L;
                sessionLock = new Output(credentials, StringDecoder3.DecodeString(817425465, 5, typeof(SessionController.ReportWriter), 1L));
                byte[] marker = new byte[] { 255 };
                // Unless the data is cached or EnableRagged is set, a marker byte is written at
                // offset Position before the loop starts.
                if (!StringTable2.IsCached && !(bool)StringTable2.EnableRagged)
                {
                    MainWindow.ApplyLayout<Output>(sessionLock, Position, 258, 273);
                    ItemViewer.WriteBytes<Output>(sessionLock, marker, 0, 1, 786, 875);
                    ControlHelpers.ExecuteAction<Output>(sessionLock, 546, 'Ȥ');
                }

                bool stopped = false;
                // For example, with a block size of 4 and a Position of 10, the steps are 4, 4 and
                // 2, and Delay becomes 4, 8 and 10. In the non-ragged branch a marker byte is
                // written at each of those offsets.
                while (Delay < Position)
                {
                    // If Extra2 is found false at the start of a step, the loop stops early and
                    // the method returns false.
                    if (!(bool)Extra2)
                    {
                        ControlHelpers.ExecuteAction<Output>(sessionLock, 518, 'Ȁ');
                        stopped = true;
                        break;
                    }

                    step = blockSize;
                    if (Delay + blockSize > Position)
                    {
                        step = Position - Delay;
                    }

                    Delay += step;
                    if ((bool)StringTable2.EnableRagged)
                    {
                        Send(FindNode(), step);
                    }
                    else
                    {
                        sessionLock.s(Delay);
                        sessionLock.x(marker, 0, 1);
                    }

                    Interop.Dispatcher2.w(200L);
                }

                // Only a loop that reaches Position gives a true result.
                if (stopped)
                {
                    result = (Flag)false;
                }
                else
                {
                    sessionLock.b(Position);
                    sessionLock.a();
                    result = (Flag)true;
                }
            }
            catch (Exception)
            {
                // Any exception in the transfer gives a false result.
                result = (Flag)false;
            }
            finally
            {
                // sessionLock.a() runs again here even after a successful finish, and its errors
                // are ignored.
                if ((object)sessionLock != null)
                {
                    try
                    {
                        sessionLock.a();
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            Interop.Counter2.o();
            return result;
        }

        internal int Send(ItemKey item, long length)
        {
            // Ignores both arguments and always returns 1.
            return 1;
        }

        private Flag Acknowledge()
        {
            return (Flag)true;
        }

        private Flag Validate()
        {
            // Returns false when `all` is null or when the query on it returns true.
            if ((object)all == null || (bool)SocketHelpers.Query<object, ItemKey>(all, StringDecoder.LookupPrimary(7, null, 1138035180), 947, 922))
            {
                return (Flag)false;
            }

            Credentials credentials = new Credentials(all);
            if (!ControlHelpers.CheckValid<Credentials>(credentials, 'ǁ', 'ƹ'))
            {
                // If the credentials are invalid, a record is acquired. If that fails, a label is
                // built from session values and decoded text, the state moves to Timeout, and the
                // method returns false.
                if (!(bool)StartupForm.AcquireRecord<Credentials>(credentials, 'ϑ', 915))
                {
                    SetLabel(RemoteConnection.JoinText<ItemKey, string>(
                        InterfaceHolder.CombineOperands<ItemKey, ItemKey>(
                            RemoteConnection.JoinText<ItemKey, string>(
                                InterfaceHolder.CombineOperands<ItemKey, ItemKey>(
                                    RemoteConnection.JoinText<ItemKey, string>(
                                        Dispatcher.EndpointComparer.ResolveValue<Interop.Binding>(StateMachineHelpers.ResolveHandle<FetchedValue>(Session, 573, 594), StringTable.Keys.sq, 932, 934),
                                        StringTable.DecodeString(typeof(DispatchHelpers), null, 422490342, 5), 'j', 123),
                                    Dispatcher.EndpointComparer.ResolveValue<Interop.Binding>(StateMachineHelpers.ResolveHandle<FetchedValue>(Session, 955, 980), StringTable.Keys.mb, 665, 667), 'Ȫ', 572),
                                NativeBridge.DecodeString(6, 1286139261, null), 'π', 977),
                            Dispatcher.EndpointComparer.ResolveValue<Interop.Binding>(StateMachineHelpers.ResolveHandle<FetchedValue>(Session, 892, 787), StringTable.Keys.ga, 450, 448), '\u0096', 128),
                        StringDecoder3.DecodeString(817425443, 0, typeof(EndpointParser), 6L), '2', 35)
                        + Session.q().x(StringTable.Keys.tb)
                        + StringDecoder3.DecodeString(817425451, 8, typeof(ResourceLoader.ResultNotifier), 12L)
                        + Session.q().x(StringTable.Keys.gn));
                    Advance(ErrorCodes.ItemState.Timeout, (Flag)true);
                    return (Flag)false;
                }

                try
                {
                    // Errors from k(true) are ignored; credentials.k() below decides the result.
                    credentials.k(true);
                }
                catch (Exception)
                {
                }
            }

            if (credentials.k())
            {
                return (Flag)true;
            }

            // If credentials.k() is still false, text is appended, the state moves to Timeout and
            // the method returns false.
            AppendText((ItemKey)Dispatcher.StringTable.DecodeLabel(1, 't', 6, 1054164716));
            Advance(ErrorCodes.ItemState.Timeout, (Flag)true);
            return (Flag)false;
        }
    }
}
