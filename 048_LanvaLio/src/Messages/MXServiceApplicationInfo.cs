/*
 * Read model of a service application: its code, state, creation date and the last update dates of
 * its master data, compiled file and version, plus the inherited labels and descriptions.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MXServiceApplicationInfo : MXServiceApplicationData
    {
        public MXServiceApplicationInfo()
        {
            InitializeSpecificFields();
        }
        public MXServiceApplicationInfo(MXServiceApplicationInfo toCopy) : base(toCopy)
        {
            Code = toCopy.Code == null ? null : (MCode)(Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code }));
            // State is cloned the same way as Code, through the copy constructor of its runtime
            // type, and stays null if the source's is null; the dates are value types and are
            // copied directly.
            State = toCopy.State == null ? null : (MState)(Activator.CreateInstance(toCopy.State.GetType(), new object[] { toCopy.State }));
            CreationDate = toCopy.CreationDate;
            MasterDataLastUpdateDate = toCopy.MasterDataLastUpdateDate;
            CompiledFileLastUpdateDate = toCopy.CompiledFileLastUpdateDate;
            VersionLastUpdateDate = toCopy.VersionLastUpdateDate;
        }
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }
        [JsonProperty(PropertyName = "state")]
        public MState State { get; set; }
        [JsonProperty(PropertyName = "creationDate")]
        public DateTime CreationDate { get; set; }
        /// <summary>
        /// These three dates are nullable, unlike CreationDate, so an application can lack any of
        /// them.
        /// </summary>
        [JsonProperty(PropertyName = "masterDataLastUpdateDate")]
        public DateTime? MasterDataLastUpdateDate { get; set; }
        [JsonProperty(PropertyName = "compiledFileLastUpdateDate")]
        public DateTime? CompiledFileLastUpdateDate { get; set; }
        [JsonProperty(PropertyName = "versionLastUpdateDate")]
        public DateTime? VersionLastUpdateDate { get; set; }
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
