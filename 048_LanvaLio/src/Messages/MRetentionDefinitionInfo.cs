/*
 * Adds a State to MRetentionDefinitionCreateData. Copying and resetting pass up through the create
 * data and MRetentionDefinitionUpdateData before this level acts.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MRetentionDefinitionInfo
    /// </summary>
    [Serializable]
    public class MRetentionDefinitionInfo : MRetentionDefinitionCreateData
    {
        #region Constructors and Destructors
        public MRetentionDefinitionInfo() : base()
        {
			InitializeSpecificFields();
        }

		public MRetentionDefinitionInfo(MRetentionDefinitionInfo toCopy) : base(toCopy)
        {
			State = toCopy.State == null ? null : (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
        }

		#region Interfaces Implementations
		/// <summary>
		/// The base chain resets first, and that is what sets Action back to PermittedDeletion.
		/// State keeps its value, because this level's setup is empty.
		/// </summary>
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
