using System;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message to reset a users password
	/// </summary>
	[Serializable]
	public class MPasswordReset : IMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MPasswordReset" /> class.
		/// </summary>
		public MPasswordReset()
		{
			// There are no defaults, so Mail and Database start as null.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MPasswordReset" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MPasswordReset(MPasswordReset toCopy)
		{
			Mail = toCopy.Mail;
			// Database is copied as a new instance of its runtime type through that type's copy
			// constructor. A null value stays null.
			Database = toCopy.Database == null ? null : (MCode) Activator.CreateInstance(toCopy.Database.GetType(), new object[] { toCopy.Database });
		}

        /// <summary>
        /// Mail for the user to reset his password to.
        /// All other Users with the specified mail and databse
        /// will also have their password changed
        ///
        /// </summary>
        [JsonProperty(PropertyName="mail")]
        public String Mail { get; set; }

        /// <summary>
        /// Database that the users are located in
        /// </summary>
        [JsonProperty(PropertyName="database")]
        public MCode Database { get; set; }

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
			// Resets nothing, so Mail and Database keep their values.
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
