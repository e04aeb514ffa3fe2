/*
 * Adds a state to the inherited MFSM message. The copy constructor copies the base part first,
 * then clones the state by reflection on its runtime type, keeping null as null. Initialize runs
 * only the base reset.
 */
namespace TorroVan.Messages
{
    #region Imports

    using System;
    using TorroVan.LowLevel;
    using Newtonsoft.Json;

    #endregion

    [Serializable]
    public class MLifeCycleInfo : MFSM
    {
        [JsonProperty(PropertyName = "state")]
        public MState State;

        public MLifeCycleInfo()
        {
            InitializeSpecificFields();
        }

        #region Copy
        public MLifeCycleInfo(MLifeCycleInfo toCopy) :
            base(toCopy)
        {
            State = toCopy.State == null ? null : (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
        }
        #endregion

        #region Initialize
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
