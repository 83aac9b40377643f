/*
 * Loads XML files from a directory derived from the entry assembly's location into static caches,
 * and resolves integer ids to text entries or file paths. MapFields and ReleaseFields walk a
 * type's fields, read each field's value with a null instance, cast it to int, and register a name
 * for that id in EntryCache or SlotCache. ParseXmlLists and ParseXmlValues read a file under
 * BaseDirectory and store element contents under keys built from the file name, a separator and a
 * name attribute. LoadEntry and BuildEntry then read string values back out of ObjectCache. All
 * state lives in static fields, so the parse and map calls must run before any lookup can find a
 * value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

namespace App.Core
{
    public class ConfigLoader
    {
        /// <summary>
        /// Maps an id to a name; it is read only through LookupName, which feeds ReleaseFields.
        /// </summary>
        public static LookupTable<int, string> NameCache;
        /// <summary>
        /// Holds one list per list element found by ParseXmlLists, keyed by file name, separator
        /// and the list's name attribute.
        /// </summary>
        public static KeyedStore<string, List<string>> LinesCache;
        /// <summary>
        /// Holds strings and boxed ints from ParseXmlValues; LookupEntry and BuildEntry accept only
        /// the string values.
        /// </summary>
        public static KeyedStore<string, object> ObjectCache;
        /// <summary>
        /// Maps an id to a path fragment; MapFields writes it and BuildPath reads it through
        /// TryGetEntry.
        /// </summary>
        public static KeyedStore<int, TextValue> EntryCache;
        /// <summary>
        /// Maps an id to the ObjectCache key that LoadEntry looks up; ReleaseFields writes it.
        /// </summary>
        public static KeyedStore<int, TextValue> SlotCache;
        /// <summary>
        /// Computed once in the static constructor and used as the prefix for ReadFileText and
        /// BuildPath.
        /// </summary>
        public static readonly string BaseDirectory;

        static ConfigLoader()
        {
            NameCache = new LookupTable<int, string>();
            LinesCache = new KeyedStore<string, List<string>>();
            ObjectCache = new KeyedStore<string, object>();
            EntryCache = new KeyedStore<int, TextValue>();
            SlotCache = new KeyedStore<int, TextValue>();
            // The assembly directory and a decoded suffix are joined with plain concatenation, so
            // any path separator has to come from one of the two parts.
            BaseDirectory = MemoryBuffer.GetDirectory<string>(AssemblyLocator.GetAssemblyLocation<Assembly>(ValueStore.LoadEntryAssembly(364, 'ŋ'), 652, 652), 117, '\r') + CodecException.Decode(624851108, 7, 30);
        }

        public static void MapFields(Type type, TextValue prefix, TextValue suffix)
        {
            FieldInfo[] fields = Extensions.GetAllFields(type);
            for (int index = 0; index < fields.Length; index++)
            {
                FieldInfo field = fields[index];
                // Removing an existing id before Add makes the latest mapping win. The field value
                // is read again for each of the three calls.
                if (EntryCache.ContainsKey((int)ReadOnlyFileStream.GetFieldValue<FieldInfo, object>(field, null, 'Ò', 'Á')))
                {
                    EntryCache.Remove((int)ReadOnlyFileStream.GetFieldValue<FieldInfo, object>(field, null, 'ʘ', 'ʋ'));
                }
                // The stored value is prefix, field name and suffix joined in that order; for
                // example, prefix "ui/" with field Title and an empty suffix gives "ui/Title".
                EntryCache.Add((int)ReadOnlyFileStream.GetFieldValue<FieldInfo, object>(field, null, 'ˢ', '˱'), prefix + field.Name + suffix);
            }
        }

        public static void ReleaseFields(Type type, TextValue prefix)
        {
            FieldInfo[] fields = Extensions.GetAllFields(type);
            for (int index = 0; index < fields.Length; index++)
            {
                FieldInfo field = fields[index];
                // The value is read once here and reused for both the name lookup and the
                // SlotCache key.
                int id = (int)ReadOnlyFileStream.GetFieldValue<FieldInfo, object>(field, null, 'Ʊ', 'Ƣ');
                TextValue name = LookupName(id);
                // Ids with no NameCache entry are skipped, so any SlotCache entry an earlier call
                // made for them stays in place.
                if (name == null)
                {
                    continue;
                }
                if (SlotCache.ContainsKey(id))
                {
                    SlotCache.Remove(id);
                }
                // The key has the form prefix, decoded separator, name, which matches the file,
                // separator, name keys that ParseXmlValues builds.
                SlotCache.Add(id, prefix + TextDecoder.Decode(6, null, 1297452794) + name);
            }
        }

        private static TextValue LookupName(int id)
        {
            if (NameCache.ContainsKey(id))
            {
                return (TextValue)NameCache.Get(id);
            }
            return null;
        }

        /// <summary>
        /// Finds the SlotCache key for the id and looks up its string in ObjectCache. When the
        /// current language's two-letter code differs from a decoded code, it tries a
        /// language-specific key first and falls back to the plain key. Any exception is logged and
        /// the method returns whatever result held at that point, which is null unless the lookup
        /// had already succeeded.
        /// </summary>
        public TextValue LoadEntry(int id)
        {
            TextValue result = null;
            TextValue key = null;
            LanguageTag culture = null;
            try
            {
                if (SlotCache.ContainsKey(id))
                {
                    key = SlotCache.Get(id);
                }
                if (key == null)
                {
                    // ReportFailure does not stop the method, so execution goes on with a null
                    // key.
                    string message = StringUtil.JoinPair<object, object>((string)(ValidationException2.Combine<object, object, object>(Timestamp.DecodeText(typeof(ViewFactory), null, 145800555, 3), (object)id, TokenDecoder.DecodeSegment(1534524359, 14, 0), 98, 24) + key + TokenDecoder.DecodeSegment(1534524367, id, 8)), culture, 'ʙ', 'ʜ');
                    LogWriterHost.ReportFailure(new CompareException(StringUtil.JoinPair<object, object>(TextHelpers.DecodeString(8, null, 977477683), (object)id, 'Ư', 'ƪ')), message);
                }
                culture = LanguageTag.FromCultureInfo();
                // Substring(0, 2) needs a language handle of at least two characters; a shorter
                // one throws, and the catch block below handles it.
                if (StringUtil.AreEqual<object, object>(LanguageTag.GetCurrent().ToHandle().Substring(0, 2), TextHelpers.DecodeString(0, null, 977477686), 'Ũ', 374))
                {
                    result = LookupEntry((string)key);
                }
                else
                {
                    // The localized key is built from the plain key by a Combine with the current
                    // two-letter code. The plain key is kept in case this lookup fails.
                    TextValue localizedKey = key.Combine(Timestamp.DecodeText(typeof(Ticks), null, 145800540, 6), (string)(ChunkDecoder.DecodeChunk(1225587709, 5, typeof(ResolverHelper), 6L) + LanguageTag.GetCurrent().ToHandle().Substring(0, 2)));
                    result = LookupEntry((string)localizedKey);
                    if (result == null)
                    {
                        result = LookupEntry((string)key);
                    }
                }
                // The null-conditional skips all four Combine steps when neither key found a
                // string; otherwise they are applied in this order to the found text.
                result = result?.Combine(PathInfo.ResolveText(1513277462, null, null, 7), Timestamp.DecodeText(typeof(Extensions), null, 145800514, 1)).Combine(SettingsStore.TextEntry.DecodeText(3L, 1901170569, 3, typeof(TypeRegistry)), Timestamp.DecodeText(typeof(FileState), null, 145800644, 8)).Combine(TextHelpers.DecodeString(0, null, 977478103), Timestamp.DecodeText(typeof(WorkerThread.ThreadState), null, 145800645, 5)).Combine(Timestamp.DecodeText(typeof(AttributeReader), null, 145800526, 1), ChunkDecoder.DecodeChunk(1225587471, 1, typeof(SyncStringBuilder), 2L));
            }
            catch (Exception ex)
            {
                string message = string.Concat((object)(string)(ValidationException2.Combine<object, object, object>(SettingsStore.TextEntry.DecodeText(7L, 1901170583, 2, typeof(StorageException)), (object)id, TokenDecoder.DecodeSegment(1534524352, id, 7), 896, 1018) + key + TokenDecoder.DecodeSegment(1534524355, id, 4)), (object)culture);
                LogWriterHost.ReportFailure(ex, message);
            }
            return result;
        }

        /// <summary>
        /// Returns a value only when the stored object is a string. Missing keys and the ints that
        /// ParseXmlValues stores both give null.
        /// </summary>
        public TextValue LookupEntry(string key)
        {
            object value = ObjectCache.Get(key);
            if (value is string)
            {
                return (TextValue)(string)value;
            }
            return null;
        }

        public TextValue BuildEntry(string key, TextValue section)
        {
            // The entry name is the second '/'-separated segment of the key; for example,
            // "strings/Title" gives "Title".
            TextValue name = (TextValue)TextSplitter.SplitText<string>(key, new char[] { '/' }, 208, 226)[1];
            TextValue language = LanguageTag.GetCurrent().ToHandle().Trim().Substring(0, 2);
            // The section is switched to a language-specific one only when the current code
            // differs from a decoded code and LogWriterHost.Cache has an entry for that code.
            if (!StringUtil.AreEqual<object, object>(language, TextHelpers.DecodeString(6, key, 977477680), '̒', 780) && LogWriterHost.Cache.ContainsKey((string)language))
            {
                section = section.Combine(Timestamp.DecodeText(typeof(ValueHolder), null, 145800541, 7), (string)(ChunkDecoder.DecodeChunk(1225587706, 2, typeof(TypeRegistry.SyncWorker), 4L) + LanguageTag.GetCurrent().ToHandle().Substring(0, 2)));
            }
            // The null check comes after the language step, so a null section passed in is
            // rejected whichever branch ran.
            if (section == null)
            {
                throw new StreamException(TextDecoder.Decode(6, null, 1297452798));
            }
            // The lookup key is section, decoded separator, entry name, which is the same shape
            // ParseXmlValues uses when it stores values.
            object value = ObjectCache.Get((string)(section + TextDecoder.Decode(0, key, 1297452796) + name));
            if (value == null)
            {
                throw new CompareException(TokenDecoder.DecodeSegment(1534524413, 14, 1));
            }
            // An int stored by ParseXmlValues under this key is rejected here with its own
            // exception type, separate from the missing-value case above.
            if (!(value is string))
            {
                throw new ScheduleException(TextHelpers.DecodeString(8, key, 977478100));
            }
            return new TextValue((string)value).Combine(PathInfo.ResolveText(1513277465, null, null, 8), Timestamp.DecodeText(typeof(TypedAdapter), null, 145800523, 8)).Combine(SettingsStore.TextEntry.DecodeText(12L, 1901170571, 1, typeof(Helpers)), Timestamp.DecodeText(typeof(ValidationException2), null, 145800649, 5)).Combine(TextHelpers.DecodeString(8, null, 977478111), Timestamp.DecodeText(typeof(TaskState), null, 145800647, 7)).Combine(Timestamp.DecodeText(typeof(WorkerThread), null, 145800526, 1), ChunkDecoder.DecodeChunk(1225587466, 4, typeof(TextDecoder.yk.ye), 3L));
        }

        /// <summary>
        /// Reads a whole file and walks its elements. One element name opens a new list in
        /// LinesCache, and another appends its text to the list opened most recently, so item
        /// elements must come after a list element.
        /// </summary>
        public static void ParseXmlLists(string fileName)
        {
            TextValue content = (TextValue)ReadFileText(fileName);
            StringBuilder output = new StringBuilder();
            List<string> values = null;
            using (XmlReader reader = Helpers.CreateXmlReader<TextReader>(new StringReader((string)content), 452, 'Ǧ'))
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                SocketErrorHelper.c<XmlWriterSettings>(settings, true, 102, 64);
                using (XmlWriter writer = Marker.a<XmlWriterSettings, StringBuilder>(output, settings, 832, 781))
                {
                    // Only Element nodes are examined; text, comments and end tags are passed over
                    // by this check.
                    while (reader.Read())
                    {
                        if (ValueReader.ReadNodeType<XmlReader>(reader, 822, '͛') != XmlNodeType.Element)
                        {
                            continue;
                        }
                        if (CompareException.CompareStrings<string, string>(AssemblyLocator2.GetNodeName<XmlReader>(reader, 'ǀ', 407), TokenDecoder.DecodeSegment(1534524314, 11, 3), 'ǒ', 409))
                        {
                            string listName = TextHelpers.GetXmlAttribute<string, XmlReader>(reader, PathInfo.ResolveText(1513277468, null, null, 2), 564, 'ȶ');
                            values = new List<string>();
                            // The list is registered before any items are read; later items are
                            // added to this same list object.
                            LinesCache.Add(ObjectExtensions.JoinThree<string, string, string>(fileName, TextDecoder.Decode(2, fileName, 1297452798), listName, 'Ϻ', 920), values);
                        }
                        else if (AssemblyLocator2.GetNodeName<XmlReader>(reader, 'Ä', 147).Equals(ChunkDecoder.DecodeChunk(1225587467, 1, typeof(FileMover), 10L)))
                        {
                            string item = reader.ReadString();
                            values.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads a whole file into ObjectCache. One element kind stores its text as a string and
        /// replaces any existing key. Another kind stores an integer parsed from its text and is
        /// added without removing an existing key first.
        /// </summary>
        public static void ParseXmlValues(string fileName)
        {
            TextValue content = (TextValue)ReadFileText(fileName);
            StringBuilder output = new StringBuilder();
            using (XmlReader reader = Helpers.CreateXmlReader<TextReader>(new StringReader((string)content), 116, 'V'))
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                SocketErrorHelper.c<XmlWriterSettings>(settings, true, 534, 560);
                using (XmlWriter writer = Marker.a<XmlWriterSettings, StringBuilder>(output, settings, 523, 582))
                {
                    while (reader.Read())
                    {
                        if (ValueReader.ReadNodeType<XmlReader>(reader, 345, 'Ĵ') != XmlNodeType.Element)
                        {
                            continue;
                        }
                        if (CompareException.CompareStrings<string, string>(AssemblyLocator2.GetNodeName<XmlReader>(reader, 'ù', 174), TextHelpers.DecodeString(7, null, 977478131), '\u009F', 212))
                        {
                            string valueName = TextHelpers.GetXmlAttribute<string, XmlReader>(reader, PathInfo.ResolveText(1513277462, null, null, 8), 636, 'ɾ');
                            // The text is read before the key check, and this key is built from
                            // fileName, a decoded separator and valueName.
                            string text = Extensions.ReadElementText<XmlReader>(reader, 307, 267);
                            if (ObjectCache.ContainsKey(ObjectExtensions.JoinThree<string, string, string>(fileName, TextDecoder.Decode(1, null, 1297452797), valueName, 'ƾ', 476)))
                            {
                                ObjectCache.Remove(ObjectExtensions.JoinThree<string, string, string>(fileName, TextDecoder.Decode(8, null, 1297452788), valueName, 'Ǭ', 398));
                            }
                            ObjectCache.Add(ObjectExtensions.JoinThree<string, string, string>(fileName, TextDecoder.Decode(2, fileName, 1297452798), valueName, 'Τ', 966), (object)text);
                        }
                        else if (CompareException.CompareStrings<string, string>(AssemblyLocator2.GetNodeName<XmlReader>(reader, 'ƚ', 461), PathInfo.ResolveText(1513277664, null, null, 5), '̪', 865))
                        {
                            string valueName = reader.GetAttribute(PathInfo.ResolveText(1513277468, null, null, 2));
                            // XmlConvert.ToInt32 throws FormatException on non-numeric text and
                            // OverflowException on values outside the int range.
                            int number = XmlConvert.ToInt32(reader.ReadString());
                            ObjectCache.Add(string.Concat(fileName, TextDecoder.Decode(0, null, 1297452796), valueName), (object)number);
                        }
                    }
                }
            }
        }

        public Marker CreateBuffer()
        {
            return new Marker();
        }

        public FileAttributeReader CreateContext()
        {
            return new FileAttributeReader();
        }

        /// <summary>
        /// Any exception from the store is swallowed and turned into a null result, which BuildPath
        /// passes on as a null path.
        /// </summary>
        private static TextValue TryGetEntry(int id)
        {
            TextValue entry = null;
            try
            {
                entry = EntryCache.Get(id);
            }
            catch (Exception)
            {
            }
            return entry;
        }

        public static string ReadFileText(string fileName)
        {
            // The file name is taken relative to BaseDirectory; File.ReadAllText throws when the
            // file is missing or cannot be read.
            return File.ReadAllText(UriHelpers.ConcatText<string, string>(BaseDirectory, fileName, 501, 400));
        }

        public StreamWrapper OpenReader(int id)
        {
            // Expects the id to have an EntryCache mapping. Without one, BuildPath returns null
            // and the PathInfo is built from null.
            PathInfo file = new PathInfo((TextValue)BuildPath(id));
            return (StreamWrapper)new ReadOnlyFileStream(file);
        }

        public static string BuildPath(int id)
        {
            TextValue entry = TryGetEntry(id);
            if (entry == null)
            {
                return null;
            }
            // For example, if BaseDirectory is "C:/app/" and the entry is "ui/Title", the result
            // is "C:/app/ui/Title".
            return (string)(BaseDirectory + entry);
        }

        public class PolicyStub
        {
            /// <summary>
            /// Returns true for every code, mapper and strict value.
            /// </summary>
            public Flag Evaluate(int code, CodeMapper mapper, bool strict)
            {
                return (Flag)true;
            }
        }
    }
}
