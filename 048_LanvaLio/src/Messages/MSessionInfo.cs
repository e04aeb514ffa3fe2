/*
 * Describes a session through the user's code, the user's license type, the first and last request
 * times, and an optional end of reservation time. It sets no defaults, so a fresh session has
 * DateTime.MinValue for both request times and null for the reservation end.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MSessionInfo
    /// </summary>
    [Serializable]
    public class MSessionInfo : IMessage
    {
        #region Constructors and Destructors
        public MSessionInfo() : base()
        {
			InitializeSpecificFields();
        }

		public MSessionInfo(MSessionInfo toCopy) : base()
        {
			// User is cloned through its runtime type and stays null when absent. The license type
			// and the times are value types, so assignment copies them, and a null
			// EndOfReservationTime stays null.
			User = toCopy.User == null ? null : (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User);
			UserLicenseType = toCopy.UserLicenseType;
			FirstRequestTime = toCopy.FirstRequestTime;
			LastRequestTime = toCopy.LastRequestTime;
			EndOfReservationTime = toCopy.EndOfReservationTime;
        }

		public virtual void Initialize()
        {
			InitializeSpecificFields();
        }
		#endregion

		#region Fields
		/// <summary>
		/// User
		/// </summary>
		[JsonProperty(PropertyName = "user")]
		public MCode User { get; set; }

		/// <summary>
		/// User license type
		/// </summary>
		[JsonProperty(PropertyName = "userLicenseType")]
		public EUserLicenseType UserLicenseType { get; set; }

		/// <summary>
		/// First request time
		/// </summary>
		[JsonProperty(PropertyName = "firstRequestTime")]
		public DateTime FirstRequestTime { get; set; }

		/// <summary>
		/// Last request time
		/// </summary>
		[JsonProperty(PropertyName = "lastRequestTime")]
		public DateTime LastRequestTime { get; set; }

		/// <summary>
		/// End of reservation time
		/// </summary>
		[JsonProperty(PropertyName = "endOfReservationTime")]
		public Nullable<DateTime> EndOfReservationTime { get; set; }
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
	}
}
