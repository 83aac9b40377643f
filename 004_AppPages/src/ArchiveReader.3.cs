/*
 * Maintains the Items array of Downloader entries, each spanning StartOffset to EndOffset with a
 * Mark and a bytes-done count. CopyEntries hands the progress of the entry at index to entries
 * that begin where it ends. It then asks FindIndex for the entry with the most bytes left and
 * opens a slot, by Compact or by growing the array, for BuildSegment. BuildSnapshot turns entries
 * into Bounds records, and Process moves the reader to Pending once CountItems reports zero.
 * CopyEntries, BuildSnapshot, Compact and FindIndex lock the instance; the lock is re-entrant, so
 * Compact and FindIndex run safely inside CopyEntries' lock.
 */
using System;
using Interop;

namespace App.Pages
{
    internal sealed partial class ArchiveReader
    {
        #region declaration methods

        internal void CopyEntries(int index)
        {
            lock (this)
            {
                for (int i = 0; i < Items.Length; i++)
                {
                    // Only entries that are neither Succeeded nor Seeking and start exactly at
                    // this entry's EndOffset take over its Mark and bytes done.
                    if (Items != null && Items[i] != null
                        && !(bool)Items[i].Succeeded
                        && !(bool)Items[i].Seeking
                        && Items[i].StartOffset == Items[index].EndOffset)
                    {
                        Items[i].Mark = Items[index].Mark;
                        Items[i].SetBytesDone(Items[index].GetBytesDone());
                    }
                }

                CountItems();
                int segment = FindIndex(index);
                if (segment < 0)
                    return;

                int slot = -1;
                // With nesting, the array is rebuilt around a gap placed just after segment.
                // Because Compact always keeps segment, slot - 1 is segment's new position. index
                // is passed on as -1 because the old position no longer holds.
                if ((bool)StringTable2.EnableNesting)
                {
                    slot = Compact(index, segment);
                    segment = slot - 1;
                    index = -1;
                }
                else
                {
                    // Without nesting, the new slot is simply appended at the end.
                    Array.Resize(ref Items, Items.Length + 1);
                    slot = Items.Length - 1;
                }

                if (slot > -1)
                    BuildSegment(slot, segment, index, -1L, -1L);
            }
        }

        internal void Dispatch()
        {
            CodeEmitter.AssignValue(Items[0].Proxy, new AppOptions(FindNode()));
        }

        internal void Start()
        {
            Bounds = ViewAdapter.BoxValue(0L, '`', 1);
            var worker = new Dispatcher2(new ActionWrapper(new Action(Transfer)));
            worker.o(Dispatcher2.c);
            worker.x();
        }

        internal ItemList<Bounds> BuildSnapshot()
        {
            lock (this)
            {
                if (Items == null)
                    return null;

                var pending = new ItemList<Downloader>();
                for (int i = 0; i < Items.Length; i++)
                {
                    if (Items[i] != null)
                        pending.u(Items[i]);
                }

                var snapshot = new ItemList<Bounds>();
                var cursor = pending.i();
                while (cursor.o())
                {
                    Downloader item = cursor.c();
                    // The first value is the absolute position reached. For example, Mark 1000 and
                    // BytesDone 200 give 1200, with EndOffset carried through unchanged.
                    Bounds bounds = new Bounds(item.Mark + item.BytesDone, item.EndOffset, item.BytesDone, item.Mark);
                    bounds.Mode = item.SlotIndex;
                    snapshot.u(bounds);
                }
                return snapshot;
            }
        }

        /// <summary>
        /// Rebuilds Items into a fresh array of length Depth, dropping skipIndex and every entry
        /// that is null, Succeeded or Seeking, apart from afterIndex, which stays. One empty slot
        /// is reserved right after afterIndex (at the end when afterIndex is the last entry); its
        /// new index is returned.
        /// </summary>
        private int Compact(int skipIndex, int afterIndex)
        {
            lock (this)
            {
                int inserted = -1;
                bool placed = false;
                // The new array has length Depth, so the kept entries plus the gap must fit in
                // Depth slots.
                Downloader[] rebuilt = new Downloader[Depth];
                int count = 0;

                for (int i = 0; i < Items.Length; i++)
                {
                    // The gap goes in before entry afterIndex + 1 is handled. For example, with
                    // four entries, afterIndex 1 and skipIndex 3, entries 0 and 1 keep their
                    // positions, the gap takes 2, entry 2 moves to 3, entry 3 is dropped, and 2 is
                    // returned.
                    if (!placed && i == afterIndex + 1)
                    {
                        rebuilt[count] = null;
                        inserted = count;
                        count++;
                        placed = true;
                    }

                    if (i == skipIndex && i != afterIndex)
                        continue;

                    if (Items[i] != null && (i == afterIndex || !(bool)Items[i].Succeeded && !(bool)Items[i].Seeking))
                    {
                        rebuilt[count] = Items[i];
                        // SlotIndex is rewritten so that each kept entry records its new position.
                        rebuilt[count].SlotIndex = count;
                        count++;
                    }
                }

                if (!placed)
                    inserted = count;
                Items = rebuilt;
                return inserted;
            }
        }

        private int FindIndex(int index)
        {
            lock (this)
            {
                // A Resumed entry is returned at once, before the guard checks run.
                if (Items[index].Resumed)
                    return index;

                int count = CountItems();
                int best = -1;

                if (!(bool)Guard2)
                    return -1;
                // If Latches.oi(Shared) is false, the search goes on only when no entries are
                // counted. If it is true, the search goes on only while the count is below Depth.
                if (!(bool)Latches.oi(Shared) && count != 0)
                    return -1;
                if ((bool)Latches.oi(Shared) && count >= Depth)
                    return -1;

                long largest = StringTable2.LargeBlockBytes;
                // When nothing is counted, any entry with bytes left can win. Otherwise an entry
                // must have more than LargeBlockBytes left.
                if (count == 0)
                    largest = 0L;

                if (Items == null)
                    return best;
                if (Mode != ErrorCodes.ItemState.Opened)
                    return -1;

                for (int i = 0; i < Items.Length; i++)
                {
                    if (Items[i] == null || !(bool)Items[i].Retrieved || (bool)Items[i].Finished
                        || Items[i].StartOffset == Items[i].EndOffset)
                        continue;

                    // The end offset is inclusive. For example, Mark 0, EndOffset 999 and 400
                    // bytes done leave 600.
                    long remaining = Items[i].EndOffset - Items[i].Mark - Items[i].GetBytesDone() + 1L;
                    bool better = remaining > largest
                        || (remaining > 0L && largest == StringTable2.LargeBlockBytes && (bool)Items[i].Seeking);
                    if (better && Items[i].EndOffset != BoxedValue.j())
                    {
                        largest = remaining;
                        best = i;
                    }
                }
                return best;
            }
        }

        /// <summary>
        /// Returns the position of the first non-null, non-Resuming entry with a matching
        /// Generation, not a count. It returns -1 if none matches.
        /// </summary>
        private int CountMatches(int generation)
        {
            for (int i = 0; i < Items.Length; i++)
            {
                if (Items[i] == null)
                    continue;
                if (!(bool)Items[i].Resuming && Items[i].Generation == generation)
                    return i;
            }
            return -1;
        }

        internal void Process(int index, Resource text)
        {
            ProcessItems();
            // The rest runs only when no entries are counted and Mode is neither Idle nor Active.
            if (CountItems() != 0)
                return;
            if (Mode == ErrorCodes.ItemState.Idle)
                return;
            if (Mode == ErrorCodes.ItemState.Active)
                return;
            if (text != null)
                AppendText(text);
            Advance(ErrorCodes.ItemState.Pending, (Flag)true);
        }

        #endregion
    }
}
