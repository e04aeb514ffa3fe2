using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// Job definition
	/// </summary>
	[Serializable]
	public class MImportJobInfo : MJobInfo
	{

		/// <summary>
		/// details
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="details")]
		public MImportJobDetails	Details;

		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MImportJobInfo() :
				base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// MImportJobInfo Copy Constructor, make a copy of another MImportJobInfo object
		/// </summary>
		public MImportJobInfo(MImportJobInfo toCopy ):
				base(toCopy)
		{
			// Copies the details by their runtime type; a null Details stays null.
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
