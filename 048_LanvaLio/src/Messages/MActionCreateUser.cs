/*
 * Carries the expressions a user-creation step evaluates (code, localized labels and descriptions,
 * password, groups and email) and the variable that receives the result, as a JSON-serializable
 * message. The list properties start empty. The copy constructor gives the new instance its own
 * lists, so adding or removing entries does not touch the source.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MActionCreateUser : MAction
	{
		public MActionCreateUser()
		{
			InitializeSpecificFields();
		}

		public MActionCreateUser(MActionCreateUser toCopy)
			: base(toCopy)
		{
			UserCodeExpression = toCopy.UserCodeExpression;
			// Each list is rebuilt from the source's entries, which are added as they are. A null
			// list on toCopy makes the List constructor throw ArgumentNullException.
			LabelsExpression = new List<MLocalizedString>(toCopy.LabelsExpression);
			DescriptionsExpression = new List<MLocalizedString>(toCopy.DescriptionsExpression);
			PasswordExpression = toCopy.PasswordExpression;
			GroupsExpression = new List<string>(toCopy.GroupsExpression);
			EmailExpression = toCopy.EmailExpression;
            ResultVariableName = toCopy.ResultVariableName;
		}

		[JsonProperty(PropertyName = "userCodeExpression")]
		public string UserCodeExpression { get; set; }
		
		[JsonProperty(PropertyName = "labelsExpression")]
		public IList<MLocalizedString> LabelsExpression { get; set; } = new List<MLocalizedString>();
		
		[JsonProperty(PropertyName = "descriptionsExpression")]
		public IList<MLocalizedString> DescriptionsExpression { get; set; } = new List<MLocalizedString>();
		
		[JsonProperty(PropertyName = "passwordExpression")]
		public string PasswordExpression { get; set; }
		
		[JsonProperty(PropertyName = "groupsExpression")]
		public IList<string> GroupsExpression { get; set; } = new List<string>();
		
		[JsonProperty(PropertyName = "emailExpression")]
		public string EmailExpression { get; set; }
		
		[JsonProperty(PropertyName = "resultVariableName")]
		public string ResultVariableName { get; set; }

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
