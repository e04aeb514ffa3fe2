using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the StringList message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MStringList: IMessage
	{
		/// <summary>
		/// Starts empty. The copy constructor makes a new list but shares the MString elements.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "strings")]
		public IList<MString> Strings = new List<MString>();

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MStringList(MStringList toCopy)
		{
			// Only the list is new; the MString wrappers are shared with the source.
			Strings = new List<MString>(toCopy.Strings);
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MStringList()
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
