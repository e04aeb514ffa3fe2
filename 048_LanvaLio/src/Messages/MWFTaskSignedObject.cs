/*
 * Pairs two MCode values, serialized as "object" and "signature", and is the element type of a
 * signing task's signedObjects list. Both values start null because the private setup assigns
 * nothing.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MWFTaskSignedObject
    /// </summary>
    [Serializable]
    public class MWFTaskSignedObject : IMessage
    {
        #region members

        /// <summary>
        /// object
        /// </summary>
        [JsonProperty(PropertyName = "object")]
        public MCode Object { get; set; }
        /// <summary>
        /// signature
        /// </summary>
        [JsonProperty(PropertyName = "signature")]
        public MCode Signature { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MWFTaskSignedObject()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFTaskSignedObject(MWFTaskSignedObject toCopy)
        {
            // Activator.CreateInstance looks for a constructor on the value's runtime type that
            // accepts the value itself, so an MCode subclass stays that subclass in the copy. If
            // the type has no such constructor, the call throws MissingMethodException. A null
            // source stays null.
            this.Object = toCopy.Object != null ? (MCode)Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
            this.Signature = toCopy.Signature != null ? (MCode)Activator.CreateInstance(toCopy.Signature.GetType(), toCopy.Signature) : null;
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Empty hook shared by the constructor and Initialize; anything assigned here is what
        /// Initialize would reset.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
