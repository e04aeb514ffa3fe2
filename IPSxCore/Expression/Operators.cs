namespace IPSxCore.Expression
{
    /// <summary>
    /// Operation held by an expression node. Operand, Assign and Variable are leaves: a value
    /// or a variable (a function call is a variable with its argument expressions). The
    /// other operators combine Terms[0] and, for binary ones, Terms[1].
    /// </summary>
    public enum Operators
    {
        Operand,
        Assign,
        Variable,
        Not,
        IsTrue,
        IsFalse,
        And,
        Or,
        EqualsTo,
        NotEqualsTo,
        LessThan,
        LessThanOrEqualsTo,
        GreaterThan,
        GreaterThanOrEqualsTo,
        Add,
        Substract,
        Multiply,
        Divide,
        Concat,
        Negate
    }
}
