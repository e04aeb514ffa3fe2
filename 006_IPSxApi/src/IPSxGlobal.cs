/*
 * Process-wide holder of the event provider and culture settings, plus two static converters that
 * build regular expression strings. ToTrueRegex turns a sample string into a pattern by character
 * class, while ToRegex parses a mask language with quoted literals, class codes and repetition
 * counts. Neither converter uses instance state, so both can be called without Instance.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;

namespace IPSx.Api
{
    public class IPSxGlobal : INotifyPropertyChanged
    {
        /// <summary>
        /// Lock object that makes the lazy creation in Instance happen once even with concurrent
        /// callers.
        /// </summary>
        static readonly object Sync = new object();
        /// <summary>
        /// Regex metacharacters that ToTrueRegex prefixes with a backslash when they appear in the
        /// sample.
        /// </summary>
        static readonly char[] CharactersToEscape = { '/', '\\', '*', '+', '?', '|', '{', '[', '(', ')', '^', '$', '.', '}' };

        static IPSxGlobal _instance;
        public static IPSxGlobal Instance
        {
            get
            {
                lock (Sync) { return _instance ?? (_instance = new IPSxGlobal()); }
            }
        }

        /// <summary>
        /// IPSxNode.GetChildren and IPSxNode.Update call through this, so it must be assigned
        /// before either is used.
        /// </summary>
        public static IEventProvider Provider { get; set; }

        public CultureInfo InterfaceCulture { get; set; }
        public CultureInfo ParsingCulture { get; set; }
        public CultureInfo FormattingCulture { get; set; }

        /// <summary>
        /// Letters become [A-Za-z], digits become \d, and a run of one class collapses to a
        /// quantifier, so "AB12-x" gives "[A-Za-z]{2}\d{2}-[A-Za-z]" with no anchors.
        /// </summary>
        public static string ToTrueRegex(string expression)
        {
            var regex = new StringBuilder();

            string previousExpression = string.Empty;
            int charCount = 0;
            foreach (var c in expression.ToCharArray())
            {
                if (char.IsLetter(c))
                {
                    AppendExpression(ref regex, ref charCount, "[A-Za-z]", ref previousExpression);
                }
                else if (char.IsDigit(c))
                {
                    AppendExpression(ref regex, ref charCount, "\\d", ref previousExpression);
                }
                else
                {
                    // A separator ends the current run, which must be written before the separator
                    // so the order stays the same.
                    if (charCount > 0)
                    {
                        AppendPreviousExpression(ref regex, ref charCount, ref previousExpression);
                    }

                    if (CharactersToEscape.Contains(c))
                    {
                        regex.Append("\\" + c);
                    }
                    else
                    {
                        regex.Append(c);
                    }
                }
            }

            // Writes a run still pending at the end of the input, such as the trailing letter in
            // "AB12-x".
            if (charCount > 0)
            {
                AppendPreviousExpression(ref regex, ref charCount, ref previousExpression);
            }

            return regex.ToString();
        }

        /// <summary>
        /// Counts one more character of a class, first writing out the run so far if the class
        /// differs from the previous one.
        /// </summary>
        static void AppendExpression(ref StringBuilder regex, ref int charCount, string expression, ref string previousExpression)
        {
            if (!string.IsNullOrEmpty(previousExpression) && previousExpression != expression)
            {
                AppendPreviousExpression(ref regex, ref charCount, ref previousExpression);
            }

            ++charCount;
            previousExpression = expression;
        }

        /// <summary>
        /// Writes the pending run as a bare class for one character or with {n} for more, then
        /// resets the run so the next class starts at zero.
        /// </summary>
        static void AppendPreviousExpression(ref StringBuilder regex, ref int count, ref string previousExpression)
        {
            if (count == 1)
            {
                regex.Append(previousExpression);
            }
            else if (count > 1)
            {
                regex.Append($"{previousExpression}{{{count}}}");
            }

            count = 0;
            previousExpression = string.Empty;
        }

        /// <summary>
        /// Parses a mask where X, 9, D, S, W, A and ? are class codes, text in double or single
        /// quotes is copied into the pattern, and | adds an alternation. Any other character
        /// outside quotes returns null. With match false the ^ and $ anchors are left off.
        /// </summary>
        public static string ToRegex(string expression, bool match = true)
        {
            string ret = match ? "^" : "";

            // A null or empty mask returns only the opening anchor, with no closing $.
            if (string.IsNullOrEmpty(expression)) { return ret; }

            string regexstr = "";
            string str = "";
            char curPost = '?';
            bool skip = false;
            int i = 0;
            // States: 0 reads the next token, 1 and 2 collect double- and single-quoted text, 3
            // checks for a repeat count after a class code, and 4 collects the count.
            int state = 0;
            while (i < expression.Length)
            {
                switch (state)
                {
                    case 0:
                        {
                            if (expression[i] == '|') { ret += "|"; }
                            else if (expression[i] == '"') { state = 1; }
                            else if (expression[i] == '\'') { state = 2; }
                            else if (expression[i] == 'X') { regexstr = "."; state = 3; } //alpha character
                            else if (expression[i] == '9') { regexstr = @"\d"; state = 3; } //numeric character
                            else if (expression[i] == 'D') { regexstr = @"\d"; state = 3; } //numeric character
                            else if (expression[i] == 'S') { regexstr = @"\s"; state = 3; } //space
                            else if (expression[i] == 'W') { regexstr = @"(?=\S)\D"; state = 3; } //any printable characters expect digters and space
                            else if (expression[i] == 'A') { regexstr = @"(\D|\s)"; state = 3; } //any printable caracters expect digits
                            else if (expression[i] == '?') { regexstr = @"(\w|\d)"; state = 3; } //any printable caracter
                            else { return null; }

                            i++;
                            break;
                        }

                    case 1:
                        {
                            // A backslash sets skip so the next character, even a closing quote,
                            // is kept with a backslash in front of it.
                            if (expression[i] == '"' && !skip) { ret += str; str = ""; state = 0; }
                            else if (expression[i] == '\\') { skip = true; }
                            else { if (skip) { str += @"\"; } str += expression[i].ToString(); skip = false; }

                            i++;
                            break;
                        }

                    case 2:
                        {
                            if (expression[i] == '\'' && !skip) { ret += str; str = ""; state = 0; }
                            else if (expression[i] == '\\') { skip = true; }
                            else { if (skip) { str += @"\"; } str += expression[i].ToString(); skip = false; }

                            i++;
                            break;
                        }

                    case 3:
                        {
                            // Without a bracket, i is not advanced, so state 0 reads the same
                            // character again as the next token.
                            if (expression[i] == '(' || expression[i] == '[') { curPost = expression[i++] == '(' ? ')' : ']'; state = 4; }
                            else { ret += regexstr; regexstr = ""; state = 0; }

                            break;
                        }

                    case 4:
                        {
                            // "(n)" allows zero to n repeats and "[n]" exactly n, so "'AB'9(3)"
                            // gives "^AB\d{0,3}$" and "X[2]" gives "^.{2}$".
                            if (expression[i] == curPost)
                            {
                                int count;
                                if (int.TryParse(str, out count))
                                {
                                    ret += regexstr;
                                    if (curPost == ')') { ret += "{0," + count.ToString() + "}"; }
                                    else { ret += "{" + count.ToString() + "}"; }
                                    str = ""; regexstr = "";
                                    state = 0;
                                }
                                else { return null; }
                            }
                            else { str += expression[i].ToString(); }

                            i++;
                            break;
                        }
                }
            }

            // A class code at the very end never reaches state 3's append, so it is added here,
            // while an unclosed quote or count is dropped.
            if (!string.IsNullOrEmpty(regexstr)) { ret += regexstr; }

            if (!match) { return ret; }

            return ret + "$";
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call skips raising when there are no subscribers.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Keeps the subscribed handlers out of serialization of this object.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
