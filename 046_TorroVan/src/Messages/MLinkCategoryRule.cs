using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

#pragma warning disable 1574

namespace TorroVan.Messages
{
    /// <summary>
    /// One allowed pairing of source and destination object types for a link category.
    /// </summary>
    [Serializable]
    public class MLinkCategoryRule : IMessage
    {
        /// <summary>
        /// Instantiates the object MLinkCategoryRule with default values.
        /// </summary>
        public MLinkCategoryRule()
        {
         InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor for the object MLinkCategoryRule.
        /// </summary>
        /// <param name="toCopy">The object from which to copy all data.</param>
        public MLinkCategoryRule(MLinkCategoryRule toCopy)
        {
            // Each code is cloned through its runtime type's copy constructor, so copies never
            // share MCode instances; a null code stays null.
            this.SourceObjectType = toCopy.SourceObjectType == null ? null : (MCode)System.Activator.CreateInstance(toCopy.SourceObjectType.GetType(), toCopy.SourceObjectType);
            this.DestinationObjectType = toCopy.DestinationObjectType == null ? null : (MCode)System.Activator.CreateInstance(toCopy.DestinationObjectType.GetType(), toCopy.DestinationObjectType);
        }
        [JsonProperty(PropertyName = "sourceObjectType")]
        public MCode SourceObjectType;

        [JsonProperty(PropertyName = "destinationObjectType")]
        public MCode DestinationObjectType;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public virtual void Initialize()
        {
         // Nothing to reset: the codes are left as they are.
         InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
