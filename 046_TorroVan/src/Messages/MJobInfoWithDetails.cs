/*
 * Adds an optional job-details object to the job status message. The copy constructor runs the
 * base copies first, then clones Details by reflection on its runtime type, keeping null as null.
 * Initialize resets only what the base classes reset.
 */
namespace TorroVan.Messages
{
    #region Imports

    using System;
    using TorroVan.LowLevel;
    using Newtonsoft.Json;

    #endregion

    [Serializable]
    public class MJobInfoWithDetails : MJobInfo
    {
        [JsonProperty(PropertyName = "details")]
        public MJobDetails Details;

        public MJobInfoWithDetails()
        {
            InitializeSpecificFields();
        }

        #region Copy
        public MJobInfoWithDetails(MJobInfoWithDetails toCopy) :
            base(toCopy)
        {
            Details = toCopy.Details == null ? null : (MJobDetails)Activator.CreateInstance(toCopy.Details.GetType(), toCopy.Details);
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
