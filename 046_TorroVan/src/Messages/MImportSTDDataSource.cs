using System;
using System.Collections.Generic;
using System.Linq;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// This message contains extended definition of STD import data source
	/// </summary>
	[Serializable]
	public class MImportSTDDataSource : MImportDataSource
	{

		/// <summary>
		/// Indicate if the files are read from the MFP directory.
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="readFromMFP")]
		public bool	ReadFromMFP;

		/// <summary>
		/// directory for input files
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="directory")]
		public string	Directory;

		/// <summary>
		/// list of accepted extension for training documents
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="extensions")]
		public IList<string>	Extensions = new List<string>();

		/// <summary>
		/// How long (in seconds) to wait for reading a file if it is still being busy.
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="quietPeriod")]
		public int?	QuietPeriod;

		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MImportSTDDataSource() :
				base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// MImportSTDDataSource Copy Constructor, make a copy of another MImportSTDDataSource object
		/// </summary>
		public MImportSTDDataSource(MImportSTDDataSource toCopy ):
				base(toCopy)
		{
			ReadFromMFP = toCopy.ReadFromMFP;
			Directory = toCopy.Directory;
			// Makes a new list of extensions so changes to the copy leave the original alone; a
			// null list in the source throws here.
			Extensions = new List<string>(toCopy.Extensions);
			QuietPeriod = toCopy.QuietPeriod;
		}

		public override void Initialize() {
			base.Initialize();
			InitializeSpecificFields();
			return;
		}
		void InitializeSpecificFields() {
			ReadFromMFP = false;
			// Waits one second by default before reading a busy file.
			QuietPeriod = 1;
			return;
		}

	}
}
