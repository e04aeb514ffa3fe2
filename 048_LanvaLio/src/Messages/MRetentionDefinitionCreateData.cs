/*
 * Carries the data for creating a retention definition. It adds a code and two integer durations
 * to the labels, descriptions and action it inherits from MRetentionDefinitionUpdateData.
 * Construction runs each level's private setup from the base down. The copy constructor lets the
 * base copy its members before this class copies its own three.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MRetentionDefinitionCreateData
    /// </summary>
    [Serializable]
    public class MRetentionDefinitionCreateData : MRetentionDefinitionUpdateData
    {
        #region Constructors and Destructors
        public MRetentionDefinitionCreateData() : base()
        {
			InitializeSpecificFields();
        }

		public MRetentionDefinitionCreateData(MRetentionDefinitionCreateData toCopy) : base(toCopy)
        {
			// Code is cloned through the constructor of its runtime type that takes the source, so
			// an MCode subclass stays that subclass in the copy. A null Code stays null.
			Code = toCopy.Code == null ? null : (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
			RetMinDuration = toCopy.RetMinDuration;
			RetVerDuration = toCopy.RetVerDuration;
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
		[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }

		[JsonProperty(PropertyName = "retMinDuration")]
		public int RetMinDuration { get; set; }

		[JsonProperty(PropertyName = "retVerDuration")]
		public int RetVerDuration { get; set; }
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
	}
}
