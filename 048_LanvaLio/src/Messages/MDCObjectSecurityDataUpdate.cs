using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Object security data update message.
    /// </summary>
    [Serializable]
    public class MDCObjectSecurityDataUpdate
        : MDCObjectSecurityData
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectSecurityDataUpdate()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MDCObjectSecurityDataUpdate(MDCObjectSecurityDataUpdate toCopy)
            : base(toCopy)
        {
            // These are plain booleans, so assignment is enough; the ACL fields are already cloned
            // by the base constructor.
            Recursive = toCopy.Recursive;
            Strict = toCopy.Strict;
        }

        #endregion

        #region Public attributes
        
        /// <summary>
        /// Recursive
        /// </summary>
        [JsonProperty(PropertyName = "recursive")]
        public Boolean Recursive  { get; set; }        
        
        /// <summary>
        /// Strict: true if all the sub-objects are supposed to already exist (like in a change state), false if newly created sub-objects should also be accepted (like on creating a new object).
        /// </summary>
        [JsonProperty(PropertyName = "strict")]
        public Boolean Strict  { get; set; }
        #endregion

        #region Public methods
        
        /// <summary>
        /// Default initialization method.
        /// </summary>
        public override void Initialize()
        {
            // The base fields are reset before Recursive and Strict return to false.
            base.Initialize();
            InitializeSpecificFields();
        }
        
        #endregion

        #region Private methods
        /// <summary>
        /// Method to initialize specific fields.
        /// </summary>
        private void InitializeSpecificFields()
        {
            Recursive = false;
            Strict = false;
        }
        #endregion
    }
}
