/*
 * Extends MJobDetails with a Parameters list of MFormField entries, which starts empty.
 * MScheduledJobInfo and MScheduledJobUpdateData both hold this type as their Details.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MScheduledJobDetails
    /// </summary>
    [Serializable]
    public class MScheduledJobDetails : MJobDetails
    {
        #region Constructors and Destructors
        public MScheduledJobDetails() : base()
        {
			InitializeSpecificFields();
        }

		public MScheduledJobDetails(MScheduledJobDetails toCopy) : base(toCopy)
        {
			// This is a new list that shares the source's MFormField objects, so changing one
			// field is seen through both. A null source list throws ArgumentNullException.
			Parameters = new List<MFormField>(toCopy.Parameters);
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
		/// Parameters
		/// </summary>
		[JsonProperty(PropertyName = "parameters")]
		public IList<MFormField> Parameters { get; set; } = new List<MFormField>();
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
	}
}
