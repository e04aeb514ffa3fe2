using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using IPSxCore;
using IPSxCore.Expression;
using Xunit;

public class ExpressionTests
{
    /// <summary>
    /// The expression file of IPSxConsole's -test mode, each element run through the engine in
    /// French culture: valid ones give the expected value, valid="false" ones are refused.
    /// </summary>
    [Fact]
    public void HarnessFileEvaluatesInFrenchCulture()
    {
        var culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
        try
        {
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Expressions", "ExpressionEngine.xml");
            var failures = new List<string>();
            foreach (XElement element in XDocument.Load(file).Root.Elements())
            {
                string type = element.Name.LocalName, value = (string)element.Attribute("value");
                bool valid = (string)element.Attribute("valid") != "false";
                ExpressionBase expression;
                object expected;
                switch (type)
                {
                    case "double": expression = new DoubleExpression(element.Value); expected = valid ? double.Parse(value) : null; break;
                    case "integer": expression = new IntegerExpression(element.Value); expected = valid ? int.Parse(value) : null; break;
                    case "boolean": expression = new BooleanExpression(element.Value); expected = valid ? bool.Parse(value) : null; break;
                    case "datetime": expression = new DateTimeExpression(element.Value); expected = valid ? DateTime.Parse(value) : null; break;
                    default: expression = new StringExpression(element.Value); expected = value; break;
                }

                if (expression.HasError == valid)
                {
                    failures.Add(type + " " + element.Value + ": " + (valid ? expression.ErrorMessage : "accepted"));
                }
                else if (valid)
                {
                    object result = expression.Evaluate(null, new VariableCollection(), false);
                    if (!expected.Equals(result)) failures.Add(type + " " + element.Value + " gave " + result);
                }
            }

            Assert.Empty(failures);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void VariablesAreSetAndReadThroughVariableCollection()
    {
        var variables = new VariableCollection();
        variables["Document.Name"] = "Invoice";
        variables.Add("Document.Index", 3);
        variables["Document.Counters[Invoice]"] = "7";

        var naming = new StringExpression("Document.Name + \" \" + Document.Index");
        Assert.Equal("Invoice 3", naming.Evaluate(variables, false));
        Assert.True(naming.DependsOn("Document.Index"));
        Assert.Equal(new[] { "Document.Name", "Document.Index" }, naming.DependsOn().Select(v => v.FullName));
        Assert.False(naming.IsLiteral());

        var condition = new BooleanExpression("Document.Name == \"Invoice\" && Document.Counters[Invoice] > 5");
        Assert.True((bool)condition.Evaluate(variables, false));
        variables["Document.Counters[Invoice]"] = "4";
        Assert.False((bool)condition.Evaluate(variables, false));

        // A variable missing from the collection is an error unless asked to be ignored.
        var missing = new StringExpression("Batch.Name + \"-\"");
        Assert.Throws<InvalidOperationException>(() => missing.Evaluate(variables, false));
        Assert.Equal("-", missing.Evaluate(variables, true));

        // Renaming a variable rewrites the expressions that use it, bracketed names included.
        naming.Refactor("Document.Name", "Document.Title");
        Assert.Equal("Document.Title + \" \" + Document.Index", naming.Expression);
        condition.Refactor("Document.Counters[Invoice]", "Bill");
        Assert.True(condition.DependsOn("Document.Counters[Bill]"));
    }

    [Fact]
    public void InvalidExpressionIsReportedWithItsMessage()
    {
        var expression = new IntegerExpression("1");
        var changes = new List<string>();
        expression.PropertyChanged += (s, e) => changes.Add(e.PropertyName);

        expression.Expression = "(1 + 2";

        Assert.True(expression.HasError);
        Assert.False(expression.Parse());
        Assert.Equal("Syntax error at position 7: ')' expected instead of 'end of expression'", expression.ErrorMessage);
        Assert.Equal(expression.ErrorMessage, ExpressionParser.Instance().ErrorMessage);
        Assert.Contains("HasError", changes);
        Assert.Equal(expression.ErrorMessage, Assert.Throws<InvalidOperationException>(() => expression.Evaluate(new VariableCollection())).Message);

        expression.Expression = "(1 + 2) * 2";
        Assert.False(expression.HasError);
        Assert.Equal(6, expression.Evaluate(new VariableCollection()));

        // Errors found while evaluating are thrown with their cause.
        Assert.Throws<DivideByZeroException>(() => new IntegerExpression("1 / 0").Evaluate(new VariableCollection()));
        Assert.Equal("'-' cannot be applied to 'abc' and '1'",
            Assert.Throws<InvalidOperationException>(() => new IntegerExpression("X - 1").Evaluate(new VariableCollection { { "X", "abc" } })).Message);
    }

    /// <summary>
    /// The expression wizard builds trees node by node; their text must read back to the same
    /// value, with the parentheses the operators' precedence needs.
    /// </summary>
    [Fact]
    public void TreeBuiltNodeByNodeGivesItsText()
    {
        var sum = new IntegerExpression { Operator = Operators.Add };
        sum.Terms[0] = new IntegerExpression { Operator = Operators.Assign, Value = "1" };
        sum.Terms[1] = new IntegerExpression { Operator = Operators.Variable, Variable = new Variable("Page.Count") };
        var product = new IntegerExpression { Operator = Operators.Multiply };
        product.Terms[0] = sum;
        product.Terms[1] = new IntegerExpression { Operator = Operators.Assign, Value = "3" };

        Assert.Equal("(1 + Page.Count) * 3", product.ToString());
        Assert.Equal(15, product.Evaluate(new VariableCollection { { "Page.Count", 4 } }));
        Assert.Equal(15, ((ExpressionBase)product.Clone()).Evaluate(new VariableCollection { { "Page.Count", 4 } }));
    }

    private class ScriptContext
    {
        public bool Evaluate(string function, List<object> parameters, out object value)
        {
            value = function == "Twice" ? (int)parameters[0] * 2 : null;
            return value != null;
        }
    }

    [Fact]
    public void ScriptFunctionsAreRunByTheContext()
    {
        var expression = new IntegerExpression("Function.Twice(Page.Count + 1)");
        var variables = new VariableCollection { { "Page.Count", 4 } };

        Assert.Equal(10, expression.Evaluate(new ScriptContext(), variables, false));
        Assert.Equal("Page.Count", expression.Variable.Expressions[0].DependsOn().Single().FullName);
        Assert.Throws<InvalidOperationException>(() => new IntegerExpression("Function.Other()").Evaluate(new ScriptContext(), variables, false));
    }
}
