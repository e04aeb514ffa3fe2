/*
 * Describes a database connection by driver, URL, user name and password strings. The copy
 * constructor assigns all four, and Initialize leaves them as they are.
 */
using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDatabaseConnection : IMessage
	{
		[JsonProperty(PropertyName = "driver")]
		public string Driver { get; set; }

		[JsonProperty(PropertyName = "url")]
		public string Url { get; set; }

		[JsonProperty(PropertyName = "username")]
		public string Username { get; set; }

		[JsonProperty(PropertyName = "password")]
		public string Password { get; set; }

		public MDatabaseConnection()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Strings are immutable, so this field-by-field assignment yields a fully independent
		/// copy.
		/// </summary>
		public MDatabaseConnection(MDatabaseConnection toCopy)
		{
			Driver = toCopy.Driver;
			Url = toCopy.Url;
			Username = toCopy.Username;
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
