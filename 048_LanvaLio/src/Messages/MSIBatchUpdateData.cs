using System;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Information required to create or update a batch </summary>
    [Serializable]
    public class MSIBatchUpdateData : MSIElementData
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSIBatchUpdateData()
        {
            // Sets Priority to 0 on construction. A copy keeps the source's priority instead.
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSIBatchUpdateData(MSIBatchUpdateData toCopy)
            : base(toCopy)
        {
            // Copied as is, including negative values, which mark a batch that is no longer
            // waiting.
            Priority = toCopy.Priority;
        }

        #endregion
        
        #region Public Properties

        /// <summary> Priority level of the batch. The higher the priority, the sooner the batch is processed. An empty value or no value means the batch is waiting to be processed. A negative value means the batch is no longer waiting - it has either been processed or failed. </summary>
        [JsonProperty(PropertyName = "priority")]
        public int Priority { get; set; }

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public override void Initialize()
        {
            // Element data is reset before the priority.
            base.Initialize();
            InitializeSpecificFields();
        }

        #endregion

        #region Private Functions

        private void InitializeSpecificFields()
        {
            // 0 is the starting priority. Per the property summary, negative values mean the batch
            // was processed or failed.
            this.Priority = 0;
        }
        #endregion
    }
}
