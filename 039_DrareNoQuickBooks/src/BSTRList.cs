/*
 * Keeps an ordered list of strings: Add appends one and refreshes Count, GetAt reads one by
 * position, and both length queries return null.
 */
using System;
using System.Collections.Generic;

namespace DrareNo.QuickBooks
{
    class BSTRList : QBFC16Lib.IBSTRList
    {
        QBFC16Lib.IObjectType QBFC16Lib.IQBBase.Type => _type;
        private QBFC16Lib.IObjectType _type;

        private List<string> _value = new List<string>();

        public void Add(string addValue)
        {
            _value.Add(addValue);
            // Count is copied from the list after every Add. Because it also has a public setter,
            // assigning it directly leaves it out of step until the next Add.
            Count = _value.Count;
        }


        public string GetAt(int index)
        {
            // An index below 0, or at or past the number of added strings, throws
            // ArgumentOutOfRangeException from List.
            return _value[index];
        }

        public string GetMaxLength()
        {

            return null;
        }

        public string GetMaxLengthByEdition(QBFC16Lib.ENQuickBooksEdition qbEdition)
        {
            return null;
        }

        public int Count { get; set; }

        QBFC16Lib.IObjectType QBFC16Lib.IBSTRList.Type => _type1;
        private QBFC16Lib.IObjectType _type1;
    }
}
