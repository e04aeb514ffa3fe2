using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

#pragma warning disable 1574

namespace TorroVan.Messages
{
    /// <summary>
    /// Ordered list of structured audit details of mixed subtypes.
    /// </summary>
    [Serializable]
    public class MLoggingDetails : IMessage
    {
        /// <summary>
        /// Instantiates the object MLoggingDetails with default values.
        /// </summary>
        public MLoggingDetails()
        {
         InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor for the object MLoggingDetails.
        /// </summary>
        /// <param name="toCopy">The object from which to copy all data.</param>
        public MLoggingDetails(MLoggingDetails toCopy)
        {

            // Shallow copy: the new list holds the same detail objects, since MLoggingDetail is
            // abstract and has no single copy type.
            this.Details = new System.Collections.Generic.List<MLoggingDetail>(toCopy.Details);
        }
        [JsonProperty(PropertyName = "details")]
        public System.Collections.Generic.IList<MLoggingDetail> Details = new System.Collections.Generic.List<MLoggingDetail>();

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public virtual void Initialize()
        {
         // The list is not cleared by a reset.
         InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
