using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the SIPageUpdateData message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MSIPageUpdateData: MSIElementData
	{
		/// <summary>
		/// Copied as a string reference; no default, so it starts null.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "originalFilename")]
		public string OriginalFilename;

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MSIPageUpdateData(MSIPageUpdateData toCopy): base(toCopy)
		{
			// MSIElementData's copy constructor has already run.
			OriginalFilename = toCopy.OriginalFilename;
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MSIPageUpdateData()
		{
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public override void Initialize() 
        {
            // Base defaults first.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
	}
}
