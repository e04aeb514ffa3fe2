using System;
using Newtonsoft.Json;

namespace TorroVan.Messages {
    /// <summary>
    /// Short graph entry for listings: code, identity, version, creation date and state on top of
    /// the base data.
    /// </summary>
    [Serializable]
    public class MWFGraphShortInfo : MWFGraphBaseData {

        [JsonProperty(PropertyName = "code")]
        public MCode Code;

        [JsonProperty(PropertyName = "id")]
        public long Id;

        [JsonProperty(PropertyName = "version")]
        public int Version;

        [JsonProperty(PropertyName = "creationDate")]
        public DateTime CreationDate;

        [JsonProperty(PropertyName = "state")]
        public MState State;


        /// <summary>
        ///   <para>Creates a new instance of type 'WfGraphShortInfo'.</para>
        /// </summary>
        public MWFGraphShortInfo() {
            InitializeSpecificFields();
        }


        /// <summary>
        ///   <para>Creates a new instance of type 'WfGraphShortInfo', initializing its fields with default values:</para>
        ///   <list type="bullet">
        ///   </list>
        ///   <para>Field 'Code' must be initialized separately.</para>
        ///   <para>Field 'label' must be initialized separately.</para>
        ///   <para>Field 'Version' must be initialized separately.</para>
        ///   <para>Field 'Id' must be initialized separately.</para>
        ///   <para>Field 'CreationDate' must be initialized separately.</para>
        ///   <para>Field 'State' must be initialized separately.</para>
        /// </summary>
        public MWFGraphShortInfo(MWFGraphShortInfo toCopy) : base(toCopy) {
            // Code and State are cloned through their runtime type's copy constructor; Id, Version
            // and CreationDate are value types and are copied directly.
            this.Code = toCopy.Code != null ? (MCode) Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code }) : null;
            this.Id = toCopy.Id;
            this.Version = toCopy.Version;
            this.CreationDate = toCopy.CreationDate;
            this.State = toCopy.State != null ? (MState) Activator.CreateInstance(toCopy.State.GetType(), new object[] { toCopy.State }) : null;
        }

            
        /// <summary>
        /// Parent fields first, then this class's own, which are none at present.
        /// </summary>
        public override void Initialize() {
            // Initialize parent's fields
            base.Initialize();

            // Initialize this instance's fields
            InitializeSpecificFields();
        }


        private void InitializeSpecificFields() {
        }

    }
}
