/*
 * Manages the byte segments that this reader keeps in Items: it resets reader state, restores
 * saved state, finds an uncovered byte range for a new segment, and trims segments that overlap.
 * ScanSegments holds the reader's own monitor while it decides whether to finish the reader,
 * continue with the next listed segment, or build a new segment in the gap that BuildRange finds.
 * ResolveOffset either calls ReadWithRetry or returns -1, depending on Cancelling. ReadWithRetry
 * can fall back to ReadOffset, which switches Channel to Hint before it processes the records
 * again.
 */
using System;
using System.Threading;
using Interop;

namespace App.Pages
{
    sealed internal partial class ArchiveReader
    {
        /// <summary>
        /// Copies every argument into a CallbackContext and passes context.Invoke, wrapped as an
        /// Action, to Helpers.b together with the Dispatcher. The context is built before the null
        /// check, so with no Dispatcher it is simply discarded.
        /// </summary>
        private void RegisterHandler(Resource path, Flag mode, Flag api, Flag encrypt, Flag verify, Flag force)
        {
            CallbackContext context = new CallbackContext();
            context.Owner = this;
            context.Path = path;
            context.Mode = mode;
            context.api = api;
            context.Encrypt = encrypt;
            context.Verify = verify;
            context.Force = force;
            // With no Dispatcher the method returns quietly, so Invoke is never scheduled from
            // here.
            if ((object)Dispatcher == null)
            {
                return;
            }

            Helpers.b<Action, Interop.Dispatcher>(Dispatcher, new Action(context.Invoke), 651, 'ʷ');
        }

        /// <summary>
        /// A negative index from LookupIndex means the key was not found in Header, and the default
        /// Resource converted from a decoded string is returned. Otherwise Header.o(index) replaces
        /// that default.
        /// </summary>
        private Resource FindSegment()
        {
            int index = NativeBridge.LookupIndex<Resource, string>(Header, StringDecoder.LookupPrimary(4, null, 1138034707), 530, 563);
            Resource result = EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(2, null, 1138035177), 702, '˯');
            if (index >= 0)
            {
                result = Header.o(index);
            }

            return result;
        }

        private long ResolveOffset()
        {
            // Reads offsets only while Cancelling converts to true; in every other case -1 stands
            // for "no offset".
            if (MiscUtilities.ConvertToBool(ProtocolHelpers.SelectByFlag(Cancelling, 488, 'Ǣ'), '˪', 738))
            {
                return ReadWithRetry();
            }

            return NoOffset();
        }

        private long NoOffset()
        {
            return -1L;
        }

        private long ReadWithRetry()
        {
            // -1 is the starting value, the same one that NoOffset returns.
            long offset = -1L;
            Flag retried = ControlHost.ResolveState(false, 470, 505);
            try
            {
                offset = CodeEmitter.ProcessRecords(Shared, this);
            }
            catch (Exception ex)
            {
                NativeBridge.ReportException<Exception>(ex, 767, 'ʈ');
                // The exception is reported first. Without EnableSync there is no second path, so
                // the original exception is rethrown with its stack intact.
                if (!MiscUtilities.ConvertToBool(StringTable2.EnableSync, '˪', 738))
                {
                    throw;
                }

                // Marks that a retry has already gone through ReadOffset, so the checks below can
                // tell which path produced the offset.
                retried = ControlHost.ResolveState(true, 113, 94);
                offset = ReadOffset();
            }

            // Builds the fallback condition step by step: retried, then offset <= 0, then Hint
            // being present, and finally the Channel.q test on a decoded string. A further
            // condition is only ANDed in when HasFlag rejects the running flag. For example, a
            // first pass that returns 0 makes offset <= 0 true, which is what allows a second
            // ReadOffset.
            Flag fallback = ProtocolHelpers.SelectByFlag(retried, 438, 'Ƽ');
            if (!PageWindow.HasFlag(fallback, 'Ϋ', 987))
            {
                fallback = ItemViewer.AndFlags(fallback, ControlHost.ResolveState(offset <= 0L, 79, 96), '\u0083', 207);
            }

            if (!PageWindow.HasFlag(fallback, 'ɐ', 544))
            {
                fallback = fallback & ControlHost.ResolveState((object)Hint != null, 736, 719);
            }

            if ((bool)fallback)
            {
                fallback = fallback & !Channel.q((object)StringDecoder.LookupPrimary(1, null, 1138035178));
            }

            if ((bool)fallback)
            {
                offset = ReadOffset();
            }

            return offset;
        }

        private long ReadOffset()
        {
            // Returns 0 without reading when EnableSync is off.
            long offset = 0L;
            if (MiscUtilities.ConvertToBool(StringTable2.EnableSync, 'á', 233))
            {
                // Channel is replaced by Hint before the records are processed. It stays replaced
                // afterwards, whether the call returns normally or throws.
                Channel = Hint;
                try
                {
                    offset = CodeEmitter.ProcessRecords(Shared, this);
                }
                catch (Exception ex)
                {
                    NativeBridge.ReportException<Exception>(ex, 345, 'Į');
                    // There is no further retry here: the exception is reported and rethrown to
                    // the caller.
                    throw;
                }
            }

            return offset;
        }

        internal void Reset(Flag force, Cursor2 kind)
        {
            Label2 = null;
            Counter2 = 0;
            Caption2 = EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(2, null, 1138035177), 154, 'Ë');
            Name = StringDecoder.LookupPrimary(8, null, 1138035171);
            DisplayName = EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(0, null, 1138035179), 193, '\u0090');
            IsRefreshing = ControlHost.ResolveState(false, 424, 391);
            Guard2 = ControlHost.ResolveState(false, 444, 403);
            Attempts = 0;
            ActiveIndex = 0;
            Items2 = null;
            LedgerWriter.arr.he(Index);
            SocketHelpers.Initialize(this);
            Kind = kind;
            Anchor2 = null;

            // Caption is set for a cancelling reader, or otherwise for a Parallel kind. When
            // neither applies, neither branch assigns Caption, so its earlier value remains.
            Flag cancelling = Cancelling;
            if (!PageWindow.HasFlag(cancelling, 'Ϧ', 918))
            {
                cancelling = ItemViewer.AndFlags(cancelling, ProtocolHelpers.SelectByFlag(StringTable2.ll, 709, 'ˏ'), 'é', 165);
            }

            if (MiscUtilities.ConvertToBool(cancelling, '\u0379', 881))
            {
                Caption = ControlHost.ResolveState(true, 185, 150);
            }
            else if (Kind == Cursor2.Parallel)
            {
                Caption = ControlHost.ResolveState(true, 876, 835);
            }

            // Depth is the count that ScanSegments compares with CountItems(). It comes from
            // Latches.gl only when Caption holds, and is 1 otherwise.
            if (MiscUtilities.ConvertToBool(ProtocolHelpers.SelectByFlag(Caption, 674, 'ʨ'), '̠', 808))
            {
                Depth = Latches.gl(Shared);
            }
            else
            {
                Depth = 1;
            }

            Cursor = Depth;
            Items = null;
            Anchor = 0L;
            Checkpoint = 0L;
            Span = 0L;
            Counter = 0L;
            Bookmark = 0L;
            Lease = null;
            Cache2 = null;
            Extra = ControlHost.ResolveState(false, 632, 599);
            Marker2 = ControlHost.ResolveState(false, 628, 603);
            Options2.a = vh.r;
            CodeEmitter.SetResultMode(Shared, this);
            CodeEmitter.ApplyStatus(Shared, this);
            // A reader that is still marked done is finished through CodeEmitter.Finish before
            // IsDone is recomputed below.
            if (IsDone)
            {
                CodeEmitter.Finish(this);
            }

            // IsDone blocks the nesting path in ScanSegments. With a depth of 1 it is always
            // false; otherwise it is read from Latches.kk.
            if (Depth <= 1)
            {
                IsDone = false;
            }
            else
            {
                IsDone = (bool)Latches.kk(Shared);
            }

            IsCompact = (bool)Latches.on(Shared);
            all = Latches.cx(Shared);
            // force only decides whether this reader is passed to LedgerWriter.arr.hh.
            if ((bool)force)
            {
                LedgerWriter.arr.hh(this);
            }

            // Items2 is cleared again at the very end, so any value assigned to it by the calls
            // above does not survive Reset.
            Backlog = null;
            Items2 = null;
        }

        internal void LoadState()
        {
            // Nothing is restored unless IsAutoSave converts to true.
            if (!MiscUtilities.ConvertToBool(IsAutoSave, 'Ɇ', 590))
            {
                return;
            }

            Items2 = LedgerWriter.arr.hs(Index);
            // Span is restored only for modes other than Active and Pending; those two keep the
            // Span that Reset cleared.
            if (Mode != ErrorCodes.ItemState.Active && Mode != ErrorCodes.ItemState.Pending)
            {
                Span = LedgerWriter.arr.ho(Index);
            }
        }

        internal void ScanSegments(int index, int limit)
        {
            ArchiveReader owner = this;
            bool lockTaken = false;
            try
            {
                // The lock is taken on the reader itself. lockTaken records whether the monitor
                // was actually acquired, so the finally block releases only a monitor that is
                // held.
                SocketHelpers.EnterLock<object>(owner, ref lockTaken, 664, 645);

                // This first condition can end the scan early. It combines EnableAsync, index > 0,
                // and the first item having fewer than TinyBlockBytes left with limit not equal to
                // -1. For example, EndOffset 1000 and Mark 900 leave 100 bytes; if TinyBlockBytes
                // is above that, the reader is guarded and finished without being split further.
                Flag flag = StringTable2.EnableAsync;
                if (!PageWindow.HasFlag(flag, '˟', 687))
                {
                    flag = ItemViewer.AndFlags(flag, ControlHost.ResolveState(index > 0, 862, 881), '\u001B', 87);
                }

                if (!PageWindow.HasFlag(flag, '̬', 860))
                {
                    flag = ItemViewer.AndFlags(flag, ControlHost.ResolveState(Items[0].EndOffset - Items[0].Mark < StringTable2.TinyBlockBytes && limit != -1, 805, 778), 'ŕ', 281);
                }

                if (MiscUtilities.ConvertToBool(flag, 'Ͷ', 894))
                {
                    Guard2 = ControlHost.ResolveState(true, 540, 563);
                    Finish(false);
                    return;
                }

                // A next segment exists only when Items2 is set and index + 1 is below both
                // Items2.j() and Items.Length.
                bool hasNext = (object)Items2 != null && index + 1 < Items2.j() && index + 1 < Items.Length;
                flag = ControlHost.ResolveState(hasNext, 207, 224);
                if (!PageWindow.HasFlag(flag, 'ĩ', 345))
                {
                    flag = ItemViewer.AndFlags(flag, Filter, 'Ͽ', 947);
                }

                if (!PageWindow.HasFlag(flag, 'ç', 151))
                {
                    flag = ItemViewer.AndFlags(flag, ProtocolHelpers.SelectByFlag(IsRefreshing, 611, 'ɩ'), 'ʰ', 764);
                }

                if (MiscUtilities.ConvertToBool(flag, 'ʾ', 694))
                {
                    // Continues with the segment that follows, passing -1 for the slot and the
                    // range because no gap is being filled.
                    BuildSegment(index + 1, -1, index, -1L, -1L);
                }
                else
                {
                    Guard2 = ControlHost.ResolveState(true, 742, 713);
                    Finish(false);
                }

                // A new segment is added only when Guard2, a CountItems() below Depth, Filter and
                // the refresh state combine to true.
                flag = Guard2;
                if (!PageWindow.HasFlag(flag, '\u038B', 1019))
                {
                    flag = ItemViewer.AndFlags(flag, ControlHost.ResolveState(CountItems() < Depth, 838, 873), '̚', 854);
                }

                if (!PageWindow.HasFlag(flag, 'ʐ', 736))
                {
                    flag = ItemViewer.AndFlags(flag, Filter, 'ο', 1011);
                }

                if (!PageWindow.HasFlag(flag, 'Ȁ', 624))
                {
                    flag = ItemViewer.AndFlags(flag, ProtocolHelpers.SelectByFlag(IsRefreshing, 411, 'Ƒ'), '̓', 783);
                }

                if (!MiscUtilities.ConvertToBool(flag, 'ǝ', 469))
                {
                    return;
                }

                int slot = FindIndex(index);
                long offset = -1L;
                long length = -1L;
                // A negative slot means FindIndex found no place, so BuildRange must supply an
                // uncovered range. If no gap exists, offset stays -1 and nothing is added.
                if (slot < 0)
                {
                    Chunk range = BuildRange();
                    if (range != null)
                    {
                        offset = range.Offset;
                        length = range.Length;
                    }

                    if (offset == -1L)
                    {
                        return;
                    }
                }

                int target = -1;
                Flag nesting = StringTable2.EnableNesting;
                // With nesting enabled and the reader not done, Compact chooses the target, the
                // slot becomes the entry just before it, and index is dropped to -1.
                if ((bool)nesting)
                {
                    nesting = nesting & (Flag)!IsDone;
                }

                if ((bool)nesting)
                {
                    target = Compact(index, slot);
                    slot = target - 1;
                    index = -1;
                }

                // When Compact produced no target, Items grows by one element and that new last
                // element becomes the target. For example, 3 items become 4, with target 3.
                if (target <= -1)
                {
                    Array.Resize<Downloader>(ref Items, Items.Length + 1);
                    target = Items.Length - 1;
                }

                BuildSegment(target, slot, index, offset, length);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit((object)owner);
                }
            }
        }

        internal Chunk BuildRange()
        {
            // Walks the segments in the order given by MethodComparer and returns the first byte
            // range that none of them covers, starting from a chunk built from 0 and Position - 1.
            // Note that Length ends up holding an end position rather than a size. Example:
            // segments 0–299 and 500–999 move Offset to 300, then Mark 500 > 300 sets Length to
            // 500 and the range is returned. Any exception gives null, the same result as finding
            // no gap.
            Chunk range = new Chunk(0, Position - 1L);
            try
            {
                if (Items == null)
                {
                    return null;
                }

                ItemList<Downloader> active = new ItemList<Downloader>();
                for (int i = 0; i < Items.Length; i++)
                {
                    if ((object)Items[i] != null)
                    {
                        active.u(Items[i]);
                    }
                }

                Interop.@or<Downloader>.y(active, (ItemBuffer<Downloader>)new NativeBridge2.MethodComparer());
                Interop.Cursor<Downloader> cursor = active.i();
                while (cursor.o())
                {
                    Downloader item = cursor.c();
                    // Empty segments, where Mark equals EndOffset, cover nothing and are skipped.
                    if ((object)item == null || item.Mark == item.EndOffset)
                    {
                        continue;
                    }

                    if (item.Mark > range.Offset)
                    {
                        range.Length = item.Mark;
                        return range;
                    }

                    range.Offset = item.EndOffset + 1L;
                }

                // When no later segment closes the gap, the tail is returned only while Length
                // still lies beyond Offset.
                if (range.Length - range.Offset > 0L)
                {
                    return range;
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        internal void MergeSegments(int index)
        {
            // Handles every other segment whose EndOffset falls within Mark..EndOffset of
            // Items[index]. A segment that starts before that Mark is cut so that it ends at Mark
            // - 1, and it is marked Finished if its completed bytes now reach its end. A segment
            // lying wholly inside is put into seeking and finished.
            for (int i = 0; i < Items.Length; i++)
            {
                Downloader other = Items[i];
                if ((object)other == null || i == index)
                {
                    continue;
                }

                if (other.EndOffset < Items[index].Mark || other.EndOffset > Items[index].EndOffset)
                {
                    continue;
                }

                // Example: Items[index] spans 400–900 and the other segment spans 100–600. Since
                // 399 >= 100, the other segment gets SetOffset(399) instead of being stopped.
                if (Items[index].Mark - 1L >= other.Mark)
                {
                    other.SetOffset(Items[index].Mark - 1L);
                    Flag done = other.Seeking;
                    if (!PageWindow.HasFlag(done, 'ʶ', 710))
                    {
                        done = ItemViewer.AndFlags(done, ControlHost.ResolveState(other.Mark + other.GetBytesDone() >= other.EndOffset + 1L, 120, 87), 'ι', 1013);
                    }

                    if (MiscUtilities.ConvertToBool(done, 'Ȏ', 518))
                    {
                        other.Finished = (Flag)true;
                    }
                }
                else
                {
                    other.Seeking = ControlHost.ResolveState(true, 606, 625);
                    other.Finish(ControlHost.ResolveState(true, 611, 588));
                }
            }
        }
    }
}
