/*
 * Extends MJobData with scheduled job details. MScheduledJobCreateData derives from this class, so
 * the Details copy made here also serves the create and import messages.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MScheduledJobUpdateData
    /// </summary>
    [Serializable]
    public class MScheduledJobUpdateData : MJobData
    {
        #region Constructors and Destructors
        public MScheduledJobUpdateData() : base()
        {
			InitializeSpecificFields();
        }

		public MScheduledJobUpdateData(MScheduledJobUpdateData toCopy) : base(toCopy)
        {
			// Cloned through the copy constructor of its runtime type, so a subclass survives the
			// copy. A null Details stays null.
			Details = toCopy.Details == null ? null : (MScheduledJobDetails)Activator.CreateInstance(toCopy.Details.GetType(), toCopy.Details);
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
		/// Details
		/// </summary>
		[JsonProperty(PropertyName = "details")]
		public MScheduledJobDetails Details { get; set; }
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
	}
}
