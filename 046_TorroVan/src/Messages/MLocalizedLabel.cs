using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

#pragma warning disable 1574

namespace TorroVan.Messages
{
    /// <summary>
    /// Localized text used as a label; same shape as a description but a distinct type.
    /// </summary>
    [Serializable]
    public class MLocalizedLabel : MLocalizedString
    {
      /// <summary>
      /// Sets both fields directly without running InitializeSpecificFields, which currently sets
      /// nothing.
      /// </summary>
      public MLocalizedLabel(string language, string label) 
      { 
        Language = language; 
        Value = label; 
      }
        /// <summary>
        /// Instantiates the object MLocalizedLabel with default values.
        /// </summary>
        public MLocalizedLabel()
        {
         InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor for the object MLocalizedLabel.
        /// </summary>
        /// <param name="toCopy">The object from which to copy all data.</param>
        public MLocalizedLabel(MLocalizedLabel toCopy)
            : base(toCopy)
        {
        }
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // Only the inherited resets run.
            base.Initialize();
         InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
