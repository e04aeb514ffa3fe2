/*
 * Import source with an MFP flag, a directory and a quiet period on top of MImportDataSource. The
 * default constructor and Initialize set ReadFromMFP to false and QuietPeriod to 1; the copy
 * constructor takes all three values from the source.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportSTDDataSource : MImportDataSource
	{
#region Constructors

		public MImportSTDDataSource() : base()
		{
			InitializeSpecificFields();
		}

		public MImportSTDDataSource(MImportSTDDataSource toCopy) : base(toCopy)
		{
			ReadFromMFP = toCopy.ReadFromMFP;
			Directory = toCopy.Directory;
			QuietPeriod = toCopy.QuietPeriod;
		}

#endregion

#region Public Properties

		[JsonProperty(PropertyName = "readFromMFP")]
		public bool ReadFromMFP { get; set; }
		
		[JsonProperty(PropertyName = "directory")]
		public string Directory { get; set; }
		
		[JsonProperty(PropertyName = "quietPeriod")]
		public int? QuietPeriod { get; set; }
#endregion

#region Public Methods

		public override void Initialize()
		{
			base.Initialize ();
			InitializeSpecificFields();
		}

#endregion

#region Private Methods
		private void InitializeSpecificFields()
		{
			ReadFromMFP = false;
			// Nullable, so JSON may send an explicit null over this default; a payload that omits
			// quietPeriod keeps 1.
			QuietPeriod = 1;
		}

#endregion

	}
}
