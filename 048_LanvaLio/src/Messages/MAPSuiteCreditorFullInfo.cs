using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message representing complete Creditor objects info.
	/// </summary>
	[Serializable]
	public class MAPSuiteCreditorFullInfo : MAPSuiteCreditorInfo
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public MAPSuiteCreditorFullInfo()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="toCopy">Object to copy from.</param>
		public MAPSuiteCreditorFullInfo(MAPSuiteCreditorFullInfo toCopy)
			: base(toCopy)
		{
			// WorkflowSettings is copied through its runtime type, so a derived settings class
			// stays derived; it needs a matching copy constructor.
			WorkflowSettings = (toCopy.WorkflowSettings == null) ? null : (MAPSuiteCreditorWorkflowSettingsInfo)Activator.CreateInstance(toCopy.WorkflowSettings.GetType(), new object[] { toCopy.WorkflowSettings });
		}
		
		/// <summary>
		/// Creditor's workflow options
		/// </summary>
		[JsonProperty(PropertyName = "workflowSettings")]
		public MAPSuiteCreditorWorkflowSettingsInfo WorkflowSettings { get; set; }

		/// <summary>
		/// Resets the message content.
		/// </summary>
		public override void Initialize()
		{
			// The base reset runs before this class's own; it changes no fields.
			base.Initialize();

			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
