/*
 * Runs SQL over one database connection opened when the object is built. Statement text is put
 * together from decoded fixed fragments, quoted column names and ? placeholders. The record-based
 * methods walk a record's key/value pairs in order and collect the non-null values into an
 * argument list, which Bind attaches by position, so placeholder order and argument order must
 * agree. StringDecoder decodes the fixed fragments from a char table on first use and caches them
 * by slot. The nested helpers are thin wrappers over concatenation, ADO.NET members and selector
 * arithmetic on their key arguments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Security;
using System.Text;
using System.Threading;

using App.Core; using IValue = App.Core.TextValue; using IScalarSource = App.Core.PathInfo; using DbContext = App.Data.DbConnector;

namespace App.Data
{
    public class QueryRunner2
    {
        /// <summary>
        /// Holds the text form of the constructor's source; the same text is used to build
        /// Connection.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// Public and shared by every command this class creates, so closing or replacing it
        /// affects all later calls.
        /// </summary>
        public DbConnector Connection;

        /// <summary>
        /// Binds parameters in array order to the ? placeholders in query and hands the resulting
        /// reader to ResultSet.
        /// </summary>
        public ResultSet ExecuteForEach<T>(IValue query, IValue[] parameters)
        {
            QueryCommand command = new QueryCommand(Connection);
            command.CommandText = query;
            Bind(command, parameters);
            return new ResultSet(command.ExecuteReader());
        }

        public int Execute(IValue table, IValue key, IRecordSink record)
        {
            return ExecuteCore(table, key, record);
        }

        /// <summary>
        /// Builds the statement from the record's pairs and runs it. The result is not the
        /// affected-row count but a separate scalar read from the same connection afterwards.
        /// </summary>
        public int ExecuteCore(IValue table, IValue key, IRecordSink record)
        {
            // The table text follows the opening fragment as given; unlike column names, it is not
            // passed through QuoteName.
            IValue query = Combine<string, IValue>(TextHelpers.StringDecoder.DecodeString(null, 0, 1732448969), table, '\u01A1', 465);
            IValue columns = DataReaderWrapper.WrapString<string>(TextHelpers.StringDecoder.DecodeString(null, 6, 1732449022), 747, 644);
            IValue values = DataReaderWrapper.WrapString<string>(TextHelpers.StringDecoder.DecodeString(null, 2, 1732449089), 915, 1020);
            // Only non-null values are added here, so the list lines up one-to-one with the
            // placeholders written into values.
            List<object> arguments = new List<object>();
            // Suppresses the separator before the first pair; an empty record leaves columns and
            // values as just their opening fragments.
            bool first = true;
            // The record must also implement IPairSource, or this cast throws InvalidCastException
            // before any SQL runs.
            foreach (KeyValuePair<IValue, object> pair in ((IPairSource<IValue, object>)record).l())
            {
                if (!first)
                {
                    columns = DataReaderWrapper.Combine<IValue, string>(columns, TextHelpers.StringDecoder.DecodeString(null, 1, 1732448995), 627, 618);
                    values = DataReaderWrapper.Combine<IValue, string>(values, TextHelpers.StringDecoder.DecodeString(null, 1, 1732448995), 78, 87);
                }
                columns = TextHelpers.AddValues<IValue, IValue>(columns, QuoteName(pair.Key), 858, 785);
                // Null values get a fixed fragment instead of a placeholder and add no argument;
                // pairs (a,1), (b,null), (c,2) yield two placeholders and arguments [1, 2].
                if (pair.Value != null)
                {
                    values = DataReaderWrapper.WrapString<string>(TextHelpers.StringDecoder.ConcatPair<object, object>(Utility.ToStringValue<IValue>(values, 978, 932), "?", '\u0011', 114), 934, 969);
                    arguments.Add(pair.Value);
                }
                else
                {
                    values = DataReaderWrapper.Combine<IValue, string>(values, TextHelpers.StringDecoder.DecodeString(null, 1, 1732449006), 832, 857);
                }
                first = false;
            }
            // Closing fragments go on after the loop so each list is closed exactly once, whatever
            // the pair count.
            columns = DataReaderWrapper.Combine<IValue, string>(columns, TextHelpers.StringDecoder.DecodeString(null, 7, 1732448785), 432, 425);
            values += TextHelpers.StringDecoder.DecodeString(null, 6, 1732448784);
            // Order matters: columns must precede values in the final text so that placeholders
            // appear in the same order as arguments.
            query += columns;
            query += values;
            query += TextHelpers.StringDecoder.DecodeString(null, 1, 1732449111);
            // The affected-row count from this call is discarded.
            Bind(new QueryCommand(Connection) { CommandText = query }, arguments).ExecuteNonQuery();
            // Must run after the statement on the same connection; the cast to int truncates any
            // long outside the int range.
            return (int)Connection.ExecuteScalarLong();
        }

        /// <summary>
        /// Text is fragment, table, fragment, condition, fragment. The condition is inserted
        /// verbatim, so any ? in it is filled from parameters in order. The affected-row count is
        /// returned.
        /// </summary>
        public int RunScalar(IValue table, IValue condition, IValue[] parameters)
        {
            IValue query = DataReaderWrapper.Combine<IValue, string>(
                TextHelpers.AddValues<IValue, IValue>(
                    DataReaderWrapper.Combine<IValue, string>(
                        Combine<string, IValue>(TextHelpers.StringDecoder.DecodeString(null, 6, 1732448790), table, '\u033B', 843),
                        TextHelpers.StringDecoder.DecodeString(null, 0, 1732448771), 874, 883),
                    condition, 265, 322),
                TextHelpers.StringDecoder.DecodeString(null, 4, 1732448781), 682, 691);
            return Bind(new QueryCommand(Connection) { CommandText = query }, parameters).ExecuteNonQuery();
        }

        /// <summary>
        /// Builds an assignment list from the record, optionally followed by the condition, and
        /// returns the affected-row count.
        /// </summary>
        public int RunWithParameters(IValue table, IRecordSink record, IValue condition, IValue[] parameters)
        {
            IValue query = Combine<string, IValue>(TextHelpers.StringDecoder.DecodeString(null, 0, 1732448819), table, '\u01AC', 476);
            IValue assignments = DataReaderWrapper.WrapString<string>(TextHelpers.StringDecoder.DecodeString(null, 6, 1732448831), 480, 399);
            // Built before the loop but appended only when condition is non-null.
            IValue filter = Combine<string, IValue>(TextHelpers.StringDecoder.DecodeString(null, 0, 1732448771), condition, '\u039F', 1007);
            List<object> arguments = new List<object>();
            bool first = true;
            foreach (KeyValuePair<IValue, object> pair in ((IPairSource<IValue, object>)record).l())
            {
                if (!first)
                {
                    assignments = DataReaderWrapper.Combine<IValue, string>(assignments, TextHelpers.StringDecoder.DecodeString(null, 2, 1732448992), 257, 280);
                }
                // Each entry is the quoted name plus a decoded fragment, then either a placeholder
                // or the null fragment below.
                assignments = TextHelpers.AddValues<IValue, IValue>(assignments, DataReaderWrapper.Combine<IValue, string>(QuoteName(pair.Key), TextHelpers.StringDecoder.DecodeString(null, 8, 1732448809), 568, 545), 516, 591);
                if (pair.Value != null)
                {
                    assignments = DataReaderWrapper.WrapString<string>(TextHelpers.StringDecoder.ConcatPair<object, object>(Utility.ToStringValue<IValue>(assignments, 18, 100), "?", '\u01E9', 394), 656, 767);
                    arguments.Add(pair.Value);
                }
                else
                {
                    // As in ExecuteCore, a null value adds text but no argument, keeping
                    // placeholder and argument counts equal.
                    assignments = DataReaderWrapper.Combine<IValue, string>(assignments, TextHelpers.StringDecoder.DecodeString(null, 0, 1732449007), 694, 687);
                }
                first = false;
            }
            query += assignments;
            // Condition parameters are appended after the record's values because the filter text
            // follows the assignments. When condition is null, parameters are ignored even if
            // supplied.
            if ((object)condition != null)
            {
                query += filter;
                if (parameters != null)
                {
                    arguments.AddRange(parameters);
                }
            }
            query += TextHelpers.StringDecoder.DecodeString(null, 8, 1732449118);
            // One command per call; the argument list is passed to Bind, which binds it in order.
            return Bind(new QueryCommand(Connection) { CommandText = query }, arguments).ExecuteNonQuery();
        }

        /// <summary>
        /// Binds the values, in order, to the command's ? placeholders.
        /// </summary>
        private static QueryCommand Bind(QueryCommand command, IEnumerable<object> values)
        {
            // A null sequence binds nothing and the command runs with no parameters.
            if (values != null)
            {
                foreach (object value in values)
                {
                    // The parameter name is null, so binding depends on position alone; IValue
                    // instances are converted to string first so the provider receives plain text.
                    command.Command.Parameters.AddWithValue(null, value is IValue ? (string)(IValue)value : value);
                }
            }
            return command;
        }

        /// <summary>
        /// A column name as a quoted SQL identifier.
        /// </summary>
        private static IValue QuoteName(IValue name)
        {
            // Wraps the name in double quotes and doubles any inner quote, so a"b becomes "a""b",
            // keeping the name one identifier.
            return (IValue)("\"" + ((string)name).Replace("\"", "\"\"") + "\"");
        }

        public void Disconnect()
        {
            Connection.Close();
        }

        /// <summary>
        /// Runs the text exactly as given, with no parameters bound.
        /// </summary>
        public int ExecuteNonQuery(IValue query)
        {
            int result = new QueryCommand(Connection) { CommandText = query }.ExecuteNonQuery();
            return result;
        }

        /// <summary>
        /// Opens the connection at once; an exception from Open leaves the caller without an
        /// instance.
        /// </summary>
        public QueryRunner2(IValue source)
        {
            connectionString = Utility.ToStringValue<IValue>(source, 574, 584);
            Connection = new DbConnector(connectionString);
            Connection.Open();
        }

        [SecuritySafeCritical]
        internal static bool CheckFlag<T0>(T0 source, char key1, short key2) where T0 : IScalarSource
        {
            return source.b();
        }

        [SecuritySafeCritical]
        internal static string ConcatStrings<T0, T1>(T1 first, T0 second, short key1, int key2) where T0 : class where T1 : class
        {
            return string.Concat((string)(object)first, (string)(object)second);
        }

        [SecuritySafeCritical]
        internal static IValue Combine<T0, T1>(T0 text, T1 value, char key1, short key2) where T0 : class where T1 : IValue
        {
            // The string plus IValue addition is resolved through TextValue's conversions and
            // operators, and the result is cast back to IValue.
            object result = (string)(object)text + (IValue)value;
            return (IValue)result;
        }

        [SecuritySafeCritical]
        internal static string JoinStrings(string[] parts, int key1, short key2)
        {
            return string.Concat(parts);
        }

        [SecuritySafeCritical]
        internal static void Dispatch<T0, T1>(T0 sink, T1 value, int index, char key1, short key2) where T0 : IRecordSink where T1 : IValue
        {
            ((IRecordSink)sink).f((IValue)value, index);
        }

        [SecuritySafeCritical]
        internal static bool TestValue<T0, T1>(T0 value, T1 text, short key1, int key2) where T0 : IValue where T1 : class
        {
            return value.c((string)(object)text);
        }

        [SecuritySafeCritical]
        internal static string GetAssemblyLocation<T0>(T0 assembly, short key1, short key2) where T0 : Assembly
        {
            return assembly.Location;
        }

        public class TextHelpers
        {
            public TextHelpers()
            {
            }

            [SecuritySafeCritical]
            internal static IValue AddValues<T0, T1>(T0 first, T1 second, short key1, short key2) where T0 : IValue where T1 : IValue
            {
                // Adds two IValue instances through the type's own operator rather than plain
                // string concatenation.
                object result = (IValue)first + (IValue)second;
                return (IValue)result;
            }

            [SecuritySafeCritical]
            internal static string JoinObjects(object[] parts, char key1, int key2)
            {
                return string.Concat(parts);
            }

            [SecuritySafeCritical]
            internal static void CycleConnection<T0>(T0 connection, char key1, short key2) where T0 : DbConnection
            {
                // The key pair picks the action. If key1 ^ key2 is 94 the connection closes, 95
                // opens it, and any other value does nothing.
                switch ((key1 ^ key2) - 94)
                {
                    case 0:
                        connection.Close();
                        break;
                    case 1:
                        connection.Open();
                        break;
                }
            }

            [SecuritySafeCritical]
            internal static bool ReadNextRow<T0>(T0 reader, short key1, char key2) where T0 : DbDataReader
            {
                // If key2 ^ key1 is 21, returns HasRows; 22 returns IsClosed; 23 advances with
                // Read. Any other value returns true without touching the reader.
                switch ((key2 ^ key1) - 21)
                {
                    case 0:
                        return reader.HasRows;
                    case 1:
                        return reader.IsClosed;
                    case 2:
                        return reader.Read();
                    default:
                        return true;
                }
            }

            [SecuritySafeCritical]
            internal static void CloseReader<T0>(T0 reader, short key1, short key2) where T0 : DbDataReader
            {
                reader.Close();
            }

            internal sealed class StringDecoder
            {
                private static readonly char[] Key;
                private static readonly char[] Data;
                private static readonly string[] Cache;

                internal static string DecodeString(Assembly assembly, int offset, int seed)
                {
                    // The starting index into Data mixes seed, a constant and offset, so one seed
                    // with different offsets gives different starts.
                    int start = seed ^ 1732449174 ^ offset;
                    // The slot is two table chars XORed together and must fall below Cache's 38
                    // entries, or the lookup throws.
                    int slot = Data[start];
                    slot = Data[start + 2] ^ slot;
                    string text = Cache[slot];
                    // Decoding happens only on a cache miss; later calls that reach the same slot
                    // return the stored string without rereading Data.
                    if (text == null)
                    {
                        StringBuilder builder = new StringBuilder();
                        int position = start;
                        // The first char is the mask, XORed into the header, into any length
                        // extension and into every output char.
                        char mask = Data[position];
                        int header = Data[position + 1] ^ mask;
                        position += 3;
                        // Low five bits and bits six upward form the length, with bit 5 removed.
                        // For a header of 69, 69 & 31 = 5 and (69 & 65472) >> 1 = 32, so the
                        // length is 37.
                        int length = (header & 31) | ((header & 65472) >> 1);
                        // With bit 32 set, the length is shifted left 15 and ORed with one more
                        // masked char, and position moves past it so the text begins after.
                        if ((header & 32) != 0)
                        {
                            length = (length << 15) | (Data[position++] ^ mask);
                        }
                        int keyLength = Key.Length;
                        // Output is built back to front: index 1 reads the last char of the run.
                        // The key char is chosen by (index + position + 17) % keyLength, so with
                        // position 10 and an eight-char key, index 1 uses Key[4].
                        for (int index = 1; index <= length; index++)
                        {
                            builder.Append((char)(mask ^ Data[position + length - index] ^ Key[(index + position + 17) % keyLength]));
                        }
                        text = builder.ToString();
                        // The string is stored before returning so repeat requests for the slot
                        // skip the loop.
                        Cache[slot] = text;
                    }
                    return text;
                }

                [SecuritySafeCritical]
                internal static string GetText<T0>(T0 source, char key1, int key2) where T0 : IScalarSource
                {
                    return (string)(object)source.g();
                }

                [SecuritySafeCritical]
                internal static void SendPair<T0, T1>(T1 first, T0 second, char key1, char key2) where T0 : IValue where T1 : IValue
                {
                    Driver.p((IValue)first, (IValue)second);
                }

                /// <summary>
                /// Enters the monitor through the ref flag form; the caller must call Monitor.Exit
                /// when lockTaken comes back true.
                /// </summary>
                [SecuritySafeCritical]
                internal static void LockObject<T0>(T0 target, ref bool lockTaken, char key1, int key2)
                {
                    Monitor.Enter((object)target, ref lockTaken);
                }

                [SecuritySafeCritical]
                internal static string GetCommandText<T0>(T0 command, short key1, char key2) where T0 : DbCommand
                {
                    return command.CommandText;
                }

                [SecuritySafeCritical]
                internal static void SetCommandType<T0>(T0 command, CommandType commandType, short key1, short key2) where T0 : DbCommand
                {
                    command.CommandType = commandType;
                }

                [SecuritySafeCritical]
                internal static string ConcatPair<T0, T1>(T1 first, T0 second, char key1, int key2)
                {
                    return string.Concat((object)first, (object)second);
                }

                [SecuritySafeCritical]
                internal static int GetFieldCount<T0>(T0 reader, char key1, short key2) where T0 : DbDataReader
                {
                    return reader.FieldCount;
                }

                [SecuritySafeCritical]
                internal static bool AreSameType<T0, T1>(T0 first, T1 second, int key1, char key2) where T0 : Type where T1 : Type
                {
                    // If key2 ^ key1 is 88, returns whether the types differ; 89 returns whether
                    // they match; any other value returns true.
                    switch ((key2 ^ key1) - 88)
                    {
                        case 0:
                            return (Type)first != (Type)second;
                        case 1:
                            return (Type)first == (Type)second;
                        default:
                            return true;
                    }
                }

                [SecuritySafeCritical]
                internal static string JoinEnumerable<T0>(T0 value, int key1, short key2)
                {
                    // Passing a single object to string.Concat yields its string form, or an empty
                    // string for null.
                    return string.Concat((object)value);
                }

                [SecuritySafeCritical]
                internal static long ToLong<T0>(T0 value, short key1, char key2) where T0 : IValue
                {
                    return NumberCoder.r((IValue)value);
                }

                /// <summary>
                /// Runs before the first DecodeString call, so Data, Key and Cache are filled by
                /// then; all 38 cache slots start as null and fill on demand.
                /// </summary>
                static StringDecoder()
                {
                    Data = new char[]
                    {
                        '䜯', '䜿', '䜯', '䩁', '囪', '喯', '熽', '眏', '忊', '挖', '䲇', '䩃', '囀', '喺', '熥', '眃', '忎', '挩', '䲱', '\uF8C6',
                        '\uF8C5', '\uF8C7', '\uEA54', '친', '좭', '\uD8D6', '\uD8D7', '\uD8D4', 'ﲮ', 'ˬ', 'ˤ', '˯', '㐲', '㊔', 'ᩡ', '⛹', '॥', '྇', 'ጩ', 'ၲ',
                        '⫁', '⫈', '⫅', 'ℬ', '➸', '㬕', '㡐', 'ᱚ', '\u1AF6', '㈯', '\u0EF8', 'Ⅳ', '\uDA65', '\uDA7D', '\uDA60', '\uEA00', '싲', '﹗', '퇄', '휛',
                        '쮤', '죁', '\uECBB', '\uEA4E', '슧', '﹛', '퇛', '휋', '쮠', '죃', '\uECBB', '\uEA47', '슦', '﹛', '퇜', '휘', '쮠', '죧', '\uECD8', '⯻',
                        '⯴', '⯽', '㤫', 'ᵫ', 'ᯑ', '㌿', '\u0FDF', '⁄', '⚂', '㨍', '㤫', 'ᵇ', '\u1BFA', '㍶', '࿈', '⁚', '⚨', '⪿', '⪮', '⪸',
                        '່', 'ℜ', '⟌', '㭶', '㠼', 'ᰳ', '\u1A9F', '㉄', '່', 'ℰ', '⟧', '㬿', '㠸', 'ᰤ', '᪴', '㈲', 'ໄ', '쑨', '쑰', '쑠',
                        '\uF2B6', '\uF440', '\uDCAA', '\uE04D', '쿃', '쥔', '햭', '훫', '\uF2F7', '\uF44F', '\uDCA4', '\uE04B', '쿄', '줐', '헨', '훿', '\uF2F8', '\uF444', '\uDCA1', '\uE05E',
                        '쿗', '줓', '햸', '훍', '亁', '亅', '予', '绤', '噃', '檢', '䕬', '艵', '艦', '艿', 'Ꙡ', '觼', '轉', '鎰', '郡', '듪',
                        '뉂', '骿', 'Ꙍ', '觏', '輆', '鎱', '邥', '듿', '뉟', '骶', 'Ꙍ', '觙', '輪', '瀎', '瀉', '瀅', '䁫', '棗', '吺', '箦',
                        '絾', '懋', '抍', '⣊', '⣌', '⣆', 'Ḕ', 'ᣢ', '〈', '೯', '⍡', '◶', '筞', '筜', '筓', '弲', '炳', '队', '阒', '阑',
                        '뉨', '鶝', '魗', '蟱', '蒦', 'ꃁ', '꘎', '軠', '눍', '鶁', '魍', '蟶', '蓏', 'ꦊ', 'ꦀ', 'ꦅ', '렊', '뭒', '齔', '馜',
                        '녢', '趈', 'ꈋ', 'ꓗ', '롼', '뭚', 'ꘅ', 'ꘀ', 'ꘕ', '랅', '듎', '郛', '险', '뺈', '\uE67B', '\uE671', '\uE66A', '홰', 'ﺙ', '쉥',
                        '\uEDE5', '\uEB35', '\uF79E', '\uF4DD', '탚', '홼', 'ﺒ', 'ꜥ', 'Ꜣ', 'ꜷ', '떛', '醔', '霩', '뿛', '茠', '겭', 'ꩯ', '뿐', '뿋', '뿃',
                        '辵', 'Ꜯ', '鯓', '둎', '늅', '긨', '굥', '褎', '迁', 'Ꜳ', '鯉', '됽', '늊', '긹', '관', '襫', '这', 'ꜿ', '鯆', '둉',
                        '달', '긵', '굴', '襯', '运', 'ꜯ', '鯄', '벽', '벿', '벩', '띘', '놁', 'ឬ', 'ឧ', 'ឹ', 'ط', 'յ', 'ⅲ', '➻', 'ང',
                        '㎼', 'ᰤ', '᫤', 'ق', 'ԕ', 'ⅲ', '챶', '챷', '챠', '퓡', '㏇', '㏎', '㏐', '≝', '⅒', 'Օ', 'ϫ', '⬌', 'ឭ', '㡃',
                        '㺉', '∲', '暬', '暶', '暴', '囀', '縩', '䊟', '洈', '毇', '督', '琮', '倍', '嚝', '繳', '䊞', '洒', '毞', '睥', '球',
                        '倦', '嚚', '繠', '䊗', '流', '毤', '睏', '琙', '倞', '嚬', '繒', '瘄', '瘈', '瘝', '溉', '刜', '綝', '策', '柭', '擔',
                        '䂮', '䘓', '滬', '刀', '綇', '筑', '뗿', '뗼', '뗥', '븒', '룋', 'ꑿ', '≺', '≸', '≡', 'オ', 'ᒨ', '뮦', '뮢', '뮺',
                        '贴', '讏', 'ꍾ', '龟', '珴', '珷', '珩', '歹', '垊', '砙', '삐', '삜', '삎', '\uE4E7', '쬐', '췃', '텢', '툦', '\uF64E', '\uF090',
                        '\uD869', '\uE482', '쬑', '췉', '텴', '怴', '怳', '怫', '偑', '磜', '䐱', '殼', '浠', '燃', '狤', '䭢', '䭡', '䭂', '漕', '䂔',
                        '䙞', '룱', '룶', '룐', '袔', 'ꀙ', '鳲', '덽', '떩', '꤁', '꩔', '傦', '傣', '傄', '惃', '䡟', '璴', '嬸', '嶚', '擊',
                        '擋', '擩', '槫', '\uF2A1', '\uF2A1', '\uF285', 'ꋂ', 'ꋑ', 'ꋧ', 'ꥼ', '꾭', '던', '끟', '鑑', '銽', '먧', '蛝', '꤯', '꾺', '댆',
                        '뀟', '鑱', '鋊', '멂', '蛬', 'ꥶ', '꾧', '댛'
                    };
                    Key = new char[] { 'K', 'E', 'Y', '_', 'H', 'E', 'R', 'E' };
                    Cache = new string[38];
                }
            }
        }
    }
}
