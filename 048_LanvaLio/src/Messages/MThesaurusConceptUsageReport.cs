using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Define thesaurus concept usage report data
    /// </summary>
    [Serializable]
    public class MThesaurusConceptUsageReport : MStatReport
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public MThesaurusConceptUsageReport() : base()
        {
            // Base report defaults are set first by the base constructor.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">Source object to copy</param>
        public MThesaurusConceptUsageReport(MThesaurusConceptUsageReport toCopy) : base(toCopy)
        {
            // Thesaurus is copied through its runtime type's copy constructor; null stays null.
            this.Thesaurus = toCopy.Thesaurus != null ? (MCode)Activator.CreateInstance(toCopy.Thesaurus.GetType(), toCopy.Thesaurus) : default(MCode);
        }

        /// <summary>
        /// Thesaurus code of the type of thesaurus asked for a report
        /// </summary>
        [JsonProperty(PropertyName = "thesaurus")]
        public MCode Thesaurus { get; set; }


        /// <summary>
        /// Initialize all fields
        /// </summary>
        public override void Initialize()
        {
            // Base reset first, then this class's fields.
            base.Initialize();
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize proper fields
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
