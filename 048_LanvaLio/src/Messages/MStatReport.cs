using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Information for producing a statistics extract </summary>
    [Serializable]
    public class MStatReport : IMessage
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MStatReport()
        {
            // OutputFormat starts at the enum's zero value.
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MStatReport(MStatReport toCopy)
        {
            // Enum value copy.
            OutputFormat = toCopy.OutputFormat;
        }

        #endregion
        
        #region Public Properties

        /// <summary> Output format </summary>
        [JsonProperty(PropertyName = "outputFormat")]
        public EReportOutputFormat OutputFormat { get; set; }

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public virtual void Initialize()
        {
            // Nothing here resets OutputFormat.
            InitializeSpecificFields();
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Nothing to set at this level.
        /// </summary>
        private void InitializeSpecificFields()
        {

        }

        #endregion
    }
}
