/*
 * Collects item entries: Append creates an ORItemLineAdd, keeps it and returns it, and GetAt
 * returns one by position through the IORItemLineAdd interface.
 */
namespace DrareNo.QuickBooks
{
    class ORItemLineAddList : QBFC16Lib.IORItemLineAddList
    {
        QBFC16Lib.IObjectType QBFC16Lib.IQBBase.Type => _type;
        private QBFC16Lib.IObjectType _type;

        private System.Collections.Generic.List<ORItemLineAdd> _value = new System.Collections.Generic.List<ORItemLineAdd>();

        public QBFC16Lib.IORItemLineAdd GetAt(int index)
        {
            return _value[index];
        }

        public QBFC16Lib.IORItemLineAdd Append()
        {
            ORItemLineAdd add = new ORItemLineAdd();
            _value.Add(add);
            // Count is refreshed from the list after every Append. Overwriting it through the
            // public setter changes neither the list nor which indexes GetAt accepts.
            Count = _value.Count;

            return add;
        }
        public int Count { get; set; }

        QBFC16Lib.IObjectType QBFC16Lib.IORItemLineAddList.Type => _type1;
        private QBFC16Lib.IObjectType _type1;
    }
}
