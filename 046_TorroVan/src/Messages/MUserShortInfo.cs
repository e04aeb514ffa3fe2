/*
 * Extends the base user info message with a Data object. The copy constructor lets the base copy
 * its own fields, then rebuilds Data through the copy constructor of its runtime type, keeping
 * null as null.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    [Serializable]
    public class MUserShortInfo : MUserBaseInfo
    {
        public MUserShortInfo()
        {
            InitializeSpecificFields();
        }

        public MUserShortInfo (MUserShortInfo toCopy)
            : base(toCopy)
        {
            Data = toCopy.Data != null ? (MUserBaseData) (Activator.CreateInstance(toCopy.Data.GetType(), new object[] {toCopy.Data})) : null;
        }

        [JsonProperty(PropertyName="data")]
        public MUserBaseData Data;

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
