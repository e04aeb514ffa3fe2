using System;
// Base classes
using Newtonsoft.Json;

namespace TorroVan.Messages {
	/// <summary>Definition of the object that contains the logging of the task</summary>
	[SerializableAttribute()]
	public class MTaskTransferLogInfo : MLoggingDetail {
		#region Attributs
		// Standard publicly accessible fields
		[JsonProperty(PropertyName = "type")]
		public MValueChangeInfo Type;
		#endregion

		#region Constructeurs
		/// <summary>MTaskTransferLogInfo Default constructor</summary>
		public MTaskTransferLogInfo() : base() {
			// There is nothing to set yet; the call keeps this class in line with its siblings so
			// a later default has a single place to go.
			InitializeSpecificFields();
		}

		/// <summary>MTaskTransferLogInfo Copy constructor</summary>
		public MTaskTransferLogInfo(MTaskTransferLogInfo toCopy) : base(toCopy) {
			// The value change is copied through its own runtime type, so a derived change type
			// survives the copy.
			this.Type = toCopy.Type == null ? null : (MValueChangeInfo)Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type);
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
