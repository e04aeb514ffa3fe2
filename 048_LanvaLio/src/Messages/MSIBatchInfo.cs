/*
 * Extends MSIBatchShortInfo with a list of MSIUnitInfo records and a list of log lines. Both lists
 * start empty rather than null on a new instance.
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
    /// MSIBatchInfo
    /// </summary>
    [Serializable]
    public class MSIBatchInfo : MSIBatchShortInfo
    {
        #region Constructors and Destructors
        public MSIBatchInfo() : base()
        {
			InitializeSpecificFields();
        }

		public MSIBatchInfo(MSIBatchInfo toCopy) : base(toCopy)
        {
			// These are new lists holding the same MSIUnitInfo objects as the source, so editing a
			// unit shows in both; the log strings are immutable. A null source list throws
			// ArgumentNullException.
			Units = new List<MSIUnitInfo>(toCopy.Units);
			Logs = new List<string>(toCopy.Logs);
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
		/// Units
		/// </summary>
		[JsonProperty(PropertyName = "units")]
		public IList<MSIUnitInfo> Units { get; set; } = new List<MSIUnitInfo>();

		/// <summary>
		/// Logs
		/// </summary>
		[JsonProperty(PropertyName = "logs")]
		public IList<string> Logs { get; set; } = new List<string>();
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
	}
}
