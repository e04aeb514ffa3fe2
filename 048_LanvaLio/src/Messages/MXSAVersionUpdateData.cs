/*
 * Update message for a version that adds no fields of its own; everything it carries, and its
 * copy, comes from MXSAVersionData.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MXSAVersionUpdateData : MXSAVersionData
    {
        public MXSAVersionUpdateData()
        {
            InitializeSpecificFields();
        }
        public MXSAVersionUpdateData(MXSAVersionUpdateData toCopy) : base(toCopy)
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
