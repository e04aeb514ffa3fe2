using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// Job data for create/update
	/// </summary>
	[Serializable]
	public class MImportJobUpdateData : MJobData
	{

		/// <summary>
		/// Details
		/// </summary>
		[JsonProperty(PropertyName="details")]
		public MImportJobDetails	Details;

		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MImportJobUpdateData() :
				base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// MImportJobUpdateData Copy Constructor, make a copy of another MImportJobUpdateData object
		/// </summary>
		public MImportJobUpdateData(MImportJobUpdateData toCopy ):
				base(toCopy)
		{
			// Copies the details by their runtime type, so a later change to the copy's details
			// leaves the original alone; a null Details stays null.
			Details = toCopy.Details ==null ? null : (MImportJobDetails) Activator.CreateInstance(toCopy.Details.GetType(), new object[]{toCopy.Details });
		}

		public override void Initialize() {
			base.Initialize();
			InitializeSpecificFields();
			return;
		}
		void InitializeSpecificFields() {
			return;
		}

	}
}
