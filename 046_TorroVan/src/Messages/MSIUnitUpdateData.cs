using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the SIUnitUpdateData message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MSIUnitUpdateData: MSIElementData
	{
		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MSIUnitUpdateData(MSIUnitUpdateData toCopy): base(toCopy)
		{
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MSIUnitUpdateData()
		{
			// Adds no fields; MSIElementData sets the defaults.
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public override void Initialize() 
        {
            // Delegates to MSIElementData.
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
