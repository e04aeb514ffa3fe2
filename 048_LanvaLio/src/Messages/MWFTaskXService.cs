/*
 * Extends MWFTask with one MCode under "jobId", which starts null. MWFTaskVerifyBatch derives from
 * this class, so its JobId comes from here.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MWFTaskXService
    /// </summary>
    [Serializable]
    public class MWFTaskXService : MWFTask
    {
        #region members

        /// <summary>
        /// jobId
        /// </summary>
        [JsonProperty(PropertyName = "jobId")]
        public MCode JobId { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MWFTaskXService() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFTaskXService(MWFTaskXService toCopy) : base(toCopy)
        {
            // A non-null JobId is recreated through its runtime type's single-argument
            // constructor. If that type lacks a constructor taking itself, Activator throws
            // MissingMethodException and the whole copy fails.
            this.JobId = toCopy.JobId != null ? (MCode)Activator.CreateInstance(toCopy.JobId.GetType(), toCopy.JobId) : null;
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public override void Initialize()
        {
            // MWFTask's setup runs before this class's empty one; JobId is left as it is.
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
