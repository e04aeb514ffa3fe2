using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message representing summary BRAROZO OpenEntry Creditor Work Flow settings object info data.
	/// </summary>
	[Serializable]
	public class MAPSuiteCreditorWorkflowSettingsInfo : MAPSuiteBaseWorkflowSettingsInfo
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public MAPSuiteCreditorWorkflowSettingsInfo()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="toCopy">Object to copy from.</param>
		public MAPSuiteCreditorWorkflowSettingsInfo(MAPSuiteCreditorWorkflowSettingsInfo toCopy)
			: base(toCopy)
		{
			// The base copy constructor has already copied every workflow step field before this
			// runs.
			CreditorId = (toCopy.CreditorId == null) ? null : (MCode)Activator.CreateInstance(toCopy.CreditorId.GetType(), new object[] { toCopy.CreditorId });
			Enabled = toCopy.Enabled;
		}
		
		/// <summary>
		/// Unique creditor ID
		/// </summary>
		[JsonProperty(PropertyName = "creditorId")]
		public MCode CreditorId { get; set; }

		/// <summary>
		/// Enabled If not enabled, message is silently ignored. Default value is: true
		/// </summary>
		[JsonProperty(PropertyName = "enabled")]
		public bool Enabled { get; set; }

		/// <summary>
		/// Resets the message content.
		/// </summary>
		public override void Initialize()
		{
			// The base reset comes first, then Enabled is set back to true.
			base.Initialize();

			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			// Enabled defaults to true, so a new object is acted on unless it is turned off
			// explicitly.
			Enabled = true;
		}
	}
}
