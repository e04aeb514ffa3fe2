using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// Job search criteria
	/// </summary>
	[Serializable]
	public class MImportJobSearchCriteria : MJobSearchCriteria
	{

		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MImportJobSearchCriteria() :
				base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// MImportJobSearchCriteria Copy Constructor, make a copy of another MImportJobSearchCriteria object
		/// </summary>
		public MImportJobSearchCriteria(MImportJobSearchCriteria toCopy ):
				base(toCopy)
		{
		}

		/// <summary>
		/// Only passes through to the base reset; this type adds no criteria of its own.
		/// </summary>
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
