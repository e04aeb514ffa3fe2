using System;
using System.Resources;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Defines the list of scripting options for task types.
	/// </summary>
	[Serializable]
	public class MTaskTypeScriptingOptions : IMessage
	{
		#region variables
		#region properties variables
		/// <summary>
		/// The JavaScript file path relative to the language pack folder to load.
		/// </summary>
		[JsonProperty(PropertyName = "relativeScriptPath")]
		public String RelativeScriptPath { get; set; }

		/// <summary>
		/// <code>true</code> if there is a scripting event before creating a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "beforeCreate")]
		public Boolean BeforeCreate { get; set; }

		/// <summary>
		/// <code>true</code> if there is scripting events after creating a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "afterCreate")]
		public Boolean AfterCreate { get; set; }

		/// <summary>
		/// <code>true</code> if there is a scripting event before rejecting a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "beforeReject")]
		public Boolean BeforeReject { get; set; }

		/// <summary>
		/// <code>true</code> if there is scripting events after rejecting a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "afterReject")]
		public Boolean AfterReject { get; set; }

		/// <summary>
		/// <code>true</code> if there is a scripting event before reassigning a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "beforeReassign")]
		public Boolean BeforeReassign { get; set; }

		/// <summary>
		/// <code>true</code> if there is scripting events after reassigning a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "afterReassign")]
		public Boolean AfterReassign { get; set; }

		/// <summary>
		/// <code>true</code> if there is a scripting event before accepting a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "beforeAccept")]
		public Boolean BeforeAccept { get; set; }

		/// <summary>
		/// <code>true</code> if there is scripting events after accepting a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "afterAccept")]
		public Boolean AfterAccept { get; set; }

		/// <summary>
		/// <code>true</code> if there is a scripting event before finishing a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "beforeFinish")]
		public Boolean BeforeFinish { get; set; }

		/// <summary>
		/// <code>true</code> if there is scripting events after finishing a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "afterFinish")]
		public Boolean AfterFinish { get; set; }

		/// <summary>
		/// <code>true</code> if there is a scripting event before unassigning a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "beforeUnassign")]
		public Boolean BeforeUnassign { get; set; }

		/// <summary>
		/// <code>true</code> if there is scripting events after unassigning a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "afterUnassign")]
		public Boolean AfterUnassign { get; set; }

		/// <summary>
		/// <code>true</code> if there is a scripting event before splitting a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "beforeSplit")]
		public Boolean BeforeSplit { get; set; }

		/// <summary>
		/// <code>true</code> if there is scripting events after splitting a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "afterSplit")]
		public Boolean AfterSplit { get; set; }

		/// <summary>
		/// <code>true</code> if there is a scripting event before transfering a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "beforeTransfer")]
		public Boolean BeforeTransfer { get; set; }

		/// <summary>
		/// <code>true</code> if there is scripting events after transfering a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "afterTransfer")]
		public Boolean AfterTransfer { get; set; }

		/// <summary>
		/// <code>true</code> if there is a scripting event before diffusing a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "beforeDiffusion")]
		public Boolean BeforeDiffusion { get; set; }

		/// <summary>
		/// <code>true</code> if there is scripting events after diffusing a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "afterDiffusion")]
		public Boolean AfterDiffusion { get; set; }

		/// <summary>
		/// <code>true</code> if there is a scripting ecent at opportun date declaration date for a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "onOpportunityDate")]
		public Boolean OnOpportunityDate { get; set; }

		/// <summary>
		/// <code>true</code> if there is a scripting ecent at limit1 expiration date for a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "limit1Expiration")]
		public Boolean Limit1Expiration { get; set; }

		/// <summary>
		/// <code>true</code> if there is a scripting ecent at limit2 expiration date for a task.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "limit2Expiration")]
		public Boolean Limit2Expiration { get; set; }
		#endregion

		//--------------------------------------------------------------------------
		//
		// Constructor
		//
		//--------------------------------------------------------------------------

		/// <summary>
		/// Creates a new message object.
		/// </summary>
		 public MTaskTypeScriptingOptions(): base()
		{
			 // All hook flags default to false, so no scripting event fires until it is enabled;
			 // RelativeScriptPath starts as null.
			 InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor. Creates a new object based on the data of the passed object.
		/// </summary>
		/// <param name="toCopy">Object to copy.</param>
		public MTaskTypeScriptingOptions(MTaskTypeScriptingOptions toCopy): base()
		{
			// The script path is a string, which is immutable, so sharing the reference is
			// equivalent to copying it.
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
		#endregion

		#region methods

		/// <summary>
		/// Set all properties to their initial values.
		/// </summary>
		public virtual void Initialize()
		{
			// Resetting clears every hook flag but leaves RelativeScriptPath as it is, so a reset
			// object still points at its script.
			InitializeSpecificFields();
		}
	
		/// <summary>
		/// Each before/after pair is set independently, so enabling only the after hook of an
		/// action is a valid state.
		/// </summary>
		private void InitializeSpecificFields()
		{
			this.BeforeCreate = 
				false;
			this.AfterCreate = 
				false;
			this.BeforeReject = 
				false;
			this.AfterReject = 
				false;
			this.BeforeReassign = 
				false;
			this.AfterReassign = 
				false;
			this.BeforeAccept = 
				false;
			this.AfterAccept = 
				false;
			this.BeforeFinish = 
				false;
			this.AfterFinish = 
				false;
			this.BeforeUnassign = 
				false;
			this.AfterUnassign = 
				false;
			this.BeforeSplit = 
				false;
			this.AfterSplit = 
				false;
			this.BeforeTransfer = 
				false;
			this.AfterTransfer = 
				false;
			this.BeforeDiffusion = 
				false;
			this.AfterDiffusion = 
				false;
			// The three date-driven hooks, opportunity date and both limit expirations, also start
			// disabled.
			this.OnOpportunityDate = 
				false;
			this.Limit1Expiration = 
				false;
			this.Limit2Expiration = 
				false;
		}
		#endregion
	}
}
