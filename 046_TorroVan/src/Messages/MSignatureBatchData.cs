using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the SignatureBatchData message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MSignatureBatchData: MSignatureData
	{
		[JsonPropertyAttribute(PropertyName = "objectType")]
		public MCode ObjectType;

		/// <summary>
		/// Starts as an empty list, not null, so callers can add objects without a null check.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "objects")]
		public IList<MCode> Objects = new List<MCode>();

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MSignatureBatchData(MSignatureBatchData toCopy): base(toCopy)
		{
			// A new list holding the same MCode elements. Adding or removing items does not affect
			// the source, but the elements themselves are shared.
			Objects = new List<MCode>(toCopy.Objects);
			// ObjectType is cloned through its runtime type; null stays null.
			ObjectType = toCopy.ObjectType != null ? (MCode) Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType) : null;
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MSignatureBatchData()
		{
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public override void Initialize() 
        {
            // Base defaults are applied first, then this class's own defaults.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
	}
}
