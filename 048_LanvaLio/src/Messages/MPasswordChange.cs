using System;
using Newtonsoft.Json;
using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Set users old password and a new password
	/// </summary>
	[Serializable]
	public class MPasswordChange : IMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MPasswordChange" /> class.
		/// </summary>
		public MPasswordChange()
		{
			// There are no defaults, so both passwords start as null.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MPasswordChange" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MPasswordChange(MPasswordChange toCopy)
		{
			// The password strings are copied by reference. Strings are immutable, so sharing them
			// has no side effects.
			OldPassword = toCopy.OldPassword;
			NewPassword = toCopy.NewPassword;
		}

        /// <summary>
        /// Users old password, verifies the user is allowed to change the password
        /// </summary>
        [JsonProperty(PropertyName="oldPassword")]
        public String OldPassword { get; set; }

        /// <summary>
        /// Users new password
        /// </summary>
        [JsonProperty(PropertyName="newPassword")]
        public String NewPassword { get; set; }

        #region private value properties
        #endregion private value properties

	    #region inner classes
	    #endregion inner classes

        #region IMessage Members

        /// <summary>
        /// Reset the instance to standard values
        /// </summary>
        public virtual void Initialize()
		{
			// Does nothing to the passwords, so calling Initialize leaves both values in place.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Which fields must be set to default values?
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		#endregion IMessage Members

	}
}
