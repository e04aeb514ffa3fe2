using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{

    [Serializable]
    public partial class MWFTaskSign : MWFTask
    {

        /// <summary>
        /// Starts as an empty list, never null, so callers can add signed objects straight away.
        /// </summary>
        [JsonProperty(PropertyName = "signedObjects")]
        public IList<MWFTaskSignedObject> SignedObjects = new List<MWFTaskSignedObject>();


        /// <summary>
        /// The default constructor of MWFTaskSign
        /// </summary>
        public MWFTaskSign() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MWFTaskSign
        /// </summary>
        /// <param name="toCopy">The copied MWFTaskSign</param>
        public MWFTaskSign(MWFTaskSign toCopy) : base(toCopy) {
            // Copy list of SignedObjects.
            SignedObjects = new List<MWFTaskSignedObject>(toCopy.SignedObjects);
        }

        /// <summary>
        /// Initializes this object with its default values.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes the attributes that are specific to this class and not inherited.
        /// </summary>
        private void InitializeSpecificFields() {
        }

    }

}
