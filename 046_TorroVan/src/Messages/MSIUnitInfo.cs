using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the SIUnitInfo message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MSIUnitInfo: MSIUnitShortInfo
	{
		/// <summary>
		/// Starts empty. The copy constructor makes a new list but shares the MSIDocumentInfo
		/// elements.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "documents")]
		public IList<MSIDocumentInfo> Documents = new List<MSIDocumentInfo>();

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MSIUnitInfo(MSIUnitInfo toCopy): base(toCopy)
		{
			// Only the list is new; the document objects are the same instances as in the source.
			Documents = new List<MSIDocumentInfo>(toCopy.Documents);
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MSIUnitInfo()
		{
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public override void Initialize() 
        {
            // Base defaults first; the collection is not reset here.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
	}
}
