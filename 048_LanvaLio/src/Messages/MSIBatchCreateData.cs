/*
 * Adds an import channel code, a source string and a completion callback string to the batch data
 * inherited from MSIBatchUpdateData. Default construction runs the base setup and then this
 * class's empty setup. Copying lets the base copy its part before this class copies its three
 * members.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MSIBatchCreateData
    /// </summary>
    [Serializable]
    public class MSIBatchCreateData : MSIBatchUpdateData
    {
        #region Constructors and Destructors
        public MSIBatchCreateData() : base()
        {
			InitializeSpecificFields();
        }

		public MSIBatchCreateData(MSIBatchCreateData toCopy) : base(toCopy)
        {
			// ImportChannel is cloned through its runtime type's copy constructor, which keeps any
			// MCode subclass, and a null value stays null. Source and CompletionCallback are
			// immutable strings, so assignment is enough for them.
			ImportChannel = toCopy.ImportChannel == null ? null : (MCode)Activator.CreateInstance(toCopy.ImportChannel.GetType(), toCopy.ImportChannel);
			Source = toCopy.Source;
			CompletionCallback = toCopy.CompletionCallback;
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
		/// Import channel
		/// </summary>
		[JsonProperty(PropertyName = "importChannel")]
		public MCode ImportChannel { get; set; }

		/// <summary>
		/// Source
		/// </summary>
		[JsonProperty(PropertyName = "source")]
		public string Source { get; set; }

		/// <summary>
		/// Completion callback
		/// </summary>
		[JsonProperty(PropertyName = "completionCallback")]
		public string CompletionCallback { get; set; }
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
	}
}
