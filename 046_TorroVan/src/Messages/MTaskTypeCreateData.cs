using System;
// Base classes
using Newtonsoft.Json;

namespace TorroVan.Messages {
	/// <summary>Describes the data of the message to create a task type</summary>
	[SerializableAttribute()]
	public class MTaskTypeCreateData : MTaskTypeData {
		#region Attributs
		// Standard publicly accessible fields
		[JsonProperty(PropertyName = "code")]
		public MCode Code;
		#endregion

		#region Constructeurs
		/// <summary>MTaskTypeCreateData Default constructor</summary>
		public MTaskTypeCreateData() : base() {
			// The code is left null here and must be set before the message is sent to create a
			// task type.
			InitializeSpecificFields();
		}

		/// <summary>MTaskTypeCreateData Copy constructor</summary>
		public MTaskTypeCreateData(MTaskTypeCreateData toCopy) : base(toCopy) {
			// The code is cloned through its runtime type; the inherited task type fields are
			// copied by the base constructor first.
			this.Code = toCopy.Code == null ? null : (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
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
