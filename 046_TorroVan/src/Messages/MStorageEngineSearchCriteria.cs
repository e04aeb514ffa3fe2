/*
 * Adds storage-engine filters to the shared MSearchCriteria fields: a code substring, a nullable
 * flag and a code for SupportsRetentionDefinition. Copying and Initialize handle the base first,
 * then this class's own fields, which have no defaults.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the StorageEngineSearchCriteria message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MStorageEngineSearchCriteria: MSearchCriteria
	{
		[JsonPropertyAttribute(PropertyName = "codeContaining")]
		public string CodeContaining;

		/// <summary>
		/// Takes three states. Null leaves this filter unset, and true or false are sent as given;
		/// the copy keeps the nullable value as it is.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "supportsNoRetentionDefinition")]
		public bool? SupportsNoRetentionDefinition;

		[JsonPropertyAttribute(PropertyName = "supportsRetentionDefinition")]
		public MCode SupportsRetentionDefinition;

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MStorageEngineSearchCriteria(MStorageEngineSearchCriteria toCopy): base(toCopy)
		{
			CodeContaining = toCopy.CodeContaining;
			SupportsNoRetentionDefinition = toCopy.SupportsNoRetentionDefinition;
			// Null stays null; otherwise a new instance of the code's runtime type is built from
			// the source.
			SupportsRetentionDefinition = toCopy.SupportsRetentionDefinition != null ? (MCode) Activator.CreateInstance(toCopy.SupportsRetentionDefinition.GetType(), toCopy.SupportsRetentionDefinition) : null;
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MStorageEngineSearchCriteria()
		{
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public override void Initialize() 
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
	}
}
