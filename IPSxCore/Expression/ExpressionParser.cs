using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace IPSxCore.Expression
{
    /// <summary>
    /// Parses the expression language into a tree of ExpressionBase nodes.
    ///
    /// Literals: "text" (no escape character, so "\" is a backslash), 12, 1.5 (a '.' always),
    /// true, false. Names: Batch.Name, Image.Zone1, Document.Counters[Invoice]. Calls:
    /// IsNullOrEmpty(x), the functions of IPSx.Scripting.Script (Contains, Match, Equals,
    /// SubString, ...) and the project's script functions, Function.Name(...).
    /// Operators by increasing precedence: ||; &amp;&amp;; == != &lt; &lt;= &gt; &gt;=; + -; * /; unary ! and -.
    /// </summary>
    public class ExpressionParser
    {
        private static readonly ExpressionParser instance = new ExpressionParser();

        /// <summary>
        /// The shared parser. Its ErrorMessage is the message of the last parse that failed,
        /// empty after a successful one.
        /// </summary>
        public static ExpressionParser Instance()
        {
            return instance;
        }

        public string ErrorMessage { get; private set; } = "";

        private const string BuiltInIsNullOrEmpty = "IsNullOrEmpty";

        internal static readonly MethodInfo[] ScriptMethods = typeof(IPSx.Scripting.Script)
            .GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Where(m => !m.IsSpecialName).ToArray();

        private enum TokenKind { Number, String, Name, Symbol, End }

        private class Token
        {
            public TokenKind Kind;
            public string Text;
            public object Value;
            public int Position;
        }

        private class ParseException : Exception
        {
            public ParseException(string message) : base(message) { }
        }

        private List<Token> tokens;
        private int index;

        /// <summary>
        /// Parses text into target (the root node takes the fields of the parsed tree).
        /// Returns false and sets ErrorMessage when the text is not a valid expression.
        /// </summary>
        internal bool Parse(string text, ExpressionBase target, out string message)
        {
            lock (this)
            {
                message = null;
                try
                {
                    tokens = Tokenize(text ?? "");
                    index = 0;
                    if (Current.Kind == TokenKind.End)
                    {
                        target.SetLeaf(null, null, null);
                    }
                    else
                    {
                        ExpressionBase root = ParseOr();
                        if (Current.Kind != TokenKind.End)
                        {
                            throw Error("unexpected '" + Current.Text + "'", Current);
                        }
                        target.CopyFrom(root);
                        string typeError = target.CheckType(root.StaticType);
                        if (typeError != null)
                        {
                            throw new ParseException(typeError);
                        }
                    }
                }
                catch (ParseException x)
                {
                    message = x.Message;
                    target.SetLeaf(null, null, null);
                }
                ErrorMessage = message ?? "";
                return message == null;
            }
        }

        private Token Current => tokens[index];

        private static ParseException Error(string message, Token token)
        {
            return new ParseException(string.Format(CultureInfo.InvariantCulture, "Syntax error at position {0}: {1}", token.Position + 1, message));
        }

        private static List<Token> Tokenize(string text)
        {
            var list = new List<Token>();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                    continue;
                }

                var token = new Token { Position = i };
                if (c == '"')
                {
                    int end = text.IndexOf('"', i + 1);
                    if (end < 0)
                    {
                        throw Error("missing closing '\"'", token);
                    }
                    token.Kind = TokenKind.String;
                    token.Value = text.Substring(i + 1, end - i - 1);
                    token.Text = text.Substring(i, end - i + 1);
                    i = end + 1;
                }
                else if (char.IsDigit(c))
                {
                    int start = i;
                    while (i < text.Length && char.IsDigit(text[i])) i++;
                    bool isDouble = i + 1 < text.Length && text[i] == '.' && char.IsDigit(text[i + 1]);
                    if (isDouble)
                    {
                        i++;
                        while (i < text.Length && char.IsDigit(text[i])) i++;
                    }
                    token.Kind = TokenKind.Number;
                    token.Text = text.Substring(start, i - start);
                    int integer;
                    if (!isDouble && int.TryParse(token.Text, NumberStyles.None, CultureInfo.InvariantCulture, out integer))
                        token.Value = integer;
                    else
                        token.Value = double.Parse(token.Text, CultureInfo.InvariantCulture);
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    var name = new StringBuilder();
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '.' || text[i] == '['))
                    {
                        if (text[i] == '[')
                        {
                            int end = text.IndexOf(']', i);
                            if (end < 0)
                            {
                                throw Error("missing closing ']'", new Token { Position = i });
                            }
                            name.Append(text, i, end - i + 1);
                            i = end + 1;
                        }
                        else
                        {
                            name.Append(text[i++]);
                        }
                    }
                    token.Kind = TokenKind.Name;
                    token.Text = name.ToString();
                    if (token.Text.EndsWith("."))
                    {
                        throw Error("name expected after '.'", new Token { Position = i });
                    }
                }
                else
                {
                    string two = i + 1 < text.Length ? text.Substring(i, 2) : null;
                    if (two == "==" || two == "!=" || two == "<=" || two == ">=" || two == "&&" || two == "||")
                    {
                        token.Text = two;
                    }
                    else if ("!<>+-*/(),".IndexOf(c) >= 0)
                    {
                        token.Text = c.ToString();
                    }
                    else
                    {
                        throw Error("unexpected character '" + c + "'", token);
                    }
                    token.Kind = TokenKind.Symbol;
                    i += token.Text.Length;
                }
                list.Add(token);
            }
            list.Add(new Token { Kind = TokenKind.End, Text = "end of expression", Position = text.Length });
            return list;
        }

        private bool Accept(string symbol)
        {
            if (Current.Kind == TokenKind.Symbol && Current.Text == symbol)
            {
                index++;
                return true;
            }
            return false;
        }

        private void Expect(string symbol)
        {
            if (!Accept(symbol))
            {
                throw Error("'" + symbol + "' expected instead of '" + Current.Text + "'", Current);
            }
        }

        private ExpressionBase ParseOr()
        {
            ExpressionBase left = ParseAnd();
            for (Token token = Current; Accept("||"); token = Current)
            {
                left = Binary(Operators.Or, left, ParseAnd(), token);
            }
            return left;
        }

        private ExpressionBase ParseAnd()
        {
            ExpressionBase left = ParseComparison();
            for (Token token = Current; Accept("&&"); token = Current)
            {
                left = Binary(Operators.And, left, ParseComparison(), token);
            }
            return left;
        }

        private static readonly Dictionary<string, Operators> Comparisons = new Dictionary<string, Operators>
        {
            { "==", Operators.EqualsTo }, { "!=", Operators.NotEqualsTo },
            { "<", Operators.LessThan }, { "<=", Operators.LessThanOrEqualsTo },
            { ">", Operators.GreaterThan }, { ">=", Operators.GreaterThanOrEqualsTo },
        };

        private ExpressionBase ParseComparison()
        {
            ExpressionBase left = ParseAdditive();
            Operators op;
            Token token = Current;
            if (token.Kind == TokenKind.Symbol && Comparisons.TryGetValue(token.Text, out op))
            {
                index++;
                left = Binary(op, left, ParseAdditive(), token);
            }
            return left;
        }

        private ExpressionBase ParseAdditive()
        {
            ExpressionBase left = ParseMultiplicative();
            while (true)
            {
                Token token = Current;
                if (Accept("+")) left = Binary(Operators.Add, left, ParseMultiplicative(), token);
                else if (Accept("-")) left = Binary(Operators.Substract, left, ParseMultiplicative(), token);
                else return left;
            }
        }

        private ExpressionBase ParseMultiplicative()
        {
            ExpressionBase left = ParseUnary();
            while (true)
            {
                Token token = Current;
                if (Accept("*")) left = Binary(Operators.Multiply, left, ParseUnary(), token);
                else if (Accept("/")) left = Binary(Operators.Divide, left, ParseUnary(), token);
                else return left;
            }
        }

        private ExpressionBase ParseUnary()
        {
            Token token = Current;
            if (Accept("!")) return Unary(Operators.Not, ParseUnary(), token);
            if (Accept("-")) return Unary(Operators.Negate, ParseUnary(), token);
            return ParsePrimary();
        }

        private ExpressionBase ParsePrimary()
        {
            Token token = Current;
            switch (token.Kind)
            {
                case TokenKind.Number:
                case TokenKind.String:
                    index++;
                    return ExpressionBase.Literal(token.Value);
                case TokenKind.Name:
                    index++;
                    if (token.Text.Equals("true", StringComparison.OrdinalIgnoreCase)) return ExpressionBase.Literal(true);
                    if (token.Text.Equals("false", StringComparison.OrdinalIgnoreCase)) return ExpressionBase.Literal(false);
                    if (Accept("(")) return ParseCall(token);
                    return ExpressionBase.Reference(new Variable(token.Text), null);
                case TokenKind.Symbol:
                    if (Accept("("))
                    {
                        ExpressionBase inner = ParseOr();
                        Expect(")");
                        return inner;
                    }
                    break;
            }
            throw Error("value expected instead of '" + token.Text + "'", token);
        }

        private ExpressionBase ParseCall(Token name)
        {
            var arguments = new List<ExpressionBase>();
            if (!Accept(")"))
            {
                do
                {
                    arguments.Add(ParseOr());
                }
                while (Accept(","));
                Expect(")");
            }

            Variable variable;
            string type = null;
            if (name.Text.StartsWith("Function.", StringComparison.Ordinal))
            {
                string shortName = name.Text.Substring("Function.".Length);
                variable = new Variable(shortName, "Functions", null, new Function(shortName, null, arguments.Select((a, i) => "p" + i)));
            }
            else if (name.Text.Equals(BuiltInIsNullOrEmpty, StringComparison.OrdinalIgnoreCase))
            {
                if (arguments.Count != 1)
                {
                    throw Error(BuiltInIsNullOrEmpty + " takes 1 argument", name);
                }
                type = "Boolean";
                variable = new Variable(BuiltInIsNullOrEmpty, "Functions", null, new Function(BuiltInIsNullOrEmpty, type, new[] { "input" })) { IsScript = false };
            }
            else
            {
                MethodInfo[] candidates = ScriptMethods.Where(m => m.Name.Equals(name.Text, StringComparison.OrdinalIgnoreCase)).ToArray();
                if (candidates.Length == 0)
                {
                    throw Error("unknown function '" + name.Text + "'", name);
                }
                MethodInfo[] overloads = candidates.Where(m => m.GetParameters().Length == arguments.Count).ToArray();
                if (overloads.Length == 0)
                {
                    throw Error(string.Format(CultureInfo.InvariantCulture, "{0} does not take {1} argument(s)", candidates[0].Name, arguments.Count), name);
                }
                if (overloads.All(m => m.ReturnType == overloads[0].ReturnType))
                {
                    type = ExpressionBase.TypeName(overloads[0].ReturnType);
                }
                variable = new Variable(overloads[0].Name, "Functions", null,
                    new Function(overloads[0].Name, type, overloads[0].GetParameters().Select(p => p.Name))) { IsScript = false };
            }
            variable.Type = type;
            return ExpressionBase.Reference(variable, arguments);
        }

        private static ExpressionBase Unary(Operators op, ExpressionBase term, Token token)
        {
            return Binary(op, term, null, token);
        }

        private static ExpressionBase Binary(Operators op, ExpressionBase left, ExpressionBase right, Token token)
        {
            ExpressionBase node = ExpressionBase.Node(op, left, right);
            string error = node.CheckOperands();
            if (error != null) throw Error(error, token);
            return node;
        }
    }
}
