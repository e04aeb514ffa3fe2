/*
 * Wraps a list of task type codes as a JSON message under the key taskTypes; the list starts
 * empty, and Initialize changes nothing.
 */
using System;
// Base classes
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;

namespace TorroVan.Messages {
	[SerializableAttribute()]
	public class MTaskTypeList : TorroVan.LowLevel.IMessage {
		#region Attributs
		// Standard publicly accessible fields
		[JsonProperty(PropertyName = "taskTypes")]
		public IList<MCode> TaskTypes = new List<MCode>();
		#endregion

		#region Constructeurs
		/// <summary>MTaskTypeList Default constructor</summary>
		public MTaskTypeList() {
			InitializeSpecificFields();
		}

		/// <summary>MTaskTypeList Copy constructor</summary>
		public MTaskTypeList(MTaskTypeList toCopy) {
			// The copy gets its own list, but the items are not cloned; a null source list throws
			// ArgumentNullException.
			this.TaskTypes = new List<MCode>(toCopy.TaskTypes);
		}

		/// <summary>Initialize configurable values</summary>
		public virtual void Initialize() {
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
		}
		#endregion
	}
}
