/*
 * Holds a user name and password as a JSON message. The copy constructor copies both strings, and
 * Initialize has no fields of its own to reset.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MCredentials : IMessage
	{
		[JsonProperty(PropertyName = "user")]
		public string User { get; set; }

		[JsonProperty(PropertyName = "password")]
		public string Password { get; set; }

		public MCredentials()
		{
			InitializeSpecificFields();
		}

		public MCredentials(MCredentials toCopy)
		{
			User = toCopy.User;
			Password = toCopy.Password;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
