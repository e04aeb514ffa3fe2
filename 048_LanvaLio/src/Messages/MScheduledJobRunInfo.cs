/*
 * Marks a job run as scheduled while adding no fields of its own to MJobRunInfo. Construction,
 * copying and Initialize therefore only pass through to the base.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MScheduledJobRunInfo
    /// </summary>
    [Serializable]
    public class MScheduledJobRunInfo : MJobRunInfo
    {
        #region Constructors and Destructors
        public MScheduledJobRunInfo() : base()
        {
			InitializeSpecificFields();
        }

		public MScheduledJobRunInfo(MScheduledJobRunInfo toCopy) : base(toCopy)
        {
        }

		#region Interfaces Implementations
		/// <summary>
		/// base.Initialize does all of the resetting, because this level's setup is empty.
		/// </summary>
		public override void Initialize()
        {
			base.Initialize();
			InitializeSpecificFields();
        }
		#endregion
		#endregion

		#region Fields
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
	}
}
