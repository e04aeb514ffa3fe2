/*
 * Collects expense lines: Append creates a new ExpendLineAdd, stores it and returns it for the
 * caller to fill, and GetAt fetches a line by position.
 */
namespace DrareNo.QuickBooks
{
    class ExpenseLineAddList : QBFC16Lib.IExpenseLineAddList
    {
        QBFC16Lib.IObjectType QBFC16Lib.IQBBase.Type => _type;
        private QBFC16Lib.IObjectType _type;

        private System.Collections.Generic.List<QBFC16Lib.IExpenseLineAdd> _value = new System.Collections.Generic.List<QBFC16Lib.IExpenseLineAdd>();

        public QBFC16Lib.IExpenseLineAdd GetAt(int index)
        {
            return this._value[index];
        }

        public QBFC16Lib.IExpenseLineAdd Append()
        {
            ExpendLineAdd add = new ExpendLineAdd();
            this._value.Add(add);
            // Count mirrors the list size after each Append. For example, after three Append calls
            // Count is 3 and GetAt(2) returns the third line.
            this.Count = this._value.Count;

            return add;
        }
        

        public int Count { get; set; }

        QBFC16Lib.IObjectType QBFC16Lib.IExpenseLineAddList.Type => _type1;
        private QBFC16Lib.IObjectType _type1;
    }
}
