using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	
	/// <summary>
	/// LifeCycle information.
	/// </summary>
    [Serializable]
	public class MLifeCycleInfo : MFSM {
		
		/// <summary>
		/// Default MLifeCycleInfo constructor.
		/// </summary>
		public MLifeCycleInfo(): base() {
			// Runs after the MFSM constructor has set the inherited fields.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MLifeCycleInfo constructor for copy.
		/// </summary>
		public MLifeCycleInfo(MLifeCycleInfo toCopy): base(toCopy) {
			// State is rebuilt through its runtime type's copy constructor, which must exist for
			// that type.
			State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), new object[] { toCopy.State }) : null;
		
		}
		
		/// <summary>
		/// An identifier for the object's life cycle state.
		/// </summary>
		[JsonProperty(PropertyName = "state")]
		public MState State { get; set; }
		
		/// <summary>
		/// Initialize all the message fields to their default value.
		/// </summary>
		public override void Initialize() {
			// Base reset first, then this class's fields.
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
