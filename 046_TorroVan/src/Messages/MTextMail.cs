using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	/// <summary>
	/// Mail to Send
	/// </summary>
	[System.Serializable]
	public class MTextMail : MMail
	{
		/// <summary>
		/// Mail Body
		/// The mail body. If the mail is an Html Mail, the body should include the opening &lt;html&gt;, &lt;head&gt;, and &lt;body&gt; tags, test used when MailContent cannot be sent (for example plain text mailbox like sms...)
		/// </summary>
		[JsonProperty(PropertyName = "body")]
		public string Body;


		/// <summary>
		/// Default Constructor
		/// </summary>
		public MTextMail() : base()
		{
			// Body starts as null. The base constructor runs before this line.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="toCopy">Message to copy</param>
		public MTextMail(MTextMail toCopy) : base(toCopy)
		{
			// A string reference, so the copy is fully independent. The MMail fields are copied by
			// the base constructor.
			Body = toCopy.Body;
		}

		/// <summary>
		/// Initialize the message
		/// </summary>
		public override void Initialize()
		{
			// The base reset runs first, and Body keeps its value.
			base.Initialize();
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initialize the specific fields of message MTextMail
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
