/*
 * Carries a mail string and a database code; neither field has a default, so both start null.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]
	/// <summary>Repräsentiert die Daten zum anfordern eines Benutzerpasswortes.</summary>
	public class MPasswordReset : IMessage
	{
		public MPasswordReset()
		{
			InitializeSpecificFields();
		}
		public MPasswordReset(MPasswordReset toCopy)
		{
            Mail = toCopy.Mail;
            // A null Database stays null; otherwise it is copied through the constructor of its
            // runtime type that takes the source, keeping any subclass.
            Database = toCopy.Database != null ? (MCode)Activator.CreateInstance(toCopy.Database.GetType(), toCopy.Database) : null;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}

		[JsonProperty(PropertyName = "mail")]
		public string Mail;

		[JsonProperty(PropertyName = "database")]
		public MCode Database;
	}
}
