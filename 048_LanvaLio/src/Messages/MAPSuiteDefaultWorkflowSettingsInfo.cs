using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message representing default (common) BRAROZO OpenEntry Work Flow settings object info data.
	/// </summary>
	[Serializable]
	public class MAPSuiteDefaultWorkflowSettingsInfo : MAPSuiteBaseWorkflowSettingsInfo
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public MAPSuiteDefaultWorkflowSettingsInfo()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="toCopy">Object to copy from.</param>
		public MAPSuiteDefaultWorkflowSettingsInfo(MAPSuiteDefaultWorkflowSettingsInfo toCopy)
			: base(toCopy)
		{
		}
		
		/// <summary>
		/// Resets the message content.
		/// </summary>
		public override void Initialize()
		{
			// This subclass adds no fields; only the base behaviour applies.
			base.Initialize();

			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
