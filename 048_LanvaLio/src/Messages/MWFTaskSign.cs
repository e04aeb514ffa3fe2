/*
 * Defines a workflow task message that extends MWFTask with a list of MWFTaskSignedObject entries,
 * serialized under "signedObjects". The list starts empty. The default constructor runs MWFTask's
 * setup before this class's own empty setup. The copy constructor runs MWFTask's copy first and
 * then copies the list.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MWFTaskSign
    /// </summary>
    [Serializable]
    public class MWFTaskSign : MWFTask
    {
        #region members

        /// <summary>
        /// signedObjects
        /// </summary>
        [JsonProperty(PropertyName = "signedObjects")]
        public IList<MWFTaskSignedObject> SignedObjects { get; set; } = new List<MWFTaskSignedObject>();

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MWFTaskSign() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFTaskSign(MWFTaskSign toCopy) : base(toCopy)
        {
            // Builds a new list over the same element objects. Adding or removing entries on the
            // copy leaves the source alone, but edits to a shared entry show in both. A null
            // source list makes the List constructor throw ArgumentNullException.
            this.SignedObjects = new List<MWFTaskSignedObject>(toCopy.SignedObjects);
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
