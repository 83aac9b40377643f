/*
 * Keeps boolean and string settings in two dictionaries and persists them as JSON in the file at
 * RecordLoader.FilePath. LoadFromStorage gets text through ReadStorageText, which seeds that file
 * from RecordLoader.ResourceName on first use, then swaps in the deserialized dictionaries;
 * GetFlag and GetText read them with caller-supplied fallbacks. Writes go through the
 * SettingsSnapshot from CreateSnapshot, which shares the store's dictionaries, so StoreText and
 * StoreFlag change the live store and SaveToStorage rewrites the file. Most static helpers wrap a
 * GTK or library call and act only when their two trailing arguments XOR to a fixed constant.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security;
using System.Text;
using System.Threading;
using Gtk;
using App.Core;

namespace App.Ui {
    [DataContract]
    public class SettingsStore {
        /// <summary>
        /// The DataMember names become the JSON keys; SettingsSnapshot uses the same field names,
        /// so the JSON it writes loads back here.
        /// </summary>
        [DataMember]
        public Dictionary<string, bool> dataBool = new Dictionary<string, bool>();
        [DataMember]
        public Dictionary<string, string> dataStr = new Dictionary<string, string>();

        public void AttachChangedHandler(EventHandler a) {}

        public SettingsStore() {}

        public virtual void ApplyEntry(SettingsStore a, string b) {}

        public void LoadFromStorage() {
            SettingsStore a;
            // Reading and encoding happen before the try block, so file errors from
            // ReadStorageText propagate to the caller instead of being swallowed.
            string b = ReadStorageText() ;
            var c = new MemoryStream(Encoding.UTF8.GetBytes(b));

            // Any parse failure is swallowed and both dictionaries keep their previous contents.
            try {
                // DataContractJsonSerializer does not run constructors or field initializers, so a
                // key missing from the JSON leaves that dictionary null and it replaces the
                // current one.
                a = (SettingsStore)new DataContractJsonSerializer(typeof(SettingsStore)).ReadObject((Stream)c);
                dataStr = a.dataStr;
                dataBool = a.dataBool;
            } catch (Exception) {
            } finally {
                c.Close();
            }
        }

        /// <summary>
        /// Both dictionaries are shared by reference, not copied; a later LoadFromStorage replaces
        /// the store's references, leaving older snapshots on the old dictionaries.
        /// </summary>
        public SettingsSnapshot CreateSnapshot() {
            return new SettingsSnapshot { dataBool = dataBool, dataStr = dataStr };
        }

        public string ReadStorageText() {
            string d3;
            bool d1 = false;
            try {
                // The ref flag records whether the lock was taken, so the finally block calls
                // Monitor.Exit only after a successful Enter.
                Monitor.Enter(this, ref d1);
                if (File.Exists(RecordLoader.FilePath)) {
                    // FileShare.ReadWrite lets the file open even while another handle has it open
                    // for writing.
                    var d4 = new StreamReader(new FileStream(RecordLoader.FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) ;
                    d3 = d4.ReadToEnd();
                    d4.Close();
                } else {
                    string d5 = File.ReadAllText(RecordLoader.ResourceName, Encoding.UTF8);
                    // Writes the default text to RecordLoader.FilePath so later reads take the
                    // first branch.
                    SettingsSnapshot.WriteStorageText(d5);
                    d3 = d5;
                }
            } finally {
                if (d1) {
                    Monitor.Exit(this);
                }
            }

            return d3;
        }

        /// <summary>
        /// Throws when the key is null; a stored key is converted through EntryHelpers.PickValue,
        /// otherwise the fallback b is returned unchanged.
        /// </summary>
        public Flag GetFlag(string a, Flag b) {
            if (a == null) {
                throw new WidgetException(ConfigWindow.WindowBuilder.LookupString(620636009, 8, 2));
            }
            if (dataBool.ContainsKey(a)) {
                return EntryHelpers.PickValue(dataBool[a], 210, 'ø');
            }
            return b;
        }

        public TextValue GetText(string a, TextValue b) {
            if (a == null) {
                throw new LookupException(ConfigWindow.WindowBuilder.LookupString(620636013, 12, 6));
            }
            if (!dataStr.ContainsKey(a)) {
                return b;
            }
            // A key stored with a null value, which StoreText permits, counts as missing and
            // yields the fallback.
            if (dataStr[a] == null) {
                return b;
            }
            return CheckButtonView.ReadText<string>(dataStr[a], 551, 582);
        }

        [SecuritySafeCritical]
        internal static Flag BitwiseAnd(Flag a, Flag b, char c, short d) {
            // When the XOR check fails, the result is default(Flag) rather than either input.
            if ((d ^ c) == 106) {
                return a & b;
            }
            return default(Flag);
        }

        [SecuritySafeCritical]
        internal static void ConnectFocusOut<T0, T1>(T0 a, T1 b, char c, char d) where T0 : Widget {
            if ((c ^ d) == 78) {
                a.FocusOutEvent += (FocusOutEventHandler)(object)b;
            }
        }

        [SecuritySafeCritical]
        internal static void ConnectKeyPress<T0, T1>(T1 a, T0 b, char c, int d) where T1 : Widget {
            if ((c ^ d) == 126) {
                a.KeyPressEvent += (KeyPressEventHandler)(object)b;
            }
        }

        public class WidgetHelpers {
            public WidgetHelpers() {}

            /// <summary>
            /// Stand-in for the missing decoder: a stable token built from the two arguments that
            /// pick the entry (the decoders present index their table by such a pair), never the
            /// hidden text.
            /// </summary>
            internal static string DecodeEntry(System.Reflection.Assembly a, int b, int c) {
                return string.Join("_", "DecodeEntry", b ^ c);
            }

            [SecuritySafeCritical]
            internal static bool IsWidgetVisible<T0>(T0 a, short b, int c) where T0 : Widget {
                if ((c ^ b) == 54) {
                    return a.Visible;
                }
                return false;
            }

            [SecuritySafeCritical]
            internal static void SetWidthRequest<T0>(T0 a, int b, int c, int d) where T0 : Widget {
                if ((d ^ c) == 104) {
                    a.WidthRequest = b;
                }
            }

            [SecuritySafeCritical]
            internal static Gdk.Key GetKey<T0>(T0 a, int b, short c) where T0 : Gdk.EventKey {
                if ((c ^ b) == 114) {
                    return a.Key;
                }
                return default(Gdk.Key);
            }

            [SecuritySafeCritical]
            internal static void SetJustification<T0>(T0 a, Justification b, int c, int d) where T0 : Label {
                if ((c ^ d) == 93) {
                    a.Justify = b;
                }
            }

            [SecuritySafeCritical]
            internal static bool AreTypesEqual<T0, T1>(T1 a, T0 b, short c, char d) where T0 : Type where T1 : Type {
                if ((c ^ d) == 29) {
                    return (Type)a != (Type)b;
                }
                return true;
            }
        }

        /// <summary>
        /// Has no DataContract attribute, so the serializer writes its public fields under their
        /// own names.
        /// </summary>
        public class SettingsSnapshot {
            public Dictionary<string, bool> dataBool;
            public Dictionary<string, string> dataStr;

            public void StoreText(TextValue a, TextValue b) {
                string c = SettingsPanel.ReadText<TextValue>(a, 888, 768) ;
                string d = SettingsPanel.ReadText<TextValue>(b, 816, 840) ;
                if (c == null) {
                    throw new FocusStateException(ConfigWindow.WindowBuilder.LookupString(620636008, 8, 3));
                }
                // Only the key is checked for null; a null value is stored and later read by
                // GetText as missing.
                dataStr[c] = d;
            }

            public void StoreFlag(TextValue a, Flag b) {
                string c = SettingsPanel.ReadText<TextValue>(a, 965, 957) ;
                bool d = WidgetBase.CastToBool(b, 882, '\u0358');
                if (c == null) {
                    throw new WidgetAccessException(ConfigWindow.WindowBuilder.LookupString(620636011, 9, 0));
                }
                dataBool[c] = d;
            }

            /// <summary>
            /// Serialization or write failures go to ErrorLogger.Log and are not rethrown, so
            /// callers cannot tell whether the save succeeded.
            /// </summary>
            public void SaveToStorage() {
                try {
                    MemoryStream a = new MemoryStream();
                    new DataContractJsonSerializer(typeof(SettingsStore.SettingsSnapshot)).WriteObject((Stream)a, (object) this);
                    string b = Encoding.UTF8.GetString(a.ToArray(), 0, (int)a.Length);
                    a.Close();
                    WriteStorageText(b);
                } catch (Exception e) {
                    ErrorLogger.Log(e);
                }
            }

            public static void WriteStorageText(string a) {
                // Replaces the whole file without taking the lock that ReadStorageText uses.
                File.WriteAllText(RecordLoader.FilePath, a, Encoding.UTF8) ;
            }

            public SettingsSnapshot() {}

            [SecuritySafeCritical]
            internal static void AddClickedHandler<T0, T1>(T1 a, T0 b, int c, int d) where T0 : class where T1 : Button {
                // Unlike the other helpers it has no XOR check and always subscribes; the cast
                // throws if b is not an EventHandler.
                a.Clicked += (EventHandler)(object)b;
            }

            [SecuritySafeCritical]
            internal static string ConvertToString(int a, char b, int c) {
                object d = null;
                // For example b = '\0' and c = 60 gives 0 ^ 60 = 60 and fetches the resource; c =
                // 61 returns null, as does a resource that is not a string.
                if ((b ^ c) == 60) {
                    d = ResourceItem.GetString(a);
                }
                return d as string;
            }

            [SecuritySafeCritical]
            internal static object CloneImage<T0>(T0 a, char b, int c) where T0 : System.Drawing.Image {
                object d = null;
                // With a failed check the clone is skipped and null is returned.
                if ((b ^ c) == 60) {
                    d = a.Clone();
                }
                return d;
            }
        }
    }
}
