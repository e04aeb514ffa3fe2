using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
    /// <summary>
    /// A node combining several filters with one group operator. Groups can nest because the
    /// operands are typed as the base filter class.
    /// </summary>
    [Serializable]
    public class MExternalTableEntryFilterGroup : MExternalTableEntryFilterBase
    {
        #region Properties

        /// <summary>
        /// List of operands (expressed as filter value)
        /// </summary>
        [JsonProperty(PropertyName = "filters")]
        public IList<MExternalTableEntryFilterBase> Filters { get; set; } = new List<MExternalTableEntryFilterBase>();

        #endregion

        /// <summary>
        /// The base constructor has already run by the time this body executes. Operator is not set
        /// here, so it keeps the enum's zero value until a caller or the JSON sets it.
        /// </summary>
        public MExternalTableEntryFilterGroup()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// The base part is copied first through base(toCopy), then the members of this class.
        /// </summary>
        public MExternalTableEntryFilterGroup(MExternalTableEntryFilterGroup toCopy) : base(toCopy)
        {
            // Copy construct members
            Operator = toCopy.Operator;
            // Only the list is new. The filter objects in it are the same instances as in the
            // source, so changing a child filter in the copy changes it in the source too. A null
            // Filters on the source makes the List constructor throw.
            Filters = new List<MExternalTableEntryFilterBase>(toCopy.Filters);

            //----------------------
            // Copy construction
            //----------------------

            //----------------------
        }

        #region Properties

        /// <summary>
        /// Gets or sets the Operator to apply between and operands
        /// </summary>
        [JsonProperty(PropertyName = "operator")]
        public ESearchGroupOperator Operator { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Used to initialize optional properties
        /// </summary>
        public override void Initialize()
        {
            // Base defaults first, then this class's own, so this class can override a base value.
            base.Initialize();;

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
