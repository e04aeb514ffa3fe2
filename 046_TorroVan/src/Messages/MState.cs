using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the State message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MState: IMessage
	{
		[JsonPropertyAttribute(PropertyName = "value")]
		public string Value;

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MState(MState toCopy)
		{
			// Strings are immutable, so this is an independent copy.
			Value = toCopy.Value;
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MState()
		{
			// This constructor applies the defaults; MState(string) does not call the initializer.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public MState(string value)
		{
			// Skips InitializeSpecificFields. This has no effect while it sets nothing.
			this.Value = value;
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
