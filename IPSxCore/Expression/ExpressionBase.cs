using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace IPSxCore.Expression
{
    /// <summary>
    /// An expression of the expression language (see ExpressionParser) and, at the same time,
    /// the root node of its tree. Setting Expression parses the text; HasError and ErrorMessage
    /// tell whether it is valid. The tree can also be built node by node (Operator, Terms,
    /// Value, Variable), and ToString then gives its text. Each subclass gives the type of the
    /// result: Evaluate converts the value of the tree to it, in the current culture.
    /// </summary>
    public abstract class ExpressionBase : INotifyPropertyChanged, ICloneable
    {
        private string _expression;
        private Operators _operator = Operators.Operand;
        private object _value;
        private Variable _variable;

        public event PropertyChangedEventHandler PropertyChanged;

        protected ExpressionBase()
        {
        }

        protected ExpressionBase(string expression)
        {
            Expression = expression;
        }

        protected ExpressionBase(XmlReader xml)
        {
            Read(xml);
        }

        #region Properties

        /// <summary>
        /// The text of the expression. Setting it parses it. A tree built node by node gives
        /// its rendered text.
        /// </summary>
        public string Expression
        {
            get { return _expression ?? Render(); }
            set
            {
                _expression = value ?? "";
                Parse();
                OnPropertyChanged("Expression");
            }
        }

        public bool HasError { get; private set; }

        /// <summary>The parser message when HasError, otherwise null.</summary>
        public string ErrorMessage { get; private set; }

        public Operators Operator
        {
            get { return _operator; }
            set { _operator = value; TreeChanged(); }
        }

        /// <summary>The operands: Terms[0] and, for binary operators, Terms[1].</summary>
        public ExpressionBase[] Terms { get; private set; } = new ExpressionBase[2];

        /// <summary>The literal value of a leaf node.</summary>
        public object Value
        {
            get { return _value; }
            set { _value = value; TreeChanged(); }
        }

        /// <summary>The variable or function a leaf node refers to.</summary>
        public Variable Variable
        {
            get { return _variable; }
            set { _variable = value; TreeChanged(); }
        }

        /// <summary>Type of the value known when parsing ("String", "Integer"...), null if unknown.</summary>
        internal string StaticType { get; private set; }

        #endregion

        #region Parsing

        /// <summary>
        /// Parses the text again. Returns true when it is valid; otherwise HasError is set and
        /// ErrorMessage (and ExpressionParser.Instance().ErrorMessage) tells why.
        /// </summary>
        public bool Parse()
        {
            string message;
            string text = Expression;
            bool valid = ExpressionParser.Instance().Parse(text, this, out message);
            _expression = text;
            bool changed = HasError == valid;
            HasError = !valid;
            ErrorMessage = message;
            if (changed)
            {
                OnPropertyChanged("HasError");
            }
            return valid;
        }

        /// <summary>Gives a message when a value of the parsed type cannot be this expression's result.</summary>
        internal abstract string CheckType(string staticType);

        /// <summary>Converts the value of the tree to the result type of the expression.</summary>
        protected abstract object Convert(object value);

        private void TreeChanged()
        {
            _expression = null;
            if (HasError)
            {
                HasError = false;
                ErrorMessage = null;
                OnPropertyChanged("HasError");
            }
        }

        internal void SetLeaf(object value, Variable variable, string staticType)
        {
            _operator = Operators.Operand;
            _value = value;
            _variable = variable;
            Terms = new ExpressionBase[2];
            StaticType = staticType;
        }

        internal void CopyFrom(ExpressionBase node)
        {
            _operator = node._operator;
            _value = node._value;
            _variable = node._variable;
            Terms = node.Terms;
            StaticType = node.StaticType;
        }

        internal static string TypeName(Type type)
        {
            if (type == typeof(string)) return "String";
            if (type == typeof(bool)) return "Boolean";
            if (type == typeof(int) || type == typeof(long)) return "Integer";
            if (type == typeof(double)) return "Double";
            if (type == typeof(DateTime)) return "DateTime";
            return null;
        }

        private static ExpressionBase Create(string staticType)
        {
            switch (staticType)
            {
                case "Boolean": return new BooleanExpression();
                case "Integer": return new IntegerExpression();
                case "Double": return new DoubleExpression();
                case "DateTime": return new DateTimeExpression();
                default: return new StringExpression();
            }
        }

        internal static ExpressionBase Literal(object value)
        {
            string type = TypeName(value.GetType());
            ExpressionBase node = Create(type);
            node.SetLeaf(value, null, type);
            return node;
        }

        internal static ExpressionBase Reference(Variable variable, List<ExpressionBase> arguments)
        {
            ExpressionBase node = Create(variable.Type);
            if (arguments != null) variable.Expressions.AddRange(arguments);
            node.SetLeaf(null, variable, variable.Type);
            return node;
        }

        internal static ExpressionBase Node(Operators op, ExpressionBase left, ExpressionBase right)
        {
            string l = left?.StaticType, r = right?.StaticType;
            string type;
            switch (op)
            {
                case Operators.Add:
                    type = l == "String" || r == "String" ? "String"
                        : l == "Integer" && r == "Integer" ? "Integer"
                        : IsNumeric(l) && IsNumeric(r) ? "Double" : null;
                    break;
                case Operators.Substract:
                case Operators.Multiply:
                case Operators.Divide:
                    type = l == "Integer" && r == "Integer" ? "Integer" : l == null || r == null ? null : "Double";
                    break;
                case Operators.Negate:
                    type = l;
                    break;
                case Operators.Concat:
                    type = "String";
                    break;
                default:
                    type = "Boolean";
                    break;
            }
            ExpressionBase node = Create(type);
            node._operator = op;
            node.Terms[0] = left;
            node.Terms[1] = right;
            node.StaticType = type;
            return node;
        }

        private static bool IsNumeric(string type)
        {
            return type == "Integer" || type == "Double";
        }

        /// <summary>Gives a message when an operand's parsed type does not suit the operator.</summary>
        internal string CheckOperands()
        {
            foreach (ExpressionBase term in Terms.Where(t => t != null && t.StaticType != null))
            {
                switch (_operator)
                {
                    case Operators.Not:
                    case Operators.IsTrue:
                    case Operators.IsFalse:
                    case Operators.And:
                    case Operators.Or:
                        if (term.StaticType != "Boolean")
                            return string.Format("'{0}' needs boolean operands, not {1}", Symbol(_operator), term.StaticType);
                        break;
                    case Operators.Substract:
                    case Operators.Multiply:
                    case Operators.Divide:
                    case Operators.Negate:
                        if (!IsNumeric(term.StaticType))
                            return string.Format("'{0}' needs numeric operands, not {1}", Symbol(_operator), term.StaticType);
                        break;
                    case Operators.Add:
                        if (term.StaticType == "Boolean")
                            return string.Format("'+' cannot be applied to {0}", term.StaticType);
                        break;
                }
            }
            return null;
        }

        #endregion

        #region Evaluation

        private class Scope
        {
            public object Context;
            public VariableCollection Variables;
            public bool IgnoreMissing;
        }

        public object Evaluate(VariableCollection variables, bool ignoreMissing = false)
        {
            return Evaluate(null, variables, ignoreMissing);
        }

        /// <summary>
        /// Evaluates the expression with the values of variables (keyed by full name). Script
        /// functions (Function.Name(...)) are run by the context's
        /// Evaluate(string function, List&lt;object&gt; parameters, out object value).
        /// A variable missing from variables is an error, or null when ignoreMissing is true.
        /// Throws InvalidOperationException for an invalid expression or a value the operators
        /// cannot take, FormatException when the result cannot be converted to the type.
        /// </summary>
        public object Evaluate(object context, VariableCollection variables, bool ignoreMissing = false)
        {
            if (HasError)
            {
                throw new InvalidOperationException(ErrorMessage);
            }
            var scope = new Scope { Context = context, Variables = variables ?? new VariableCollection(), IgnoreMissing = ignoreMissing };
            return Convert(EvaluateNode(scope));
        }

        private object EvaluateNode(Scope scope)
        {
            switch (_operator)
            {
                case Operators.Operand:
                case Operators.Variable:
                    return _variable == null ? _value : EvaluateReference(scope);
                case Operators.Assign:
                    // A value given as text (the wizard's literal) is taken as a value of the node's type.
                    return _variable == null ? Convert(_value) : EvaluateReference(scope);
                case Operators.Not:
                case Operators.IsFalse:
                    return !ToBoolean(Terms[0].EvaluateNode(scope));
                case Operators.IsTrue:
                    return ToBoolean(Terms[0].EvaluateNode(scope));
                case Operators.And:
                    return ToBoolean(Terms[0].EvaluateNode(scope)) && ToBoolean(Terms[1].EvaluateNode(scope));
                case Operators.Or:
                    return ToBoolean(Terms[0].EvaluateNode(scope)) || ToBoolean(Terms[1].EvaluateNode(scope));
                case Operators.Negate:
                    return Arithmetic(_operator, 0, Terms[0].EvaluateNode(scope));
                case Operators.Concat:
                    return ToText(Terms[0].EvaluateNode(scope)) + ToText(Terms[1].EvaluateNode(scope));
            }

            object left = Terms[0].EvaluateNode(scope);
            object right = Terms[1].EvaluateNode(scope);
            switch (_operator)
            {
                case Operators.EqualsTo: return Compare(left, right) == 0;
                case Operators.NotEqualsTo: return Compare(left, right) != 0;
                case Operators.LessThan: return Compare(left, right) < 0;
                case Operators.LessThanOrEqualsTo: return Compare(left, right) <= 0;
                case Operators.GreaterThan: return Compare(left, right) > 0;
                case Operators.GreaterThanOrEqualsTo: return Compare(left, right) >= 0;
                case Operators.Add:
                    if (IsNumber(left) && IsNumber(right)) return Arithmetic(_operator, left, right);
                    return ToText(left) + ToText(right);
                default:
                    return Arithmetic(_operator, left, right);
            }
        }

        private object EvaluateReference(Scope scope)
        {
            Variable variable = _variable;
            if (variable.Function == null)
            {
                object value;
                if (scope.Variables.TryGetValue(variable.FullName, out value) || scope.IgnoreMissing)
                {
                    return value;
                }
                throw new InvalidOperationException("Unknown variable '" + variable.FullName + "'");
            }

            List<object> arguments = variable.Expressions.Select(e => e.EvaluateNode(scope)).ToList();
            if (variable.IsScript)
            {
                return CallScriptFunction(scope.Context, variable.ShortName, arguments);
            }
            if (variable.ShortName == "IsNullOrEmpty")
            {
                return string.IsNullOrEmpty(ToText(arguments[0]));
            }
            return CallBuiltIn(variable.ShortName, arguments);
        }

        private static object CallScriptFunction(object context, string name, List<object> arguments)
        {
            MethodInfo method = context?.GetType().GetMethod("Evaluate", new[] { typeof(string), typeof(List<object>), typeof(object).MakeByRefType() });
            if (method == null)
            {
                throw new InvalidOperationException("Function." + name + " needs a project context to be evaluated");
            }
            var parameters = new object[] { name, arguments, null };
            if (!(bool)method.Invoke(context, parameters))
            {
                throw new InvalidOperationException("Function." + name + " could not be evaluated");
            }
            return parameters[2];
        }

        /// <summary>
        /// Calls the method of IPSx.Scripting.Script of that name whose parameters best take
        /// the argument values (exact types first, then values convertible to them).
        /// </summary>
        private static object CallBuiltIn(string name, List<object> arguments)
        {
            MethodInfo best = null;
            int bestScore = -1;
            foreach (MethodInfo method in ExpressionParser.ScriptMethods)
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (method.Name != name || parameters.Length != arguments.Count) continue;
                int score = 0;
                for (int i = 0; i < parameters.Length && score >= 0; i++)
                {
                    int s = Suits(arguments[i], parameters[i].ParameterType);
                    score = s < 0 ? -1 : score + s;
                }
                if (score > bestScore)
                {
                    best = method;
                    bestScore = score;
                }
            }
            if (best == null)
            {
                throw new InvalidOperationException(name + " cannot take the values (" + string.Join(", ", arguments.Select(ToText)) + ")");
            }
            object[] values = best.GetParameters().Select((p, i) => ChangeType(arguments[i], p.ParameterType)).ToArray();
            return best.Invoke(new IPSx.Scripting.Script(), values);
        }

        private static int Suits(object value, Type type)
        {
            if (value == null) return type.IsValueType ? -1 : 1;
            if (value.GetType() == type) return 2;
            if (type == typeof(string)) return 1;
            try
            {
                ChangeType(value, type);
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        private static object ChangeType(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (type == typeof(string)) return ToText(value);
            if (type == typeof(bool)) return ToBoolean(value);
            return System.Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
        }

        internal static bool IsNumber(object value)
        {
            return value is int || value is long || value is double || value is float || value is decimal || value is short || value is byte;
        }

        private static bool IsIntegral(object value)
        {
            return value is int || value is long || value is short || value is byte;
        }

        private static bool TryNumber(object value, out double number)
        {
            if (IsNumber(value))
            {
                number = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
                return true;
            }
            return double.TryParse(value as string, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number);
        }

        internal static string ToText(object value)
        {
            if (value == null) return "";
            var formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.CurrentCulture) : value.ToString();
        }

        internal static bool ToBoolean(object value)
        {
            if (value == null) return false;
            if (value is bool) return (bool)value;
            var text = value as string;
            if (text != null)
            {
                bool result;
                if (bool.TryParse(text.Trim(), out result)) return result;
                throw new InvalidOperationException("'" + text + "' is not a boolean value");
            }
            return System.Convert.ToBoolean(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Numbers (or texts that read as numbers) compare as numbers, booleans and dates as
        /// such, anything else as texts (ordinal). Null is the empty text.
        /// </summary>
        private static int Compare(object left, object right)
        {
            double x, y;
            if ((IsNumber(left) || IsNumber(right)) && TryNumber(left, out x) && TryNumber(right, out y))
            {
                return x.CompareTo(y);
            }
            bool a, b;
            if ((left is bool || right is bool) && bool.TryParse(ToText(left), out a) && bool.TryParse(ToText(right), out b))
            {
                return a.CompareTo(b);
            }
            DateTime d1, d2;
            if ((left is DateTime || right is DateTime)
                && DateTime.TryParse(ToText(left), CultureInfo.CurrentCulture, DateTimeStyles.None, out d1)
                && DateTime.TryParse(ToText(right), CultureInfo.CurrentCulture, DateTimeStyles.None, out d2))
            {
                return d1.CompareTo(d2);
            }
            return Math.Sign(string.CompareOrdinal(ToText(left), ToText(right)));
        }

        /// <summary>
        /// Whole numbers give a whole number (division truncates), otherwise a double.
        /// Texts that read as numbers in the current culture are taken as numbers.
        /// </summary>
        private static object Arithmetic(Operators op, object left, object right)
        {
            double x, y;
            if (!TryNumber(left, out x) || !TryNumber(right, out y))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                    "'{0}' cannot be applied to '{1}' and '{2}'", Symbol(op), ToText(left), ToText(right)));
            }
            if (IsIntegral(left) && IsIntegral(right))
            {
                long a = System.Convert.ToInt64(left), b = System.Convert.ToInt64(right), result;
                switch (op)
                {
                    case Operators.Add: result = checked(a + b); break;
                    case Operators.Substract:
                    case Operators.Negate: result = checked(a - b); break;
                    case Operators.Multiply: result = checked(a * b); break;
                    default: result = a / b; break;
                }
                return result >= int.MinValue && result <= int.MaxValue ? (object)(int)result : result;
            }
            switch (op)
            {
                case Operators.Add: return x + y;
                case Operators.Substract:
                case Operators.Negate: return x - y;
                case Operators.Multiply: return x * y;
                default: return x / y;
            }
        }

        #endregion

        #region Variables and refactoring

        private IEnumerable<ExpressionBase> Nodes()
        {
            yield return this;
            foreach (ExpressionBase term in Terms.Where(t => t != null))
                foreach (ExpressionBase node in term.Nodes())
                    yield return node;
            if (_variable != null)
                foreach (ExpressionBase argument in _variable.Expressions)
                    foreach (ExpressionBase node in argument.Nodes())
                        yield return node;
        }

        private IEnumerable<Variable> References()
        {
            return Nodes().Where(n => n._variable != null).Select(n => n._variable);
        }

        /// <summary>The variables (not functions) the expression uses.</summary>
        public List<Variable> DependsOn()
        {
            return References().Where(v => v.Function == null).ToList();
        }

        /// <summary>True when the expression uses the variable of that full name.</summary>
        public bool DependsOn(string name)
        {
            return References().Any(v => v.Function == null && v.FullName == name);
        }

        /// <summary>True when the expression uses no variable and no function: its value is fixed.</summary>
        public bool IsLiteral()
        {
            return !HasError && !References().Any();
        }

        /// <summary>
        /// Renames the references to oldValue: "Batch.Name" renames Batch.Name and
        /// Batch.Name.LastValue; "Page.Types[A]" with "B" gives Page.Types[B]. Nothing is done
        /// when oldValue is null or nothing refers to it.
        /// </summary>
        public void Refactor(string oldValue, string newValue)
        {
            if (string.IsNullOrEmpty(oldValue) || newValue == null || HasError) return;
            int bracket = oldValue.IndexOf('[');
            if (bracket >= 0 && oldValue.EndsWith("]"))
            {
                newValue = oldValue.Substring(0, bracket + 1) + newValue + "]";
            }
            bool renamed = false;
            foreach (Variable variable in References().Where(v => v.Function == null))
            {
                string name = variable.ShortName;
                if (name == oldValue || name.StartsWith(oldValue + ".", StringComparison.Ordinal))
                {
                    variable.ShortName = newValue + name.Substring(oldValue.Length);
                    renamed = true;
                }
            }
            if (renamed)
            {
                _expression = null;
                Expression = Render();
            }
        }

        #endregion

        #region Text

        internal static string Symbol(Operators op)
        {
            switch (op)
            {
                case Operators.Not:
                case Operators.IsFalse: return "!";
                case Operators.And: return "&&";
                case Operators.Or: return "||";
                case Operators.EqualsTo: return "==";
                case Operators.NotEqualsTo: return "!=";
                case Operators.LessThan: return "<";
                case Operators.LessThanOrEqualsTo: return "<=";
                case Operators.GreaterThan: return ">";
                case Operators.GreaterThanOrEqualsTo: return ">=";
                case Operators.Add:
                case Operators.Concat: return "+";
                case Operators.Substract:
                case Operators.Negate: return "-";
                case Operators.Multiply: return "*";
                case Operators.Divide: return "/";
                default: return "";
            }
        }

        private static int Precedence(Operators op)
        {
            switch (op)
            {
                case Operators.Or: return 1;
                case Operators.And: return 2;
                case Operators.EqualsTo:
                case Operators.NotEqualsTo:
                case Operators.LessThan:
                case Operators.LessThanOrEqualsTo:
                case Operators.GreaterThan:
                case Operators.GreaterThanOrEqualsTo: return 3;
                case Operators.Add:
                case Operators.Concat:
                case Operators.Substract: return 4;
                case Operators.Multiply:
                case Operators.Divide: return 5;
                case Operators.Not:
                case Operators.IsFalse:
                case Operators.Negate: return 6;
                default: return 7;
            }
        }

        private string RenderTerm(ExpressionBase term, int precedence, bool right)
        {
            if (term == null) return "";
            string text = term.Render();
            int own = Precedence(term._operator);
            return own < precedence || (right && own == precedence && own < 6) ? "(" + text + ")" : text;
        }

        private string Render()
        {
            int precedence = Precedence(_operator);
            switch (_operator)
            {
                case Operators.Operand:
                case Operators.Assign:
                case Operators.Variable:
                    if (_variable != null)
                    {
                        return _variable.Function == null ? _variable.FullName
                            : _variable.FullName + "(" + string.Join(", ", _variable.Expressions.Select(e => e.Render())) + ")";
                    }
                    if (_value is string) return this is StringExpression ? "\"" + _value + "\"" : (string)_value;
                    if (_value is bool) return (bool)_value ? "true" : "false";
                    if (IsNumber(_value)) return System.Convert.ToString(_value, CultureInfo.InvariantCulture);
                    return _value == null ? "" : "\"" + ToText(_value) + "\"";
                case Operators.IsTrue:
                    return Terms[0]?.Render() ?? "";
                case Operators.Not:
                case Operators.IsFalse:
                case Operators.Negate:
                    return Symbol(_operator) + RenderTerm(Terms[0], precedence, false);
                default:
                    return RenderTerm(Terms[0], precedence, false) + " " + Symbol(_operator) + " " + RenderTerm(Terms[1], precedence, true);
            }
        }

        public override string ToString()
        {
            return Expression;
        }

        #endregion

        #region Persistence

        /// <summary>Reads the text from the current element and stops on its end tag, so a reader's next
        /// Read reaches an element written right after it.</summary>
        public void Read(XmlReader xml)
        {
            Expression = xml.ReadString();
        }

        /// <summary>Writes the text as element &lt;name&gt;.</summary>
        public void Write(XmlWriter xml, string name)
        {
            xml.WriteElementString(name, Expression);
        }

        public object Clone()
        {
            var clone = (ExpressionBase)Activator.CreateInstance(GetType());
            clone.Expression = Expression;
            return clone;
        }

        #endregion

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
