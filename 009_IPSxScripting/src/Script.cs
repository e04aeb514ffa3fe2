/*
 * Gives scripts a library of string, number, date, regular-expression and file-path helpers,
 * exposed as instance methods on one class. Many members answer null or empty input with a neutral
 * value such as an empty string, false or -1, and several catch exceptions instead of letting them
 * escape. The culture-dependent checks read the parsing culture from IPSxGlobal on every call, so
 * a change there takes effect on the next call. Regex members share the private matchRegex, which
 * matches case-insensitively; Match and the pattern form of SubString first translate their
 * expression through ToRegex. The only per-instance state is the last-error text.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.IO;
using IPSx.Api;

namespace IPSx.Scripting
{
    public class Script
    {
        /// <summary>
        /// Not cached: every access goes back to IPSxGlobal, so the culture in use is whatever the
        /// global holds at call time.
        /// </summary>
        private static CultureInfo ProjectCulture
        {
            get { return IPSxGlobal.Instance.ParsingCulture; }
        }

        /// <summary>
        /// Read by GetLastError and set to null by ResetLastError.
        /// </summary>
        private string errorMessage;

        public string GetLastError()
        {
            return errorMessage;
        }

        public void ResetLastError()
        {
            errorMessage = null;
        }

        public bool IsDouble(string input)
        {
            if (string.IsNullOrEmpty(input)) return false;

            double d;
            // NumberStyles.Any accepts signs, thousands separators, currency symbols and
            // exponents, all read with the project culture's symbols.
            bool output = Double.TryParse(input, NumberStyles.Any, ProjectCulture, out d);
            return output;
        }

        public bool IsInteger(string input)
        {
            if (string.IsNullOrEmpty(input)) return false;

            int i;
            // Unlike IsDouble, this overload parses with the current thread culture and default
            // integer style, not ProjectCulture.
            bool output = Int32.TryParse(input, out i);
            return output;
        }

        public bool IsDateTime(string input)
        {
            if (string.IsNullOrEmpty(input)) return false;

            DateTime result;
            string dateFormat = ProjectCulture.DateTimeFormat.ShortDatePattern;
            // The input's separator is made to agree with the culture's short date pattern, so
            // with a slash pattern an input typed with dashes is rewritten with slashes before the
            // exact parse.
            if (dateFormat.Contains("/") && input.Contains("-"))
            {
                input = input.Replace("-", "/");
            }
            else if (dateFormat.Contains("-") && input.Contains("/"))
            {
                input = input.Replace("/", "-");
            }
            bool output = DateTime.TryParseExact(input, dateFormat, ProjectCulture, DateTimeStyles.None, out result);
            return output;
        }

        public int Length(string input)
        {
            // Null gives -1, so callers can tell a missing string from an empty one, which gives
            // 0.
            if (input == null) return -1;

            return input.Length;
        }

        public int IndexOf(string input, string value)
        {
            if (string.IsNullOrEmpty(input)) return -1;
            if (string.IsNullOrEmpty(value)) return -1;

            int index = input.IndexOf(value);
            return index;
        }

        public bool Equals(String a, String b)
        {
            return Equals(a, b, false);
        }

        public bool Equals(String a, String b, bool ignoreCase)
        {
            // Two empty strings compare as not equal, because either empty argument returns false
            // first.
            if (string.IsNullOrEmpty(a)) return false;
            if (string.IsNullOrEmpty(b)) return false;
            if (ignoreCase == false) return a.Equals(b);

            return a.Equals(b, StringComparison.InvariantCultureIgnoreCase);
        }

        public bool Contains(string input, string keyword)
        {
            if (string.IsNullOrEmpty(input)) return false;
            if (string.IsNullOrEmpty(keyword)) return false;
            return input.Contains(keyword);
        }

        public bool Contains(string input, string keyword, bool ignoreCase)
        {
            if (string.IsNullOrEmpty(input)) return false;
            if (string.IsNullOrEmpty(keyword)) return false;
            // Case folding is done by lowercasing both strings with invariant rules, then reusing
            // the case-sensitive overload.
            if (ignoreCase)
                return Contains(input.ToLowerInvariant(), keyword.ToLowerInvariant());
            return Contains(input, keyword);
        }

        // Checks for a substring of text in another string, 
        // but the two strings do not need to be an exact match. 
        // The delta specifies the number of characters which can be different between two strings
        // and still be considered to be matching.
        // For example: Contains("Quick Brown Fox", "Quack", 1) is true
        //              Contains("Quick Brown Fox", "Quack", 0) is false
        public bool Contains(String input, String keyword, int delta)
        {
            if (string.IsNullOrEmpty(input)) return false;
            if (string.IsNullOrEmpty(keyword)) return false;

            // Tries every start offset where the whole keyword fits; if the keyword is longer than
            // the input the loop never runs and the result is false.
            for (int i = 0; i < input.Length - keyword.Length + 1; i++)
            {
                // Starts as the number of mismatches still allowed and drops by one per differing
                // character. With "Quack" against "Quick" and delta 1 it falls to 0 at the single
                // mismatch and the window matches; a second mismatch would take it to -1 and stop
                // the window early.
                int numCharsMatched = delta;
                for (int j = 0; j < keyword.Length; j++)
                {
                    if (keyword[j] != input[i + j]
                        && --numCharsMatched < 0)
                        break;
                }

                // A negative delta starts below zero and can only fall, so no window ever matches.
                if (numCharsMatched > -1)
                    return true;
            }
            return false;
        }

        public bool Contains(String input, String keyword, int delta, bool ignoreCase)
        {
            if (string.IsNullOrEmpty(input)) return false;
            if (string.IsNullOrEmpty(keyword)) return false;
            // Lowercases both sides with invariant rules so the character-by-character comparison
            // ignores case.
            if (ignoreCase)
                return Contains(input.ToLowerInvariant(), keyword.ToLowerInvariant(), delta);
            return Contains(input, keyword, delta);
        }

        public string Expand(string input)
        {
            if (string.IsNullOrEmpty(input)) return "";
            return Environment.ExpandEnvironmentVariables(input);
        }

        public string Trim(string input)
        {
            if (string.IsNullOrEmpty(input)) return "";
            return input.Trim();
        }

        public string TrimEnd(string input)
        {
            if (string.IsNullOrEmpty(input)) return "";
            return input.TrimEnd();
        }

        public string TrimStart(string input)
        {
            if (string.IsNullOrEmpty(input)) return "";
            return input.TrimStart();
        }

        public string AddLeadingChar(string input, string c, int count)
        {
            if (string.IsNullOrEmpty(input)) return "";

            if (string.IsNullOrEmpty(c) || c.Length < 1)
                c = "0";

            // Only the first character of c is used, and count is the total width: "7" with "0"
            // and 3 gives "007", while an input already that long comes back unchanged.
            return input.PadLeft(count, c[0]);
        }

        public string LowerCase(string input)
        {
            if (string.IsNullOrEmpty(input)) return "";
            return input.ToLower();
        }

        public string UpperCase(string input)
        {
            if (string.IsNullOrEmpty(input)) return "";
            return input.ToUpper();
        }

        public string SubString(string input, int startIndex)
        {
            if (input == null) return null;
            if (string.IsNullOrEmpty(input)) return "";

            // A negative start counts back from the end: "abcdef" with -2 starts at 4 and gives
            // "ef"; a start before the beginning gives an empty string.
            if (startIndex < 0)
                startIndex = input.Length + startIndex;
            if (startIndex < 0)
                return "";

            if (startIndex < input.Length)
                return input.Substring(startIndex);

            return input;
        }

        public string SubString(string input, int startIndex, int length)
        {
            if (input == null) return null;
            if (string.IsNullOrEmpty(input)) return "";

            if (startIndex < 0)
                startIndex = input.Length + startIndex;
            if (startIndex < 0)
                return "";

            // A range that runs past the end is cut at the last character.
            if (startIndex + length > input.Length)
                length = input.Length - startIndex;

            if (startIndex < input.Length)
                return input.Substring(startIndex, length);

            return input;
        }

        public string SubString(string input, string expression)
        {
            if (string.IsNullOrEmpty(input)) return "";

            // The expression passes through ToRegex with its match flag false, whereas Match uses
            // the default true; the result is the text of the first case-insensitive match, or
            // empty when nothing matches or the pattern fails.
            Match match = matchRegex(input, ToRegex(expression, false));
            if (match == null) return string.Empty;
            return match.Value;
        }

        public string SubStringRegex(string input, string expression)
        {
            if (string.IsNullOrEmpty(input)) return "";

            Match match = matchRegex(input, expression);
            if (match == null) return string.Empty;
            return match.Value;
        }

        public bool Match(string input, string expression)
        {
            return MatchRegex(input, ToRegex(expression));
        }

        public bool MatchRegex(string input, string expression)
        {
            // An empty pattern is treated as no match rather than as a pattern that matches
            // everything.
            if (string.IsNullOrEmpty(expression)) return false;
            return matchRegex(input, expression) != null;
        }

        private Match matchRegex(string input, string expression)
        {
            // All pattern matching here ignores case, and any exception from a bad pattern or a
            // null input is swallowed, so callers only see null for no match.
            if (string.IsNullOrEmpty(expression)) return null;

            try
            {
                Match match = Regex.Match(input, expression, RegexOptions.IgnoreCase);
                if (match.Success) return match;
            }
            catch
            {
            }
            return null;
        }

        public string ReplaceRegex(string input, string expression, string replacement)
        {
            if (string.IsNullOrEmpty(input)) return string.Empty;

            // Unlike matchRegex this replacement is case-sensitive, and on an invalid pattern it
            // returns an empty string, not the unchanged input.
            try
            {
                Regex r = new Regex(expression);
                return r.Replace(input, replacement);
            }
            catch { }
            return string.Empty;
        }

        public string RemoveSpaces(string str)
        {
            if (string.IsNullOrEmpty(str)) return string.Empty;

            return str.Replace(" ", string.Empty);
        }

        public string FilterCharacters(string str, string charsToRemove)
        {
            if (string.IsNullOrEmpty(str) || string.IsNullOrEmpty(charsToRemove)) 
                return string.Empty;

            // Each character of charsToRemove is stripped separately, so "a-b c" with "- " becomes
            // "abc".
            foreach (char c in charsToRemove)
            {
                str = str.Replace(c.ToString(), string.Empty);
            }

            return str;
        }

        // a better alternative is to use ReplaceRegex, but 
        // this method is kept for backward compatibility
        public string Replace(string input, string oldValue, string newValue)
        {
            if (string.IsNullOrEmpty(input)) return string.Empty;

            return input.Replace(oldValue, newValue);
        }

        public string GetDirectoryName(string path)
        {
            if (string.IsNullOrEmpty(path)) return "";

            return Path.GetDirectoryName(path);
        }

        public string GetLastDirectoryName(string path)
        {
            if (string.IsNullOrEmpty(path)) return "";

            // Takes the parent folder's own name: for C:\data\logs\run.txt the directory is
            // C:\data\logs and the result is "logs".
            return Path.GetFileName(Path.GetDirectoryName(path));
        }        
        
        public string GetExtension(string path)
        {
            if (string.IsNullOrEmpty(path)) return "";

            return Path.GetExtension(path);
        }

        public string GetFileName(string path)
        {
            if (string.IsNullOrEmpty(path)) return "";

            return Path.GetFileName(path);
        }

        public string GetFileNameWithoutExtension(string path)
        {
            if (string.IsNullOrEmpty(path)) return "";

            return Path.GetFileNameWithoutExtension(path);
        }

        public string Filename(string input)
        {
            return Filename(input, "");
        }

        public string Filename(string input, string replace)
        {
            // Both invalid-character sets are escaped and put into one character class, so every
            // invalid character is replaced by replace, or removed when replace is empty.
            string allInvalids = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            var r = new Regex(string.Format("[{0}]", Regex.Escape(allInvalids)));
            if (String.IsNullOrEmpty(replace))
                return r.Replace(input, "");
            return r.Replace(input, replace);
        }

        public string Filepath(string input)
        {
            return Filepath(input, "");
        }

        public string Filepath(string input, string replace)
        {
            var p = input.Split(Path.DirectorySeparatorChar);
            // The first segment, such as a drive like "C:", is kept as it is so its colon is not
            // stripped; only the later segments are cleaned as file names before being joined
            // again.
            var filepath = p[0];
            for (int i = 1; i < p.Length; i++)
            {
                filepath += @"\" + Filename(p[i], replace);
            }
            return filepath;
        }

        public string GetEnvironmentVariable(string name)
        {
            try
            {
                // An undefined variable gives null here; the empty string is returned only when
                // the lookup throws.
                return Environment.GetEnvironmentVariable(name);
            }
            catch
            {
                return string.Empty;
            }
        }

        public string GetElementAt(string input, string delimiter, int position)
        {
            try
            {
                if (!string.IsNullOrEmpty(input) && position >= 0 && !string.IsNullOrEmpty(delimiter))
                {
                    char c = default(char);

                    // The two-character escapes "\n" and "\t" written in script text are turned
                    // into real newline and tab; for any other delimiter only its first character
                    // splits.
                    if (delimiter.Equals("\\n"))
                    {
                        c = '\n';
                    }
                    else if (delimiter.Equals("\\t"))
                    {
                        c = '\t';
                    }
                    else
                        c = delimiter[0];

                    // A position past the last element throws inside the try and ends as an empty
                    // string, e.g. "a,b" with "," and 5; "a,b,c" with 1 gives "b".
                    string[] elements = input.Split(c);
                    if (string.IsNullOrEmpty(elements[position]))
                        return "";
                    // Trailing carriage returns are removed so text with CRLF line ends yields
                    // lines without a stray '\r'.
                    return elements[position].TrimEnd(new char[] { '\r' });
                }
            }
            catch
            {
            }
            return string.Empty;
        }

        public string GetLineAt(string input, int position)
        {
            // A real newline is passed here, so GetElementAt splits on its first character rather
            // than on the escape form.
            return GetElementAt(input, "\n", position);
        }

        public string GetFirstLine(string input)
        {
            return GetElementAt(input, "\n", 0);
        }

        public string GetCurrentCountry()
        {
            try
            {
                // Takes the two capital letters ending the culture name, so "en-GB" gives "GB"; a
                // neutral name such as "en" has no match and gives an empty string, not the
                // fallback.
                return SubStringRegex(ProjectCulture.Name, "[A-Z][A-Z]$");
            }
            catch
            {
                return "GB"; //default value
            }
        }

        public string GetCurrentDecimalSeparator()
        {
            try
            {
                return ProjectCulture.NumberFormat.NumberDecimalSeparator;
            }
            catch
            {
                return ".";
            }
        }

        public int Abs(int input)
        {
            // Math.Abs throws OverflowException for Int32.MinValue, because its positive value
            // does not fit in an int.
            return Math.Abs(input);
        }
        public string AddEndingChar(String input, String c, int count)
        {
            if (string.IsNullOrEmpty(input)) return "";

            if (string.IsNullOrEmpty(c) || c.Length < 1)
                c = "0";

            // Mirrors AddLeadingChar on the right: "7" with "0" and 3 gives "700", and only c's
            // first character is used.
            return input.PadRight(count, c[0]);
        }

        private string ToRegex(string expression, bool match = true)
        {
            // match defaults to true, the form Match uses; SubString with an expression passes
            // false.
            return IPSxGlobal.ToRegex(expression, match);
        }
    }
}
