/*
 * Scheduled job search criteria with no fields beyond MJobSearchCriteria. Each constructor and
 * Initialize only defer to the base and then run the empty local setup.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MScheduledJobSearchCriteria
    /// </summary>
    [Serializable]
    public class MScheduledJobSearchCriteria : MJobSearchCriteria
    {
        #region Constructors and Destructors
        public MScheduledJobSearchCriteria() : base()
        {
			InitializeSpecificFields();
        }

		/// <summary>
		/// Copies nothing itself; the whole copy is done by the base copy constructor.
		/// </summary>
		public MScheduledJobSearchCriteria(MScheduledJobSearchCriteria toCopy) : base(toCopy)
        {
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
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
	}
}
