using System;
using System.IO;
using System.Text;
using System.Threading;
using App.Core;
using Xunit;

public class CoreTests
{
    public static class Table
    {
        public static int Greeting = 7001;
        public static int Farewell = 7002;
    }

    [Fact]
    public void LoadEntryPrefersTheLanguageEntryAndFallsBackToThePlainOne()
    {
        // The XML parsers stop in the present decoder (entry 146 of TextDecoder), so the caches
        // that they would fill are filled here. The folder names are hidden strings.
        string plain = Timestamp.DecodeText(typeof(Ticks), null, 145800540, 6);
        string german = ChunkDecoder.DecodeChunk(1225587709, 5, typeof(ResolverHelper), 6L) + "de";
        string placeholder = PathInfo.ResolveText(1513277462, null, null, 7);
        ConfigLoader.SlotCache.Set(Table.Greeting, plain + "/greeting");
        ConfigLoader.SlotCache.Set(Table.Farewell, plain + "/farewell");
        ConfigLoader.ObjectCache.Set(plain + "/greeting", "Hello");
        ConfigLoader.ObjectCache.Set(german + "/greeting", "Hallo");
        ConfigLoader.ObjectCache.Set(plain + "/farewell", "Bye " + placeholder);
        LanguageTag previous = LanguageTag.GetCurrent();
        try
        {
            LanguageTag.SetCurrent(new LanguageTag("de-DE"));
            var loader = new ConfigLoader();
            Assert.Equal("Hallo", (string)loader.LoadEntry(Table.Greeting));
            Assert.Equal("Bye " + Timestamp.DecodeText(typeof(Extensions), null, 145800514, 1), (string)loader.LoadEntry(Table.Farewell));
            LanguageTag.SetCurrent(new LanguageTag("fr-FR"));
            Assert.Equal("Hello", (string)loader.LoadEntry(Table.Greeting));
            Assert.Null(loader.LoadEntry(4242));
        }
        finally
        {
            LanguageTag.SetCurrent(previous);
        }
    }

    [Fact]
    public void MappedFieldsResolveFromTheProgramFolder()
    {
        ConfigLoader.MapFields(typeof(Table), "res_", ".txt");
        Assert.Equal(ConfigLoader.BaseDirectory + "res_Farewell.txt", ConfigLoader.BuildPath(Table.Farewell));
        File.WriteAllText(ConfigLoader.BuildPath(Table.Farewell), "bye");
        var buffer = new byte[8];
        Assert.Equal(3, new ConfigLoader().OpenReader(Table.Farewell).Read(buffer, 0, 8));
        Assert.Null(ConfigLoader.BuildPath(1));
    }

    [Fact]
    public void FileHashIsTheLowercaseMd5()
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "abc");
        string hash = HashingHelper.ComputeFileHash(file);
        // The pair separator is replaced by a hidden string; the digits are the MD5 of "abc".
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", hash.Replace("-", ""));
        // The hash gives the file back: it can be opened again with no sharing.
        new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
    }

    class Doubler : ProcessorBase<int, int, int>
    {
        public int WorkThread, ResultThread;
        public RegionProvider Produced = new RegionProvider(), Received;
        public readonly ManualResetEventSlim Done = new ManualResetEventSlim();

        protected override RegionProvider ProcessItems(params RegionProvider[] a)
        {
            WorkThread = Thread.CurrentThread.ManagedThreadId;
            return Produced;
        }

        protected override void HandleItem(RegionProvider a)
        {
            Received = a;
            ResultThread = Thread.CurrentThread.ManagedThreadId;
            Done.Set();
        }
    }

    [Fact]
    public void WorkRunsOnAWorkerOrOnTheMainLoopAsTheFlagSays()
    {
        int loop = Gui.LoopThread.ManagedThreadId, caller = Thread.CurrentThread.ManagedThreadId;
        int worker = -1, main = -1;
        var done = new CountdownEvent(2);
        new TaskRunner().ScheduleWork(() => { worker = Thread.CurrentThread.ManagedThreadId; done.Signal(); });
        new TaskRunner(Flag2.CreateEnabled()).ScheduleDelayed(() => { main = Thread.CurrentThread.ManagedThreadId; done.Signal(); }, 50);
        Assert.True(done.Wait(5000));
        Assert.NotEqual(caller, worker);
        Assert.NotEqual(loop, worker);
        Assert.Equal(loop, main);

        var processor = new Doubler();
        processor.Start();
        Assert.True(processor.Done.Wait(5000));
        Assert.NotEqual(loop, processor.WorkThread);
        Assert.Equal(loop, processor.ResultThread);
        Assert.Same(processor.Produced, processor.Received);
    }

    [Fact]
    public void TextValueRules()
    {
        TextValue nothing = null;
        Assert.Equal("ab", (string)(nothing + "ab"));
        Assert.Equal("a12", (string)(new TextValue("a") + 12));
        var text = new TextValue("abcabc");
        Assert.Equal("cab", (string)text.Substring(2, 5));
        Assert.Equal("aXcabc", (string)text.ReplaceFirst("b", "X"));
        Assert.Same(text, text.ReplaceFirst("z", "X"));
        Assert.Equal(3, new TextValue("a,,b").Split(",").Length);
        Assert.True(text.Equals("abcabc"));
        Assert.False(text.Equals(5));
        Assert.True(text.c("abc"));
        Assert.Equal(-12L, (long)new TextValue("-12"));
        Assert.Equal(12, text.ToBytes().Length);
        Assert.True(text.HasMatch("c+a"));
        Assert.Equal("caf\u00e9", (string)new TextValue(new byte[] { 0x63, 0x61, 0x66, 0xE9 }, "ISO-8859-1"));
    }

    [Fact]
    public void FlagShortCircuitsLikeBool()
    {
        int evaluated = 0;
        Func<Flag> right = () => { evaluated++; return true; };
        Flag no = false, yes = true;
        Assert.False(no && right());
        Assert.True(yes || right());
        Assert.Equal(0, evaluated);
        Assert.True(no | right());
        Assert.Equal(1, evaluated);
        Assert.True((bool)(yes == true));
        Assert.True(!no);
    }

    [Fact]
    public void FlagsOfTheSameValueAreEqual()
    {
        Flag yes = true;
        Assert.True(yes.Equals((Flag)true));
        Assert.False(yes.Equals((Flag)false));
        Assert.Contains((Flag)true, new System.Collections.Generic.HashSet<Flag> { yes });
    }

    [Fact]
    public void MatchCursorWalksEveryMatchAndIgnoresCaseByDefault()
    {
        RegexMatchCursor cursor = Request.Create("a(\\d)", Request.DefaultFlag).CreateRequest("A1 b a2");
        Assert.True(cursor.Advance());
        Assert.Equal("A1", (string)cursor.CurrentMatch());
        Assert.True(cursor.Advance());
        Assert.Equal("2", (string)cursor.GetMatchAt(1));
        Assert.False(cursor.Advance());
        Assert.Null(new RegexMatchCursor("x", "x", 5).Matches);
    }

    [Fact]
    public void StoresRejectNullKeysAndDuplicates()
    {
        var store = new KeyedStore<string, int>();
        store.Add("a", 1);
        store.Set("a", 2);
        Assert.Equal(2, store.Get("a"));
        Assert.Equal(0, store.Get("missing"));
        Assert.ThrowsAny<Exception>(() => store.Get(null));
        Assert.ThrowsAny<Exception>(() => store.Set(null, 1));
        Assert.Throws<ArgumentException>(() => store.Add("a", 3));

        var table = new LookupTable<string, int>();
        table.Add("x", 1);
        Assert.ThrowsAny<Exception>(() => table.Add(null, 1));
        var copy = new LookupTable<string, int>();
        copy.CopyFrom(table);
        Assert.Equal(1, copy.Get("x"));
        Assert.Throws<ArgumentException>(() => copy.CopyFrom(table));
    }

    [Fact]
    public void ListsAndCursorsWalkInOrder()
    {
        var list = new ItemList<TextValue>(new TextValue[] { "a", "b" });
        var other = new ItemList<TextValue>();
        other.CopyFrom(list);
        SequenceCursor<TextValue> cursor = other.AsWritableView();
        Assert.Equal("a", (string)cursor.Take());
        Assert.True(cursor.HasNext());
        Assert.Equal("b", (string)cursor.Take());
        Assert.False(cursor.HasNext());
        CharBuffer[] raw = list.ToWrappedArray(new CharBuffer[3]);
        Assert.Equal("b", raw[1].ToString());
        Assert.Null(raw[2]);
    }

    [Fact]
    public void NumbersParseAndPrint()
    {
        Assert.Equal(42, NumericWrapper.ParseName("42"));
        Assert.Equal("7", (string)NumericWrapper.Wrap(7));
        Assert.Equal(-5L, Ticks.Parse("-5"));
        Assert.Equal("9", (string)Ticks.ToText(9));
        NumericWrapper truncated = 2.9f;
        Assert.Equal(2, (int)truncated);
        var builder = new SyncStringBuilder("a");
        builder.Append("b").WriteBytes(Encoding.UTF8.GetBytes("cd"), 0, 2);
        Assert.Equal("abcd", (string)builder.Build());
    }

    [Fact]
    public void FileStreamsWriteReadAndReportTheEnd()
    {
        string file = Path.GetTempFileName();
        var writer = new FileWriter(new PathInfo(file), null);
        writer.WriteSegment(Encoding.ASCII.GetBytes("hello world"), 0, 11);
        writer.SetLength(5);
        writer.Flush();
        var wrapper = new StreamWrapper(new ReadOnlyFileStream(file));
        var buffer = new byte[16];
        Assert.Equal(5, wrapper.ReadBytes(buffer));
        Assert.Equal(-1, wrapper.ReadBytes(buffer));
        Assert.Equal(5, wrapper.GetLength());
        wrapper.Close();

        var both = new ReadWriteFileStream(file);
        both.Seek(0, SeekOrigin.End);
        both.WriteBuffer(Encoding.ASCII.GetBytes("!"));
        both.Flush();
        var adapter = new ByteStreamAdapter(file);
        Assert.Equal(6, adapter.Read(buffer, 0, 16));
        adapter.Flush();
        Assert.Equal("hello!", File.ReadAllText(file));
        Assert.Throws<FileNotFoundException>(() => new ReadOnlyFileStream(file + ".missing"));
    }

    [Fact]
    public void DescriptorReadsTheProductOfItsType()
    {
        var descriptor = new TypeDescriptor(new TypeRegistry(), new TypeHandle { TargetType = typeof(TextValue) });
        Assert.Equal("TsLib", descriptor.GetProductName());
        descriptor.Dispatch("k", 1);
        Assert.Equal(1, descriptor.GetHandler().Get("k"));
    }
}
