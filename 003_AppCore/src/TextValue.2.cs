using System.Text;
using System.Text.RegularExpressions;

namespace App.Core {
	/// <summary>
	/// The names under which the pages (004_AppPages, where this class is called Resource and
	/// ItemKey) use the Java String operations. Each one does its work through the member above
	/// that already plays the role.
	/// </summary>
	public partial class TextValue {
		/// <summary>
		/// True when other is equal text (equals); see Equals.
		/// </summary>
		public Flag Matches(object other) {
			return ToOg(other);
		}
		/// <summary>
		/// True when other is equal text (equals); see Equals.
		/// </summary>
		public Flag q(object other) {
			return ToOg(other);
		}
		/// <summary>
		/// True when the text of part occurs anywhere in this text (contains). A null part is never
		/// contained.
		/// </summary>
		public bool Contains(object part) {
			if (part == null) return false;
			return FindIndex(part.ToString()) >= 0;
		}
		/// <summary>
		/// True when the text starts with the given prefix (startsWith); the same as c(string).
		/// </summary>
		public bool a(string prefix) {
			return c(prefix);
		}
		/// <summary>
		/// The text from start up to, not including, end (substring(start, end)).
		/// </summary>
		public TextValue a(int start, int end) {
			return Substring(start, end);
		}
		/// <summary>
		/// The text encoded as UTF-8 (getBytes), the encoding the Java original wrote with.
		/// </summary>
		public byte[] a() {
			return Encoding.UTF8.GetBytes(Value);
		}
		/// <summary>
		/// The text encoded as UTF-8 (getBytes); the same as a().
		/// </summary>
		public byte[] o() {
			return a();
		}
		/// <summary>
		/// The text from start up to, not including, end; the same as Substring.
		/// </summary>
		public TextValue Slice(int start, int end) {
			return Substring(start, end);
		}
		/// <summary>
		/// The index of the first occurrence of text, or -1 (indexOf).
		/// </summary>
		public int d(string text) {
			return FindIndex(text);
		}
		/// <summary>
		/// The index of the first occurrence of text, or -1 (indexOf).
		/// </summary>
		public int f(string text) {
			return FindIndex(text);
		}
		/// <summary>
		/// The index of the first occurrence of text at or after startIndex, or -1 (indexOf).
		/// </summary>
		public int f(string text, int startIndex) {
			return FindIndexFrom(text, startIndex);
		}
		/// <summary>
		/// The index of the last occurrence of text, or -1 (lastIndexOf).
		/// </summary>
		public int v(string text) {
			return CountOf(text);
		}
		/// <summary>
		/// The text from start to the end (substring(start)).
		/// </summary>
		public TextValue o(int start) {
			return Skip(start);
		}
		/// <summary>
		/// Negative, zero or positive as this text sorts before, with or after other (compareTo).
		/// </summary>
		public int x(TextValue other) {
			return CompareTo(other);
		}
		/// <summary>
		/// The text with every oldText replaced by newText (replace).
		/// </summary>
		public TextValue j(string oldText, string newText) {
			return ReplaceText(oldText, newText);
		}
		/// <summary>
		/// True when the whole text matches the regular expression (matches), not just a part of it.
		/// </summary>
		public Flag Lookup(string pattern) {
			return (Flag)Regex.IsMatch(Value, "^(?:" + pattern + @")\z");
		}
		/// <summary>
		/// The number of characters (length).
		/// </summary>
		public int GetLength() {
			return Length();
		}
		/// <summary>
		/// The plain text.
		/// </summary>
		public string AsText() {
			return u;
		}
	}
}
