/*
 * Adds a Code to MDelegationDefinitionData for creating a delegation definition. Construction and
 * Initialize run the base defaults, which set Isself to false, and add none of their own. The copy
 * constructor copies the base lists and codes, then clones Code through its runtime type.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MDelegationDefinitionCreateData : MDelegationDefinitionData
    {
        public MDelegationDefinitionCreateData()
        {
            this.InitializeSpecificFields();
        }

        public MDelegationDefinitionCreateData(MDelegationDefinitionCreateData toCopy)
            :base(toCopy)
        {
            if (toCopy.Code != null)
                this.Code = (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
            else
                this.Code = null;
        }

        #region public Code {get;set;}
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }
        #endregion

        public override void Initialize()
        {
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
