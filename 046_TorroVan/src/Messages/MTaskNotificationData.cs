using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// MTaskNotificationData Create container automatically generated from its abstract definition
	/// </summary>
	[Serializable]
	public class MTaskNotificationData : TorroVan.LowLevel.IMessage
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MTaskNotificationData() : base()
		{
			// Initialization
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MTaskNotificationData(MTaskNotificationData toCopy)
		{
			// Each code is cloned through its runtime type, so the copy keeps any MCode subclass.
			// A null code stays null.
			User = toCopy.User != null ? (MCode)System.Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
			Type = toCopy.Type != null ? (MCode)System.Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type) : null;
		}

		/// <summary>
		/// Reset
		/// </summary>
		public virtual void Initialize()
		{
			// Fields specific to this class
			InitializeSpecificFields();
		}

		/// <summary>
		/// Empty, so a reset keeps User and Type.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		// Reference attributes
		/// <summary>
		/// User
		/// </summary>
		[JsonProperty(PropertyName = "user")]
		public MCode User;

		/// <summary>
		/// Type
		/// </summary>
		[JsonProperty(PropertyName = "type")]
		public MCode Type;
	}
}
