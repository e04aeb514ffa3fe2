/*
 * Extends MLinkCategoryData with a code. Copying runs the base copy first, then clones the code
 * through a constructor on its runtime type that takes it, keeping null as null. The default
 * constructor and Initialize add nothing beyond the base class.
 */
namespace TorroVan.Messages
{
    #region Imports

    using System;
    using TorroVan.LowLevel;
    using Newtonsoft.Json;

    #endregion

    [Serializable]
    public class MLinkCategoryCreateData : MLinkCategoryData
    {
        [JsonProperty(PropertyName = "code")]
        public MCode Code;

        public MLinkCategoryCreateData()
        {
            InitializeSpecificFields();
        }

        #region Copy
        public MLinkCategoryCreateData(MLinkCategoryCreateData toCopy) :
            base(toCopy)
        {
            // Activator throws if the code's runtime type has no public constructor taking the
            // code.
            Code = toCopy.Code == null ? null : (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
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
