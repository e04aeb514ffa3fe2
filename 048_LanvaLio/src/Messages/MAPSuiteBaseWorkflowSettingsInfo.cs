using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Base message representing summary BRAROZO OpenEntry Work Flow settings object info data.
	/// </summary>
	[Serializable]
	public class MAPSuiteBaseWorkflowSettingsInfo : IMessage
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public MAPSuiteBaseWorkflowSettingsInfo()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="toCopy">Object to copy from.</param>
		public MAPSuiteBaseWorkflowSettingsInfo(MAPSuiteBaseWorkflowSettingsInfo toCopy)
		{
			// Every MCode group is copied through the copy constructor of its runtime type, and
			// null stays null. The approval limits are strings and are copied as they are, so a
			// value such as "-1" (unlimited) is passed through without parsing. The nullable
			// limits and enabled flags keep null, so an unset step stays unset and is not turned
			// into false or 0.
			DefaultGroup = (toCopy.DefaultGroup == null) ? null : (MCode)Activator.CreateInstance(toCopy.DefaultGroup.GetType(), new object[] { toCopy.DefaultGroup });
			DefaultApprovalLimit = toCopy.DefaultApprovalLimit;
			DefaultLimit1 = toCopy.DefaultLimit1;
			DefaultLimit2 = toCopy.DefaultLimit2;
			VerificationEnabled = toCopy.VerificationEnabled;
			VerificationGroup = (toCopy.VerificationGroup == null) ? null : (MCode)Activator.CreateInstance(toCopy.VerificationGroup.GetType(), new object[] { toCopy.VerificationGroup });
			VerificationLimit1 = toCopy.VerificationLimit1;
			VerificationLimit2 = toCopy.VerificationLimit2;
			// Each step, Verification, Approval 1, Approval 2, Controlling, Payment Approval and
			// Final Accounting Check, has the same set of fields: an enabled flag, a group, two
			// warning limits in hours and, apart from Verification, an approval limit. A new step
			// must be added both to the properties and to this copy list, or its values are lost
			// when copying.
			Approval1Enabled = toCopy.Approval1Enabled;
			Approval1Group = (toCopy.Approval1Group == null) ? null : (MCode)Activator.CreateInstance(toCopy.Approval1Group.GetType(), new object[] { toCopy.Approval1Group });
			Approval1ApprovalLimit = toCopy.Approval1ApprovalLimit;
			Approval1Limit1 = toCopy.Approval1Limit1;
			Approval1Limit2 = toCopy.Approval1Limit2;
			Approval2Enabled = toCopy.Approval2Enabled;
			Approval2Group = (toCopy.Approval2Group == null) ? null : (MCode)Activator.CreateInstance(toCopy.Approval2Group.GetType(), new object[] { toCopy.Approval2Group });
			Approval2ApprovalLimit = toCopy.Approval2ApprovalLimit;
			Approval2Limit1 = toCopy.Approval2Limit1;
			Approval2Limit2 = toCopy.Approval2Limit2;
			ControllingEnabled = toCopy.ControllingEnabled;
			ControllingGroup = (toCopy.ControllingGroup == null) ? null : (MCode)Activator.CreateInstance(toCopy.ControllingGroup.GetType(), new object[] { toCopy.ControllingGroup });
			ControllingLimit1 = toCopy.ControllingLimit1;
			ControllingLimit2 = toCopy.ControllingLimit2;
			ControllingApprovalLimit = toCopy.ControllingApprovalLimit;
			PaymentApprovalEnabled = toCopy.PaymentApprovalEnabled;
			PaymentApprovalGroup = (toCopy.PaymentApprovalGroup == null) ? null : (MCode)Activator.CreateInstance(toCopy.PaymentApprovalGroup.GetType(), new object[] { toCopy.PaymentApprovalGroup });
			PaymentApprovalLimit1 = toCopy.PaymentApprovalLimit1;
			PaymentApprovalLimit2 = toCopy.PaymentApprovalLimit2;
			PaymentApprovalApprovalLimit = toCopy.PaymentApprovalApprovalLimit;
			FinalAccountingCheckEnabled = toCopy.FinalAccountingCheckEnabled;
			FinalAccountingCheckGroup = (toCopy.FinalAccountingCheckGroup == null) ? null : (MCode)Activator.CreateInstance(toCopy.FinalAccountingCheckGroup.GetType(), new object[] { toCopy.FinalAccountingCheckGroup });
			FinalAccountingCheckLimit1 = toCopy.FinalAccountingCheckLimit1;
			FinalAccountingCheckLimit2 = toCopy.FinalAccountingCheckLimit2;
			FinalAccountingCheckApprovalLimit = toCopy.FinalAccountingCheckApprovalLimit;
		}
		
		/// <summary>
		/// Default user group to use when sending invitation. This is the workspace group in the invitation wizard in BRAROZO OpenEntry Client.
		/// </summary>
		[JsonProperty(PropertyName = "defaultGroup")]
		public MCode DefaultGroup { get; set; }

		/// <summary>
		/// Approval limit value -1 means unlimited.
		/// Any other negative value means no amount limit.
		/// </summary>
		[JsonProperty(PropertyName = "defaultApprovalLimit")]
		public string DefaultApprovalLimit { get; set; }

		/// <summary>
		/// Warning limit 1 in hours from the last triggering in workflow.
		/// </summary>
		[JsonProperty(PropertyName = "defaultLimit1")]
		public int? DefaultLimit1 { get; set; }

		/// <summary>
		/// Warning limit 2 in hours from the last triggering in workflow.
		/// </summary>
		[JsonProperty(PropertyName = "defaultLimit2")]
		public int? DefaultLimit2 { get; set; }

		/// <summary>
		/// Default user group to use when sending invitation. This is the workspace group in the invitation wizard in BRAROZO OpenEntry Client.
		/// </summary>
		[JsonProperty(PropertyName = "verificationGroup")]
		public MCode VerificationGroup { get; set; }

		/// <summary>
		/// Warning limit 1 in hours from the last triggering in workflow.
		/// </summary>
		[JsonProperty(PropertyName = "verificationLimit1")]
		public int? VerificationLimit1 { get; set; }

		/// <summary>
		/// Warning limit 2 in hours from the last triggering in workflow.
		/// </summary>
		[JsonProperty(PropertyName = "verificationLimit2")]
		public int? VerificationLimit2 { get; set; }

		/// <summary>
		/// Default user group to use when sending invitation. This is the workspace group in the invitation wizard in BRAROZO OpenEntry Client.
		/// </summary>
		[JsonProperty(PropertyName = "approval1Group")]
		public MCode Approval1Group { get; set; }

		/// <summary>
		/// Approval limit value -1 means unlimited.
		/// Any other negative value means no amount limit.
		/// </summary>
		[JsonProperty(PropertyName = "approval1ApprovalLimit")]
		public string Approval1ApprovalLimit { get; set; }

		/// <summary>
		/// Warning limit 1 in hours from the last triggering in workflow.
		/// </summary>
		[JsonProperty(PropertyName = "approval1Limit1")]
		public int? Approval1Limit1 { get; set; }

		/// <summary>
		/// Warning limit 2 in hours from the last triggering in workflow.
		/// </summary>
		[JsonProperty(PropertyName = "approval1Limit2")]
		public int? Approval1Limit2 { get; set; }

		/// <summary>
		/// Default user group to use when sending invitation. This is the workspace group in the invitation wizard in BRAROZO OpenEntry Client.
		/// </summary>
		[JsonProperty(PropertyName = "approval2Group")]
		public MCode Approval2Group { get; set; }

		/// <summary>
		/// Approval limit value -1 means unlimited.
		/// Any other negative value means no amount limit.
		/// </summary>
		[JsonProperty(PropertyName = "approval2ApprovalLimit")]
		public string Approval2ApprovalLimit { get; set; }

		/// <summary>
		/// Warning limit 1 in hours from the last triggering in workflow.
		/// </summary>
		[JsonProperty(PropertyName = "approval2Limit1")]
		public int? Approval2Limit1 { get; set; }

		/// <summary>
		/// Warning limit 2 in hours from the last triggering in workflow.
		/// </summary>
		[JsonProperty(PropertyName = "approval2Limit2")]
		public int? Approval2Limit2 { get; set; }

		/// <summary>
		/// Default user group to use when sending invitation. This is the workspace group in the invitation wizard in BRAROZO OpenEntry Client.
		/// </summary>
		[JsonProperty(PropertyName = "controllingGroup")]
		public MCode ControllingGroup { get; set; }

		/// <summary>
		/// Warning limit 1 in hours from the last triggering in workflow.
		/// </summary>
		[JsonProperty(PropertyName = "controllingLimit1")]
		public int? ControllingLimit1 { get; set; }

		/// <summary>
		/// Warning limit 2 in hours from the last triggering in workflow.
		/// </summary>
		[JsonProperty(PropertyName = "controllingLimit2")]
		public int? ControllingLimit2 { get; set; }

		/// <summary>
		/// Approval limit value -1 means unlimited.
		/// Any other negative value means no amount limit.
		/// </summary>
		[JsonProperty(PropertyName = "controllingApprovalLimit")]
		public string ControllingApprovalLimit { get; set; }

		/// <summary>
		/// Default user group to use when sending invitation. This is the workspace group in the invitation wizard in BRAROZO OpenEntry Client.
		/// </summary>
		[JsonProperty(PropertyName = "paymentApprovalGroup")]
		public MCode PaymentApprovalGroup { get; set; }

		/// <summary>
		/// Warning limit 1 in hours from the last triggering in workflow.
		/// </summary>
		[JsonProperty(PropertyName = "paymentApprovalLimit1")]
		public int? PaymentApprovalLimit1 { get; set; }

		/// <summary>
		/// Warning limit 2 in hours from the last triggering in workflow.
		/// </summary>
		[JsonProperty(PropertyName = "paymentApprovalLimit2")]
		public int? PaymentApprovalLimit2 { get; set; }

		/// <summary>
		/// Approval limit value -1 means unlimited.
		/// Any other negative value means no amount limit.
		/// </summary>
		[JsonProperty(PropertyName = "paymentApprovalApprovalLimit")]
		public string PaymentApprovalApprovalLimit { get; set; }

		/// <summary>
		/// Default user group to use when sending invitation. This is the workspace group in the invitation wizard in BRAROZO OpenEntry Client.
		/// </summary>
		[JsonProperty(PropertyName = "finalAccountingCheckGroup")]
		public MCode FinalAccountingCheckGroup { get; set; }

		/// <summary>
		/// Warning limit 1 in hours from the last triggering in workflow.
		/// </summary>
		[JsonProperty(PropertyName = "finalAccountingCheckLimit1")]
		public int? FinalAccountingCheckLimit1 { get; set; }

		/// <summary>
		/// Warning limit 2 in hours from the last triggering in workflow.
		/// </summary>
		[JsonProperty(PropertyName = "finalAccountingCheckLimit2")]
		public int? FinalAccountingCheckLimit2 { get; set; }

		/// <summary>
		/// Approval limit value -1 means unlimited.
		/// Any other negative value means no amount limit.
		/// </summary>
		[JsonProperty(PropertyName = "finalAccountingCheckApprovalLimit")]
		public string FinalAccountingCheckApprovalLimit { get; set; }

		/// <summary>
		/// Enables the Verification step. Requires ME role group (OE900 0). Corresponding workspace is created in BRAROZO OpenEntry Client.
		/// </summary>
		[JsonProperty(PropertyName = "verificationEnabled")]
		public bool? VerificationEnabled { get; set; }

		/// <summary>
		/// Enables the Approval 1 step. Requires A 1 role group. Corresponding workspace is created in BRAROZO OpenEntry Client.
		/// </summary>
		[JsonProperty(PropertyName = "approval1Enabled")]
		public bool? Approval1Enabled { get; set; }

		/// <summary>
		/// Enables the Approval 2 step. Requires A 2 role group. Corresponding workspace is created in BRAROZO OpenEntry Client.
		/// </summary>
		[JsonProperty(PropertyName = "approval2Enabled")]
		public bool? Approval2Enabled { get; set; }

		/// <summary>
		/// Enables the Controlling step. Requires IS role group (OE900 3). Corresponding workspace is created in BRAROZO OpenEntry Client.
		/// </summary>
		[JsonProperty(PropertyName = "controllingEnabled")]
		public bool? ControllingEnabled { get; set; }

		/// <summary>
		/// Enables the Payment Approval step. Requires IF role group (OE900 4). Corresponding workspace is created in BRAROZO OpenEntry Client.
		/// </summary>
		[JsonProperty(PropertyName = "paymentApprovalEnabled")]
		public bool? PaymentApprovalEnabled { get; set; }

		/// <summary>
		/// Enables the Final Accounting Check step. Requires IR role group (OE900 5). Corresponding workspace is created in BRAROZO OpenEntry Client.
		/// </summary>
		[JsonProperty(PropertyName = "finalAccountingCheckEnabled")]
		public bool? FinalAccountingCheckEnabled { get; set; }

		/// <summary>
		/// Resets the message content.
		/// </summary>
		public virtual void Initialize() => InitializeSpecificFields();

		/// <summary>
		/// No defaults: every flag, limit and group stays null on a new object, and Initialize()
		/// does not clear values that were already set. Subclasses call this through
		/// base.Initialize().
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
