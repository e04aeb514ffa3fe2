/*
 * Holds a sender, an address, five lists of MCode values for emails, users, groups and fields, and
 * three localized-text lists for subject and body, as a JSON-serializable mail step. Every list
 * starts empty. The copy constructor builds a new list for each one, so entries can be added to or
 * removed from the copy alone.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MActionSendMail : MAction
	{
		public MActionSendMail()
		{
			InitializeSpecificFields();
		}

		public MActionSendMail(MActionSendMail toCopy)
			: base(toCopy)
		{
			From = toCopy.From;
			Address = toCopy.Address;
			// The new lists hold the source's entries as they are. If any source list is null, the
			// List constructor throws ArgumentNullException and the whole copy fails.
			EmailFields = new List<MCode>(toCopy.EmailFields);
			Users = new List<MCode>(toCopy.Users);
			UserGroups = new List<MCode>(toCopy.UserGroups);
			UserFields = new List<MCode>(toCopy.UserFields);
			UserGroupFields = new List<MCode>(toCopy.UserGroupFields);
            Subject = new List<MLocalizedString>(toCopy.Subject);
            Body = new List<MLocalizedString>(toCopy.Body);
			BodyAsHtml = new List<MLocalizedString>(toCopy.BodyAsHtml);
        }

		[JsonProperty(PropertyName = "from")]
		public string From { get; set; }
		
		[JsonProperty(PropertyName = "address")]
		public string Address { get; set; }
		
		[JsonProperty(PropertyName = "emailFields")]
		public IList<MCode> EmailFields { get; set; } = new List<MCode>();
		
		[JsonProperty(PropertyName = "users")]
		public IList<MCode> Users { get; set; } = new List<MCode>();
		
		[JsonProperty(PropertyName = "userGroups")]
		public IList<MCode> UserGroups { get; set; } = new List<MCode>();
		
		[JsonProperty(PropertyName = "userFields")]
		public IList<MCode> UserFields { get; set; } = new List<MCode>();
		
		[JsonProperty(PropertyName = "userGroupFields")]
		public IList<MCode> UserGroupFields { get; set; } = new List<MCode>();
		
		[JsonProperty(PropertyName = "subject")]
        public IList<MLocalizedString> Subject { get; set; } = new List<MLocalizedString>();

		[JsonProperty(PropertyName = "body")]
		public IList<MLocalizedString> Body { get; set; } = new List<MLocalizedString>();

		/// <summary>
		/// Separate from Body and copied the same way; nothing here keeps the two lists in step.
		/// </summary>
		[JsonProperty(PropertyName = "bodyAsHtml")]
		public IList<MLocalizedString> BodyAsHtml { get; set; } = new List<MLocalizedString>();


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
