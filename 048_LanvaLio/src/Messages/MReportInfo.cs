using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Status of a report being generated for one envelope code.
    /// </summary>
    [Serializable]
    public class MReportInfo : IMessage
    {
        /// <summary>
        /// the code of the envelope this report is generated for
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        /// <summary>
        /// the phase of the report generation
        /// </summary>
        [JsonProperty(PropertyName = "phase")]
        public EReportGenerationPhase Phase { get; set; }

        /// <summary>
        /// the progress of the report generation
        /// </summary>
        [JsonProperty(PropertyName = "progress")]
        public Int32? Progress { get; set; }

        /// <summary>
        /// the error message if the generation of a report was unsuccessful
        /// </summary>
        [JsonProperty(PropertyName = "error")]
        public String Error { get; set; }

        public MReportInfo()
        {
            InitializeSpecificFields();
        }

        public MReportInfo(MReportInfo toCopy)
        {
            // The code is copied through its runtime type's copy constructor and stays null if the
            // source is null. Phase and Progress are value types, and Error is a string, so
            // assigning them directly does not share state.
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            Phase = toCopy.Phase;
            Progress = toCopy.Progress;
            Error = toCopy.Error;
        }

        #region IMessage Implementation

        /// <summary>
        /// Resets and initializes the fields in this class.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        #endregion

        /// <summary>
        /// Nothing is reset here, so Initialize keeps the current values, including Phase.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
