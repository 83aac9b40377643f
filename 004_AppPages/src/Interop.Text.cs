using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using App.Core;

// Text, numbers, patterns and dates as the Java original used them (CharSequence, Pattern,
// Long, Integer, SimpleDateFormat, DecimalFormat, Date, Calendar, Log), each on the App.Core
// class that already plays the role where there is one.
namespace App.Core
{
	/// <summary>
	/// The array forms of text lists that the pages (where this class is Resource) hand to lists
	/// and menus (CharSequence[]). They sit here, beside the Interop.Codec they produce, because
	/// 003_AppCore does not see the pages' types.
	/// </summary>
	public partial class TextValue
	{
		/// <summary>
		/// The texts of the list as an array of Codec, in order (toArray(new CharSequence[n])).
		/// </summary>
		public static Interop.Codec[] ToArray(ItemList<TextValue> items)
		{
			CharBuffer[] raw = ToRawArray(items);
			Interop.Codec[] result = new Interop.Codec[raw.Length];
			for (int index = 0; index < raw.Length; index++)
			{
				result[index] = new Interop.Codec(raw[index].Value);
			}
			return result;
		}

		/// <summary>
		/// The texts of the list as an array of Codec; the same as ToArray.
		/// </summary>
		public static Interop.Codec[] r(ItemList<TextValue> items)
		{
			return ToArray(items);
		}
	}
}

namespace Interop
{
	/// <summary>
	/// A read-only character sequence (the Java CharSequence): text as lists, labels and menus take
	/// it. Every Resource converts to it by an explicit cast, and back.
	/// </summary>
	public partial class Codec : CharBuffer
	{
		public Codec(string value) : base(value)
		{
		}

		/// <summary>A null text gives a null sequence.</summary>
		public static explicit operator Codec(TextValue text)
		{
			if ((object)text == null)
			{
				return null;
			}
			return new Codec(text.Value);
		}

		/// <summary>A null string gives a null sequence.</summary>
		public static explicit operator Codec(string text)
		{
			if (text == null)
			{
				return null;
			}
			return new Codec(text);
		}

		/// <summary>The text of the sequence (toString); a null sequence gives null.</summary>
		public static explicit operator TextValue(Codec sequence)
		{
			if ((object)sequence == null)
			{
				return null;
			}
			return new TextValue(sequence.Value);
		}
	}

	/// <summary>
	/// A text made for a label, such as a message with line breaks (the Android Spanned that a
	/// dialog shows). It is a Codec, so labels take it like any other text.
	/// </summary>
	public partial class EventBinding : Codec
	{
		public EventBinding(string text) : base(text)
		{
		}

		public EventBinding(TextValue text) : base((string)text)
		{
		}
	}

	/// <summary>
	/// A compiled regular expression (the Java Pattern), on App.Core.Request: its matcher is an
	/// App.Core.RegexMatchCursor (Cursor2). The flags are those of Request: DefaultFlag matches
	/// without regard to case, 0 matches case for case.
	/// </summary>
	public partial class Converter : Request
	{
		/// <summary>The flag for a match without regard to case (Pattern.CASE_INSENSITIVE).</summary>
		public static int DefaultOptions = Request.DefaultFlag;

		/// <summary>The flag for a match without regard to case (Pattern.CASE_INSENSITIVE).</summary>
		public static int d = Request.DefaultFlag;

		/// <summary>Compiles the expression with the flags (Pattern.compile(regex, flags)).</summary>
		public static new Converter Create(string regex, int flags)
		{
			Converter pattern = new Converter();
			pattern.Label = regex;
			pattern.Offset = flags;
			return pattern;
		}

		/// <summary>Compiles the expression with the flags (Pattern.compile(regex, flags)).</summary>
		public static Converter c(string regex, int flags)
		{
			return Create(regex, flags);
		}

		/// <summary>Compiles the expression, matching case for case (Pattern.compile(regex)).</summary>
		public static Converter g(string regex)
		{
			return Create(regex, 0);
		}

		/// <summary>A matcher of the expression over the text (matcher).</summary>
		public RegexMatchCursor q(TextValue text)
		{
			return CreateRequest(text);
		}

		/// <summary>A matcher of the expression over the text (matcher).</summary>
		public RegexMatchCursor Match(TextValue text)
		{
			return CreateRequest(text);
		}
	}

	/// <summary>
	/// Failure reports and enum helpers, on App.Core.ErrorLogger (whose q(Exception) writes the
	/// failure to the error output).
	/// </summary>
	public partial class Converter2 : ErrorLogger
	{
		/// <summary>Writes the failure to the error output, as q does.</summary>
		public static void Report(Exception error)
		{
			Log(error);
		}

		/// <summary>The failure as one line of text: its type and message (Throwable.toString).</summary>
		public static string g(Exception error)
		{
			return (string)(TextValue)Format(error);
		}

		/// <summary>The failure as one line of text: its type and message (Throwable.toString).</summary>
		public static TextValue o(Exception error)
		{
			return (TextValue)Format(error);
		}

		/// <summary>The value as text, "null" for null (String.valueOf).</summary>
		public static TextValue ToResource(object value)
		{
			if (value == null)
			{
				return "null";
			}
			return (TextValue)c(value);
		}

		/// <summary>The number of an enum value (its code, as a menu item id).</summary>
		public static int FromEnum(Enum value)
		{
			return Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}

		/// <summary>The number of an enum value; the same as FromEnum.</summary>
		public static int k(Enum value)
		{
			return FromEnum(value);
		}

		/// <summary>
		/// Every value of the enum type T in the order of their numbers (values()); the argument
		/// only names the enum.
		/// </summary>
		public static T[] x<T>(Enum value)
		{
			return (T[])Enum.GetValues(typeof(T));
		}
	}

	/// <summary>
	/// A boxed long (the Java Long), on App.Core.Ticks: it converts to long and back.
	/// </summary>
	public partial class BoxedValue : Ticks
	{
		public BoxedValue()
		{
		}

		public BoxedValue(long value) : base(value)
		{
		}

		/// <summary>Reads the text as a decimal long (Long.parseLong).</summary>
		public static long r(TextValue text)
		{
			return Parse(text);
		}

		/// <summary>The greatest long (Long.MAX_VALUE).</summary>
		public static long j()
		{
			return MaxTicks;
		}

		/// <summary>Negative, zero or positive as this value is less than, equal to or greater than other (compareTo).</summary>
		public int q(BoxedValue other)
		{
			return CompareValue(other);
		}

		public static implicit operator BoxedValue(long value)
		{
			return new BoxedValue(value);
		}
	}

	/// <summary>
	/// A boxed int (the Java Integer), on App.Core.NumericWrapper: it converts to int and back.
	/// </summary>
	public partial class IResult : NumericWrapper
	{
		public IResult()
		{
		}

		public IResult(int value) : base(value)
		{
		}

		/// <summary>Reads the text as a decimal int (Integer.parseInt).</summary>
		public static int v(string text)
		{
			return ParseName(text);
		}

		/// <summary>The decimal text of the int (Integer.toString), as the callers take it: a text.</summary>
		public static object a(int value)
		{
			return (TextValue)value.ToString(CultureInfo.InvariantCulture);
		}

		public static explicit operator IResult(int value)
		{
			return new IResult(value);
		}
	}

	/// <summary>
	/// The debug log (android.util.Log): every line goes to the error output with its tag.
	/// </summary>
	public static partial class Logger
	{
		public static void Write(TextValue tag, TextValue message)
		{
			Console.Error.WriteLine((string)tag + ": " + (string)message);
		}
	}

	/// <summary>
	/// The failure of a date or number that does not read (the Java ParseException).
	/// </summary>
	public partial class ht : Exception
	{
		public ht(string message) : base(message)
		{
		}

		public ht(string message, Exception inner) : base(message, inner)
		{
		}
	}

	/// <summary>
	/// A point in time (the Java Date), kept as milliseconds since 1 January 1970 UTC.
	/// </summary>
	public partial class Counter2 : IComparable<Counter2>
	{
		private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		/// <summary>Milliseconds since 1 January 1970 UTC.</summary>
		public readonly long Time;

		public Counter2(long milliseconds)
		{
			Time = milliseconds;
		}

		/// <summary>A time without a kind is taken as local time.</summary>
		public Counter2(DateTime time)
		{
			Time = ToMilliseconds(time);
		}

		/// <summary>The current time in milliseconds since 1 January 1970 UTC (System.currentTimeMillis).</summary>
		public static long o()
		{
			return ToMilliseconds(DateTime.UtcNow);
		}

		internal static long ToMilliseconds(DateTime time)
		{
			if (time.Kind == DateTimeKind.Unspecified)
			{
				time = DateTime.SpecifyKind(time, DateTimeKind.Local);
			}
			return (long)(time.ToUniversalTime() - Epoch).TotalMilliseconds;
		}

		/// <summary>The time as a local DateTime.</summary>
		public DateTime ToLocalTime()
		{
			return Epoch.AddMilliseconds(Time).ToLocalTime();
		}

		/// <summary>Negative, zero or positive as this time is before, at or after other (compareTo).</summary>
		public int CompareTo(Counter2 other)
		{
			return Time.CompareTo(other.Time);
		}
	}

	/// <summary>
	/// A local calendar date and time with Java's field numbers (the Java Calendar): fields are set
	/// with a and moved with q. The date-and-time field of day is named O, because the instance
	/// method o (compareTo) has its name in lower case.
	/// </summary>
	public partial class IDispatcher : IComparable<IDispatcher>
	{
		/// <summary>The day of the month (Calendar.DATE).</summary>
		public static int O = 5;

		/// <summary>The hour of the day, 0 to 23 (Calendar.HOUR_OF_DAY).</summary>
		public static int j = 11;

		/// <summary>The minute (Calendar.MINUTE).</summary>
		public static int i = 12;

		/// <summary>The second (Calendar.SECOND).</summary>
		public static int d = 13;

		/// <summary>The millisecond (Calendar.MILLISECOND).</summary>
		public static int r = 14;

		/// <summary>The year (Calendar.YEAR).</summary>
		public static int Year = 1;

		/// <summary>The month, 0 for January (Calendar.MONTH).</summary>
		public static int Month = 2;

		/// <summary>The local date and time.</summary>
		protected DateTime Value;

		public IDispatcher()
		{
			Value = DateTime.Now;
		}

		/// <summary>A calendar set to now in local time (Calendar.getInstance).</summary>
		public static IDispatcher GetInstance()
		{
			return new ud();
		}

		/// <summary>Sets a field to the value (set); the other fields keep theirs.</summary>
		public void a(int field, int value)
		{
			DateTime now = Value;
			if (field == Year)
			{
				Value = now.AddYears(value - now.Year);
			}
			else if (field == Month)
			{
				Value = now.AddMonths(value - (now.Month - 1));
			}
			else if (field == O)
			{
				Value = now.AddDays(value - now.Day);
			}
			else if (field == j)
			{
				Value = now.AddHours(value - now.Hour);
			}
			else if (field == i)
			{
				Value = now.AddMinutes(value - now.Minute);
			}
			else if (field == d)
			{
				Value = now.AddSeconds(value - now.Second);
			}
			else if (field == r)
			{
				Value = now.AddMilliseconds(value - now.Millisecond);
			}
			else
			{
				throw new ArgumentOutOfRangeException("field", field, "Unknown calendar field.");
			}
		}

		/// <summary>Adds the amount to a field, carrying into the larger fields (add).</summary>
		public void q(int field, int amount)
		{
			if (field == Year)
			{
				Value = Value.AddYears(amount);
			}
			else if (field == Month)
			{
				Value = Value.AddMonths(amount);
			}
			else if (field == O)
			{
				Value = Value.AddDays(amount);
			}
			else if (field == j)
			{
				Value = Value.AddHours(amount);
			}
			else if (field == i)
			{
				Value = Value.AddMinutes(amount);
			}
			else if (field == d)
			{
				Value = Value.AddSeconds(amount);
			}
			else if (field == r)
			{
				Value = Value.AddMilliseconds(amount);
			}
			else
			{
				throw new ArgumentOutOfRangeException("field", field, "Unknown calendar field.");
			}
		}

		/// <summary>The date and time as a Counter2 (getTime).</summary>
		public Counter2 e()
		{
			return new Counter2(Value);
		}

		/// <summary>Sets the date and time from a Counter2 (setTime).</summary>
		public void SetTime(Counter2 time)
		{
			Value = time.ToLocalTime();
		}

		/// <summary>Negative, zero or positive as this time is before, at or after other's (compareTo).</summary>
		public int o(IDispatcher other)
		{
			return Value.CompareTo(other.Value);
		}

		public int CompareTo(IDispatcher other)
		{
			return o(other);
		}
	}

	/// <summary>
	/// The Gregorian calendar (the Java GregorianCalendar), set to now.
	/// </summary>
	public partial class ud : IDispatcher
	{
		public ud()
		{
		}
	}

	/// <summary>
	/// Writes and reads dates by a Java date pattern (the Java SimpleDateFormat): the letters
	/// y, M, d, H, h, k, K, m, s, S, a, E and z, quoted text in single quotes, other characters as
	/// they are.
	/// </summary>
	public partial class IHandlerSource
	{
		/// <summary>The Java pattern as given.</summary>
		public readonly string Pattern;

		/// <summary>The same pattern in .NET custom date format.</summary>
		private readonly string format;

		public IHandlerSource(TextValue pattern)
		{
			Pattern = (string)pattern ?? "";
			format = Translate(Pattern);
		}

		/// <summary>The date as text by the pattern (format).</summary>
		public TextValue a(Counter2 date)
		{
			return date.ToLocalTime().ToString(format, CultureInfo.CurrentCulture);
		}

		/// <summary>The date as text by the pattern (format).</summary>
		public TextValue Format(Counter2 date)
		{
			return a(date);
		}

		/// <summary>
		/// The date the text gives by the pattern, as a Counter2 (parse); throws ht when the text
		/// does not read.
		/// </summary>
		public object v(TextValue text)
		{
			DateTime time;
			if ((object)text == null || !DateTime.TryParseExact((string)text, format, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.AssumeLocal, out time))
			{
				throw new ht("Unparseable date: \"" + (string)text + "\"");
			}
			return new Counter2(time);
		}

		/// <summary>
		/// The .NET custom format of a Java date pattern. Runs of a pattern letter keep their
		/// length; letters without a .NET form and every other character are quoted.
		/// </summary>
		internal static string Translate(string pattern)
		{
			StringBuilder result = new StringBuilder();
			int index = 0;
			while (index < pattern.Length)
			{
				char letter = pattern[index];
				if (letter == '\'')
				{
					// A quoted part runs to the next single quote; two quotes stand for one quote,
					// inside or outside a quoted part.
					StringBuilder quoted = new StringBuilder();
					index++;
					if (index < pattern.Length && pattern[index] == '\'')
					{
						AppendLiteral(result, "'");
						index++;
						continue;
					}
					while (index < pattern.Length)
					{
						if (pattern[index] == '\'')
						{
							if (index + 1 < pattern.Length && pattern[index + 1] == '\'')
							{
								quoted.Append('\'');
								index += 2;
								continue;
							}
							index++;
							break;
						}
						quoted.Append(pattern[index]);
						index++;
					}
					AppendLiteral(result, quoted.ToString());
					continue;
				}
				int run = 1;
				while (index + run < pattern.Length && pattern[index + run] == letter)
				{
					run++;
				}
				index += run;
				switch (letter)
				{
					case 'y':
						result.Append(run == 2 ? "yy" : "yyyy");
						break;
					case 'M':
						result.Append(new string('M', Math.Min(run, 4)));
						break;
					case 'd':
						result.Append(run >= 2 ? "dd" : "d");
						break;
					case 'H':
					case 'k':
						result.Append(run >= 2 ? "HH" : "H");
						break;
					case 'h':
					case 'K':
						result.Append(run >= 2 ? "hh" : "h");
						break;
					case 'm':
						result.Append(run >= 2 ? "mm" : "m");
						break;
					case 's':
						result.Append(run >= 2 ? "ss" : "s");
						break;
					case 'S':
						result.Append(new string('f', Math.Min(run, 7)));
						break;
					case 'a':
						result.Append("tt");
						break;
					case 'E':
						result.Append(run >= 4 ? "dddd" : "ddd");
						break;
					case 'z':
					case 'Z':
						result.Append("zzz");
						break;
					default:
						AppendLiteral(result, new string(letter, run));
						break;
				}
			}
			string translated = result.ToString();
			// A format of one specifier alone would be read as a standard format: % marks it custom.
			if (translated.Length == 1)
			{
				translated = "%" + translated;
			}
			return translated;
		}

		/// <summary>
		/// Appends text that stands for itself: letters and the characters with a meaning in a .NET
		/// date format are escaped, others (spaces, dashes, points, commas) are kept as they are.
		/// </summary>
		private static void AppendLiteral(StringBuilder result, string text)
		{
			foreach (char character in text)
			{
				if (char.IsLetter(character) || ":/\"'%\\".IndexOf(character) >= 0)
				{
					result.Append('\\');
				}
				result.Append(character);
			}
		}
	}

	/// <summary>
	/// Writes numbers as text (the Java NumberFormat).
	/// </summary>
	public abstract partial class ITextSource
	{
		/// <summary>The number as text (format); value is any boxed number.</summary>
		public abstract string Format(object value);
	}

	/// <summary>
	/// Writes numbers by a decimal pattern such as "#.##" or "0.0" (the Java DecimalFormat); the
	/// pattern letters 0, #, the point, the grouping comma and quoted text mean what they mean in
	/// .NET custom number formats.
	/// </summary>
	public partial class tg : ITextSource
	{
		/// <summary>The pattern as given.</summary>
		public readonly string Pattern;

		public tg(string pattern)
		{
			Pattern = pattern ?? "";
		}

		public override string Format(object value)
		{
			double number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
			return number.ToString(Pattern, CultureInfo.CurrentCulture);
		}
	}

	/// <summary>
	/// Resource values a context gives as numbers (the Android ContextCompat and
	/// Resources.getDimensionPixelSize).
	/// </summary>
	public static partial class tr
	{
		/// <summary>
		/// The size in pixels of a dimension id (getDimensionPixelSize): the number at the start of
		/// its text ("48dp", "48px", "48"), rounded. A dimension id without a text is taken as the
		/// pixel size itself, which is how the dimension constants of the pages are written when
		/// no resource file names them.
		/// </summary>
		public static int y(FetchedValue context, int id)
		{
			TextValue text = context.q().x(id);
			Match number = (object)text == null ? Match.Empty : Regex.Match((string)text, @"^\s*(\d+(?:\.\d+)?)");
			if (number.Success)
			{
				return (int)Math.Round(double.Parse(number.Groups[1].Value, CultureInfo.InvariantCulture));
			}
			return id;
		}
	}

	/// <summary>
	/// Arithmetic helpers (the Java Math).
	/// </summary>
	public static partial class qb
	{
		/// <summary>The nearest int, halves rounded up (Math.round(float)).</summary>
		public static int r(float value)
		{
			return (int)Math.Floor(value + 0.5f);
		}
	}
}
