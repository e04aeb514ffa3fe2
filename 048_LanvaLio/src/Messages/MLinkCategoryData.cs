using System;
using System.Collections.Generic;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	
	/// <summary>
	/// Detail of Link Category data to add or update.
	/// </summary>
    [Serializable]
	public class MLinkCategoryData : IMessage {

		/// <summary>
		/// Hierarchical parent is Source, Hierarchical child is Destination, Component is Source and Composite is Destination, Especially when allowed connections are specified, then the Source is the container and the Destination is the contained object, Condition is Source and Action is Destination, Frame is Source and Location is Destination, Sender is Source and Receiver is Destination, Creator is Source and Created is Destination, Instance is Source and Class is Destination, Box is Source and Monitored object is Destination, Controller is Source and Monitored box is Destination, Switch is Source and Served is Destination, Server is Source and Linked is Destination, Service is Source and User is Destination.
		/// </summary>
		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

		/// <summary>
		/// Hierarchical parent is Destination, Hierarchical child is Source...
		/// </summary>
		[JsonProperty(PropertyName = "inverseDescriptions")]
		public IList<MLocalizedDescription> InverseDescriptions { get; set; } = new List<MLocalizedDescription>();

		/// <summary>
		/// Together with InverseAppearsInTreeview, sets tree display for each direction of the
		/// link.
		/// </summary>
		[JsonProperty(PropertyName = "appearsInTreeview")]
		public bool AppearsInTreeview { get; set; }

		[JsonProperty(PropertyName = "inverseAppearsInTreeview")]
		public bool InverseAppearsInTreeview { get; set; }

		[JsonProperty(PropertyName = "directional")]
		public bool Directional { get; set; }

		/// <summary>
		/// All four flags start false in the constructor and in Initialize.
		/// </summary>
		[JsonProperty(PropertyName = "constraintFree")]
		public bool ConstraintFree { get; set; }

		/// <summary>
		/// Empty by default; the copy makes a new list of shared rule items.
		/// </summary>
		[JsonProperty(PropertyName = "rules")]
		public IList<MLinkCategoryRule> Rules { get; set; } = new List<MLinkCategoryRule>();

		
		/// <summary>
		/// Default MLinkCategoryData constructor.
		/// </summary>
		public MLinkCategoryData() {
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MLinkCategoryData constructor for copy.
		/// </summary>
		public MLinkCategoryData(MLinkCategoryData toCopy) {
			// Description lists are new, but their items are shared with the source.
			Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
			InverseDescriptions = new List<MLocalizedDescription>(toCopy.InverseDescriptions);
			AppearsInTreeview = toCopy.AppearsInTreeview;
			InverseAppearsInTreeview = toCopy.InverseAppearsInTreeview;
			Directional = toCopy.Directional;
			ConstraintFree = toCopy.ConstraintFree;
			// Rules are shared items, so editing a rule in the copy changes the original.
			Rules = new List<MLinkCategoryRule>(toCopy.Rules);
		}
		
		/// <summary>
		/// Initialize all the message fields to their default value.
		/// </summary>
		public virtual void Initialize() {
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Initialize specific message fields to their default value.
		/// </summary>
		private void InitializeSpecificFields() {
			// Set to false on purpose, so Initialize also clears flags set after construction.
			AppearsInTreeview = false;
			InverseAppearsInTreeview = false;
			Directional = false;
			ConstraintFree = false;
		}
		
	}
}
