using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    /// <summary>
    /// Messages list data.
    /// </summary>
    [Serializable]
    public class MExternalTableListData : TorroVan.LowLevel.IMessage
    {
        #region Public attributes

        /// <summary>
        /// The list label.
        /// </summary>
        [JsonProperty("labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

        /// <summary>
        /// The list description.
        /// </summary>
        [JsonProperty("descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

        /// <summary>
        /// Is the table on the current DB ?
        /// </summary>
        [JsonProperty("useCurrentDatabase")]
        public bool UseCurrentDatabase;


        /// <summary>
        /// The external connection if not on the same DB.
        /// </summary>
        [JsonProperty("externalConnection")]
        public MExternalTableListConnection ExternalConnection;


        /// <summary>
        /// The database table name.
        /// </summary>
        [JsonProperty("tables")]
        public IList<MLocalizedLabel> Tables = new List<MLocalizedLabel>();

        /// <summary>
        /// The code column.
        /// </summary>
        [JsonProperty("codesColumn")]
        public IList<MLocalizedLabel> CodesColumn = new List<MLocalizedLabel>();

        /// <summary>
        /// The code type.
        /// </summary>
        [JsonProperty("codesType")]
        public IList<MLocalizedLabel> CodesType = new List<MLocalizedLabel>();

        /// <summary>
        /// The label column.
        /// </summary>
        [JsonProperty("labelsColumn")]
        public IList<MLocalizedLabel> LabelsColumn = new List<MLocalizedLabel>();

        /// <summary>
        /// The description column.
        /// </summary>
        [JsonProperty("descriptionsColumn")]
        public IList<MLocalizedLabel> DescriptionsColumn = new List<MLocalizedLabel>();

        /// <summary>
        /// The SQL condition.
        /// </summary>
        [JsonProperty("conditions")]
        public IList<MLocalizedDescription> Conditions = new List<MLocalizedDescription>();


        /// <summary>
        /// Use ascending order for codes ?
        /// </summary>
        [JsonProperty("useAscendingOrder")]
        public bool UseAscendingOrder;


        /// <summary>
        /// The list of column values.
        /// </summary>
        [JsonProperty("values")]
        public IList<MExternalTableListValueData> Values = new List<MExternalTableListValueData>();

        #endregion Public attributes


        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MExternalTableListData()
        {
            // Both booleans start as true here, so a new list reads from the current database,
            // sorted ascending, unless a caller changes them.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public MExternalTableListData(MExternalTableListData toCopy)
        {
            // Every list is copied into a new list, so changing membership on the copy leaves the
            // source alone. The items themselves are shared, not cloned.
            Labels = new List<MLocalizedLabel>(toCopy.Labels);
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            // The copy constructor takes both booleans from the source and does not apply the true
            // defaults.
            UseCurrentDatabase = toCopy.UseCurrentDatabase;
            // The connection is cloned with its runtime type, so the copy does not share it with
            // the source.
            ExternalConnection = toCopy.ExternalConnection != null ? (MExternalTableListConnection)Activator.CreateInstance(toCopy.ExternalConnection.GetType(), toCopy.ExternalConnection) : null;
            Tables = new List<MLocalizedLabel>(toCopy.Tables);
            CodesColumn = new List<MLocalizedLabel>(toCopy.CodesColumn);
            CodesType = new List<MLocalizedLabel>(toCopy.CodesType);
            LabelsColumn = new List<MLocalizedLabel>(toCopy.LabelsColumn);
            DescriptionsColumn = new List<MLocalizedLabel>(toCopy.DescriptionsColumn);
            Conditions = new List<MLocalizedDescription>(toCopy.Conditions);
            UseAscendingOrder = toCopy.UseAscendingOrder;
            Values = new List<MExternalTableListValueData>(toCopy.Values);
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize resets both booleans to true; it does not clear the lists or the
            // connection.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize specific fields (with default values).
        /// </summary>
        private void InitializeSpecificFields()
        {
            // UseCurrentDatabase is true by default, so ExternalConnection can stay null unless
            // this is set to false.
            UseCurrentDatabase = true;
            UseAscendingOrder = true;
        }

        #endregion Methods
    }
}
