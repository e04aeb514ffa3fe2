using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Class MUserPasswordHistoryInfo
    /// </summary>
    [Serializable()]
    public class MUserPasswordHistoryInfo : IMessage
    {
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserPasswordHistoryInfo" />.
        /// </summary>
        public MUserPasswordHistoryInfo()
        {
            // Initialize fields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserPasswordHistoryInfo" />.
        /// </summary>
        public MUserPasswordHistoryInfo(MUserPasswordHistoryInfo toCopy)
        {
            // User is cloned by its runtime type, and null stays null. Password and DigestMethod
            // are strings copied as they are.
            this.User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
            this.Password = toCopy.Password;
            this.DigestMethod = toCopy.DigestMethod;
            this.PasswordDate = toCopy.PasswordDate;
        }

        /// <summary>
        /// Initialize any internal field
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize fields
            InitializeSpecificFields();
        }

        /// <summary>
        /// There is no default for DigestMethod, so a new entry leaves it null until it is set.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
        #region Properties
       /// <summary>
        /// The user property
        /// </summary>
        [JsonProperty(PropertyName = "user")]
        public MCode User;

        /// <summary>
        /// The password property
        /// </summary>
        [JsonProperty(PropertyName = "password")]
        public string Password;

        /// <summary>
        /// The digestMethod property
        /// </summary>
        [JsonProperty(PropertyName = "digestMethod")]
        public string DigestMethod;

        /// <summary>
        /// The passwordDate property
        /// </summary>
        [JsonProperty(PropertyName = "passwordDate")]
        public System.DateTime PasswordDate;

        #endregion
    }
}
