using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the SIPageInfo message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MSIPageInfo: MSIPageShortInfo
	{
		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MSIPageInfo(MSIPageInfo toCopy): base(toCopy)
		{
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MSIPageInfo()
		{
			// Adds no fields; MSIPageShortInfo and its bases set the defaults.
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public override void Initialize() 
        {
            // Base chain first; this class has nothing to add.
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Intentionally empty.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
	}
}
