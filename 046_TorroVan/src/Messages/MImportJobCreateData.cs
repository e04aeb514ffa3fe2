using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// Data used to create a new job definition
	/// </summary>
	[Serializable]
	public class MImportJobCreateData : MImportJobUpdateData
	{

		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MImportJobCreateData() :
				base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// MImportJobCreateData Copy Constructor, make a copy of another MImportJobCreateData object
		/// </summary>
		public MImportJobCreateData(MImportJobCreateData toCopy ):
				base(toCopy)
		{
		}

		/// <summary>
		/// Only passes through to the update data reset; this type adds no fields of its own.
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
