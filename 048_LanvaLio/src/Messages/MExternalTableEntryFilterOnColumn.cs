using System;
using System.Collections.Generic;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Leaf filter testing one column of an external table. The operator is a free string, not an
    /// enum, so its value is not checked on the client.
    /// </summary>
    [Serializable]
    public class MExternalTableEntryFilterOnColumn : MExternalTableEntryFilterBase
    {
        #region Properties

        /// <summary>
        /// Code of the column of an external table.
        /// </summary>
        [JsonProperty(PropertyName = "column")]
        public MCode Column { get; set; }

        /// <summary>
        /// Gets or sets the Operator to test operands
        /// </summary>
        [JsonProperty(PropertyName = "operator")]
        public string Operator { get; set; }

        /// <summary>
        /// List of operands to test operator
        /// </summary>
        [JsonProperty(PropertyName = "operands")]
        public IList<string> Operands { get; set; } = new List<string>();

        #endregion

        /// <summary>
        /// Column and Operator start as null. Operands starts as an empty list from its property
        /// initializer, not from this constructor.
        /// </summary>
        public MExternalTableEntryFilterOnColumn()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// Copies the base part first. Column is rebuilt through its runtime type's copy
        /// constructor and stays null if the source's is null.
        /// </summary>
        public MExternalTableEntryFilterOnColumn(MExternalTableEntryFilterOnColumn toCopy) : base(toCopy)
        {
            // Copy construct members
            Column = toCopy.Column != null ? (MCode)Activator.CreateInstance(toCopy.Column.GetType(), toCopy.Column) : null;
            // Strings are immutable, so sharing the reference is equivalent to copying.
            Operator = toCopy.Operator;
            // New list over the same string values. Later adds or removes on one side do not
            // affect the other. A null source list throws.
            Operands = new List<string>(toCopy.Operands);

            //----------------------
            // Copy construction
            //----------------------

            //----------------------
        }

        #region Methods

        /// <summary>
        /// Used to initialize optional properties
        /// </summary>
        public override void Initialize()
        {
            // Base defaults first so this class can override them.
            base.Initialize(); ;

            // Re-applies this class's defaults; it currently sets nothing.
            InitializeSpecificFields();

            //----------------------
            // Custom Initialization
            //----------------------


            //----------------------
        }

        /// <summary>
        /// Initializes class specific fields
        /// <remarks>
        /// Use this method to initialize a Mandatory property with a default value.
        /// It will be called during construction or at deserialization time.
        /// </remarks>
        /// </summary>
        private void InitializeSpecificFields()
        {
            //----------------------
            // Field Initialization
            //----------------------

            // Each mandatory property shall be initialized to a valid default value too.


            //----------------------
        }

        #endregion
    }
}
