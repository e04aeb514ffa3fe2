using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the SIUnitCreateData message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MSIUnitCreateData: MSIUnitUpdateData
	{
		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MSIUnitCreateData(MSIUnitCreateData toCopy): base(toCopy)
		{
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MSIUnitCreateData()
		{
			// Adds no fields; base constructors apply the defaults.
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public override void Initialize() 
        {
            // Delegates to the base chain.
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
