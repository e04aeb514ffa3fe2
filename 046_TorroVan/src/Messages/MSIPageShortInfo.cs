using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the SIPageShortInfo message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MSIPageShortInfo: MSIPageUpdateData
	{
		/// <summary>
		/// Adds the page Id on top of the update data. The copy constructor clones it through its
		/// runtime type.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "id")]
		public MCode Id;

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MSIPageShortInfo(MSIPageShortInfo toCopy): base(toCopy)
		{
			// The base constructor has already copied OriginalFilename and the element data.
			Id = toCopy.Id != null ? (MCode) Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) : null;
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MSIPageShortInfo()
		{
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public override void Initialize() 
        {
            // Keeps the order base first, then this class.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
	}
}
