/*
 * Message describing one version: its code, whether it is the current one, its creation date, name
 * and binary content info, on top of the fields of MXSAVersionData.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MXSAVersionInfo : MXSAVersionData
    {
        public MXSAVersionInfo()
        {
            InitializeSpecificFields();
        }
        public MXSAVersionInfo(MXSAVersionInfo toCopy) : base(toCopy)
        {
            // Code and BinaryContentInfo are copied by building a new object of the source's
            // runtime type through its constructor that takes the source, so subtypes survive.
            // Activator throws if that type has no such constructor, and a null source value stays
            // null.
            Code = toCopy.Code == null ? null : (MCode)(Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code }));
            Current = toCopy.Current;
            CreationDate = toCopy.CreationDate;
            BinaryContentInfo = toCopy.BinaryContentInfo == null ? null : (MBinaryContentInfo)(Activator.CreateInstance(toCopy.BinaryContentInfo.GetType(), new object[] { toCopy.BinaryContentInfo }));
            Name = toCopy.Name;
        }
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }
        [JsonProperty(PropertyName = "current")]
        public bool Current { get; set; }
        [JsonProperty(PropertyName = "creationDate")]
        public DateTime CreationDate { get; set; }
        [JsonProperty(PropertyName = "binaryContentInfo")]
        public MBinaryContentInfo BinaryContentInfo { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        /// <summary>
        /// Base initialization runs first, then this class's own step.
        /// </summary>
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
