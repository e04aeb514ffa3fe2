/*
 * Adds a job type code to MScheduledJobUpdateData. MScheduledJobZDAImportData builds on this
 * class, so changes here reach that message too.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MScheduledJobCreateData
    /// </summary>
    [Serializable]
    public class MScheduledJobCreateData : MScheduledJobUpdateData
    {
        #region Constructors and Destructors
        public MScheduledJobCreateData() : base()
        {
			InitializeSpecificFields();
        }

		public MScheduledJobCreateData(MScheduledJobCreateData toCopy) : base(toCopy)
        {
			// The base copy has already cloned Details. JobType is cloned through its runtime
			// type's copy constructor, and a null JobType stays null.
			JobType = toCopy.JobType == null ? null : (MCode)Activator.CreateInstance(toCopy.JobType.GetType(), toCopy.JobType);
        }

		#region Interfaces Implementations
		public override void Initialize()
        {
			base.Initialize();
			InitializeSpecificFields();
        }
		#endregion
		#endregion

		#region Fields
		/// <summary>
		/// Job type
		/// </summary>
		[JsonProperty(PropertyName = "jobType")]
		public MCode JobType { get; set; }
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
	}
}
