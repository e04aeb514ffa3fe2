using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
	/// <summary>
	/// This message holds the information for a security assignment.
	/// </summary>
	[Serializable]
    public class MAccessControlListInstanceInfo : MAccessControlListInstanceData
    {
	    #region Constructors and Destructor

		/// <summary>
		/// Create a new instance.
		/// </summary>
		public MAccessControlListInstanceInfo()
		{
			// Initialize members
			InitializeSpecificFields();
		}

		/// <summary>
		/// Create a copy of the <see cref="MAccessControlListInstanceInfo"/> message.
		/// </summary>
		/// <param name="toCopy">The message to copy.</param>
        public MAccessControlListInstanceInfo(MAccessControlListInstanceInfo toCopy): base(toCopy)
		{
			// Create full copy here
		// Container
			Code = ((toCopy.Code != null) ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null );
		}

		#endregion

		#region Properties

	    /// <summary>
	    /// Internal code. Can be referenced by actions
	    /// </summary>
	    [JsonProperty(PropertyName = "code")]
        public MCode Code;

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
	    /// Called after the base constructor has already filled Acl and Roles. A default set here
	    /// must not overwrite those fields during a copy, because this method runs only from the
	    /// default constructor and Initialize.
	    /// </summary>
	    private void InitializeSpecificFields()
	    {
		    
	    }

		#endregion
    }
}
