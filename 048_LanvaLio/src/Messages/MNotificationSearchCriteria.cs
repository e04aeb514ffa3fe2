using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LanvaLio;
using LanvaLio.Messages;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Search criteria for notification requests
	/// </summary>
	[Serializable]
	public class MNotificationSearchCriteria : MSearchCriteria
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MNotificationSearchCriteria" /> class.
		/// </summary>
		public MNotificationSearchCriteria()
		{
			// Sets UserOnly and GroupOnly to false after the base constructor has applied the
			// MSearchCriteria defaults, so a new instance starts with both flags false rather than
			// null.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MNotificationSearchCriteria" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MNotificationSearchCriteria(MNotificationSearchCriteria toCopy)
            :base(toCopy)
		{
            // Activator.CreateInstance builds the copy from the runtime type of the MCode, so a
            // subclass stays a subclass. That type must have a public constructor taking one
            // instance of itself, or the call throws.
            Object = toCopy.Object == null ? null : (MCode) Activator.CreateInstance(toCopy.Object.GetType(), new object[] { toCopy.Object });
            // Copies the list itself but not its elements, so both instances share the same MCode
            // objects. toCopy.Objects must not be null, because the List constructor throws on a
            // null collection.
            Objects = new List<MCode>(toCopy.Objects);
            User = toCopy.User == null ? null : (MCode) Activator.CreateInstance(toCopy.User.GetType(), new object[] { toCopy.User });
            Group = toCopy.Group == null ? null : (MCode) Activator.CreateInstance(toCopy.Group.GetType(), new object[] { toCopy.Group });
            // Nullable flags are copied as they are, so a null in the source stays null here even
            // though reset sets them to false.
            UserOnly = toCopy.UserOnly;
            GroupOnly = toCopy.GroupOnly;
        }

        /// <summary>
        /// Filter notifications by the specified objects. Set the array to null to get
        /// notifications of all objects. If set to an empty array then no notifications
        /// will be returned.
        ///
        /// This filter will takePrecedence over many other filters. E.g. it will ignore
        /// filters defined in object, version, rendition, userOnly, groupOnly.
        /// </summary>
        [JsonProperty(PropertyName="object")]
        public MCode Object { get; set; }

        /// <summary>
        /// Filter notifications by multiple objects.
        /// If not empty then this filter will take precedence over property object.
        /// </summary>
        [JsonProperty(PropertyName="objects")]
        public IList<MCode> Objects { get; set; } = new List<MCode>();

        /// <summary>
        /// Filter notifications by a specified user. Set filter to null to get notifications
        /// of all users.
        ///
        /// If set filter "groupOnly" to true then this filter has no effect and notifications
        /// of all users will be returned.
        /// </summary>
        [JsonProperty(PropertyName="user")]
        public MCode User { get; set; }

        /// <summary>
        /// Filter notifications by a specified group. Set filter to null to get notifications
        /// of all groups.
        ///
        /// Defines, on which group's objects you want to query your notifications.
        /// If set filter "userOnly" to true then this filter has no effect and notifications
        /// of all groups will be returned.
        /// </summary>
        [JsonProperty(PropertyName="group")]
        public MCode Group { get; set; }

        /// <summary>
        /// Filter notifications by only those that have been triggered by a user.
        ///
        /// 'user' cannot be combined with this setting.
        /// </summary>
        [JsonProperty(PropertyName="userOnly")]
        public Boolean? UserOnly { get; set; }

        /// <summary>
        /// Filter notifications by only those that have been triggered by the system.
        ///
        /// 'group' cannot be combined with this setting.
        /// </summary>
        [JsonProperty(PropertyName="groupOnly")]
        public Boolean? GroupOnly { get; set; }

        #region private value properties
        #endregion private value properties

	    #region inner classes
	    #endregion inner classes

		#region constants
		/// <summary>
		/// Defines the standard sorting columns.
		/// To sort by specific criteria just pass the following
		/// constants to the 'SortBy' property:
		///
		/// SORTING_USER = "USER"
		/// </summary>
		public static class SortingSortColumn
		{
			/// <summary>
			/// Sort by user notifications
			/// </summary>
			public const string User = "USER";

            /// <summary>
            /// Sort by group notifications
            /// </summary>
            public const string Group = "GROUP";
        }
		#endregion constants

		#region IMessage Members

		/// <summary>
		/// Reset the instance to standard values
		/// </summary>
		public override void Initialize()
		{
			// The base defaults are applied first, so the fields of this class are set last.
			base.Initialize();
			InitializeSpecificFields();
		}

		/// <summary>
		/// Which fields must be set to default values?
		/// </summary>
		private void InitializeSpecificFields()
		{
            // Both properties are nullable, but a reset sets them to false rather than null.
            UserOnly = false;
            GroupOnly = false;
        }

		#endregion IMessage Members
    }
}
