using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// Job run information
	/// </summary>
	[Serializable]
	public class MImportJobRunInfo : MJobRunInfo
	{

		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MImportJobRunInfo() :
				base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// MImportJobRunInfo Copy Constructor, make a copy of another MImportJobRunInfo object
		/// </summary>
		public MImportJobRunInfo(MImportJobRunInfo toCopy ):
				base(toCopy)
		{
		}

		/// <summary>
		/// Only passes through to the base reset; this type adds no fields.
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
