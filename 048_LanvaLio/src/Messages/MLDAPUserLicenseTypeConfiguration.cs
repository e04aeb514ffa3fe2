using System;
using System.Collections.Generic;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	
	/// <summary>
	/// Details of an LDAP user license type configuration.
	/// </summary>
    [Serializable]
	public class MLDAPUserLicenseTypeConfiguration : IMessage {

		/// <summary>
		/// Empty by default; a new list is made on copy, but the condition items themselves are
		/// shared.
		/// </summary>
		[JsonProperty(PropertyName = "conditions")]
		public IList<MLDAPUserLicenseTypeCondition> Conditions { get; set; } = new List<MLDAPUserLicenseTypeCondition>();

		[JsonProperty(PropertyName = "update")]
		public bool Update { get; set; }

		/// <summary>
		/// Null means no default licence type is sent.
		/// </summary>
		[JsonProperty(PropertyName = "defaultLicenseType")]
		public EUserLicenseType? DefaultLicenseType { get; set; }

		
		/// <summary>
		/// Default MLDAPUserLicenseTypeConfiguration constructor.
		/// </summary>
		public MLDAPUserLicenseTypeConfiguration() {
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MLDAPUserLicenseTypeConfiguration constructor for copy.
		/// </summary>
		public MLDAPUserLicenseTypeConfiguration(MLDAPUserLicenseTypeConfiguration toCopy) {
			Update = toCopy.Update;
			// Conditions are shared with the source; editing one changes both configurations.
			Conditions = new List<MLDAPUserLicenseTypeCondition>(toCopy.Conditions);
			DefaultLicenseType = toCopy.DefaultLicenseType;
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
			// Update starts true, unlike the bool default, so a new configuration asks for an
			// update unless it is cleared.
			Update = true;
		}
		
	}
}
