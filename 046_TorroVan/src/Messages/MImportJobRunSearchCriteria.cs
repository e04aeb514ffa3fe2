using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// Job run search criteria
	/// </summary>
	[Serializable]
	public class MImportJobRunSearchCriteria : MJobRunSearchCriteria
	{

		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MImportJobRunSearchCriteria() :
				base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// MImportJobRunSearchCriteria Copy Constructor, make a copy of another MImportJobRunSearchCriteria object
		/// </summary>
		public MImportJobRunSearchCriteria(MImportJobRunSearchCriteria toCopy ):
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
