/*
 * Holds the data for creating an index model: the fields of MIndexModelData plus the model's own
 * Code.
 */
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    [Serializable]
    public class MIndexModelCreateData : MIndexModelData
    {

        [JsonProperty(PropertyName = "code")]
        public MCode Code;

        public MIndexModelCreateData()
        {
            InitializeSpecificFields();
        }

        public MIndexModelCreateData(MIndexModelCreateData toCopy)
            : base(toCopy)
        {
            // base(toCopy) has already copied the inherited fields, so only Code is handled here.
            // It is rebuilt through Activator on its runtime type, and null stays null.
            Code = (toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null);
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields(); // client fields initializations
        }

        private void InitializeSpecificFields()
        {
        }
    } // class MIndexModelCreateData
} // namespace TorroVan.Messages
