using System;
using Newtonsoft.Json;

namespace TorroVan.Messages {
    /// <summary>
    /// Graph description as returned by the service; adds identity, version, creation date and
    /// state to the create data inherited from the base class.
    /// </summary>
    [Serializable]
    public class MWFGraphInfo : MWFGraphCreateData {

        [JsonProperty(PropertyName = "id")]
        public long Id;

        [JsonProperty(PropertyName = "version")]
        public int Version;

        [JsonProperty(PropertyName = "creationDate")]
        public DateTime CreationDate;

        [JsonProperty(PropertyName = "state")]
        public MState State;


        /// <summary>
        ///   <para>Creates a new instance of type 'WfGraphInfo'.</para>
        /// </summary>
        public MWFGraphInfo() {
            InitializeSpecificFields();
        }


        /// <summary>
        ///   <para>Creates a new instance of type 'WfGraphInfo', initializing its fields with default values:</para>
        ///   <list type="bullet">
        ///   </list>
        ///   <para>Field 'Id' must be initialized separately.</para>
        ///   <para>Field 'Name' must be initialized separately.</para>
        ///   <para>Field 'Version' must be initialized separately.</para>
        ///   <para>Field 'Language' must be initialized separately.</para>
        ///   <para>Field 'Label' must be initialized separately.</para>
        ///   <para>Field 'Description' must be initialized separately.</para>
        ///   <para>Field 'CreationDate' must be initialized separately.</para>
        ///   <para>Field 'State' must be initialized separately.</para>
        /// </summary>
        public MWFGraphInfo(MWFGraphInfo toCopy) : base(toCopy) {
            this.Id = toCopy.Id;
            this.Version = toCopy.Version;
            this.CreationDate = toCopy.CreationDate;
            // State is cloned through its runtime type's copy constructor, so a subclass of MState
            // keeps its type; that type must have a constructor taking one instance of itself.
            this.State = toCopy.State != null ? (MState) Activator.CreateInstance(toCopy.State.GetType(), new object[] { toCopy.State }) : null;
        }

            
        /// <summary>
        /// Parent fields are reset first, then this class's own, which are none at present.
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
