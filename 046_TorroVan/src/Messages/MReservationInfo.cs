/*
 * Describes a reservation on an object: which object, which user holds it, and when it was last
 * acted on, serialized under "dcobject", "user" and "date".
 */
namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;

    [Serializable()]
    public class MReservationInfo : TorroVan.LowLevel.IMessage
    {
        /// <summary>
        /// l'objet réservé
        /// </summary>
        [JsonProperty(PropertyName = "dcobject")]
        public MCode Dcobject;
        
        /// <summary>
        /// l'utilisateur ayant réservé l'objet
        /// </summary>
        [JsonProperty(PropertyName = "user")]
        public MCode User;
        
        /// <summary>
        /// la date de la dernière action sur la réservation.
        /// </summary>
        [JsonProperty(PropertyName = "date")]
        public DateTime Date;

        public MReservationInfo()
        {
            this.InitializeSpecificFields();
        }

        public MReservationInfo(MReservationInfo toCopy)
        {
            // Each MCode is rebuilt through its runtime type's constructor taking the same
            // instance, so the copy shares no code object with the source, and null passes
            // through.
            this.Dcobject = (toCopy.Dcobject!=null ? (MCode) Activator.CreateInstance(toCopy.Dcobject.GetType(), toCopy.Dcobject) : null);
            this.User = (toCopy.User!=null ? (MCode) Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null);
            // DateTime is a value type, so assignment copies it; a new message leaves it at
            // DateTime.MinValue because nothing initializes it.
            this.Date = toCopy.Date;
        }

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
