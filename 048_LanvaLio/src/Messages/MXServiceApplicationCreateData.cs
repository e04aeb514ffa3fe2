/*
 * Create message for a service application: the update data plus a Code, a field the update
 * message does not have.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MXServiceApplicationCreateData : MXServiceApplicationUpdateData
    {
        public MXServiceApplicationCreateData()
        {
            InitializeSpecificFields();
        }
        public MXServiceApplicationCreateData(MXServiceApplicationCreateData toCopy) : base(toCopy)
        {
            // Labels and descriptions are copied by the base constructors; Code is cloned through
            // the copy constructor of its runtime type and stays null when the source's is null.
            Code = toCopy.Code == null ? null : (MCode)(Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code }));
        }
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }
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
