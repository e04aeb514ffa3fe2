using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Additional information for object transformation.
    /// </summary>
    [Serializable]
    public class MDCObjectTransformationData
        : MDCObjectCreateData
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectTransformationData()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MDCObjectTransformationData(MDCObjectTransformationData toCopy)
            : base(toCopy)
        {
            // Both flags are nullable; null is kept as null, which is distinct from false.
            ApplyRecursiveSecurity = toCopy.ApplyRecursiveSecurity;
            ApplyRecursiveRetention = toCopy.ApplyRecursiveRetention;
        }

        #endregion

        #region Public attributes
       
        /// <summary>
        /// True, if to apply the ACL recursively.
        /// </summary>
        [JsonProperty(PropertyName = "applyRecursiveSecurity")]
        public bool? ApplyRecursiveSecurity { get; set; }

        /// <summary>
        /// True, if to apply the retention recursively.
        /// </summary>
        [JsonProperty(PropertyName = "applyRecursiveRetention")]
        public bool? ApplyRecursiveRetention { get; set; }
        #endregion

        #region Public methods
       
        /// <summary>
        /// Default initialization method.
        /// </summary>
        public override void Initialize()
        {
            // The base creation data is reset first; this class adds no defaults of its own.
            base.Initialize();
            InitializeSpecificFields();
        }
       
        #endregion

        #region Private methods
        /// <summary>
        /// Empty initialization method.
        /// </summary>
        private void InitializeSpecificFields()
        {
            
        }
        #endregion
    }
}
