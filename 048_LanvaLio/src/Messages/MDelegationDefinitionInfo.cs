/*
 * Extends the create data of a delegation definition with an MState. Its copy constructor runs the
 * chain through MDelegationDefinitionCreateData and MDelegationDefinitionData, then clones State
 * through its runtime type; Initialize likewise resets the base chain first and adds no defaults.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MDelegationDefinitionInfo : MDelegationDefinitionCreateData
    {
        public MDelegationDefinitionInfo()
        {
            this.InitializeSpecificFields();
        }

        public MDelegationDefinitionInfo(MDelegationDefinitionInfo toCopy)
            :base(toCopy)
        {
            if (toCopy.State != null)
                this.State = (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
            else
                this.State = null;
        }

        #region public State {get;set;}
        [JsonProperty(PropertyName = "state")]
        public MState State { get; set; }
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
