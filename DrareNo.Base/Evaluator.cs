using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace DrareNo.Base
{
    /// <summary>
    /// Evaluates the expressions of rule fields, names and paths against the fields the host has
    /// set and the evaluator's variables. An expression is a sum of terms joined by + - * /:
    /// a string ("text" or 'text', backslash escapes), a number, a variable name (name, type,
    /// counter, filename, filepath, extension, signal...), a field fields["Type.Field"], an indexed
    /// field such as btc_index[1] or doc_index["Label"], or a parenthesised expression.
    /// + adds numbers and joins anything else as text. A name that is neither a variable nor a
    /// field is an error (ErrorCode.EvaluatorError).
    /// </summary>
    public class Evaluator
    {
        public IDictionary<string, object> Variables { get; set; }

        public Evaluator()
        {
            Variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        }

        public Evaluator(IDictionary<string, object> variables)
        {
            Variables = variables;
        }

        public string Evaluate(string expression, Dictionary<string, string> fields)
        {
            if (String.IsNullOrWhiteSpace(expression))
                return "";
            var reader = new Reader(expression, this, fields ?? new Dictionary<string, string>());
            var value = reader.Sum();
            reader.SkipSpace();
            if (!reader.AtEnd)
                throw reader.Error("unexpected '" + reader.Rest + "'");
            return Format(value);
        }

        static string Format(object value)
        {
            if (value is double d)
                return d.ToString(CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
        }

        static bool IsNumber(object value, out double d)
        {
            d = 0;
            if (value is double x)
            {
                d = x;
                return true;
            }
            if (value is int || value is long)
            {
                d = Convert.ToDouble(value);
                return true;
            }
            return false;
        }

        object Lookup(string name, Dictionary<string, string> fields, out bool found)
        {
            found = true;
            if (Variables != null && Variables.TryGetValue(name, out var value))
                return value ?? "";
            if (fields.TryGetValue(name, out var field))
                return field ?? "";
            found = false;
            return null;
        }

        class Reader
        {
            readonly string _text;
            readonly Evaluator _owner;
            readonly Dictionary<string, string> _fields;
            int _pos;

            public Reader(string text, Evaluator owner, Dictionary<string, string> fields)
            {
                _text = text;
                _owner = owner;
                _fields = fields;
            }

            public bool AtEnd => _pos >= _text.Length;
            public string Rest => _text.Substring(_pos);

            public ICException Error(string detail) =>
                new ICException(ErrorCode.EvaluatorError, "Invalid expression", "'" + _text + "': " + detail);

            public void SkipSpace()
            {
                while (!AtEnd && Char.IsWhiteSpace(_text[_pos]))
                    _pos++;
            }

            bool Take(char c)
            {
                SkipSpace();
                if (!AtEnd && _text[_pos] == c)
                {
                    _pos++;
                    return true;
                }
                return false;
            }

            public object Sum()
            {
                var left = Product();
                for (;;)
                {
                    if (Take('+'))
                    {
                        var right = Product();
                        left = IsNumber(left, out var a) && IsNumber(right, out var b) ? a + b : Format(left) + Format(right);
                    }
                    else if (Take('-'))
                        left = Number(left) - Number(Product());
                    else
                        return left;
                }
            }

            object Product()
            {
                var left = Term();
                for (;;)
                {
                    if (Take('*'))
                        left = Number(left) * Number(Term());
                    else if (Take('/'))
                        left = Number(left) / Number(Term());
                    else
                        return left;
                }
            }

            double Number(object value)
            {
                if (IsNumber(value, out var d))
                    return d;
                if (Double.TryParse(Format(value), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    return d;
                throw Error("'" + Format(value) + "' is not a number");
            }

            object Term()
            {
                SkipSpace();
                if (AtEnd)
                    throw Error("missing value");
                var c = _text[_pos];
                if (c == '(')
                {
                    _pos++;
                    var value = Sum();
                    if (!Take(')'))
                        throw Error("missing ')'");
                    return value;
                }
                if (c == '"' || c == '\'')
                    return Text();
                if (Char.IsDigit(c))
                {
                    var start = _pos;
                    while (!AtEnd && (Char.IsDigit(_text[_pos]) || _text[_pos] == '.'))
                        _pos++;
                    return Double.Parse(_text.Substring(start, _pos - start), CultureInfo.InvariantCulture);
                }
                if (Char.IsLetter(c) || c == '_')
                    return Name();
                throw Error("unexpected '" + c + "'");
            }

            string Text()
            {
                var quote = _text[_pos++];
                var sb = new StringBuilder();
                while (!AtEnd && _text[_pos] != quote)
                {
                    if (_text[_pos] == '\\' && _pos + 1 < _text.Length)
                    {
                        _pos++;
                        var e = _text[_pos];
                        sb.Append(e == 'n' ? '\n' : e == 't' ? '\t' : e == 'r' ? '\r' : e);
                    }
                    else
                        sb.Append(_text[_pos]);
                    _pos++;
                }
                if (AtEnd)
                    throw Error("missing closing quote");
                _pos++;
                return sb.ToString();
            }

            object Name()
            {
                var start = _pos;
                while (!AtEnd && (Char.IsLetterOrDigit(_text[_pos]) || _text[_pos] == '_' || _text[_pos] == '.'))
                    _pos++;
                var name = _text.Substring(start, _pos - start);
                SkipSpace();
                if (!AtEnd && _text[_pos] == '[')
                {
                    _pos++;
                    var index = Sum();
                    if (!Take(']'))
                        throw Error("missing ']'");
                    bool found;
                    if (name == "fields")
                    {
                        var key = Format(index);
                        if (_fields.TryGetValue(key, out var field))
                            return field ?? "";
                        throw Error("unknown field '" + key + "'");
                    }
                    var indexed = IsNumber(index, out var n)
                        ? String.Format(CultureInfo.InvariantCulture, "{0}[{1}]", name, n)
                        : String.Format("{0}[\"{1}\"]", name, Format(index));
                    var value = _owner.Lookup(indexed, _fields, out found);
                    if (!found)
                        throw Error("unknown field '" + indexed + "'");
                    return value;
                }
                if (name == "true" || name == "false")
                    return name;
                var v = _owner.Lookup(name, _fields, out var known);
                if (!known)
                    throw Error("unknown variable '" + name + "'");
                return v;
            }
        }
    }

    /// <summary>A piece of a parsed template: its text, place and colour; the root holds the pieces.</summary>
    public class Token
    {
        public string Value { get; set; }
        public int StartIndex { get; set; }
        public int Length => Value?.Length ?? 0;
        public Color Color { get; set; } = Color.Black;
        public FontStyle Style { get; set; } = FontStyle.Regular;
        public List<Token> Tokens { get; } = new List<Token>();
    }

    /// <summary>
    /// Templates (rule fragments, command lines): plain text with expressions embedded as
    /// ${expression}. Parse splits a template into coloured tokens for the editors, Evaluate fills
    /// in the expressions through an Evaluator.
    /// </summary>
    public static class Parser
    {
        static readonly Regex Expression = new Regex(@"\$\{(?<e>(?:""[^""]*""|'[^']*'|[^}])*)\}", RegexOptions.Compiled);
        static readonly Regex LineItem = new Regex(@"^(?<key>.+\..+)\[(?<n>\d+)\]$", RegexOptions.Compiled);

        public static string GetFieldRefExpr(string label) => "${fields[\"" + label + "\"]}";

        public static string GetVariableRefExpr(string name) => "${" + name + "}";

        public static Token Parse(string text)
        {
            var root = new Token { Value = "", StartIndex = 0 };
            text = text ?? "";
            var pos = 0;
            foreach (Match match in Expression.Matches(text))
            {
                if (match.Index > pos)
                    root.Tokens.Add(new Token { Value = text.Substring(pos, match.Index - pos), StartIndex = pos });
                root.Tokens.Add(new Token { Value = match.Value, StartIndex = match.Index, Color = Color.Blue, Style = FontStyle.Bold });
                pos = match.Index + match.Length;
            }
            if (pos < text.Length)
                root.Tokens.Add(new Token { Value = text.Substring(pos), StartIndex = pos });
            return root;
        }

        /// <summary>The tokens of the new text from the first changed character on (those to recolour).</summary>
        public static List<Token> Diff(string oldValue, string newValue, int selectionStart)
        {
            oldValue = oldValue ?? "";
            newValue = newValue ?? "";
            var first = 0;
            while (first < oldValue.Length && first < newValue.Length && oldValue[first] == newValue[first])
                first++;
            first = Math.Min(first, Math.Max(0, selectionStart));
            return Parse(newValue).Tokens.Where(t => t.StartIndex + t.Length > first).ToList();
        }

        /// <summary>Fills in the expressions; each value is passed through escape when one is given.</summary>
        public static string Evaluate(string text, Evaluator evaluator, Dictionary<string, string> fields, Func<string, string> escape = null)
        {
            if (String.IsNullOrEmpty(text))
                return "";
            return Expression.Replace(text, m => (escape ?? (v => v))(evaluator.Evaluate(m.Groups["e"].Value, fields)));
        }

        /// <summary>
        /// Table fields are set as "Type.Field[n]"; they come back per line n as "Type.Field".
        /// </summary>
        public static Dictionary<int, Dictionary<string, string>> GetLineItems(Dictionary<string, string> fields)
        {
            var lines = new Dictionary<int, Dictionary<string, string>>();
            foreach (var pair in fields)
            {
                var match = LineItem.Match(pair.Key);
                if (!match.Success)
                    continue;
                var n = Int32.Parse(match.Groups["n"].Value);
                if (!lines.TryGetValue(n, out var line))
                    lines[n] = line = new Dictionary<string, string>();
                line[match.Groups["key"].Value] = pair.Value;
            }
            return lines;
        }
    }
}
