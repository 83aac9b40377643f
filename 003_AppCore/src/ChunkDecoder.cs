namespace App.Core
{
    /// <summary>
    /// The two-argument methods have empty bodies, so calling them changes nothing and raises
    /// nothing.
    /// </summary>
    public class ChunkDecoder
    {
        /// <summary>
        /// Stand-in for the missing decoder: a stable token built from the two arguments that pick
        /// the entry (the decoders present index their table by such a pair), never the hidden
        /// text.
        /// </summary>
        internal static string DecodeChunk(int id, int offset, System.Type type, long length)
        {
            return string.Join("_", "DecodeChunk", id ^ offset);
        }

        public static void Connect(TextValue first, TextValue second)
        {
        }

        public static void Link(TextValue first, TextValue second)
        {
        }

        public static void Attach(TextValue first, TextValue second)
        {
        }

        public static void Detach(TextValue first, TextValue second)
        {
        }

        public static TextValue CreateHandle()
        {
            // The timestamp is formatted with the string TextDecoder.Decode returns.
            return (TextValue)TimeoutFaultException.ReadTimestamp('ǖ', 482).ToString(TextDecoder.Decode(8, null, 1297452773));
        }

        public static void Bind(TextValue first, TextValue second)
        {
        }

        public ChunkDecoder()
        {
        }
    }
}
