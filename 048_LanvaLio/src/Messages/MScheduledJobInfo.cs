/*
 * Extends MJobInfo with scheduled job details of the same MScheduledJobDetails type that
 * MScheduledJobUpdateData carries.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MScheduledJobInfo
    /// </summary>
    [Serializable]
    public class MScheduledJobInfo : MJobInfo
    {
        #region Constructors and Destructors
        public MScheduledJobInfo() : base()
        {
			InitializeSpecificFields();
        }

		public MScheduledJobInfo(MScheduledJobInfo toCopy) : base(toCopy)
        {
			// Details is cloned through the constructor of its runtime type that takes the source,
			// so a subclass of MScheduledJobDetails survives the copy. That constructor in turn
			// copies the Parameters list into a new list, and a null Details stays null.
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
