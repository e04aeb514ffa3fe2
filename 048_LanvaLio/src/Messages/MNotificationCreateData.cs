/*
 * Adds three MCode references named object, user and group to the five notification flags of
 * MNotificationOptions. Constructing an instance or calling Initialize sets all five flags to
 * false through the base class and leaves the three references untouched.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	/// <summary>
	/// MNotificationCreateData
	/// </summary>
    [Serializable]
    public class MNotificationCreateData: MNotificationOptions
    {

		#region Initialize

		/// <summary>
		/// Initialize message
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

            InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}

		#endregion Initialize
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public MNotificationCreateData() : base()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public MNotificationCreateData(MNotificationCreateData toCopy) : base(toCopy)
		{
			// Activator.CreateInstance calls the constructor of the source's runtime type that
			// accepts the source as its argument, so a subclass of MCode is copied as that
			// subclass. A null reference stays null. A runtime type without such a constructor
			// makes the call throw MissingMethodException.
			Object = toCopy.Object != null ? (MCode)Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
			User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
			Group = toCopy.Group != null ? (MCode)Activator.CreateInstance(toCopy.Group.GetType(), toCopy.Group) : null;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// object
		/// </summary>
		[JsonProperty(PropertyName = "object")]
		public MCode Object { get; set; }

		/// <summary>
		/// user
		/// </summary>
		[JsonProperty(PropertyName = "user")]
		public MCode User { get; set; }

		/// <summary>
		/// group
		/// </summary>
		[JsonProperty(PropertyName = "group")]
		public MCode Group { get; set; }
		#endregion Properties
	}
}
