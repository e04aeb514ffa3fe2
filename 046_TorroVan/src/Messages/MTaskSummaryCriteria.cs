/*
 * Holds the filter values for a task summary request, exchanged as JSON under the names given in
 * the JsonProperty attributes. A fresh instance has null MCode filters, an empty TaskTypes list
 * and HideLogicallyDeletedObjects set to false; the copy constructor builds an instance that can
 * be changed without touching the source.
 */
using System;
// Base classes
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;

namespace TorroVan.Messages {
	/// <summary>Criteria used to filter tasks when performing a summary.</summary>
	[SerializableAttribute()]
	public class MTaskSummaryCriteria : TorroVan.LowLevel.IMessage {
		[JsonProperty(PropertyName = "canBeDoneBy")]
		public MCode CanBeDoneBy;
		[JsonProperty(PropertyName = "createdBy")]
		public MCode CreatedBy;
		[JsonProperty(PropertyName = "supervisedBy")]
		public MCode SupervisedBy;
		[JsonProperty(PropertyName = "hideLogicallyDeletedObjects")]
		public bool? HideLogicallyDeletedObjects;
		[JsonProperty(PropertyName = "taskTypes")]
		public IList<MCode> TaskTypes = new List<MCode>();
		#region Constructeurs
		/// <summary>MTaskSummaryCriteria Default constructor</summary>
		public MTaskSummaryCriteria() : base() {
			InitializeSpecificFields();
		}

		/// <summary>MTaskSummaryCriteria Copy constructor</summary>
		public MTaskSummaryCriteria(MTaskSummaryCriteria toCopy) : base() {
			// Each MCode is rebuilt through the constructor of its runtime type that accepts the
			// source, so a subclass keeps its type; if that type has no such constructor,
			// Activator throws MissingMethodException.
			this.CanBeDoneBy = toCopy.CanBeDoneBy == null ? null : (MCode)Activator.CreateInstance(toCopy.CanBeDoneBy.GetType(), toCopy.CanBeDoneBy);
			this.CreatedBy = toCopy.CreatedBy == null ? null : (MCode)Activator.CreateInstance(toCopy.CreatedBy.GetType(), toCopy.CreatedBy);
			this.SupervisedBy = toCopy.SupervisedBy == null ? null : (MCode)Activator.CreateInstance(toCopy.SupervisedBy.GetType(), toCopy.SupervisedBy);
			// The copy gets its own list, so adding or removing items leaves the source alone, but
			// the items are not cloned the way the single MCode fields are; a null source list
			// throws ArgumentNullException.
			this.TaskTypes = new List<MCode>(toCopy.TaskTypes);
			this.HideLogicallyDeletedObjects = toCopy.HideLogicallyDeletedObjects;
		}

		/// <summary>Initialize configurable values</summary>
		public virtual void Initialize() {
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
			this.HideLogicallyDeletedObjects = false;
		}
		#endregion
	}
}
