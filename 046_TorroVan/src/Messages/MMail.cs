#pragma warning disable 1591

namespace TorroVan.Messages
{
	using System;
	using System.Collections.Generic;
	using TorroVan.LowLevel;

	/// <summary>
	/// Mail definition.
	/// </summary>
	[Serializable()]
	public class MMail : IMessage
	{
		/// <summary>
		/// Subject of the mail
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "subject")]
		public string Subject;

		/// <summary>
		/// Destinations of the mail with SMTP tag To
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "tos")]
		public IList<string> Tos = new List<string>();

		/// <summary>
		/// Copies of the mail with SMTP tag Cc
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "ccs")]
		public IList<string> Ccs = new List<string>();

		/// <summary>
		/// Blind copies of the mail with SMTP tag Bcc
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "bccs")]
		public IList<string> Bccs = new List<string>();

		/// <summary>
		/// Initializes a new instance of the <see cref="MMail"/> class.
		/// </summary>
		public MMail()
		{
			// The three recipient lists start empty from their field initializers; Subject starts
			// null.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MMail"/> class.
		/// </summary>
		public MMail(MMail toCopy)
		{
			// Each list is a new list of the same strings, so adding a recipient to the copy
			// leaves the source alone; a null list in the source throws.
			this.Tos = new List<string>(toCopy.Tos);
			this.Ccs = new List<string>(toCopy.Ccs);
			this.Bccs = new List<string>(toCopy.Bccs);
			// Subject is copied as given and may be null.
			this.Subject = toCopy.Subject;
		}

		/// <summary>
		/// Initializes all fields to their default values.
		/// </summary>
		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes the specific fields to their default values. Must be used only internally by constructor.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
