using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	
	/// <summary>
	/// Details of an LDAP user license type condition.
	/// </summary>
    [Serializable]
	public class MLDAPUserLicenseTypeCondition : IMessage {

		/// <summary>
		/// Reset to Group by Initialize and by the default constructor.
		/// </summary>
		[JsonProperty(PropertyName = "conditionType")]
		public ELDAPUserLicenseConditionType ConditionType { get; set; }

		[JsonProperty(PropertyName = "attributeName")]
		public string AttributeName { get; set; }

		[JsonProperty(PropertyName = "conditionValue")]
		public string ConditionValue { get; set; }

		[JsonProperty(PropertyName = "licenseType")]
		public EUserLicenseType LicenseType { get; set; }

		
		/// <summary>
		/// Default MLDAPUserLicenseTypeCondition constructor.
		/// </summary>
		public MLDAPUserLicenseTypeCondition() {
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MLDAPUserLicenseTypeCondition constructor for copy.
		/// </summary>
		public MLDAPUserLicenseTypeCondition(MLDAPUserLicenseTypeCondition toCopy) {
			// All four fields are values or strings, so this copy shares nothing with the source.
			ConditionType = toCopy.ConditionType;
			AttributeName = toCopy.AttributeName;
			ConditionValue = toCopy.ConditionValue;
			LicenseType = toCopy.LicenseType;
		}
		
		/// <summary>
		/// Initialize all the message fields to their default value.
		/// </summary>
		public virtual void Initialize() {
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Initialize specific message fields to their default value.
		/// </summary>
		private void InitializeSpecificFields() {
			// Group is the only default set; the licence type keeps the enum's zero value.
			ConditionType = ELDAPUserLicenseConditionType.Group;
		}
		
	}
}
