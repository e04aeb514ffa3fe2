/*
 * Holds the script settings of a task type: a relative script path and one flag per hook point.
 * The flags mostly come in before/after pairs for create, reject, reassign, accept, finish,
 * unassign, split, transfer and diffusion, plus single flags for the opportunity date and the two
 * limit expirations. A new instance has every flag false and a null path; the copy constructor
 * copies each value, and Initialize turns every flag off again.
 */
using System;
// Base classes
using Newtonsoft.Json;

namespace TorroVan.Messages {
	/// <summary>Scripting properties of the task type</summary>
	[SerializableAttribute()]
	public class MTaskTypeScriptingOptions : TorroVan.LowLevel.IMessage {
		#region Attributs
		// Standard publicly accessible fields
		[JsonProperty(PropertyName = "relativeScriptPath")]
		public string RelativeScriptPath;
		/// <summary>
		/// Each operation has a before flag and an after flag, and nothing here links the two, so a
		/// type may enable one without the other.
		/// </summary>
		[JsonProperty(PropertyName = "beforeCreate")]
		public bool BeforeCreate;
		[JsonProperty(PropertyName = "afterCreate")]
		public bool AfterCreate;
		[JsonProperty(PropertyName = "beforeReject")]
		public bool BeforeReject;
		[JsonProperty(PropertyName = "afterReject")]
		public bool AfterReject;
		[JsonProperty(PropertyName = "beforeReassign")]
		public bool BeforeReassign;
		[JsonProperty(PropertyName = "afterReassign")]
		public bool AfterReassign;
		[JsonProperty(PropertyName = "beforeAccept")]
		public bool BeforeAccept;
		[JsonProperty(PropertyName = "afterAccept")]
		public bool AfterAccept;
		[JsonProperty(PropertyName = "beforeFinish")]
		public bool BeforeFinish;
		[JsonProperty(PropertyName = "afterFinish")]
		public bool AfterFinish;
		[JsonProperty(PropertyName = "beforeUnassign")]
		public bool BeforeUnassign;
		[JsonProperty(PropertyName = "afterUnassign")]
		public bool AfterUnassign;
		[JsonProperty(PropertyName = "beforeSplit")]
		public bool BeforeSplit;
		[JsonProperty(PropertyName = "afterSplit")]
		public bool AfterSplit;
		[JsonProperty(PropertyName = "beforeTransfer")]
		public bool BeforeTransfer;
		[JsonProperty(PropertyName = "afterTransfer")]
		public bool AfterTransfer;
		[JsonProperty(PropertyName = "beforeDiffusion")]
		public bool BeforeDiffusion;
		[JsonProperty(PropertyName = "afterDiffusion")]
		public bool AfterDiffusion;
		[JsonProperty(PropertyName = "onOpportunityDate")]
		public bool OnOpportunityDate;
		[JsonProperty(PropertyName = "limit1Expiration")]
		public bool Limit1Expiration;
		[JsonProperty(PropertyName = "limit2Expiration")]
		public bool Limit2Expiration;
		#endregion

		#region Constructeurs
		/// <summary>MTaskTypeScriptingOptions Default constructor</summary>
		public MTaskTypeScriptingOptions() : base() {
			InitializeSpecificFields();
		}

		/// <summary>MTaskTypeScriptingOptions Copy constructor</summary>
		public MTaskTypeScriptingOptions(MTaskTypeScriptingOptions toCopy) {
			// This is a plain value copy: the path is a string and the rest are bools, so the copy
			// shares nothing with the source beyond the immutable string. InitializeSpecificFields
			// is not needed because every field is overwritten.
			this.RelativeScriptPath = toCopy.RelativeScriptPath;
			this.BeforeCreate = toCopy.BeforeCreate;
			this.AfterCreate = toCopy.AfterCreate;
			this.BeforeReject = toCopy.BeforeReject;
			this.AfterReject = toCopy.AfterReject;
			this.BeforeReassign = toCopy.BeforeReassign;
			this.AfterReassign = toCopy.AfterReassign;
			this.BeforeAccept = toCopy.BeforeAccept;
			this.AfterAccept = toCopy.AfterAccept;
			this.BeforeFinish = toCopy.BeforeFinish;
			this.AfterFinish = toCopy.AfterFinish;
			this.BeforeUnassign = toCopy.BeforeUnassign;
			this.AfterUnassign = toCopy.AfterUnassign;
			this.BeforeSplit = toCopy.BeforeSplit;
			this.AfterSplit = toCopy.AfterSplit;
			this.BeforeTransfer = toCopy.BeforeTransfer;
			this.AfterTransfer = toCopy.AfterTransfer;
			this.BeforeDiffusion = toCopy.BeforeDiffusion;
			this.AfterDiffusion = toCopy.AfterDiffusion;
			this.OnOpportunityDate = toCopy.OnOpportunityDate;
			this.Limit1Expiration = toCopy.Limit1Expiration;
			this.Limit2Expiration = toCopy.Limit2Expiration;
		}

		/// <summary>Initialize configurable values</summary>
		public virtual void Initialize() {
			// Turns every hook flag off but leaves RelativeScriptPath unchanged, so a reset object
			// may still name a script while no hook is enabled.
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
			// These false assignments match the bool default, so they change nothing during
			// construction; they matter when Initialize is called on an object whose flags were
			// set, for example one where deserialization turned on beforeCreate.
			this.BeforeCreate = false;
			this.AfterCreate = false;
			this.BeforeReject = false;
			this.AfterReject = false;
			this.BeforeReassign = false;
			this.AfterReassign = false;
			this.BeforeAccept = false;
			this.AfterAccept = false;
			this.BeforeFinish = false;
			this.AfterFinish = false;
			this.BeforeUnassign = false;
			this.AfterUnassign = false;
			this.BeforeSplit = false;
			this.AfterSplit = false;
			this.BeforeTransfer = false;
			this.AfterTransfer = false;
			this.BeforeDiffusion = false;
			this.AfterDiffusion = false;
			this.OnOpportunityDate = false;
			this.Limit1Expiration = false;
			this.Limit2Expiration = false;
		}
		#endregion
	}
}
