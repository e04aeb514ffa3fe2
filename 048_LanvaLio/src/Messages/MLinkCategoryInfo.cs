using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	
	/// <summary>
	/// Detail of Link Category.
	/// </summary>
    [Serializable]
	public class MLinkCategoryInfo : MLinkCategoryCreateData {
		
		/// <summary>
		/// Default MLinkCategoryInfo constructor.
		/// </summary>
		public MLinkCategoryInfo(): base() {
			// Runs after the create-data and link category constructors.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MLinkCategoryInfo constructor for copy.
		/// </summary>
		public MLinkCategoryInfo(MLinkCategoryInfo toCopy): base(toCopy) {
			// State is copied through its runtime type's copy constructor.
			State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), new object[] { toCopy.State }) : null;
		
		}
		
		/// <summary>
		/// An identifier for the linkCategory's life cycle state.
		/// </summary>
		[JsonProperty(PropertyName = "state")]
		public MState State { get; set; }
		
		/// <summary>
		/// Initialize all the message fields to their default value.
		/// </summary>
		public override void Initialize() {
			// Reset runs down the chain: link category data, create data, then this class.
			base.Initialize();
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Initialize specific message fields to their default value.
		/// </summary>
		private void InitializeSpecificFields() {
		}
	}
}
