using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the String message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MString: IMessage
	{
		/// <summary>
		/// A plain string wrapper; no default, so it starts null.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "value")]
		public string Value;

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MString(MString toCopy)
		{
			// An independent copy, since strings are immutable.
			Value = toCopy.Value;
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MString()
		{
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public virtual void Initialize() 
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
	}
}
