using System;

using System.Xml.Serialization;

using Newtonsoft.Json;

using TorroVan.Types;

namespace TorroVan.Messages
{
    /// <summary>
    /// Auto Generated object
    /// 
    /// Warning, any change made in this file will be lost when the source file is regenerated.
    /// </summary>
    [Serializable]
    public class MDCObjectShortInfo : TorroVan.LowLevel.IMessage
    {
        /// <summary>
        /// <para>code système</para>
        /// </summary>
        [JsonProperty( PropertyName="code")]
        public MCode Code = null;

        /// <summary>
        /// <para>numéro de révision</para>
        /// </summary>
        [JsonProperty( PropertyName="revisionNumber")]
        public long RevisionNumber;

        /// <summary>
        /// <para>code état</para>
        /// </summary>
        [JsonProperty( PropertyName="state")]
        public MCode State = null;

        /// <summary>
        /// <para>code utilisateur ayant crée l&apos;objet</para>
        /// </summary>
        [JsonProperty( PropertyName="creationUser")]
        public MCode CreationUser = null;

        /// <summary>
        /// <para>date de de création</para>
        /// </summary>
        [JsonProperty( PropertyName="createDate")]
        public DateTime CreateDate;

        /// <summary>
        /// <para>code utilisateur ayant réalisé la dernière modification</para>
        /// </summary>
        [JsonProperty( PropertyName="lastUpdateUser")]
        public MCode LastUpdateUser = null;

        /// <summary>
        /// <para>date de dernière modification</para>
        /// </summary>
        [JsonProperty( PropertyName="lastUpdateDate")]
        public DateTime LastUpdateDate;

        /// <summary>
        /// <para>utilisateur ayant réservé l&apos;objet</para>
        /// </summary>
        [JsonProperty( PropertyName="reservationUser")]
        public MCode ReservationUser = null;

        /// <summary>
        /// <para>date de réservation</para>
        /// </summary>
        [JsonProperty( PropertyName="reservationDate")]
        public DateTime? ReservationDate = null;

        /// <summary>
        /// <para>utilisateur ayant supprimé l&apos;objet (si état deleted)</para>
        /// </summary>
        [JsonProperty( PropertyName="deletionUser")]
        public MCode DeletionUser = null;

        /// <summary>
        /// <para>date de suppression</para>
        /// </summary>
        [JsonProperty( PropertyName="deletionDate")]
        public DateTime? DeletionDate = null;

        /// <summary>
        /// <para>utilisateur ayant modifié l&apos;objet (si état replaced)</para>
        /// </summary>
        [JsonProperty( PropertyName="replaceUser")]
        public MCode ReplaceUser = null;

        /// <summary>
        /// <para>date de modification si l&apos;état = replaced</para>
        /// </summary>
        [JsonProperty( PropertyName="replaceDate")]
        public DateTime? ReplaceDate = null;

        /// <summary>
        /// <para>ACCESSEUR properties</para>
        /// </summary>
        [JsonProperty( PropertyName="properties")]
        public MDCObjectBaseProperties Properties = null;

        /// <summary>
        /// <para>ACCESSEUR aclInstance</para>
        /// </summary>
        [JsonProperty( PropertyName="aclInstance")]
        public MCode AclInstance = null;

        /// <summary>
        /// <para>ACCESSEUR read</para>
        /// </summary>
        [JsonProperty( PropertyName="read")]
        public bool? Read;

        /// <summary>
        /// <para>Indique si l&apos;élément est verrouillé</para>
        /// </summary>
        [JsonProperty( PropertyName="locked")]
        public bool Locked;

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectShortInfo()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">The object to copy</param>
        public MDCObjectShortInfo(MDCObjectShortInfo toCopy)
        {
            // Every MCode is copied through its runtime type, so the copy shares no MCode instance
            // with the source. Plain values and nullable dates are copied by value.
            this.Code = toCopy.Code == null ? null : ((MCode)System.Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code));
            this.RevisionNumber = toCopy.RevisionNumber;
            this.State = toCopy.State == null ? null : ((MCode)System.Activator.CreateInstance(toCopy.State.GetType(), toCopy.State));
            this.CreationUser = toCopy.CreationUser == null ? null : ((MCode)System.Activator.CreateInstance(toCopy.CreationUser.GetType(), toCopy.CreationUser));
            this.CreateDate = toCopy.CreateDate;
            this.LastUpdateUser = toCopy.LastUpdateUser == null ? null : ((MCode)System.Activator.CreateInstance(toCopy.LastUpdateUser.GetType(), toCopy.LastUpdateUser));
            this.LastUpdateDate = toCopy.LastUpdateDate;
            this.ReservationUser = toCopy.ReservationUser == null ? null : ((MCode)System.Activator.CreateInstance(toCopy.ReservationUser.GetType(), toCopy.ReservationUser));
            this.ReservationDate = toCopy.ReservationDate;
            this.DeletionUser = toCopy.DeletionUser == null ? null : ((MCode)System.Activator.CreateInstance(toCopy.DeletionUser.GetType(), toCopy.DeletionUser));
            this.DeletionDate = toCopy.DeletionDate;
            this.ReplaceUser = toCopy.ReplaceUser == null ? null : ((MCode)System.Activator.CreateInstance(toCopy.ReplaceUser.GetType(), toCopy.ReplaceUser));
            this.ReplaceDate = toCopy.ReplaceDate;
            this.Properties = toCopy.Properties == null ? null : ((MDCObjectBaseProperties)System.Activator.CreateInstance(toCopy.Properties.GetType(), toCopy.Properties));
            this.AclInstance = toCopy.AclInstance == null ? null : ((MCode)System.Activator.CreateInstance(toCopy.AclInstance.GetType(), toCopy.AclInstance));
            // Read is copied as it is, including null. A new instance starts with Read true, so
            // null only appears after deserialisation or an explicit assignment.
            this.Read = toCopy.Read;
            this.Locked = toCopy.Locked;
        }

        /// <summary>
        /// Initialisateur de l'objet
        /// </summary>
        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }


        /// <summary>
        /// Methode d'initialisation des champs spécifiques
        /// </summary>
        private void InitializeSpecificFields()
        {
            // Read defaults to true rather than null. A copy, or JSON that leaves "read" out, can
            // still hold a different value, because only the default constructor and Initialize
            // set it.
            this.Read = true;
            this.Locked = false;
        }
    }
}
