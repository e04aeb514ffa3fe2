using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Search filter allowing to search on the parent
    /// </summary>
    [Serializable]
    public class MDCObjectSearchFilterOnParent
        : MDCObjectSearchFilterBase
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectSearchFilterOnParent()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MDCObjectSearchFilterOnParent(MDCObjectSearchFilterOnParent toCopy)
            : base(toCopy)
        {
            // The clone is built through the runtime type's copy constructor, so a subclass of
            // MCode stays that subclass; a null Parent stays null.
            Parent = toCopy.Parent != null ? Activator.CreateInstance(toCopy.Parent.GetType(), toCopy.Parent) as MCode : null;
        }

        #endregion

        #region Public attributes

        /// <summary>
        /// MCode
        /// </summary>
        [JsonProperty(PropertyName = "parent")]
        public MCode Parent { get; set; }
        #endregion

        #region Public methods
        
        /// <summary>
        /// Default initialization method.
        /// </summary>
        public override void Initialize()
        {
            // Base fields are reset first, then this class's own fields, so a subclass default is
            // not overwritten by the base.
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
