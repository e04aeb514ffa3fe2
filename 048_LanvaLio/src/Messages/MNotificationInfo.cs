/*
 * Extends the notification creation data with an MCode named Code. An instance therefore carries
 * the five flags, the object, user and group references, and its own code.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	/// <summary>
	/// MNotificationInfo
	/// </summary>
    [Serializable]
    public class MNotificationInfo: MNotificationCreateData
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
		public MNotificationInfo() : base()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public MNotificationInfo(MNotificationInfo toCopy) : base(toCopy)
		{
			// Code is copied by runtime type in the same way as the base class's three references.
			// The flags and those references were already copied by base(toCopy).
			Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// code
		/// </summary>
		[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }
		#endregion Properties
	}
}
