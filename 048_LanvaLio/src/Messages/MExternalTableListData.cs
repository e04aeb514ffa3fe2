using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Class MExternalTableListData
    /// </summary>
    [Serializable]
    public class MExternalTableListData : IMessage
    {
        #region Properties

        /// <summary>
        /// Non-localized default label
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();

        /// <summary>
        /// Non-localized default description
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

        /// <summary>
        /// Indicates to use of current database or a distant database
        /// </summary>
        [JsonProperty(PropertyName = "useCurrentDatabase")]
        public bool UseCurrentDatabase { get; set; }

        /// <summary>
        /// External connection settings (if not used current database)
        /// </summary>
        [JsonProperty(PropertyName = "externalConnection")]
        public MExternalTableListConnection ExternalConnection { get; set; }

        /// <summary>
        /// Name of the SQL table that contains values
        /// </summary>
        [JsonProperty(PropertyName = "tables")]
        public IList<MLocalizedLabel> Tables { get; set; } = new List<MLocalizedLabel>();

        /// <summary>
        /// Name of the column that contains values
        /// </summary>
        [JsonProperty(PropertyName = "codesColumn")]
        public IList<MLocalizedLabel> CodesColumn { get; set; } = new List<MLocalizedLabel>();

        /// <summary>
        /// Name of the column defining the type of values
        /// </summary>
        [JsonProperty(PropertyName = "codesType")]
        public IList<MLocalizedLabel> CodesType { get; set; } = new List<MLocalizedLabel>();

        /// <summary>
        /// Name of the column that contains labels
        /// </summary>
        [JsonProperty(PropertyName = "labelsColumn")]
        public IList<MLocalizedLabel> LabelsColumn { get; set; } = new List<MLocalizedLabel>();

        /// <summary>
        /// Name of the column that contains descriptions
        /// </summary>
        [JsonProperty(PropertyName = "descriptionsColumn")]
        public IList<MLocalizedLabel> DescriptionsColumn { get; set; } = new List<MLocalizedLabel>();

        /// <summary>
        /// List of sql where conditions
        /// If empty, all entries returned
        /// </summary>
        [JsonProperty(PropertyName = "conditions")]
        public IList<MLocalizedDescription> Conditions { get; set; } = new List<MLocalizedDescription>();

        /// <summary>
        /// Indicate whether or not to sort values in alphabetical order
        /// </summary>
        [JsonProperty(PropertyName = "useAscendingOrder")]
        public bool UseAscendingOrder { get; set; }

        /// <summary>
        /// List of external table list values data
        /// </summary>
        [JsonProperty(PropertyName = "values")]
        public IList<MExternalTableListValueData> Values { get; set; } = new List<MExternalTableListValueData>();

        #endregion

        /// <summary>
        /// After construction UseCurrentDatabase and UseAscendingOrder are both true. Every list is
        /// empty rather than null, and ExternalConnection is null.
        /// </summary>
        public MExternalTableListData()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------
            //----------------------
        }

        /// <summary>
        /// Copy constructor. Each list is a new list holding the same element instances as the
        /// source, so changing an element is visible in both. A null list on the source throws.
        /// </summary>
        public MExternalTableListData(MExternalTableListData toCopy)
        {
            // Copy construct members
            Labels = new List<MLocalizedLabel>(toCopy.Labels);
            // Same element-sharing rule applies to the descriptions list.
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            // Value types are copied outright.
            UseCurrentDatabase = toCopy.UseCurrentDatabase;
            // The connection is rebuilt through its runtime type's copy constructor, so a copy
            // never shares credentials with the source object. Null stays null.
            ExternalConnection = toCopy.ExternalConnection != null ? (MExternalTableListConnection)Activator.CreateInstance(toCopy.ExternalConnection.GetType(), toCopy.ExternalConnection) : null;
            // Table and column names are lists of localized labels, one entry per language. They
            // are copied shallowly like the other lists.
            Tables = new List<MLocalizedLabel>(toCopy.Tables);
            // Same element-sharing rule as the table names list.
            CodesColumn = new List<MLocalizedLabel>(toCopy.CodesColumn);
            // Same element-sharing rule as the table names list.
            CodesType = new List<MLocalizedLabel>(toCopy.CodesType);
            // Same element-sharing rule as the table names list.
            LabelsColumn = new List<MLocalizedLabel>(toCopy.LabelsColumn);
            // Same element-sharing rule as the table names list.
            DescriptionsColumn = new List<MLocalizedLabel>(toCopy.DescriptionsColumn);
            // An empty Conditions list means every entry is returned, so a copy with an empty list
            // filters nothing.
            Conditions = new List<MLocalizedDescription>(toCopy.Conditions);
            // Value type, copied outright.
            UseAscendingOrder = toCopy.UseAscendingOrder;
            // Value definitions are shared with the source, not cloned.
            Values = new List<MExternalTableListValueData>(toCopy.Values);

            //----------------------
            // Copy construction
            //----------------------
            //----------------------
        }

        #region Methods

        /// <summary>
        /// Used to initialize optional properties
        /// </summary>
        public virtual void Initialize()
        {

            // Calling this on an existing object overwrites both flags back to true, whatever was
            // set before.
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

            UseCurrentDatabase = true;
            // Both flags default to true. JSON that omits them keeps true rather than false,
            // because bool would otherwise default to false.
            UseAscendingOrder = true;

            //----------------------
        }

        #endregion
    }
}
