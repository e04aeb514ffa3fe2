/*
 * Adds signature filters to the shared MSearchCriteria fields: object, version, rendition, author
 * and an earliest validation date. Its copy constructor lets the base copy its part first, then
 * rebuilds each code through its own runtime type and copies the date by value. Initialize resets
 * the base before this class's own defaults, which are empty.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the SignatureSearchCriteria message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MSignatureSearchCriteria: MSearchCriteria
	{
		[JsonPropertyAttribute(PropertyName = "object")]
		public MCode Object;

		[JsonPropertyAttribute(PropertyName = "version")]
		public MCode Version;

		[JsonPropertyAttribute(PropertyName = "rendition")]
		public MCode Rendition;

		[JsonPropertyAttribute(PropertyName = "author")]
		public MCode Author;

		/// <summary>
		/// Nullable, so a criterion can leave it unset as null instead of carrying
		/// DateTime.MinValue; the copy keeps null as null.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "validationDateMin")]
		public DateTime? ValidationDateMin;

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MSignatureSearchCriteria(MSignatureSearchCriteria toCopy): base(toCopy)
		{
			// Each null code is copied as null. Otherwise Activator builds a new instance of the
			// same runtime type from the source, which throws MissingMethodException if that type
			// has no matching constructor.
			Object = toCopy.Object != null ? (MCode) Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
			Version = toCopy.Version != null ? (MCode) Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version) : null;
			Rendition = toCopy.Rendition != null ? (MCode) Activator.CreateInstance(toCopy.Rendition.GetType(), toCopy.Rendition) : null;
			Author = toCopy.Author != null ? (MCode) Activator.CreateInstance(toCopy.Author.GetType(), toCopy.Author) : null;
			ValidationDateMin = toCopy.ValidationDateMin;
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MSignatureSearchCriteria()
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
