using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
	/// <summary>
	/// This message holds the information for a Role.
	/// </summary>
	[Serializable]
    public class MAccessControlListRole : IMessage
    {
	    #region Constructors and Destructor
	    /// <summary>
	    /// Create a new instance.
	    /// </summary>
	    public MAccessControlListRole()
	    {
		    // Initialize members
		    InitializeSpecificFields();
	    }

	    /// <summary>
	    /// Create a copy of the <see cref="MAccessControlListRole"/> message.
	    /// </summary>
	    /// <param name="toCopy">The message to copy.</param>
        public MAccessControlListRole(MAccessControlListRole toCopy)
	    {
		    // Create full copy here
		    // Container
		    Code = ((toCopy.Code != null)
			    ? (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code)
			    : null);
		    // Collection
		    Labels = new List<MLocalizedLabel>(toCopy.Labels);
		    // Collection
		    Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
	    }

	    #endregion

	    #region Properties

	    /// <summary>
	    /// Internal code. Can be referenced by actions
	    /// </summary>
	    [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

		/// <summary>
		/// List of all labels in different languages.
		/// </summary>
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();


		/// <summary>
		/// List of all descriptions in different languages.
		/// </summary>
		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

	    #endregion

	    #region Generic Object Methods

	    /// <summary>
	    /// This function initializes all members.
	    /// </summary>
	    public virtual void Initialize()
	    {
		    // Initialize members
		    InitializeSpecificFields();
	    }

	    #endregion

	    #region Private Methods

	    /// <summary>
	    /// Labels and Descriptions are copied as new lists holding the same elements, so editing an
	    /// element in the copy also changes the original. The source lists must not be null, or the
	    /// List constructor throws ArgumentNullException.
	    /// </summary>
	    private void InitializeSpecificFields()
	    {
		    
	    }

		#endregion
    }
}
