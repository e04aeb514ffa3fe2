using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public partial class MWFUserFromFormField : MWFUser
    {

        /// <summary>
        /// Holds the code of the form field that supplies the user.
        /// </summary>
        [JsonProperty(PropertyName = "userField")]
        public MCode UserField;


        /// <summary>
        /// The default constructor of MWFUserFromFormField
        /// </summary>
        public MWFUserFromFormField() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MWFUserFromFormField
        /// </summary>
        /// <param name="toCopy">The copied MWFUserFromFormField</param>
        public MWFUserFromFormField(MWFUserFromFormField toCopy) : base(toCopy) {
            // UserField is cloned by runtime type, and a null UserField stays null.
            UserField = toCopy.UserField != null ? (MCode)Activator.CreateInstance(toCopy.UserField.GetType(), toCopy.UserField) : null;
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
