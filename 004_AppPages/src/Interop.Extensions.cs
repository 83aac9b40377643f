using App.Core;

namespace App.Pages
{
	/// <summary>
	/// The names under which the pages use the regex matcher (Cursor2, App.Core.RegexMatchCursor,
	/// the Java Matcher) and the string builder (Buffer2, App.Core.SyncStringBuilder, the Java
	/// StringBuilder). Neither App.Core class can take a partial half here, so the names are
	/// extension methods, each calling the member that does the work.
	/// </summary>
	internal static partial class InteropExtensions
	{
		/// <summary>Moves to the next match; true when there is one (find).</summary>
		internal static bool a(this RegexMatchCursor matcher)
		{
			return matcher.Advance();
		}

		/// <summary>Moves to the next match; true when there is one (find).</summary>
		internal static bool Succeeded(this RegexMatchCursor matcher)
		{
			return matcher.Advance();
		}

		/// <summary>The text of a group of the current match; 0 is the whole match (group).</summary>
		internal static TextValue e(this RegexMatchCursor matcher, int group)
		{
			return matcher.GetMatchAt(group);
		}

		/// <summary>The text of a group of the current match; 0 is the whole match (group).</summary>
		internal static TextValue GetGroup(this RegexMatchCursor matcher, int group)
		{
			return matcher.GetMatchAt(group);
		}

		/// <summary>Appends the text (append).</summary>
		internal static SyncStringBuilder o(this SyncStringBuilder builder, string text)
		{
			return builder.Append(text);
		}

		/// <summary>The text built so far (toString).</summary>
		internal static TextValue x(this SyncStringBuilder builder)
		{
			return builder.Build();
		}
	}
}
