using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {

    /// <summary>
    /// Reservation settings for a node, holding only the user.
    /// </summary>
    [Serializable]
    public class MWFNodeReservationOptions : IMessage {
        [JsonProperty(PropertyName = "user")]
        public MWFUser User;


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeReservationOptions'.</para>
        /// </summary>
        public MWFNodeReservationOptions() {
            InitializeSpecificFields();
        }


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNodeReservationOptions', initializing its fields with default values:</para>
        ///   <list type="bullet">
        ///   </list>
        ///   <para>Field 'User' must be initialized separately.</para>
        /// </summary>
        public MWFNodeReservationOptions(MWFNodeReservationOptions toCopy) {
            // User is cloned through its runtime type's copy constructor, so MWFUser must have one
            // that takes an instance of itself.
            this.User = toCopy.User != null ? (MWFUser) Activator.CreateInstance(toCopy.User.GetType(), new object[] { toCopy.User }) : null;
        }

            
        public virtual void Initialize() {
            InitializeSpecificFields();
        }


        /// <summary>
        /// User gets no default and stays null until assigned.
        /// </summary>
        private void InitializeSpecificFields() {
        }

    }
}
