/*
 * Adds a State to MScheduledJobCreateData. Copies and resets chain up through
 * MScheduledJobCreateData, MScheduledJobUpdateData and MJobData.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MScheduledJobZDAImportData
    /// </summary>
    [Serializable]
    public class MScheduledJobZDAImportData : MScheduledJobCreateData
    {
        #region Constructors and Destructors
        public MScheduledJobZDAImportData() : base()
        {
			InitializeSpecificFields();
        }

		public MScheduledJobZDAImportData(MScheduledJobZDAImportData toCopy) : base(toCopy)
        {
			// The base copies have already cloned Details and JobType. State is cloned through its
			// runtime type, and a null State stays null.
			State = toCopy.State == null ? null : (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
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
		[JsonProperty(PropertyName = "state")]
		public MState State { get; set; }
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
	}
}
