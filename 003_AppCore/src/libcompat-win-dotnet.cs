/*
 * Gathers small helpers around one text decoder and several thin wrappers over framework calls.
 * TextDecoder.Decode finds a record in a packed char table, unscrambles its characters with a
 * repeating key and caches the string by slot. The generic static helpers cast their first
 * argument and forward it to a single framework call, such as regex matching, file attributes,
 * stream length, splitting or reflection, so their extra parameters never change the result.
 * ItemList extends List with alias methods, ProcessorBase runs its work on a separate thread and
 * passes the result to HandleItem, and Flag wraps a bool so it can be used in short-circuit logic.
 */
namespace App.Core {
    public class IntTableHolder {
        internal static int[] IntTable;
        public IntTableHolder() { }
    }
    public class ValueHolder {
        /// <summary>
        /// One static value shared by every ValueHolder instance; Current reads and writes it
        /// without any locking.
        /// </summary>
        private static object current;
        public static object Current {
            get { return current; }
            set { current = value; }
        }
        public void Process(object a, long b, long d, FileOpener e) { }
        public void Reset(FileOpener a) { }
        public ValueHolder() { }
        [System.Security.SecuritySafeCriticalAttribute]
        internal static System.Text.RegularExpressions.MatchCollection FindMatches<T0, T1>(T1 a, T0 b, char d, int e) where T0: class where T1: class {
            return System.Text.RegularExpressions.Regex.Matches((string)(object)a, (string)(object)b);
        }
    }
    public class TextDecoder {
        /// <summary>
        /// These fields are typed loosely and cast back to their arrays at each use; the static
        /// constructor sets them once, before Decode can run.
        /// </summary>
        private static readonly System.Array Key;
        private static readonly object Data;
        private static readonly object Cache;
        public TextDecoder() { }
        /// <summary>
        /// Reads a record that starts at index: a seed char, a header, one more char used only for
        /// the slot, then the payload. It decodes the payload and caches the string, so later calls
        /// that map to the same slot return the stored string without decoding again.
        /// </summary>
        internal static string Decode(int id, string text, int salt) {
            int index = salt ^ 1297452654 ^ id;
            char[] data = (char[])Data;
            // The slot must land in 0..14 because Cache holds 15 entries; any other value makes
            // the array access throw IndexOutOfRangeException.
            int slot = data[index] ^ data[index + 2];
            string cached = ((string[])Cache)[slot];
            if (cached != null) {
                return cached;
            }
            char[] key = (char[])(object)Key;
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            int position = index;
            char seed = data[position];
            // Every payload char is XORed with the same seed, so the header is unmasked with it
            // too before its bits are read.
            int header = data[position + 1] ^ seed;
            position += 3;
            // Bits 0..4 stay in place and bits 6..15 move down one, while bit 5 is left out; for
            // example, header 70 gives (70 & 31) = 6 plus (64 >> 1) = 32, so the length is 38.
            int length = (header & 31) | ((header & 65472) >> 1);
            if ((header & 32) != 0) {
                // When bit 5 is set, the length is widened by 15 bits using one more masked char,
                // which also moves the payload start forward by one.
                length = (length << 15) | (data[position++] ^ seed);
            }
            for (int t = 1; t <= length; t++) {
                // t = 1 reads the last char of the payload, so characters are stored in reverse;
                // the key index depends on position, so the same text at another offset is keyed
                // differently.
                builder.Append((char)(seed ^ data[position + length - t] ^ key[(t + position + 17) % key.Length]));
            }
            string result = builder.ToString();
            ((string[])Cache)[slot] = result;
            return result;
        }
        [System.Security.SecuritySafeCriticalAttribute]
        internal static void WriteMessage<T0, T1>(T1 a, T0 b, char c, char g) where T0: class where T1: System.IO.TextWriter {
            a.WriteLine((string)(object)b);
        }
        static TextDecoder() {
            Data = new char[] { '嗝', '嗛', '嗝', '䬌', '盄', '劄', '俕', '窏', '弳', '\uDDF4', '\uDDEF', '\uDDF5', '\uDAE9', '잨', '\uF2AA', '휬', '웳', '\uF1B2', '쌩', 'ﻵ', '\uDAAA', '쟓', '\uF2F3', '휽', '웮', '\uF1A5', '쌥', 'ﻳ', '\uDAAA', '잲', '\uF2A7', '휷', '웴', '\uF1E4', '쌤', 'ﻭ', '\uDABC', '쟽', '\uF290', '\u0F73', 'ཿ', 'ཱ', 'ᕐ', '‗', '֖', 'ᑋ', '⌑', 'ᆂ', 'ⱕ', 'ࠑ', 'ᕜ', '‒', '֖', 'ᑊ', '欘', '欌', '欛', '䑺', '懷', '瀿', '䝾', '痾', '䠨', '汶', '無', '䑦', '懠', '瀿', '䝾', '痥', '䠹', '汦', '焻', '䑱', '懺', '瀹', '䝫', '뜇', '뜒', '뜃', '項', '뷣', '갽', '魶', 'ꧣ', '鐷', '끷', '괮', '顨', '붎', '걌', '魲', 'ꧥ', '鐻', '끨', '괥', '顥', '뷦', '갦', '魿', 'ꦖ', 'ެ', 'ޭ', 'ީ', 'ᤷ', '靠', '靡', '靦', '롫', '嫺', '嫽', '嫽', '嶣', '䃹', '疩', '倸', '䇡', '皥', '䐣', '\uF2B3', '\uF2B7', '\uF2BB', '\uE8BC', '\uDDE2', '\uF87E', '\uE9F3', '櫰', '櫲', '櫹', '熪', '䚘', '⾾', '⾲', '⾴', 'Ϩ', 'ㅬ', 'ಭ', '⢹', '㖫', 'ê', '┨', '㒽', 'ϣ', '\u3130', 'ಃ', '⣋', '老', '蘆', '錄', '\uE368', '醏', '醑', '醃', '雞', '讅', '뻝', '魍', '諁', '뷚', '轙', '닚', '集', '讆', '뻆', '鬃', '誅', '뷓', '轎', '늕', '雑', '诉', '뻍', '魏', '誈', '뷙', '輛', '늝', '雜', '讀', '뻘', '魓', '誀', '뷲', '㤏', '㤋', '㤂', '⌅', 'ᙄ', '㏖', '∏', '\uEF23', '\uEF22', '\uEF2D', '쌾' };
            Key = "YOUR_KEY".ToCharArray();
            Cache = new string[15];
        }
        public class yk {
            public class ye { }
        }
        public static class StreamHelpers {
            [System.Security.SecuritySafeCriticalAttribute]
            internal static void SetWriteTimeout<T0>(T0 a, int b, int c, short h) where T0: System.IO.Stream {
                // b is in milliseconds; streams that don't support timeouts throw
                // InvalidOperationException when this property is set.
                a.WriteTimeout = b;
            }
            [System.Security.SecuritySafeCriticalAttribute]
            internal static long MeasureStream<T0>(T0 a, short b, int c) where T0: System.IO.Stream {
                // Length throws NotSupportedException on streams that can't seek.
                return a.Length;
            }
            public static class Defaults {
                /// <summary>
                /// Runs once, when Defaults is first used, and casts the result to TextValue.
                /// </summary>
                public static TextValue Default = (TextValue)PathInfo.ResolveText(1513277540, null, null, 0);
            }
            public static class NameResolvers {
                [System.Security.SecuritySafeCriticalAttribute]
                internal static string GetRequestedName<T0>(T0 a, int b, short c) where T0: System.ResolveEventArgs {
                    return a.Name;
                }
                public static class Offsets {
                    public static int DefaultOffset = -100000;
                }
                public static class ErrorCodes {
                    /// <summary>
                    /// The codes run contiguously from -5001 down to -5017, one per kind of
                    /// failure.
                    /// </summary>
                    public static int ErrorNotFound = -5001;
                    public static int ErrorKey = -5002;
                    public static int ErrorPath = -5003;
                    public static int ErrorQuota = -5004;
                    public static int ErrorGeneric = -5005;
                    public static int ErrorTimeout = -5006;
                    public static int ErrorFormat = -5007;
                    public static int ErrorInput = -5008;
                    public static int ErrorOutput = -5009;
                    public static int ErrorStream = -5010;
                    public static int ErrorYield = -5011;
                    public static int ErrorMemory = -5012;
                    public static int ErrorArgument = -5013;
                    public static int ErrorIndex = -5014;
                    public static int ErrorValue = -5015;
                    public static int ErrorRange = -5016;
                    public static int ErrorHandle = -5017;
                }
            }
        }
    }
    public class ItemList<T>: System.Collections.Generic.List<T> {
        private T[] items;
        public SequenceCursor2<T> AsReadOnlyView() { return new SequenceCursor2<T>(this); }
        public bool HasItem(T a) { return base.Contains(a); }
        public bool IsEmpty() {
            return this.Count == 0;
        }
        public void ClearAll() { this.Clear(); }
        /// <summary>
        /// Items are appended in enumeration order; passing this same list throws
        /// InvalidOperationException, because adding to a List during its own enumeration is
        /// detected.
        /// </summary>
        public void CopyFrom(ItemList<T> a) {
            foreach (T item in a) {
                this.AddItem(item);
            }
        }
        /// <summary>
        /// Always returns a new array of Count elements built by ToArray; a is not written to.
        /// </summary>
        public T[] ToItemArray(T[] a) { return this.ToArray(); }
        public void RemoveItem(T a) { base.Remove(a); }
        public void RemoveItemAt(int a) { this.RemoveAt(a); }
        public int GetCount() {
            return this.Count;
        }
        public SequenceCursor<T> AsWritableView() { return new SequenceCursor<T>(this); }
        public T GetItem(int a) { return base[a]; }
        public void AddItem(T a) { base.Add(a); }
        public ItemList() { }
        public ItemList(T[] a) : base((System.Collections.Generic.IEnumerable<T>)a) { }
        /// <summary>
        /// a must have at least Count slots, or the loop throws IndexOutOfRangeException; each item
        /// is converted through TextValue before it is wrapped.
        /// </summary>
        public CharBuffer[] ToWrappedArray(CharBuffer[] a) {
            int b = 0;
            foreach (T item in this) {
                a[b] = new CharBuffer((string)((object)item as TextValue));
                b++;
            }
            return a;
        }
    }
    public class FileAttributeReader {
        public FileAttributeReader() { }
        [System.Security.SecuritySafeCriticalAttribute]
        internal static System.IO.FileAttributes GetFileAttributes<T0>(T0 a, short b, char c) where T0: class {
            return System.IO.File.GetAttributes((string)(object)a);
        }
    }
    public class ProcessorBase<TParams, TProgress, TResult> {
        public ProcessorBase() { }
        protected virtual RegionProvider ProcessItems(params RegionProvider[] a) { return new RegionProvider(); }
        protected virtual void HandleItem(RegionProvider a) { }
        public void Start() {
            // The thread's entry point is Execute, wrapped in an ActionRunner, and it is named
            // with a decoded chunk before it is started.
            WorkerThread a = new WorkerThread(new ActionRunner(new System.Action(this.Execute)));
            a.SetName(ChunkDecoder.DecodeChunk(1225587612, 2, typeof(TaskState), 15L));
            a.Suspend(); a.Start(); }
        /// <summary>
        /// Overrides of ProcessItems must accept an empty array. HandleItem gets its result on the
        /// main thread.
        /// </summary>
        private void Execute() {
            // Always passes an empty array, so ProcessItems never receives caller items through
            // this path.
            RegionProvider a = ProcessItems(new RegionProvider[0]);
            WorkerThread.InvokeOnMainThread(() => HandleItem(a)); }
    }
    public class TextSplitter {
        public TextSplitter() { }
        [System.Security.SecuritySafeCriticalAttribute]
        internal static string[] SplitText<T0>(T0 a, char[] b, short c, short d)
        where T0: class {
            // b lists the separator chars; a null or empty b splits on whitespace, and adjacent
            // separators yield empty strings.
            return ((string)(object)a).Split(b);
        }
        [System.Security.SecuritySafeCriticalAttribute]
        internal static System.DateTime GetCreationTime<T0>(T0 a, int b, short c) where T0:
    System.IO.FileSystemInfo {
            return a.CreationTime;
        }
    }
    public class AttributeReader {
        public AttributeReader() { }
        [System.Security.SecuritySafeCriticalAttribute]
        internal static void InvokeAction<T0>(T0 a, int b, int c) where T0: class {
            ((System.Action)(object)a)();
        }
        [System.Security.SecuritySafeCriticalAttribute]
        internal static object[] GetCustomAttributeArray<T0, T1>(T1 a, T0 b, bool c, char d, short e)
        where T0: System.Type where T1: System.Reflection.Assembly {
            // b is the attribute type to filter by and c is passed as the inherit flag; the result
            // is cast to object[].
            return (object[])a.GetCustomAttributes((System.Type)b, c);
        }
    }

    /// <summary>
    /// An immutable bool wrapper; the implicit conversions let it be used where a bool is expected
    /// and the other way round.
    /// </summary>
    public struct Flag {
        private readonly bool value;
        public Flag(bool a) { this.value = a; }
        public static implicit operator Flag(bool a) {
            return new Flag(a);
        }
        public static implicit operator bool(Flag a) { return a.value; }
        public static Flag operator ==(Flag a, Flag b) {
            return (Flag)(a.value == b.value);
        }
        public static Flag operator !=(Flag a, Flag b) {
            return (Flag)(a.value != b.value);
        }
        public static Flag operator !(Flag a) { return (Flag)(!a.value); }
        /// <summary>
        /// Together with &amp; and |, operators true and false enable &amp;&amp; and ||: a
        /// &amp;&amp; b tests false(a) first and only calls &amp; when that test is not true.
        /// </summary>
        public static bool operator true(Flag a) { return a.value; }
        public static bool operator false(Flag a) {
            return !a.value;
        }
        public static Flag operator &(Flag a, Flag b) {
            return new Flag(a.value ? b.value : false);
        }
        public static Flag operator |(Flag a, Flag b) {
            return new Flag(a.value ? true : b.value);
        }
        public override bool Equals(object a) {
            // Only a boxed Flag with the same value is equal, matching GetHashCode's 1 for true
            // and 0 for false.
            return a is Flag && ((Flag)a).value == this.value;
        }
        public override int GetHashCode() {
            return value ? 1 : 0;
        }
        public override string ToString() {
            bool a = value;
            // bool.ToString yields "True" or "False".
            return a.ToString() ?? TextHelpers.DecodeString(2, null, 977477770);
        }
    }
}
