/*
 * Pairs an object code and a user code with a LastAccess timestamp, which is not nullable and
 * reads as DateTime.MinValue until set.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]
	/// <summary>Repräsentiert die Daten eines zuletzt verwendeten Dokumentes.</summary>
	public class MRecentDocumentData : IMessage
	{
		public MRecentDocumentData()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Copies the timestamp by value and clones each non-null code through its runtime type's
		/// constructor; null codes stay null.
		/// </summary>
		public MRecentDocumentData(MRecentDocumentData toCopy)
		{
            LastAccess = toCopy.LastAccess;
            Object = toCopy.Object != null ? (MCode)Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
            User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}

		[JsonProperty(PropertyName = "lastAccess")]
		public DateTime LastAccess;

		[JsonProperty(PropertyName = "object")]
		public MCode Object;

		[JsonProperty(PropertyName = "user")]
		public MCode User;
	}
}
