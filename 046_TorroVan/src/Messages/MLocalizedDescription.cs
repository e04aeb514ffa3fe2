using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

#pragma warning disable 1574

namespace TorroVan.Messages
{
    /// <summary>
    /// Localized text used as a description; JSON carries language and value.
    /// </summary>
    [Serializable]
    public class MLocalizedDescription : MLocalizedString
    {
      /// <summary>
      /// Convenience constructor; it skips InitializeSpecificFields, which currently sets nothing.
      /// </summary>
      public MLocalizedDescription(string language, string description) 
      { 
        Language = language; 
        Value= description; 
      }
        /// <summary>
        /// Instantiates the object MLocalizedDescription with default values.
        /// </summary>
        public MLocalizedDescription()
        {
         InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor for the object MLocalizedDescription.
        /// </summary>
        /// <param name="toCopy">The object from which to copy all data.</param>
        public MLocalizedDescription(MLocalizedDescription toCopy)
            : base(toCopy)
        {
        }
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // Only the inherited resets run; this class has no fields.
            base.Initialize();
         InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
