/*
 * Five logging switches, one each for create, read, search, update and delete, sent as JSON
 * booleans. Both the default constructor and Initialize set all five to false, and the copy
 * constructor copies them by value. MLoggingConfigurationObjectOption extends this set with four
 * more switches, and MLoggingConfiguration holds one of each kind.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

#pragma warning disable 1574

namespace TorroVan.Messages
{
    [Serializable]
    public class MLoggingConfigurationBaseOption : IMessage
    {
        /// <summary>
        /// Instantiates the object MLoggingConfigurationBaseOption with default values.
        /// </summary>
        public MLoggingConfigurationBaseOption()
        {
         InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor for the object MLoggingConfigurationBaseOption.
        /// </summary>
        /// <param name="toCopy">The object from which to copy all data.</param>
        public MLoggingConfigurationBaseOption(MLoggingConfigurationBaseOption toCopy)
        {

            this.LogCreate = toCopy.LogCreate;
            this.LogRead = toCopy.LogRead;
            this.LogSearch = toCopy.LogSearch;
            this.LogUpdate = toCopy.LogUpdate;
            this.LogDelete = toCopy.LogDelete;
        }
        [JsonProperty(PropertyName = "logCreate")]
        public bool LogCreate;

        [JsonProperty(PropertyName = "logRead")]
        public bool LogRead;

        [JsonProperty(PropertyName = "logSearch")]
        public bool LogSearch;

        [JsonProperty(PropertyName = "logUpdate")]
        public bool LogUpdate;

        [JsonProperty(PropertyName = "logDelete")]
        public bool LogDelete;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public virtual void Initialize()
        {
         InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {

            // InitializeSpecificFields is private, so a derived class cannot replace it: the
            // default constructor runs this reset of the five flags even when a subclass is being
            // built, and each subclass clears its own fields separately.
            LogCreate = false;

            LogRead = false;

            LogSearch = false;

            LogUpdate = false;

            LogDelete = false;
        }
    }
}
