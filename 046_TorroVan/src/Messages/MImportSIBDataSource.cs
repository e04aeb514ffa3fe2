using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// This message contains extended definition of SIB import data source
	/// </summary>
	[Serializable]
	public class MImportSIBDataSource : MImportDataSource
	{

		/// <summary>
		/// source workflow
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="workflow")]
		public MCode	Workflow;

		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MImportSIBDataSource() :
				base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// MImportSIBDataSource Copy Constructor, make a copy of another MImportSIBDataSource object
		/// </summary>
		public MImportSIBDataSource(MImportSIBDataSource toCopy ):
				base(toCopy)
		{
			// Copies the workflow code by its runtime type; a null workflow stays null.
			Workflow = toCopy.Workflow ==null ? null : (MCode) Activator.CreateInstance(toCopy.Workflow.GetType(), new object[]{toCopy.Workflow });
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
