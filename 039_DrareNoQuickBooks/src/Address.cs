/*
 * Holds a postal address as ten text parts: five free address lines plus city, state, postal code,
 * country and note. Each part is a QBStringType created with the object, so callers fill a part
 * with SetValue and read it with GetValue.
 */
namespace DrareNo.QuickBooks
{
    class Address : QBFC16Lib.IAddress
    {
        /// <summary>
        /// Both Type members are explicit implementations, reachable only through their interface.
        /// Each reads its own field, which this class never assigns, so either one yields null.
        /// </summary>
        QBFC16Lib.IObjectType QBFC16Lib.IQBBase.Type => _type;
        private QBFC16Lib.IObjectType _type;

        QBFC16Lib.IObjectType QBFC16Lib.IAddress.Type => _type1;
        private QBFC16Lib.IObjectType _type1;

        /// <summary>
        /// Getter-only, so a part can't be swapped for another object; it can only be written
        /// through.
        /// </summary>
        public QBFC16Lib.IQBStringType Addr1 { get; } = new QBStringType();
        public QBFC16Lib.IQBStringType Addr2 { get; } = new QBStringType();
        public QBFC16Lib.IQBStringType Addr3 { get; } = new QBStringType();
        public QBFC16Lib.IQBStringType Addr4 { get; } = new QBStringType();
        public QBFC16Lib.IQBStringType Addr5 { get; } = new QBStringType();
        public QBFC16Lib.IQBStringType City { get; } = new QBStringType();
        public QBFC16Lib.IQBStringType State { get; } = new QBStringType();
        public QBFC16Lib.IQBStringType PostalCode { get; } = new QBStringType();
        public QBFC16Lib.IQBStringType Country { get; } = new QBStringType();
        public QBFC16Lib.IQBStringType Note { get; } = new QBStringType();
    }
}
