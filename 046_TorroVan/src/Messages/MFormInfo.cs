using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    #region public class MFormInfo : IMessage

    /// <summary>
    /// Message representing a form info
    /// </summary>
    [Serializable]
    public class MFormInfo : IMessage
    {

        #region fields

        /// <summary>
        /// label messages
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

        /// <summary>
        /// description messages
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

        #endregion

        #region constructors

        /// <summary>
        /// Default message constructor
        /// </summary>
        public MFormInfo()
        {
            // Nothing needs a default; both lists are already empty from their field initializers.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFormInfo(MFormInfo toCopy)
        {
            // The new lists do not share membership with the source, but they hold the same label
            // and description objects. A null source list throws.
            this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
            this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);

        }

        #endregion

        #region methods


        /// <Summary Inherited from IMessage />
        public virtual void Initialize()
        {
            // This has no effect, because InitializeSpecificFields sets nothing; existing labels
            // and descriptions are kept.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes all fields
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
    #endregion
}
