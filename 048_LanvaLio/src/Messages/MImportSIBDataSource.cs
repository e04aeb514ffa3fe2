/*
 * Import source that adds one coded workflow reference to MImportDataSource; no default is set, so
 * Workflow stays null until assigned or read from JSON.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportSIBDataSource : MImportDataSource
	{
#region Constructors

		public MImportSIBDataSource() : base()
		{
			InitializeSpecificFields();
		}

		public MImportSIBDataSource(MImportSIBDataSource toCopy) : base(toCopy)
		{
			// The code object is rebuilt with its runtime type's copy constructor, so the copy
			// does not share it with the source; null stays null.
			Workflow = toCopy.Workflow == null ? null : (MCode) Activator.CreateInstance(toCopy.Workflow.GetType(), toCopy.Workflow);
		}

#endregion

#region Public Properties

		/// <summary>
		/// Code list: 'ImportTriggeredWorkflow'
		/// </summary>
		[JsonProperty(PropertyName = "workflow")]
		public MCode Workflow { get; set; }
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
		}

#endregion

	}
}
