/*
 * Wraps a string in a reference type with conversions to and from string, concatenation,
 * comparison, search, replace, split and byte conversion. Most members pass Value to static
 * helpers in other classes together with pairs of integer or char arguments, then wrap the result
 * again. Null handling differs by member. The implicit conversions map null to null, and the +
 * operators treat a null TextValue as empty through OrEmpty. Members that read other.Value, such
 * as CompareTo, CompareIgnoreCase and the copy constructor, throw on null.
 */
using System;
using System.Text;

namespace App.Core {
	public partial class TextValue : IComparable<TextValue> {
		/// <summary>
		/// Starts empty, but new TextValue(null) stores null here, and OrEmpty does not replace a
		/// null Value.
		/// </summary>
		public string Value = "";
		public TextValue() {
			Value = "";
		}
		public TextValue(string text) {
			Value = text;
		}
		public static implicit operator string(TextValue text) {
			// A null TextValue becomes a null string, not an empty one.
			if (text == null) return null;
			else return (string)ReadOnlyFileStream.CopyValue<string>(text.Value, '/', 87);
		}
		public static implicit operator TextValue(string text) {
			// A null string gives a null TextValue, so later member calls on it throw; the +
			// operators guard against that with OrEmpty.
			if (null == text) return null;
			else return new TextValue(text);
		}
		/// <summary>
		/// Parses the text as a decimal long.
		/// </summary>
		public static explicit operator long(TextValue text) {
			// Reads Value before parsing, so a null TextValue throws NullReferenceException.
			return ValueReader.ParseLong<string>(text.Value, 0, 0);
		}
		/// <summary>
		/// True when the text starts with the given prefix.
		/// </summary>
		public bool c(string prefix) {
			return this.Value.StartsWith(prefix);
		}
		/// <summary>
		/// The length of the text.
		/// </summary>
		public int c() {
			return this.Value.Length;
		}
		/// <summary>
		/// The text with every oldText replaced by newText.
		/// </summary>
		public TextValue c(string oldText, string newText) {
			return this.ReplaceText(oldText, newText);
		}
		/// <summary>
		/// This value as a comparable.
		/// </summary>
		public IComparable<TextValue> g() {
			return this;
		}
		/// <summary>
		/// The plain text.
		/// </summary>
		public string u {
			get { return this.Value; }
		}
		public static CharBuffer[] ToRawArray(ItemList<TextValue> items) {
			// One slot per item, each filled by an explicit cast of the item's Value; a null item
			// throws.
			CharBuffer[] result = new CharBuffer[items.Count];
			for (int index = 0; index < result.Length; index++)
				result[index] = (CharBuffer)items[index].Value;
			return result;
		}
		public static TextValue OrEmpty(TextValue text) {
			// Returns a fresh empty instance on each call, never a shared one.
			if (text == null) return new TextValue();
			else return text;
		}
		public static TextValue operator +(TextValue left, TextValue right) {
			// For example, null + "ab" gives "ab", because OrEmpty turns the null side into an
			// empty TextValue.
			System.Text.StringBuilder builder = new System.Text.StringBuilder((TextValue.OrEmpty(left)).Value);
			builder.Append(TextValue.OrEmpty(right).Value);
			return (TextValue)builder.ToString();
		}
		public static TextValue operator +(TextValue left, string right) {
			System.Text.StringBuilder builder = new System.Text.StringBuilder((TextValue.OrEmpty(left)).Value);
			// A null right string appends nothing.
			builder.Append(right);
			return (TextValue)builder.ToString();
		}
		public static TextValue operator +(string left, TextValue right) {
			// A null left string starts the builder empty.
			System.Text.StringBuilder builder = new System.Text.StringBuilder(left);
			builder.Append(TextValue.OrEmpty(right).Value);
			return (TextValue)builder.ToString();
		}
		public static TextValue operator +(TextValue left, int right) {
			System.Text.StringBuilder builder = new System.Text.StringBuilder((TextValue.OrEmpty(left)).Value);
			// The int is appended as decimal text, so "x" + 5 gives "x5".
			builder.Append(right);
			return (TextValue)builder.ToString();
		}
		public static TextValue operator +(int left, TextValue right) {
			// Here 5 + "x" gives "5x".
			System.Text.StringBuilder builder = new System.Text.StringBuilder(left.ToString());
			builder.Append(TextValue.OrEmpty(right).Value);
			return (TextValue)builder.ToString();
		}
		public TextValue Copy() {
			return new TextValue(ResolverStub.NormalizeText<string>((TextValue.OrEmpty(this)).Value, 54, '\u0008'));
		}
		public TextValue Self() {
			return (TextValue)BufferWriter.ToText<object>(this, 'Ó', 152);
		}
		public override string ToString() {
			return Value;
		}
		public override bool Equals(object other) {
			TextValue text;
			// Accepts a string or a TextValue; null or any other type compares unequal.
			if (other == null) {
				return false;
			} else if (other is string) {
				text = new TextValue((string)other);
			} else {
				text = other as TextValue;
				if (text == null) return false;
			}
			return CompareException.CompareStrings<string, string>(text.Value, this.Value, 'Ċ', 321);
		}
		public override int GetHashCode() {
			// Hashes Value, while ComputeHash below passes the whole object.
			return HashHelper.ComputeHash<object>(this.Value, 41, 19);
		}
		public Flag ToOg(object other) {
			return (Flag)StringUtil.AreEqual<object, object>(this, other, 'ɿ', 609);
		}
		public int ComputeHash() {
			return HashHelper.ComputeHash<object>(this, 989, 999);
		}
		public int FindIn(TextValue other) {
			return ValueProvider.FindLastIndex<string, string>(this.Value, (string)other, 160, 250);
		}
		public TextValue ReplaceFirst(string oldText, string newText) {
			int index = ComparisonException.IndexOfText<string, string>(this.Value, oldText, 507, 426);
			// When oldText is absent, the same instance is returned, not a copy.
			if (index < 0) return this;
			// For example, with "a-b-c", oldText "-" and a match at index 1, the tail starts at 1
			// + 1 = 2, giving "b-c" after newText.
			return (TextValue)(RegexMatchCursor.SafeSubstring<string>(this.Value, 0, index, 'Ƙ', 393) + newText + this.Value.Substring(index + oldText.Length));
		}
		public int CompareTo(TextValue other) {
			// other must be non-null, because its Value is read directly.
			return ComparisonException.CompareText<string, string>(this.Value, other.Value, '\u0002', 2);
		}
		public TextValue(byte[] bytes) {
			this.Value = HashingHelper.GetEncoding(380, 293).GetString(bytes);
		}
		public TextValue Combine(string oldText, string newText) {
			return (TextValue)StreamException.ReplaceText<string, string, string>(this.Value, oldText, newText, 'Ȧ', 534);
		}
		public static string FormatObject(object value) {
			return BufferWriter.ToText<object>(value, 'Ȏ', 581);
		}
		public bool ContainsText(string text) {
			return CompareException.CompareStrings<string, string>(this.Value, text, 'ψ', 898);
		}
		public int FindIndex(string text) {
			return ComparisonException.IndexOfText<string, string>(this.Value, text, 997, 948);
		}
		public int FindIndexFrom(string text, int startIndex) {
			return Helpers.IndexOfString<string, string>(this.Value, text, startIndex, 394, 442);
		}
		public TextValue(TextValue other) {
			// Shares the other instance's string and throws if other is null.
			this.Value = other.Value;
		}
		public static TextValue Join(string format, TextValue argument) {
			return (TextValue)SyncStringBuilder.Format<string, object>(format, argument, 922, 932);
		}
		public TextValue ReplaceText(string oldText, string newText) {
			return (TextValue)StreamException.ReplaceText<string, string, string>(this.Value, oldText, newText, 'Ǒ', 481);
		}
		public TextValue[] Split(string separator) {
			// Passes StringSplitOptions.None and int.MaxValue, the values that keep empty parts
			// and set no limit on their number.
			string[] parts = ActivationException.SplitText<string>(this.Value, new string[1] { separator }, int.MaxValue, StringSplitOptions.None, 322, 'ŀ');
			TextValue[] result = new TextValue[parts.Length];
			for (int index = 0; index < parts.Length; index++)
				result[index] = (TextValue)parts[index];
			return result;
		}
		public int CountOf(string text) {
			return ValueProvider.FindLastIndex<string, string>(this.Value, text, 882, 808);
		}
		public TextValue Substring(int start, int end) {
			// Takes an end index, not a length: Substring(2, 5) passes start 2 and length 3.
			return (TextValue)RegexMatchCursor.SafeSubstring<string>(this.Value, start, end - start, '̇', 790);
		}
		public TextValue(byte[] bytes, string encodingName) {
			// Encoding.GetEncoding throws for an unknown encoding name.
			this.Value = System.Text.Encoding.GetEncoding(encodingName).GetString(bytes);
		}
		public TextValue Skip(int count) {
			return (TextValue)StreamException.GetSubstring<string>(this.Value, count, 'Ł', 267);
		}
		public bool EndsWithText(string text) {
			return TextHelpers.ContainsText<string, string>(this.Value, text, 'ι', 'α');
		}
		public Flag Match(string pattern) {
			return (Flag)BufferWriter.EndsWithText<string, string>(this.Value, pattern, 770, 863);
		}
		public TextValue Trim() {
			return new TextValue(StreamProcessor.BufferState.ToLowerName<string>(this.Value, 450, 399));
		}
		public TextValue Normalize() {
			return new TextValue(PathInfo.TrimValue<string>(this.Value, '͈', 869));
		}
		public int Length() {
			return StreamAdapter.MeasureLength<string>(this.Value, 757, 740);
		}
		public byte[] ToBytes() {
			// Allocates two bytes per measured char, so "abc" gives 6 bytes. BlockCopy then copies
			// exactly that many bytes, so the char array must be at least that long.
			byte[] bytes = new byte[StreamAdapter.MeasureLength<string>(this.Value, 605, 588) * 2];
			System.Buffer.BlockCopy((Array)TaskState.ReadChars<string>(this.Value, 477, 'ƹ'), 0, (Array)bytes, 0, bytes.Length);
			return bytes;
		}
		public bool HasMatch(string pattern) {
			// True when the counted matches are above zero.
			return MissingFileException.CountMatches<System.Text.RegularExpressions.MatchCollection>(ValueHolder.FindMatches<string, string>(this.Value, pattern, 'Ƿ', 477), 894, '̓') > 0;
		}
		public int CompareIgnoreCase(TextValue other) {
			// Only this side is lowered through the helper. The other side uses string.ToLower,
			// which follows the current culture, and it throws if other is null.
			return StreamProcessor.BufferState.ToLowerName<string>(this.Value, 523, 582).CompareTo(other.Value.ToLower());
		}
	}
}
