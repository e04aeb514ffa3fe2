/*
 * Holds a relative script path and a set of Boolean switches, one per lifecycle point (create,
 * update, move, delete, logical delete and undelete, sign, add signature, the LTA asks) plus the
 * compute and viewer hooks, and maps each to a camelCase JSON name. The parameterless constructor
 * and Initialize both go through InitializeSpecificFields, which sets all 23 switches to false but
 * leaves RelativeScriptPath as it is. The copy constructor copies the path and all 23 switches by
 * value.
 */
using System;
using Newtonsoft.Json;
using TorroVan.Types;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDCObjectTypeScriptingOptions : IMessage
	{
		#region Properties

		/// <summary>
		/// Initialize never touches this string, so an instance that is reset with Initialize keeps
		/// its earlier path; on a new instance it is null until set.
		/// </summary>
		[JsonProperty(PropertyName = "relativeScriptPath")]
		public String RelativeScriptPath { get; set; }
		/// <summary>
		/// The switches are plain Boolean, not nullable, so a JSON payload that omits one leaves
		/// the false set by the constructor in place.
		/// </summary>
		[JsonProperty(PropertyName = "prepareCreate")]
		public Boolean PrepareCreate { get; set; }
		[JsonProperty(PropertyName = "beforeCreate")]
		public Boolean BeforeCreate { get; set; }
		[JsonProperty(PropertyName = "afterCreate")]
		public Boolean AfterCreate { get; set; }
		[JsonProperty(PropertyName = "beforeUpdate")]
		public Boolean BeforeUpdate { get; set; }
		[JsonProperty(PropertyName = "afterUpdate")]
		public Boolean AfterUpdate { get; set; }
		[JsonProperty(PropertyName = "beforeMove")]
		public Boolean BeforeMove { get; set; }
		[JsonProperty(PropertyName = "afterMove")]
		public Boolean AfterMove { get; set; }
		[JsonProperty(PropertyName = "beforeDelete")]
		public Boolean BeforeDelete { get; set; }
		[JsonProperty(PropertyName = "afterDelete")]
		public Boolean AfterDelete { get; set; }
		[JsonProperty(PropertyName = "beforeLogicalDelete")]
		public Boolean BeforeLogicalDelete { get; set; }
		[JsonProperty(PropertyName = "afterLogicalDelete")]
		public Boolean AfterLogicalDelete { get; set; }
		[JsonProperty(PropertyName = "beforeLogicalUndelete")]
		public Boolean BeforeLogicalUndelete { get; set; }
		[JsonProperty(PropertyName = "afterLogicalUndelete")]
		public Boolean AfterLogicalUndelete { get; set; }
		[JsonProperty(PropertyName = "prepareSign")]
		public Boolean PrepareSign { get; set; }
		[JsonProperty(PropertyName = "beforeSign")]
		public Boolean BeforeSign { get; set; }
		[JsonProperty(PropertyName = "afterSign")]
		public Boolean AfterSign { get; set; }
		[JsonProperty(PropertyName = "beforeAddSignature")]
		public Boolean BeforeAddSignature { get; set; }
		[JsonProperty(PropertyName = "afterAddSignature")]
		public Boolean AfterAddSignature { get; set; }
		[JsonProperty(PropertyName = "onAskLTATransfer")]
		public Boolean OnAskLTATransfer { get; set; }
		[JsonProperty(PropertyName = "onAskLTARestore")]
		public Boolean OnAskLTARestore { get; set; }
		[JsonProperty(PropertyName = "computeRetentionDefinition")]
		public Boolean ComputeRetentionDefinition { get; set; }
		[JsonProperty(PropertyName = "computeParent")]
		public Boolean ComputeParent { get; set; }
		[JsonProperty(PropertyName = "displayInViewer")]
		public Boolean DisplayInViewer { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Calls the same reset as Initialize, so a new instance and a reset instance start from
		/// the same state with every switch off.
		/// </summary>
		public MDCObjectTypeScriptingOptions()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Every member is a string or a Boolean, so plain assignment gives an independent copy
		/// because strings are immutable. Passing null throws a NullReferenceException on the first
		/// read.
		/// </summary>
		public MDCObjectTypeScriptingOptions(MDCObjectTypeScriptingOptions toCopy)
		{
			RelativeScriptPath = toCopy.RelativeScriptPath;
			PrepareCreate = toCopy.PrepareCreate;
			BeforeCreate = toCopy.BeforeCreate;
			AfterCreate = toCopy.AfterCreate;
			BeforeUpdate = toCopy.BeforeUpdate;
			AfterUpdate = toCopy.AfterUpdate;
			BeforeMove = toCopy.BeforeMove;
			AfterMove = toCopy.AfterMove;
			BeforeDelete = toCopy.BeforeDelete;
			AfterDelete = toCopy.AfterDelete;
			BeforeLogicalDelete = toCopy.BeforeLogicalDelete;
			AfterLogicalDelete = toCopy.AfterLogicalDelete;
			BeforeLogicalUndelete = toCopy.BeforeLogicalUndelete;
			AfterLogicalUndelete = toCopy.AfterLogicalUndelete;
			PrepareSign = toCopy.PrepareSign;
			BeforeSign = toCopy.BeforeSign;
			AfterSign = toCopy.AfterSign;
			BeforeAddSignature = toCopy.BeforeAddSignature;
			AfterAddSignature = toCopy.AfterAddSignature;
			OnAskLTATransfer = toCopy.OnAskLTATransfer;
			OnAskLTARestore = toCopy.OnAskLTARestore;
			ComputeRetentionDefinition = toCopy.ComputeRetentionDefinition;
			ComputeParent = toCopy.ComputeParent;
			DisplayInViewer = toCopy.DisplayInViewer;
		}

		#endregion

		#region IMessage members

		/// <summary>
		/// Virtual so that a subclass can extend the reset. It clears the switches only;
		/// RelativeScriptPath survives.
		/// </summary>
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		#endregion

		#region Initialization methods

		/// <summary>
		/// Shared by the constructor and Initialize. A new switch must be added here and to the
		/// copy constructor, or a reset or a copy will leave it behind.
		/// </summary>
		private void InitializeSpecificFields()
		{
			PrepareCreate = false;
			BeforeCreate = false;
			AfterCreate = false;
			BeforeUpdate = false;
			AfterUpdate = false;
			BeforeMove = false;
			AfterMove = false;
			BeforeDelete = false;
			AfterDelete = false;
			BeforeLogicalDelete = false;
			AfterLogicalDelete = false;
			BeforeLogicalUndelete = false;
			AfterLogicalUndelete = false;
			PrepareSign = false;
			BeforeSign = false;
			AfterSign = false;
			BeforeAddSignature = false;
			AfterAddSignature = false;
			OnAskLTATransfer = false;
			OnAskLTARestore = false;
			ComputeRetentionDefinition = false;
			ComputeParent = false;
			DisplayInViewer = false;
		}

		#endregion
	}
}
