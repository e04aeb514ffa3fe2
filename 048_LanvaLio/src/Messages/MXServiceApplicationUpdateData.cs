/*
 * Update message for a service application with no fields of its own. It sits between
 * MXServiceApplicationData and MXServiceApplicationCreateData, so the create message is an update
 * message plus a Code.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MXServiceApplicationUpdateData : MXServiceApplicationData
    {
        public MXServiceApplicationUpdateData()
        {
            InitializeSpecificFields();
        }
        public MXServiceApplicationUpdateData(MXServiceApplicationUpdateData toCopy) : base(toCopy)
        {
        }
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
