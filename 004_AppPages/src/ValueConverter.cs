/*
 * Static helpers that turn numbers, byte arrays and millisecond or second counts into display
 * text, and that pack, unpack and splice raw bytes. The byte helpers treat data as big-endian: the
 * first byte is the most significant. The text helpers build their result by repeated appending
 * through the shared combine and join helpers, some adding a separator at fixed element counts.
 * The time formatters split a count into hours, minutes and seconds and pad or suffix each field.
 * The static constructor fills DefaultValue, Matcher and Secondary before any member runs;
 * GetDefault depends on DefaultValue and Resolve on Matcher, and no instance state exists.
 */
namespace App.Pages {
    using Interop;
    
    
    internal sealed partial class ValueConverter {
        
        /// <summary>
        /// Built once in the static constructor and passed to the IHandlerSource constructor in
        /// GetDefault.
        /// </summary>
        internal static readonly Resource DefaultValue;
        
        /// <summary>
        /// Built once in the static constructor; Resolve passes each non-empty value to it.
        /// </summary>
        private static readonly Converter Matcher;
        
        /// <summary>
        /// Assigned in the static constructor; unlike the two fields above it is not readonly.
        /// </summary>
        private static Resource Secondary;
        
        /// <summary>
        /// Runs once before the first use of the type; if any of these calls throws, type
        /// initialization fails and every later access to ValueConverter throws
        /// TypeInitializationException.
        /// </summary>
        static ValueConverter() {
            DefaultValue = EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(6, 450917192, null, null), 525, 'ɜ');
            Matcher = RequestFactory.ParseValue<string>(NativeBridge.DecodeString(0, 1286139537, null), Converter.d, 541, 532);
            Secondary = (Resource)NativeBridge.DecodeString(6, 1286139556, null);
        }
        
        internal ValueConverter() {
        }
        
        internal static Resource GetDefault() {
            // A new record is created on every call, so each result reflects the moment of the
            // call, formatted through DefaultValue.
            IDispatcher dispatcher = Helpers.CreateRecord('3', 95);
            return new IHandlerSource(DefaultValue).a(dispatcher.e());
        }
        
        /// <summary>
        /// Chooses the largest unit whose threshold the size strictly exceeds, divides in floating
        /// point and appends that unit's suffix; e.g. 1536 fails the first two tests, passes size
        /// &gt; 1024 and becomes 1536 / 1024d = 1.5 with the third suffix, while exactly 1048576
        /// also lands in that branch as 1024.0 because the test is strict.
        /// </summary>
        internal static Resource FormatByteSize(long size) {
            // Shared by the three scaled branches; it is created even when the plain integer
            // branch is taken.
            ITextSource format = new Interop.tg(StringDecoder.LookupSecondary(1, 1186527137, 25));
            if (size > 1073741824L) {
                return EndpointParser.ConvertFromString<string>(StartupForm.JoinPair<string, string>(ImageHelpers.ResolveText<object, ITextSource>(format, (object)(size / 1.073741824e+09), 'Â', 'æ'), StringDecoder2.DecodeString(1479466630, 6, typeof(CodeEmitter)), 'Ȼ', 'ɮ'), 714, 'ʛ');
            }
            if (size > 1048576L) {
                return EndpointParser.ConvertFromString<string>(StartupForm.JoinPair<string, string>(ImageHelpers.ResolveText<object, ITextSource>(format, (object)(size / 1.048576e+06), 'ǡ', 'ǅ'), Dispatcher.StringTable.DecodeLabel(3, 'r', 15, 1054164317), '\u0003', 'V'), 726, 'ʇ');
            }
            if (size > 1024L) {
                return (Resource)StartupForm.JoinPair<string, string>(ImageHelpers.ResolveText<object, ITextSource>(format, (object)(size / 1024d), 'ɮ', 'Ɋ'), StringHelper.DecodeCachedString(null, '¤', 649111219, 2), 'ŏ', 'Ě');
            }
            // Negative sizes cannot pass any of the tests above, so this check only separates them
            // from 0 to 1024.
            if (size < 0L) {
                return (Resource)StringDecoder.LookupPrimary(8, null, 1138035171);
            }
            // Sizes from 0 to 1024 inclusive are printed as whole numbers followed by a suffix.
            return (Resource)string.Concat((object)size, (object)StringTables.DecodeString(8, 59370017, '\n', 2));
        }
        
        /// <summary>
        /// Any exception thrown by FindItem is swallowed, and value keeps its incoming content for
        /// Normalize.
        /// </summary>
        internal static Resource SafeNormalize(Resource value) {
            try {
                value = ContentPage.FindItem<Resource, string>(value, Dispatcher.StringTable.DecodeLabel(2, '1', 8, 1054164634), '7', 34);
            } catch (System.Exception) {
            }
            return Normalize(value);
        }
        
        internal static Resource Normalize(Resource value) {
            // Unwrap runs first, so the two later steps only see text already cut at the earlier
            // of its two markers.
            Resource result = Unwrap(value);
            // When the looked-up condition holds, ComputeResult gets the range 0 to length minus
            // one.
            if (MiscUtilities.ConvertToBool(TransportException.LookupItem<Resource, string>(result, StringDecoder.LookupPrimary(7, null, 1138035158), 879, '̨'), '͎', 838)) {
                result = MainPage.ComputeResult<Resource>(result, 0, ItemViewer.GetCount<Resource>(result, '˹', 721) - 1, 756, 754);
            }
            // Only a position greater than zero changes result; 0 or a negative position leaves it
            // as it was.
            int index = result.d(EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(6, null, 1138035159), 612, 'ȵ'));
            if (index > 0) {
                result = result.o(index + 1);
            }
            return result;
        }
        
        /// <summary>
        /// Finds two markers and cuts the text at whichever position WidgetInitializer.ComputeValue
        /// picks when both are present; a negative position counts as not found.
        /// </summary>
        internal static Resource Unwrap(Resource value) {
            Resource result = value;
            int first = StringHelper.LookupIndex<string, Resource>(value, NativeBridge.DecodeString(5, 1286139496, null), 'Ÿ', 314);
            int second = StringHelper.LookupIndex<string, Resource>(value, StringHelper.DecodeCachedString(null, 'Ä', 649111227, 1), '§', 229);
            int end;
            // If the first marker is absent, end takes the second position as is; when both are
            // absent, end stays negative and nothing is cut; e.g. first = -1 and second = 5 gives
            // end 5 and the call value.a(0, 5).
            if (first < 0) {
                end = second;
            } else if (second < 0) {
                end = first;
            } else {
                end = WidgetInitializer.ComputeValue(first, second, 773, 814);
            }
            // An end of 0 also leaves the value unchanged, so a marker at the very start is
            // ignored.
            if (end > 0) {
                result = value.a(0, end);
            }
            return result;
        }
        
        /// <summary>
        /// Writes the low length bytes of value in big-endian order, the lowest byte going to the
        /// last slot; e.g. 0x01020304 with length 4 gives {1, 2, 3, 4}, and with length 2 gives {3,
        /// 4}, dropping the high bytes.
        /// </summary>
        internal static byte[] IntToBytes(int value, int length) {
            byte[] bytes = new byte[length];
            for (int i = 0; i < length; i++) {
                bytes[length - 1 - i] = (byte)(value >> i * 8 & 255);
            }
            return bytes;
        }
        
        /// <summary>
        /// The same big-endian layout as IntToBytes, for a 64-bit value of up to 8 bytes.
        /// </summary>
        internal static byte[] LongToBytes(long value, int length) {
            byte[] bytes = new byte[length];
            for (int i = 0; i < length; i++) {
                bytes[length - 1 - i] = (byte)(value >> i * 8 & 255L);
            }
            return bytes;
        }
        
        /// <summary>
        /// Combines data[0] as the high byte and data[1] as the low byte, each masked with
        /// CodeConstants.ValueCa.
        /// </summary>
        internal static int ReadShort(byte[] data) {
            return (data[0] & CodeConstants.ValueCa) << 8 | data[1] & CodeConstants.ValueCa;
        }
        
        /// <summary>
        /// Bit numbering starts at the most significant bit: bit 0 shifts right by 7 and bit 7 by 0
        /// before the ValueCi mask is applied.
        /// </summary>
        internal static int ReadBits(byte[] data, int index, int bit) {
            return data[index] >> 8 - (bit + 1) & CodeConstants.ValueCi;
        }
        
        /// <summary>
        /// The same most-significant-first bit numbering as ReadBits, applied to a single byte.
        /// </summary>
        internal static int ExtractBits(byte value, int bit) {
            return value >> 8 - (bit + 1) & CodeConstants.ValueCi;
        }
        
        internal static Resource FromBytes(byte[] data) {
            return new Resource(data);
        }
        
        /// <summary>
        /// Starts from a decoded base text and appends each element's text followed by a decoded
        /// separator; an empty array returns the base text unchanged.
        /// </summary>
        internal static Resource JoinValues(int[] values) {
            Resource text = EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(0, null, 1138035179), 91, '\n');
            for (int i = 0; i < values.Length; i++) {
                text = InterfaceHolder.CombineOperands<Resource, Resource>(text, RemoteConnection.JoinText<Resource, string>(ResponseHelpers.ResolveHandle(values[i], 268, 344), StringTable.DecodeString(typeof(MainWindow), null, 422490962, 3), 'ǳ', 482), '4', 34);
            }
            return text;
        }
        
        /// <summary>
        /// Like JoinValues but stops after count elements; a count above values.Length throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal static Resource JoinRange(int[] values, int count) {
            Resource text = EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(3, null, 1138035176), 703, 'ˮ');
            for (int i = 0; i < count; i++) {
                text = InterfaceHolder.CombineOperands<Resource, Resource>(text, RemoteConnection.JoinText<Resource, string>(ResponseHelpers.ResolveHandle(values[i], 884, 800), StringTable.DecodeString(typeof(ErrorCodes), null, 422490963, 2), 'ȡ', 560), 'ȣ', 565);
            }
            return text;
        }
        
        /// <summary>
        /// Implicit widening: the result is always 0 to 255 and never negative.
        /// </summary>
        internal static short WidenByte(byte value) {
            return value;
        }
        
        /// <summary>
        /// Accumulates length bytes big-endian, shifting left after every byte but the last so the
        /// final byte sits in the low 8 bits; length 2 yields (data[0] &lt;&lt; 8) | data[1], a
        /// length of 0 returns 0, and more than 8 bytes push the earliest bytes out of the top.
        /// </summary>
        internal static long ReadLong(byte[] data, int length) {
            long result = 0L;
            for (int i = 0; i < length; i++) {
                result |= data[i] & CodeConstants.ValueCa;
                if (i != length - 1) {
                    result <<= 8;
                }
            }
            return result;
        }
        
        internal static long ReadInt32(byte[] data) {
            // Starting from 0L makes all three shifts 64-bit, so data[0] moves to bits 24 to 31
            // without overflowing an int.
            return (((0L | data[0] & CodeConstants.ValueCa) << 8 | data[1] & CodeConstants.ValueCa) << 8 | data[2] & CodeConstants.ValueCa) << 8 | data[3] & CodeConstants.ValueCa;
        }
        
        internal static Resource ToText(byte value) {
            return Dispatcher.RequestComparer.CreateItem(value, 275, 'ŷ');
        }
        
        /// <summary>
        /// Element 0 also satisfies i % 45 == 0, so the output opens with the break text and gets
        /// another one before elements 45, 90 and so on.
        /// </summary>
        internal static Resource FormatLines(byte[] data, int length) {
            Resource text = new Resource();
            for (int i = 0; i < length; i++) {
                if (i % 45 == 0) {
                    text = RemoteConnection.JoinText<Resource, string>(text, StringDecoder.LookupSecondary(5, 1186525502, 26), 'ʨ', 697);
                }
                text = InterfaceHolder.CombineOperands<Resource, Resource>(text, StringHelper.JoinValues<string, Resource>(StringTables.DecodeString(2, 59370031, 'Ö', length), Dispatcher.RequestComparer.CreateItem(data[i], 812, '͈'), 565, 'Ȳ'), 'Ʋ', 420);
            }
            return text;
        }
        
        internal static Resource FormatRange(byte[] data, int start, int end) {
            Resource text = new Resource();
            // The break test uses the absolute index i, not i - start; with start 10 the first
            // break comes before element 45, after 35 elements.
            for (int i = start; i < end; i++) {
                if (i % 45 == 0) {
                    text = RemoteConnection.JoinText<Resource, string>(text, StringDecoder.LookupSecondary(0, 1186525499, 18), '\u0010', 1);
                }
                text = InterfaceHolder.CombineOperands<Resource, Resource>(text, StringHelper.JoinValues<string, Resource>(StringTables.DecodeString(3, 59370030, '^', end), Dispatcher.RequestComparer.CreateItem(data[i], 246, '\u0092'), 524, 'ȋ'), 'ʟ', 649);
            }
            return text;
        }
        
        internal static byte[] CopySlice(byte[] data, int offset, int length) {
            // Allocates length bytes and passes data, offset, the new array, 0 and length to
            // InteropUtilities.q before returning the new array.
            byte[] slice = new byte[length];
            InteropUtilities.q<System.Array, System.Array>(data, offset, slice, 0, length, 409, 'Ǫ');
            return slice;
        }
        
        internal static Resource FormatBytes(byte[] data) {
            Resource text = new Resource();
            for (int i = 0; i < data.Length; i++) {
                // The i != 0 guard skips a leading break, so breaks fall before elements 17, 34
                // and so on, giving groups of 17.
                if (i % 17 == 0 && i != 0) {
                    text = RemoteConnection.JoinText<Resource, string>(text, StringDecoder.LookupSecondary(7, 1186525500, 18), 'ɚ', 587);
                }
                text = InterfaceHolder.CombineOperands<Resource, Resource>(text, StringHelper.JoinValues<string, Resource>(StringTables.DecodeString(3, 59370030, '[', 10), Dispatcher.RequestComparer.CreateItem(data[i], 655, '˫'), 476, 'Ǜ'), 'ʯ', 697);
            }
            return text;
        }
        
        internal static Resource FormatInts(int[] values) {
            Resource text = new Resource();
            for (int i = 0; i < values.Length; i++) {
                // Uses the same 17-per-group breaking as FormatBytes, for ints.
                if (i % 17 == 0 && i != 0) {
                    text = RemoteConnection.JoinText<Resource, string>(text, StringDecoder.LookupSecondary(2, 1186525497, 26), '˛', 714);
                }
                text = InterfaceHolder.CombineOperands<Resource, Resource>(text, StringHelper.JoinValues<string, Resource>(StringTables.DecodeString(7, 59370026, 'Ô', 9), Dispatcher.RequestComparer.CreateItem(values[i], 937, 'ύ'), 272, 'ė'), '\u000C', 26);
            }
            return text;
        }
        
        internal static long ReadInt32Array(int[] values) {
            // Reads the first four ints as big-endian bytes; each is masked first, so only the
            // masked bits of each element count.
            return (((0L | values[0] & CodeConstants.ValueCa) << 8 | values[1] & CodeConstants.ValueCa) << 8 | values[2] & CodeConstants.ValueCa) << 8 | values[3] & CodeConstants.ValueCa;
        }
        
        /// <summary>
        /// The int-array counterpart of ReadLong, with the same shift-after-all-but-last rule.
        /// </summary>
        internal static long ReadBitsLong(int[] values, int length) {
            long result = 0L;
            for (int i = 0; i < length; i++) {
                result |= values[i] & CodeConstants.ValueCa;
                if (i != length - 1) {
                    result <<= 8;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Built in int arithmetic from values[0] as the high part and values[1] as the low part,
        /// then widened to long on return.
        /// </summary>
        internal static long ReadUInt16Array(int[] values) {
            return (0 | values[0] & CodeConstants.ValueCa) << 8 | values[1] & CodeConstants.ValueCa;
        }
        
        /// <summary>
        /// Counts bytes while the previous one had its high bit (128) set, stopping at 4, then
        /// treats the first byte as the most significant 7-bit group; e.g. 0x81 0x05 gives count 2
        /// and (0x05 &amp; 127) + ((0x81 &amp; 127) &lt;&lt; 7) = 5 + 128 = 133.
        /// </summary>
        internal static long DecodeVarint(byte[] data, int offset, int[] lengthOut) {
            int more = 1;
            int count = 0;
            // Even if the fourth byte still has its high bit set, the scan stops, so at most 28
            // value bits are read; reading past the array end throws IndexOutOfRangeException.
            while (more == 1 && count < 4) {
                if ((data[offset + count] & 255 & 128) == 128) {
                    more = 1;
                } else {
                    more = 0;
                }
                count++;
            }
            long result = 0L;
            for (int i = count - 1; i >= 0; i--) {
                int part = (data[offset + i] & 127) << 7 * (count - i - 1);
                result += part;
            }
            // lengthOut must have at least one element; it reports how many bytes were consumed so
            // the caller can advance offset.
            lengthOut[0] = count;
            return result;
        }
        
        /// <summary>
        /// Multiplies repeatedly; an exponent of 0 or below returns 1, e.g. Power(10, 3) = 1000,
        /// and 10 to the 10th already exceeds int range.
        /// </summary>
        internal static int Power(int value, int exponent) {
            int result = 1;
            for (int i = 1; i <= exponent; i++) {
                result *= value;
            }
            return result;
        }
        
        /// <summary>
        /// Here time is in milliseconds times scale; e.g. 4000 with scale 0.5 is two seconds.
        /// </summary>
        internal static Resource FormatDuration(long time, double scale) {
            // Scaling happens first and the cast truncates toward zero; e.g. 3723450 with scale 1
            // gives 3723 seconds, hundredths 45, seconds 3, minutes 2 and hours 1.
            time = (long)(time * scale);
            long totalSeconds = time / 1000L;
            Resource hundredths = Scheduler.Resolve(time % 1000L / 10L, 585, 'Ȏ');
            long seconds = totalSeconds % 60L;
            Resource secondsText = Scheduler.Resolve(seconds, 797, '͚');
            // Taking % 3600 first keeps minutes in 0 to 59, while hours is left unbounded.
            long minutes = totalSeconds % 3600L / 60L;
            Resource minutesText = Scheduler.Resolve(minutes, 421, 'Ǣ');
            long hours = totalSeconds / 3600L;
            Resource hoursText = Scheduler.Resolve(hours, 890, '̽');
            // A count of exactly 1 takes a different suffix from every other count, including 0;
            // minutes and seconds follow the same rule below.
            if (hours == 1L) {
                hoursText = RemoteConnection.JoinText<Resource, string>(hoursText, NativeBridge.DecodeString(8, 1286139539, null), '³', 162);
            } else {
                hoursText = RemoteConnection.JoinText<Resource, string>(hoursText, Dispatcher.StringTable.DecodeLabel(1, '\u0004', 15, 1054164320), 'Ô', 197);
            }
            if (minutes == 1L) {
                minutesText = RemoteConnection.JoinText<Resource, string>(minutesText, StringDecoder.LookupSecondary(8, 1186527121, 20), '\u0380', 913);
            } else {
                minutesText = RemoteConnection.JoinText<Resource, string>(minutesText, StringTables.DecodeString(1, 59370032, 'µ', 1), '\u0382', 915);
            }
            if (seconds == 1L) {
                // The seconds text becomes the seconds, a separator, the hundredths and a suffix,
                // with the separator and suffix chosen by the same count-of-one test.
                secondsText = RemoteConnection.JoinText<Resource, string>(InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(secondsText, StringDecoder.LookupPrimary(3, null, 1138034708), '\u0095', 132), hundredths, 'ɭ', 635), StringDecoder.LookupSecondary(6, 1186527124, 22), '˲', 739);
            } else {
                secondsText = RemoteConnection.JoinText<Resource, string>(InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(secondsText, StringDecoder.LookupPrimary(1, null, 1138034710), 'ȶ', 551), hundredths, '͵', 867), StringDecoder.LookupSecondary(1, 1186527123, 10), '!', 48);
            }
            Resource text = EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(3, null, 1138035176), 214, '\u0087');
            // Hours and minutes are added only when they are non-zero, but seconds are always
            // added, so a zero duration still yields a seconds part.
            if (hours != 0L) {
                text += hoursText;
                text += Dispatcher.StringTable.DecodeName(3, 450917214, null, null);
            }
            if (minutes != 0L) {
                text += minutesText;
                text += Dispatcher.StringTable.DecodeName(0, 450917213, null, null);
            }
            text += secondsText;
            return text;
        }
        
        /// <summary>
        /// Formats milliseconds as hours, minutes and seconds, each given a decoded prefix when
        /// below ten; hours are not capped, so 100 or more hours print with more digits.
        /// </summary>
        internal static Resource FormatClock(long time) {
            long totalSeconds = time / 1000L;
            int seconds = (int)(totalSeconds % 60L);
            Resource secondsText = ResponseHelpers.ResolveHandle(seconds, 846, 794);
            int minutes = (int)(totalSeconds % 3600L / 60L);
            Resource minutesText = ResponseHelpers.ResolveHandle(minutes, 790, 834);
            int hours = (int)(totalSeconds / 3600L);
            Resource hoursText = ResponseHelpers.ResolveHandle(hours, 822, 866);
            if (minutes < 10) {
                minutesText = StringHelper.JoinValues<string, Resource>(StringDecoder2.DecodeString(1479466995, 6, typeof(MainPage)), minutesText, 1017, 'Ͼ');
            }
            if (seconds < 10) {
                secondsText = StringHelper.JoinValues<string, Resource>(StringDecoder2.DecodeString(1479466998, 3, typeof(al)), secondsText, 80, 'W');
            }
            if (hours < 10) {
                hoursText = StringHelper.JoinValues<string, Resource>(StringDecoder2.DecodeString(1479466994, 7, typeof(BrowserView.RequestFinisher)), hoursText, 651, 'ʌ');
            }
            return hoursText + StringTable.DecodeString(typeof(CodeEmitter.CloseOnClickHandler), null, 422490969, 8) + minutesText + StringTable.DecodeString(typeof(SessionController.DateComparer), null, 422490960, 1) + secondsText;
        }
        
        /// <summary>
        /// Drops whole hours: after scaling only minutes (0 to 59) and seconds appear, so 3723000
        /// with scale 1 shows minutes 2 and seconds 3.
        /// </summary>
        internal static Resource FormatScaled(long time, double scale) {
            time = (long)(time * scale);
            long totalSeconds = time / 1000L;
            int seconds = (int)(totalSeconds % 60L);
            Resource secondsText = ResponseHelpers.ResolveHandle(seconds, 3, 87);
            int minutes = (int)(totalSeconds % 3600L / 60L);
            Resource minutesText = ResponseHelpers.ResolveHandle(minutes, 1001, 957);
            if (minutes < 10) {
                minutesText = StringHelper.JoinValues<string, Resource>(StringDecoder2.DecodeString(1479466996, 1, typeof(SessionController.SearchStarter)), minutesText, 794, '̝');
            }
            if (seconds < 10) {
                secondsText = StringHelper.JoinValues<string, Resource>(StringDecoder2.DecodeString(1479466993, 4, typeof(BrowserView.ActionRunner)), secondsText, 96, 'g');
            }
            return minutesText + StringTable.DecodeString(typeof(ResponseHelpers), null, 422490962, 3) + secondsText;
        }
        
        /// <summary>
        /// Takes seconds rather than milliseconds.
        /// </summary>
        internal static Resource FormatHms(long totalSeconds) {
            int seconds = (int)(totalSeconds % 60L);
            Resource secondsText = ResponseHelpers.ResolveHandle(seconds, 288, 372);
            int minutes = (int)(totalSeconds % 3600L / 60L);
            Resource minutesText = ResponseHelpers.ResolveHandle(minutes, 508, 424);
            int hours = (int)(totalSeconds / 3600L);
            Resource hoursText = ResponseHelpers.ResolveHandle(hours, 583, 531);
            // Zero hours replace the hour text with a fixed decoded value; the test on hoursText
            // further down decides whether the hour field is put in front of minutes and seconds.
            if (hours == 0) {
                hoursText = EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(7, null, 1138035180), 362, 'Ļ');
            } else if (hours < 10) {
                hoursText = StringHelper.JoinValues<string, Resource>(StringDecoder2.DecodeString(1479466999, 2, typeof(RemoteConnection.ResultPair)), hoursText, 54, '1');
            }
            if (minutes < 10) {
                minutesText = StringHelper.JoinValues<string, Resource>(StringDecoder2.DecodeString(1479466995, 6, typeof(RawSocketHttpClient.ConnectionStream.ar)), minutesText, 1012, 'ϳ');
            }
            if (seconds < 10) {
                secondsText = StringHelper.JoinValues<string, Resource>(StringDecoder2.DecodeString(1479466994, 7, typeof(StringTable.layout)), secondsText, 486, 'ǡ');
            }
            Resource result = InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(minutesText, StringTable.DecodeString(typeof(ResourceLoader), null, 422490969, 8), 'Ƶ', 420), secondsText, 'õ', 227);
            if ((bool)!hoursText.q((object)StringDecoder.LookupPrimary(1, null, 1138035178))) {
                result = hoursText + StringTable.DecodeString(typeof(MainPage2.SharedHandlers), null, 422490962, 3) + result;
            }
            return result;
        }
        
        internal static Resource FormatMilliseconds(long time) {
            // The cast binds before %, so time is narrowed to int before taking the remainder; the
            // millisecond field is not padded, and minutes are dropped from the output.
            Resource millisecondsText = ResponseHelpers.ResolveHandle((int)time % 1000, 7, 83);
            return ResponseHelpers.ResolveHandle((int)(time / 1000L) % 60, 796, 840) + StringTable.DecodeString(typeof(MainPage2.ReportState), null, 422490961, 0) + millisecondsText;
        }
        
        internal static Resource FormatHours(long time) {
            Resource millisecondsText = ResponseHelpers.ResolveHandle((int)time % 1000, 475, 399);
            Resource secondsText = ResponseHelpers.ResolveHandle((int)(time / 1000L) % 60, 264, 348);
            // Minutes here are total seconds / 60 without a modulo, so 3723000 gives hours 1 and
            // minutes 62.
            Resource minutesText = ResponseHelpers.ResolveHandle((int)(time / 1000L) / 60, 814, 890);
            return InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(ResponseHelpers.ResolveHandle((int)(time / 1000L) / 3600, 856, 780), StringTable.DecodeString(typeof(PageBuilder.ListRefreshState), null, 422490966, 7), '̔', 773), minutesText, 'ʢ', 692) + StringTable.DecodeString(typeof(SessionController.DateComparer), null, 422490961, 0) + secondsText + StringDecoder.LookupPrimary(1, null, 1138034710) + millisecondsText + StringDecoder.LookupSecondary(8, 1186527130, 10);
        }
        
        /// <summary>
        /// Pads one-character fields by appending the decoded string after them rather than
        /// prefixing it; as in FormatHours, minutes are total minutes, not minutes within the hour.
        /// </summary>
        internal static Resource FormatTimeParts(long time) {
            Resource secondsText = ResponseHelpers.ResolveHandle((int)(time / 1000L) % 60, 726, 642);
            Resource minutesText = ResponseHelpers.ResolveHandle((int)(time / 1000L) / 60, 892, 808);
            Resource hoursText = ResponseHelpers.ResolveHandle((int)(time / 1000L) / 3600, 541, 585);
            if (ItemViewer.GetCount<Resource>(minutesText, '\u0081', 169) == 1) {
                minutesText = RemoteConnection.JoinText<Resource, string>(minutesText, StringDecoder2.DecodeString(1479466995, 6, typeof(WidgetInitializer)), 'Ͳ', 867);
            }
            if (ItemViewer.GetCount<Resource>(secondsText, 'ȯ', 519) == 1) {
                secondsText = RemoteConnection.JoinText<Resource, string>(secondsText, StringDecoder2.DecodeString(1479466994, 7, typeof(FileStore.Bolts)), 'ʄ', 661);
            }
            if (ItemViewer.GetCount<Resource>(hoursText, 'ê', 194) == 1) {
                hoursText += StringDecoder2.DecodeString(1479466998, 3, typeof(WebFetcher2.BatchProcessor));
            }
            return hoursText + StringTable.DecodeString(typeof(ConnectionFactory), null, 422490963, 2) + minutesText + StringTable.DecodeString(typeof(CodeEmitter.ResultWriter), null, 422490965, 4) + secondsText;
        }
        
        /// <summary>
        /// The int cast truncates value * factor and the integer division then removes the scaled
        /// digits again; e.g. RoundTo(12.345, 2) computes 1234 / 100 = 12.
        /// </summary>
        internal static int RoundTo(double value, int digits) {
            int factor = Power(10, digits);
            return (int)(value * factor) / factor;
        }
        
        /// <summary>
        /// The result is longer by insert.Length; offset must lie between 0 and data.Length, and
        /// BlockCopy moves data from offset onward to just after the inserted block.
        /// </summary>
        internal static byte[] InsertBytes(byte[] data, int offset, byte[] insert) {
            byte[] result = new byte[data.Length + insert.Length];
            InteropUtilities.q<System.Array, System.Array>(data, 0, result, 0, offset, 345, 'Ī');
            InteropUtilities.q<System.Array, System.Array>(insert, 0, result, offset, insert.Length, 719, 'ʼ');
            System.Buffer.BlockCopy(data, offset, result, offset + insert.Length, data.Length - offset);
            return result;
        }
        
        internal static byte[] Overwrite(byte[] data, int offset, byte[] source) {
            byte[] result = new byte[data.Length];
            InteropUtilities.q<System.Array, System.Array>(data, 0, result, 0, data.Length, 1009, '\u0382');
            int length = source.Length;
            // Clips the copy so source never writes past the end; e.g. data length 5, offset 3 and
            // source length 4 copy only 2 bytes, while an offset beyond data.Length makes length
            // negative and BlockCopy throws.
            if (length > data.Length - offset) {
                length = data.Length - offset;
            }
            System.Buffer.BlockCopy(source, 0, result, offset, length);
            return result;
        }
        
        internal static Resource Resolve(Resource value) {
            Flag isMissing = ControlHost.ResolveState((object)value == null, 496, 479);
            Flag isEmpty;
            // When value is null, the flag is reused as is and Query is never called, so a null
            // value never reaches it.
            if (ViewAdapter.IsTrue(isMissing, 834, 851)) {
                isEmpty = isMissing;
            } else {
                isEmpty = TreeNodeOps.MergeFlags(isMissing, SocketHelpers.Query<object, Resource>(value, StringDecoder.LookupPrimary(7, null, 1138035180), 408, 433), 116, 120);
            }
            // Null or empty input returns the same decoded value used in the comparison above.
            if (MiscUtilities.ConvertToBool(isEmpty, 'ɨ', 608)) {
                return EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(7, null, 1138035180), 390, 'Ǘ');
            }
            try {
                if (MiscUtilities.ConvertToBool(TransportException.LookupItem<Resource, string>(value, StringDecoder3.DecodeString(817424929, 5, typeof(CodeEmitter.ChannelFlusher), 3L), 590, 'ȉ'), 'ċ', 259)) {
                    value = MainPage.ComputeResult<Resource>(value, 0, ItemViewer.GetCount<Resource>(value, 'ʓ', 699) - 1, 577, 583);
                }
                // Reached only after the optional trim, so Matcher sees the shortened text.
                Cursor2 match = Matcher.q(value);
                if (match.a()) {
                    return match.e(2);
                }
            } catch (System.Exception ex) {
                // Exceptions are passed to Converter2.q and turned into the same fallback text as
                // a failed match.
                Converter2.q(ex);
                return (Resource)StringDecoder.LookupPrimary(0, null, 1138035179);
            }
            return (Resource)StringDecoder.LookupPrimary(0, null, 1138035179);
        }
        
        /// <summary>
        /// Parses value, and if the parsed record equals the record named today or yesterday after
        /// the same field calls, replaces it with a context resource plus a time text; otherwise
        /// returns value unchanged.
        /// </summary>
        internal static Resource BuildDescription(Contracts.Context context, Resource value) {
            IDispatcher today = Helpers.CreateRecord('ǣ', 399);
            InterfaceHolder.RunPipeline<IDispatcher>(today, IDispatcher.j, 0, '˩', 'ˌ');
            InterfaceHolder.RunPipeline<IDispatcher>(today, IDispatcher.i, 0, 'ē', 'Ķ');
            InterfaceHolder.RunPipeline<IDispatcher>(today, IDispatcher.d, 0, 'Ν', 'θ');
            InterfaceHolder.RunPipeline<IDispatcher>(today, IDispatcher.r, 0, 'Ƀ', 'ɦ');
            // Gets the same four RunPipeline calls as today, plus a fifth with -1.
            IDispatcher yesterday = Helpers.CreateRecord('\u001B', 119);
            InterfaceHolder.RunPipeline<IDispatcher>(yesterday, IDispatcher.j, 0, 'ʉ', 'ʬ');
            InterfaceHolder.RunPipeline<IDispatcher>(yesterday, IDispatcher.i, 0, '@', 'e');
            InterfaceHolder.RunPipeline<IDispatcher>(yesterday, IDispatcher.d, 0, '˦', '˃');
            InterfaceHolder.RunPipeline<IDispatcher>(yesterday, IDispatcher.r, 0, 'ʹ', '͑');
            InterfaceHolder.RunPipeline<IDispatcher>(yesterday, IDispatcher.O, -1, '̪', '̌');
            IHandlerSource parser = new IHandlerSource(EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(5, 450917195, null, null), 562, 'ɣ'));
            Counter2 parsed;
            try {
                parsed = ResponseHelpers.FindMatch<Resource, IHandlerSource>(parser, value, 'Ɣ', 'ǭ');
            } catch (Interop.ht ex) {
                NativeBridge.ReportException<System.Exception>(ex, 944, 'χ');
                return value;
            }
            // The parsed record gets the same four field calls as today and yesterday, so the
            // comparisons below only depend on the remaining fields.
            IDispatcher day = new Interop.ud();
            ImageHelpers.Dispatch<Counter2, IDispatcher>(day, parsed, 'ǀ', 506);
            InterfaceHolder.RunPipeline<IDispatcher>(day, IDispatcher.j, 0, 'ȱ', 'Ȕ');
            InterfaceHolder.RunPipeline<IDispatcher>(day, IDispatcher.i, 0, 'Ǩ', 'Ǎ');
            InterfaceHolder.RunPipeline<IDispatcher>(day, IDispatcher.d, 0, '˽', '˘');
            day.a(IDispatcher.r, 0);
            Resource time = new IHandlerSource((Resource)StringDecoder.LookupSecondary(6, 1186527231, 28)).a(parsed);
            // A result of 0 from day.o against today or yesterday selects the matching resource
            // from the context; today is checked first.
            if (day.o(today) == 0) {
                return ((Context2)context).q().x(ResponseHelpers.ResourceIndex.ResourceIdF) + NativeBridge.DecodeString(5, 1286139262, null) + time;
            }
            if (day.o(yesterday) == 0) {
                return ((Context2)context).q().x(ResponseHelpers.ResourceIndex.ResourceIdS) + NativeBridge.DecodeString(7, 1286139260, null) + time;
            }
            return value;
        }
        
        /// <summary>
        /// Array.Resize works on a local copy of the reference, so the caller's array is left as
        /// is; a longer length pads with null, a shorter one truncates, a null args yields a new
        /// array of length, and a negative length throws.
        /// </summary>
        internal static object[] ResizeArgs(object[] args, int length) {
            System.Array.Resize<object>(ref args, length);
            return args;
        }
    }
}
