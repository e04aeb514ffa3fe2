using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Description of a Form Field Group.
    /// </summary>
    [Serializable]
    public class MFormFieldGroupInfo : IMessage
    {
        /// <summary>
        /// Describes a field group. After construction the minimum is 0, the maximum is 1, and the
        /// display mode is Open. The label and description lists are empty, not null.
        /// </summary>
        public MFormFieldGroupInfo()
        {
            // Sets the cardinalities and display mode.
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// Code is rebuilt through its runtime type. The label and description lists are new lists
        /// that share their elements with the source.
        /// </summary>
        public MFormFieldGroupInfo(MFormFieldGroupInfo toCopy)
        {
            // Copy construct members
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            // A null list on the source throws.
            Labels = new List<MLocalizedLabel>(toCopy.Labels);
            // A null list on the source throws.
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            // Integers are copied as given; no check that the minimum is no larger than the
            // maximum.
            MinimumCardinality = toCopy.MinimumCardinality;
            // Copied as given; no range check is applied here.
            MaximumCardinality = toCopy.MaximumCardinality;
            // Enum value, copied by value.
            DisplayMode = toCopy.DisplayMode;

            //----------------------
            // Copy construction
            //----------------------

            //----------------------
        }

        #region Properties

        /// <summary>
        /// Unique identifier to refer to the group when entering data.
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        /// <summary>
        /// List of localized labels for the group.
        /// It will be used as the title or header to describe a set of Form Fields inside the Form Field Group.
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();

        /// <summary>
        /// List of localized description details for the group.
        /// It will be used to specify any additional information about the content or subject of the group.
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

        /// <summary>
        /// The minimum number of instances to display by default.
        /// 0 by default.
        /// </summary>
        [JsonProperty(PropertyName = "minimumCardinality")]
        public int MinimumCardinality { get; set; }

        /// <summary>
        /// The maximum number of instances to display by default.
        /// A value of 0 means repetitions are not allowed.
        /// </summary>
        [JsonProperty(PropertyName = "maximumCardinality")]
        public int MaximumCardinality { get; set; }

        /// <summary>
        /// Determine how the form field group must be displayed to the user: it can be open, collapsed by default or hidden.
        /// </summary>
        [JsonProperty(PropertyName = "displayMode")]
        public EFormFieldGroupDisplayMode DisplayMode { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Used to initialize optional properties
        /// </summary>
        public virtual void Initialize()
        {

            // Resets the cardinalities to 0 and 1 and the display mode to Open, overwriting values
            // already set.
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

            MinimumCardinality = 0;
            // Default range is at least 0 and at most 1 instance. A JSON message that omits
            // maximumCardinality keeps 1 rather than 0.
            MaximumCardinality = 1;
            // Open is the default display mode. Collapsed or hidden display must be set
            // explicitly.
            DisplayMode = EFormFieldGroupDisplayMode.Open;

            //----------------------
        }

        #endregion
    }
}
