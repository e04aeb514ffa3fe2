using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public partial class MWFUserFixed : MWFUser
    {

        /// <summary>
        /// The fixed user code is cloned by runtime type.
        /// </summary>
        [JsonProperty(PropertyName = "user")]
        public MCode User;


        /// <summary>
        /// The default constructor of MWFUserFixed
        /// </summary>
        public MWFUserFixed() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MWFUserFixed
        /// </summary>
        /// <param name="toCopy">The copied MWFUserFixed</param>
        public MWFUserFixed(MWFUserFixed toCopy) : base(toCopy) {
            // A null User stays null in the copy.
            User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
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
