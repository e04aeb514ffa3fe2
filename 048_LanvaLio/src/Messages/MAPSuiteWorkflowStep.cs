using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages {
	/// <summary>Message MAPSuiteWorkflowStep </summary>
	[Serializable]
	public class MAPSuiteWorkflowStep : IMessage {
		
		/// <summary>Empty constructor</summary>
		public MAPSuiteWorkflowStep() {
			// The default user and group both start null.
			this.InitializeSpecificFields();
		}
		
		/// <summary>Copy constructor</summary>
		/// <param name="toCopy">the object to copy</param>
		public MAPSuiteWorkflowStep(MAPSuiteWorkflowStep toCopy) {
			// Code, DefaultUser and DefaultGroup are each copied by runtime type so they are not
			// shared.
			this.Code = (null != toCopy.Code ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null);
			// The label list is new, but its items are the same instances; a null list throws.
			this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
			this.DefaultUser = (null != toCopy.DefaultUser ? (MCode)Activator.CreateInstance(toCopy.DefaultUser.GetType(), toCopy.DefaultUser) : null);
			this.DefaultGroup = (null != toCopy.DefaultGroup ? (MCode)Activator.CreateInstance(toCopy.DefaultGroup.GetType(), toCopy.DefaultGroup) : null);
		}
		
		//-->Code
		/// <summary>Property Code </summary>
		[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }
		//<--Code

		
		//-->Labels
		/// <summary>Property Labels </summary>
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();
		//<--Labels

		
		//-->DefaultUser
		/// <summary>Property DefaultUser </summary>
		[JsonProperty(PropertyName = "defaultUser")]
		public MCode DefaultUser { get; set; }
		//<--DefaultUser

		
		//-->DefaultGroup
		/// <summary>Property DefaultGroup </summary>
		[JsonProperty(PropertyName = "defaultGroup")]
		public MCode DefaultGroup { get; set; }
		//<--DefaultGroup

				
		/// <summary>Method Initialize</summary>
		public virtual void Initialize() {
			this.InitializeSpecificFields();
		}
		
		/// <summary>Method InitializeSpecificFields, to be manually implemented</summary>
		private void InitializeSpecificFields() {
		    //Specific field initialization can be manually added here
		}
	}
}
