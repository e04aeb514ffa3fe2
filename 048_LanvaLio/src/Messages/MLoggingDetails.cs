namespace LanvaLio.Messages
{
    using System;
    using System.Collections.Generic;



    /// <summary>
    /// A collection of MLoggingDetail's, used to implement a JSON array with discriminated union specialized structures
    /// </summary>
    [Serializable]
    public class MLoggingDetails : IMessage
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        public MLoggingDetails()
        {
            // Wrapper that carries the polymorphic MLoggingDetail list as a JSON array. Each
            // element keeps its own "sdstype" discriminator.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor. Creates a new MLoggingDetails exactly like the original one.
        /// </summary>
        /// <param name="toCopy">
        /// The original MLoggingDetails instance to copy
        /// </param>
        public MLoggingDetails(MLoggingDetails toCopy)
        {
            // The list is new, but each MLoggingDetail element is the same object as in the
            // source. A null source list throws ArgumentNullException.
            this.Details = new List<MLoggingDetail>(toCopy.Details);
        }

        /// <summary>
        /// A collection of MLoggingDetail's, used to implement a JSON array with discriminated union specialized structures
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "details")]
        public IList<MLoggingDetail> Details { get; set; } = new List<MLoggingDetail>();

        /// <summary>
        /// See IMessage.Initialize
        /// </summary>
        public virtual void Initialize()
        {
            // Details is not cleared here. It is set only by the initializer, the copy constructor
            // or the setter.
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
