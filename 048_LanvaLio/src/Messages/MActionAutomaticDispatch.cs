using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message for ActionAutomaticDispatch
	/// </summary>
	[Serializable]
    public class MActionAutomaticDispatch : MAction
    {
	    #region Constructors and Destructor

		/// <summary>
		/// Create a new instance.
		/// </summary>
		public MActionAutomaticDispatch()
		{
			// Initialize members
			InitializeSpecificFields();
		}

		/// <summary>
		/// Create a copy of the <see cref="MActionAutomaticDispatch"/> message.
		/// </summary>
		/// <param name="toCopy">The message to copy.</param>
        public MActionAutomaticDispatch(MActionAutomaticDispatch toCopy): base(toCopy)
		{
			// Create full copy here
		// Container
			LinkCategory = ((toCopy.LinkCategory != null) ? (MCode)Activator.CreateInstance(toCopy.LinkCategory.GetType(), toCopy.LinkCategory) : null );
		// Primitive
			LinkDirection = toCopy.LinkDirection;
		// Container
			WorkflowCode = ((toCopy.WorkflowCode != null) ? (MCode)Activator.CreateInstance(toCopy.WorkflowCode.GetType(), toCopy.WorkflowCode) : null );
		// Primitive
			SynchronizeWorkflow = toCopy.SynchronizeWorkflow;
		// Container
			UserDecision = ((toCopy.UserDecision != null) ? (MActionDecision)Activator.CreateInstance(toCopy.UserDecision.GetType(), toCopy.UserDecision) : null );
		}

		#endregion

		#region Properties

		/// <summary>
		/// Code of the link category to use when linking this object to others.
		/// </summary>
		[JsonProperty(PropertyName = "linkCategory")]
		public MCode LinkCategory { get; set; }

		/// <summary>
		/// Direction from which the link categories on the document are considered when deciding if links are missing.
		/// </summary>
		[JsonProperty(PropertyName = "linkDirection")]
		public string LinkDirection { get; set; }

		/// <summary>
		/// Code of the Workflow to start when this action is called.
		/// </summary>
		[JsonProperty(PropertyName = "workflowCode")]
		public MCode WorkflowCode { get; set; }

		/// <summary>
		/// If this field is true, the action waits until the workflow is finished, else it just adds the workflow if necessary.
		/// </summary>
		[JsonProperty(PropertyName = "synchronizeWorkflow")]
		public bool SynchronizeWorkflow { get; set; }

		/// <summary>
		/// Informs the client that a decision point is optional/required only if the stage applies.
		/// </summary>
		[JsonProperty(PropertyName = "userDecision")]
		public MActionDecision UserDecision { get; set; }

	    #endregion

	    #region Generic Object Methods

	    /// <summary>
	    /// This function initializes all members.
	    /// </summary>
	    public override void Initialize()
	    {
			// Initialize base members
			base.Initialize();

		    // Initialize members
		    InitializeSpecificFields();
	    }

	    #endregion

		#region Private Methods

	    /// <summary>
	    /// Runs on construction and on Initialize, so Initialize resets SynchronizeWorkflow to
	    /// true.
	    /// </summary>
	    private void InitializeSpecificFields()
	    {
		    // The default is to wait until the started workflow finishes. It must be set to false
		    // explicitly to only add the workflow.
		    SynchronizeWorkflow = true;
	    }

		#endregion
    }
}
