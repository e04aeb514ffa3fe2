using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public partial class MWFUserByScript : MWFUser
    {

        /// <summary>
        /// Free text copied as a string reference; strings are immutable, so the source and the
        /// copy cannot affect each other.
        /// </summary>
        [JsonProperty(PropertyName = "script")]
        public string Script;


        /// <summary>
        /// The default constructor of MWFUserByScript
        /// </summary>
        public MWFUserByScript() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MWFUserByScript
        /// </summary>
        /// <param name="toCopy">The copied MWFUserByScript</param>
        public MWFUserByScript(MWFUserByScript toCopy) : base(toCopy) {
            // A null script is copied as null.
            Script = toCopy.Script;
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
