using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

#pragma warning disable 1574

namespace TorroVan.Messages
{
    /// <summary>
    /// Audit settings split into options for all objects and extra options for object operations.
    /// </summary>
    [Serializable]
    public class MLoggingConfiguration : IMessage
    {
        /// <summary>
        /// Instantiates the object MLoggingConfiguration with default values.
        /// </summary>
        public MLoggingConfiguration()
        {
         InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor for the object MLoggingConfiguration.
        /// </summary>
        /// <param name="toCopy">The object from which to copy all data.</param>
        public MLoggingConfiguration(MLoggingConfiguration toCopy)
        {
            // Each option set is cloned through its runtime type's copy constructor, so the copy
            // can be changed without touching the source.
            this.BaseOptions = toCopy.BaseOptions == null ? null : (MLoggingConfigurationBaseOption)System.Activator.CreateInstance(toCopy.BaseOptions.GetType(), toCopy.BaseOptions);
            this.ObjectOptions = toCopy.ObjectOptions == null ? null : (MLoggingConfigurationObjectOption)System.Activator.CreateInstance(toCopy.ObjectOptions.GetType(), toCopy.ObjectOptions);
        }
        [JsonProperty(PropertyName = "baseOptions")]
        public MLoggingConfigurationBaseOption BaseOptions;

        [JsonProperty(PropertyName = "objectOptions")]
        public MLoggingConfigurationObjectOption ObjectOptions;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public virtual void Initialize()
        {
         // Reset leaves both option sets, including null ones, as they are.
         InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
