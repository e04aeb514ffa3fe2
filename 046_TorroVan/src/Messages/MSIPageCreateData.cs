using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the SIPageCreateData message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MSIPageCreateData: MSIPageUpdateData
	{
		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MSIPageCreateData(MSIPageCreateData toCopy): base(toCopy)
		{
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MSIPageCreateData()
		{
			// Adds no fields; base constructors have applied all defaults.
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public override void Initialize() 
        {
            // Delegates defaults to the base chain; this class adds none.
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Intentionally empty; kept so the pattern matches the other messages.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
	}
}
