using System;
// Base classes
using Newtonsoft.Json;

namespace TorroVan.Messages {
	/// <summary>Describes the information of the task type</summary>
	[SerializableAttribute()]
	public class MTaskTypeInfo : MTaskTypeCreateData {
		#region Attributs
		// Standard publicly accessible fields
		[JsonProperty(PropertyName = "state")]
		public MState State;
		#endregion

		#region Constructeurs
		/// <summary>MTaskTypeInfo Default constructor</summary>
		public MTaskTypeInfo() : base() {
			// The state is left null until the service fills it in.
			InitializeSpecificFields();
		}

		/// <summary>MTaskTypeInfo Copy constructor</summary>
		public MTaskTypeInfo(MTaskTypeInfo toCopy) : base(toCopy) {
			// The state is cloned through its runtime type, after the base constructor has copied
			// the code and every task type setting.
			this.State = toCopy.State == null ? null : (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
		}

		/// <summary>Initialize configurable values</summary>
		public override void Initialize() {
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
		}
		#endregion
	}
}
