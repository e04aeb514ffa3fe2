/*
 * Adds a State to the index model creation data. The inheritance chain is MIndexModelData, then
 * MIndexModelCreateData, then this class.
 */
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    [Serializable]
    public class MIndexModelInfo : MIndexModelCreateData
    {

        [JsonProperty(PropertyName = "state")]
        public MState State;

        public MIndexModelInfo()
        {
            InitializeSpecificFields();
        }

        public MIndexModelInfo(MIndexModelInfo toCopy)
            : base(toCopy)
        {
            // Each level of the constructor chain copies its own fields after base(toCopy). State
            // is rebuilt through Activator on its runtime type, and null stays null.
            State = (toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null);
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields(); // client fields initializations
        }

        private void InitializeSpecificFields()
        {
        }
    } // class MIndexModelInfo
} // namespace TorroVan.Messages
