using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

#pragma warning disable 1574

namespace TorroVan.Messages
{
    /// <summary>
    /// Wrapper that exchanges a list of link category rules as a single message.
    /// </summary>
    [Serializable]
    public class MLinkCategoryRules : IMessage
    {
        /// <summary>
        /// Instantiates the object MLinkCategoryRules with default values.
        /// </summary>
        public MLinkCategoryRules()
        {
         InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor for the object MLinkCategoryRules.
        /// </summary>
        /// <param name="toCopy">The object from which to copy all data.</param>
        public MLinkCategoryRules(MLinkCategoryRules toCopy)
        {

            // The new list shares rule objects with the source; a null list in the source throws
            // here.
            this.Rules = new System.Collections.Generic.List<MLinkCategoryRule>(toCopy.Rules);
        }
        [JsonProperty(PropertyName = "rules")]
        public System.Collections.Generic.IList<MLinkCategoryRule> Rules = new System.Collections.Generic.List<MLinkCategoryRule>();

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public virtual void Initialize()
        {
         // Leaves the rules list untouched.
         InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
