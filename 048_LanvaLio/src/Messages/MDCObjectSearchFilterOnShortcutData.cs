using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Search filter allowing to search on the object shortcut data.
    /// </summary>
    [Serializable]
    public class MDCObjectSearchFilterOnShortcutData
        : MDCObjectSearchFilterBase
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectSearchFilterOnShortcutData()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MDCObjectSearchFilterOnShortcutData(MDCObjectSearchFilterOnShortcutData toCopy)
            : base(toCopy)
        {
            // Cloned through the runtime type's copy constructor; a null value stays null.
            ShortcutData = toCopy.ShortcutData != null ? Activator.CreateInstance(toCopy.ShortcutData.GetType(), toCopy.ShortcutData) as MCode : null;
        }

        #endregion

        #region Public attributes
        
        /// <summary>
        /// The data to be searched for in the object shortcuts.
        /// </summary>
        [JsonProperty(PropertyName = "shortcutData")]
        public MCode ShortcutData { get; set; }
        #endregion

        #region Public methods
       
        /// <summary>
        /// Default initialization method.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }
        
        /// <summary>
        /// Simplifies the current search filter. Basically if it does not contain any actual
        /// filtering, null is returned.
        /// </summary>
        public override MDCObjectSearchFilterBase ComputeSimplifiedCopy()
        {
            // Never returns null, even when ShortcutData is null, so this filter always survives
            // simplification.
            return new MDCObjectSearchFilterOnShortcutData() 
            { 
                ShortcutData = ShortcutData
            };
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
