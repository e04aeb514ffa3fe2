using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message for ActionBacktrack
	/// </summary>
	[Serializable]
    public class MActionBacktrack : MAction
    {
	    #region Constructors and Destructor

		/// <summary>
		/// Create a new instance.
		/// </summary>
		public MActionBacktrack()
		{
			// Initialize members
			InitializeSpecificFields();
		}

		/// <summary>
		/// Create a copy of the <see cref="MActionBacktrack"/> message.
		/// </summary>
		/// <param name="toCopy">The message to copy.</param>
        public MActionBacktrack(MActionBacktrack toCopy): base(toCopy)
		{
			// Create full copy here
		// Container
			TargetNode = ((toCopy.TargetNode != null) ? (MCode)Activator.CreateInstance(toCopy.TargetNode.GetType(), toCopy.TargetNode) : null );
		}

		#endregion

		#region Properties

		/// <summary>
		/// Specifies the node to re-execute.
		/// </summary>
		[JsonProperty(PropertyName = "targetNode")]
		public MCode TargetNode { get; set; }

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
	    /// No defaults. TargetNode starts as null.
	    /// </summary>
	    private void InitializeSpecificFields()
	    {
		    
	    }

		#endregion
    }
}
