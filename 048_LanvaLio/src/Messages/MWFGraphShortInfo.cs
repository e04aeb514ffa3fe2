using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Summary of a graph as returned in search results, without its nodes.
    /// </summary>
    [Serializable]
    public class MWFGraphShortInfo : MWFGraphBaseData
    {
        public MWFGraphShortInfo() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor; Code and State are rebuilt through their runtime type's copy
        /// constructor, so the copy shares neither with the source.
        /// </summary>
        public MWFGraphShortInfo(MWFGraphShortInfo toCopy) : base(toCopy)
        {
            Code = toCopy.Code == null ? null : (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
            // Id, Version and CreationDate are value types, so plain assignment already copies
            // them.
            Id = toCopy.Id;
            Version = toCopy.Version;
            CreationDate = toCopy.CreationDate;
            State = toCopy.State == null ? null : (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
        }

        /// <summary>
        /// The code of the graph
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }
        /// <summary>
        /// The id of the graph
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public long Id { get; set; }
        /// <summary>
        /// The version of the graph
        /// </summary>
        [JsonProperty(PropertyName = "version")]
        public int Version { get; set; }
        /// <summary>
        /// The creation date of the graph
        /// </summary>
        [JsonProperty(PropertyName = "creationDate")]
        public DateTime CreationDate { get; set; }
        /// <summary>
        /// The state of the graph
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public MState State { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
