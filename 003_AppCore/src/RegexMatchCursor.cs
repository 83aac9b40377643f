/*
 * Walks the regex matches of an input one at a time. The constructor fills Matches, Advance moves
 * the index forward and reports whether a match remains, and the accessors read groups from the
 * match at that index. The index starts at -1, so Advance must be called before any group is read.
 */
using System.Text.RegularExpressions;

namespace App.Core
{
    public class RegexMatchCursor
    {
        [System.Security.SecuritySafeCritical]
        internal static string SafeSubstring<T0>(T0 text, int start, int length, int key, int check) where T0 : class
        {
            return ((string)(object)text).Substring(start, length);
        }

        public TextValue Input;
        public MatchCollection Matches;
        private TextValue pattern;
        private int options;
        public int index = -1;

        public RegexMatchCursor(TextValue input, TextValue pattern, int options)
        {
            Input = input;
            this.pattern = pattern;
            this.options = options;
            // Only Request.DefaultFlag, which passes IgnoreCase, and 0 fill Matches; any other
            // options value leaves Matches null.
            if (options == Request.DefaultFlag)
            {
                Matches = TaskRunner.MatchAll<string, string>((string)input, (string)pattern, RegexOptions.IgnoreCase, 'ϧ', 957);
                return;
            }
            if (options == 0)
            {
                Matches = Regex.Matches((string)input, (string)pattern);
            }
        }

        public bool Advance()
        {
            index++;
            // With 3 matches, the fourth call raises index to 3, which exceeds 3 - 1, so it
            // returns false.
            if (index > MissingFileException.CountMatches<MatchCollection>(Matches, 260, 'Ĺ') - 1)
            {
                return false;
            }
            Helpers.GetMatchAt<MatchCollection>(Matches, index, 1, 29);
            return true;
        }

        public TextValue GetMatchAt(int groupIndex)
        {
            return (TextValue)MatchGroupException.GetGroups<Match>(Helpers.GetMatchAt<MatchCollection>(Matches, index, 941, 945), 937, 1000)[groupIndex].ToString();
        }

        public TextValue CurrentMatch()
        {
            return (TextValue)MatchGroupException.GetGroups<Match>(Helpers.GetMatchAt<MatchCollection>(Matches, index, 317, 289), 997, 932)[0].ToString();
        }
    }
}
