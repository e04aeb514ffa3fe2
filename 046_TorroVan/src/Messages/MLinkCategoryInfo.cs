using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

#pragma warning disable 1574

namespace TorroVan.Messages
{
    /// <summary>
    /// Link category as returned by the service, adding a state to the create data.
    /// </summary>
    [Serializable]
    public class MLinkCategoryInfo : MLinkCategoryCreateData
    {
        /// <summary>
        /// Instantiates the object MLinkCategoryInfo with default values.
        /// </summary>
        public MLinkCategoryInfo()
        {
         InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor for the object MLinkCategoryInfo.
        /// </summary>
        /// <param name="toCopy">The object from which to copy all data.</param>
        public MLinkCategoryInfo(MLinkCategoryInfo toCopy)
            : base(toCopy)
        {

            // The copy is built through the runtime type's copy constructor, so a subclass of
            // MState stays that subclass; that type must have a constructor taking its own type.
            this.State = toCopy.State == null ? null : (MState)System.Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
        }
        [JsonProperty(PropertyName = "state")]
        public MState State;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // Base fields are reset before this class's own, which are currently none.
            base.Initialize();
         InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
