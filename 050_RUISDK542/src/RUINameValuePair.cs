namespace RUISDK_5_4_2
{
    /// <summary>
    /// It's used for sending a name/value item.
    /// </summary>
    public struct RUINameValuePair
    {
        /// <summary>
        /// Constructor for initializing the fields.
        /// </summary>
        /// <param name="name">Element name.</param>
        /// <param name="value">Element value.</param>
        public RUINameValuePair(string name, string value)
        {
            // No check is made, so null or empty name and value pass through unchanged.
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public RUINameValuePair(RUINameValuePair o)
        {
            // Same result as assigning the struct directly; both strings are shared with o.
            name = o.name;
            value = o.value;
        }

        /// <summary>
        /// Element name string.
        /// </summary>
        public string name;

        /// <summary>
        /// Element value string.
        /// </summary>
        public string value;

    }
}
