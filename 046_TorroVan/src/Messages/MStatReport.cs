using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the StatReport message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MStatReport: IMessage
	{
		// PDF format
		public static readonly string OUTPUTFORMAT_PDF = "PDF";
		/// <summary>
		/// All valid values for attribute OutputFormat
		/// </summary>
		public static readonly string[] ALL_OUTPUTFORMAT = { OUTPUTFORMAT_PDF };

		/// <summary>
		/// Expected to be one of ALL_OUTPUTFORMAT, which currently holds only "PDF". No default is
		/// set, so it starts null.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "outputFormat")]
		public string OutputFormat;

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MStatReport(MStatReport toCopy)
		{
			// An independent copy; the value is an immutable string.
			OutputFormat = toCopy.OutputFormat;
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MStatReport()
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
