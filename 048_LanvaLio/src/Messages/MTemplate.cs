using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Define a template
    /// </summary>
    [Serializable]
    public class MTemplate : IMessage
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public MTemplate()
        {
            // No specific defaults yet, so Method and Target start at the first value of their
            // enums.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">Source object to copy</param>
        public MTemplate(MTemplate toCopy)
        {
            // Strings and enum values are immutable, so plain assignment gives an independent
            // copy.
            this.Basename = toCopy.Basename;
            this.Extraction = toCopy.Extraction;
            this.Method = toCopy.Method;
            this.Target = toCopy.Target;
        }

        /// <summary>
        /// Basename of the template file
        /// </summary>
        [JsonProperty(PropertyName = "basename")]
        public string Basename { get; set; }

        /// <summary>
        /// Template parts wished to extract
        /// </summary>
        [JsonProperty(PropertyName = "extraction")]
        public string Extraction { get; set; }

        /// <summary>
        /// Templating method to use
        /// </summary>
        [JsonProperty(PropertyName = "method")]
        public Enums.ETemplateEngine Method { get; set; }

        /// <summary>
        /// Target wished for the generated documents
        /// </summary>
        [JsonProperty(PropertyName = "target")]
        public Enums.ETemplateTarget Target { get; set; }


        /// <summary>
        /// Initialize all fields
        /// </summary>
        public virtual void Initialize()
        {
            // Only resets fields set in InitializeSpecificFields; Basename and Extraction keep
            // their current values.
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
